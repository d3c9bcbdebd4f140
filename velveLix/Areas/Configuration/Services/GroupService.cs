/*
 * Loads, lists, saves, deletes and exports user groups, each with a set of checked roles and
 * checked database connections. Listing reads the shared Fields search and paging state that
 * SetFields prepares, and the CSV export reuses that list query. GetAsync and SaveAsync both
 * finish in PrepareVMAsync, which merges the group's own entries with every role and every
 * connection so the form always gets full checkbox lists. Saving passes the checked role names and
 * connection ids to the user-group service, then a single SaveChangesAsync commits the work. Save
 * and delete catch their failures and report them through ResultVM.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Areas.Configuration.Services
{
    public class GroupService : DefaultService, IGroupService
    {
        readonly IUserGroupService _userGroupService;
        readonly IMapper _mapper;

        public GroupService(ApplicationDbContext context,
            IUserGroupService userGroupService,
             IMapper mapper) : base(context)
        {
            _userGroupService = userGroupService;
            _mapper = mapper;
        }

        /// <summary>
        /// Keeps the base field setup and only changes the search caption, which names the column
        /// that GetListAsync filters on.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();
            Fields.SearchTitle = "Nazwa";
        }

        public async Task<GroupListVM> GetListAsync(bool isExport)
        {
            var models = Context.Groups.AsNoTracking();

            // Upper-casing both sides makes the match case-insensitive, so a search of "adm" finds
            // a group named "Admins". A null or empty search applies no filter.
            if (!string.IsNullOrEmpty(Fields.Search))
                models = models.Where(x => x.Name.ToUpper().Contains(Fields.Search.ToUpper()));

            // CSVAsync calls this with isExport set to true, and the flag is handed straight to
            // the paging helper.
            var pagedModels = await models.PagedItemsAsync(Fields, isExport);
            var vm = new GroupListVM();
            _mapper.MapListVM<Group, GroupVM>(pagedModels, vm);

            return vm;
        }

        /// <summary>
        /// A null or empty id gives a blank form. An unknown id sets NotFound, yet the role and
        /// connection lists are still filled below.
        /// </summary>
        public async Task<GroupVM> GetAsync(string id)
        {
            var vm = new GroupVM();
            Group model;

            if (!string.IsNullOrEmpty(id))
            {
                string PK = id;
                // The links are loaded together with their targets so the mapper has them when it
                // fills the view model's entries.
                model = await Context.Groups.Include(m => m.GroupRole).ThenInclude(gr => gr.ApplicationRole)
                                         .Include(m => m.GroupDatabaseConnection).ThenInclude(gdc => gdc.DatabaseConnection)
                                         .Include(c => c.Customer).Include(u => u.User)
                                         .Where(x => x.Id == PK)
                                         .AsNoTracking()
                                         .FirstOrDefaultAsync();

                if (model == null)
                    vm.ResultVM.SetResult(velveLix.ViewModels.ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {PK} nie istnieje.");
                else
                    _mapper.Map(model, vm);
            }

            vm = await PrepareVMAsync(vm);

            return vm;
        }

        public async Task<GroupVM> SaveAsync(GroupVM vm)
        {
            int result;
            try
            {
                // Clears any result left on the posted model, so an earlier outcome does not carry
                // into this save.
                vm.ResultVM.ClearResult();

                var id = vm.Id;
                Group group;

                if (string.IsNullOrEmpty(id))
                {
                    // The key is generated here rather than by the database, so the group and its
                    // link rows share it before the insert. The form takes it only once saved.
                    group = new Group()
                    {
                        Id = Guid.NewGuid().ToString(),
                        Name = vm.Name,
                        GroupRole = new List<GroupRole>(),
                        GroupDatabaseConnection = new List<GroupDatabaseConnection>()
                    };

                    // Roles are passed by name, while connections below are passed by Id.
                    var roleNames = vm.GroupRoles.Where(m => m.Checked).Select(m => m.Name).ToList();
                    var setGroupRolesResult = await _userGroupService.SetGroupRolesAsync(group, roleNames);
                    if (!setGroupRolesResult) throw new Exception("Wystąpił błąd podczas przypisywania uprawnień do grupy.");

                    // The null-conditional lets a group be saved when the form posted no
                    // connection list, and a null list is then passed on.
                    var databaseConections = vm.GroupDatabaseConnections?.Where(m => m.Checked).Select(m => m.Id).ToList();
                    var setGroupDatabaseConnectionsResult = await _userGroupService.SetGroupDatabaseConnectionsAsync(group, databaseConections);
                    if (!setGroupDatabaseConnectionsResult) throw new Exception("Wystąpił błąd podczas przypisywania baz danych do grupy.");

                    // If either link step failed, it threw before this line, so the new group is
                    // never added.
                    await Context.Groups.AddAsync(group);
                }
                else
                {
                    // This query is tracked, unlike the one in GetAsync, so later changes to Name
                    // and to the link collections are picked up by SaveChangesAsync.
                    group = await Context.Groups.Include(m => m.GroupRole).Include(m => m.GroupDatabaseConnection).Where(m => m.Id == id).FirstOrDefaultAsync();
                    if (group == null)
                    {
                        vm.ResultVM.SetResult(velveLix.ViewModels.ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                        // Returns before PrepareVMAsync runs, so the lists come back exactly as
                        // they were posted.
                        return vm;
                    }

                    group.Name = vm.Name;

                    var roleNames = vm.GroupRoles.Where(m => m.Checked).Select(m => m.Name).ToList();
                    var setGroupRolesResult = await _userGroupService.SetGroupRolesAsync(group, roleNames);
                    if (!setGroupRolesResult) throw new Exception("Wystąpił błąd podczas przypisywania uprawnień do grupy.");

                    var databaseConections = vm.GroupDatabaseConnections?.Where(m => m.Checked).Select(m => m.Id).ToList();
                    var setGroupDatabaseConnectionsResult = await _userGroupService.SetGroupDatabaseConnectionsAsync(group, databaseConections);
                    if (!setGroupDatabaseConnectionsResult) throw new Exception("Wystąpił błąd podczas przypisywania baz danych do grupy.");

                    // Only the edit path runs this step. It comes after the role change, so it
                    // receives the group with its updated roles.
                    var setAllUsersRolesResult = await _userGroupService.SetAllUsersRolesAsync(group);
                    if (!setAllUsersRolesResult) throw new Exception("Wystąpił błąd podczas przypisywania uprawnień do użytkowników.");
                }

                // One call commits the new group or the edited name, together with the link
                // changes. If it throws, vm.Id is never set, so a new form keeps an empty Id and a
                // retry inserts a fresh group.
                result = await Context.SaveChangesAsync();
                vm.Id = group.Id;

                vm.ResultVM.SetResult(velveLix.ViewModels.ResultVM.StatusEnum.OK, $"Zmiany zostały zapisane.");
            }
            catch (Exception e)
            {
                // The exception travels inside the result. PrepareVMAsync still runs afterwards so
                // the form can be shown again.
                vm.ResultVM.SetResult(velveLix.ViewModels.ResultVM.StatusEnum.Error, $"Wystąpił błąd podczas zapisywania zmian.", e);
            }

            vm = await PrepareVMAsync(vm);

            return vm;
        }

        public async Task<DefaultVM> DeleteManyAsync(string[] ids)
        {
            var vm = new DefaultVM();
            try
            {
                // Ids that match no group are skipped without error. A null array throws inside
                // the try and is reported as Error.
                foreach (var id in ids)
                {
                    var group = Context.Groups.Find(id);
                    if (group != null) Context.Groups.Remove(group);
                }

                await Context.SaveChangesAsync();

                // The wording depends on how many ids were passed, not how many rows were removed,
                // so a single unknown id still gets the singular success text.
                vm.ResultVM.SetResult(velveLix.ViewModels.ResultVM.StatusEnum.OK, ids.Count() == 1 ? "Wpis został usunięty pomyślnie." : "Wpisy zostały usunięte pomyślnie.");
            }
            catch (Exception e)
            {
                vm.ResultVM.SetResult(velveLix.ViewModels.ResultVM.StatusEnum.Error, $"Wystąpił błąd podczas usuwania.", e);
            }

            return vm;
        }

        public async Task<byte[]> CSVAsync()
        {
            // Export mode reuses the list query, so the current search filter also applies to the
            // file.
            var model = await GetListAsync(true);

            var builder = new StringBuilder();
            // Every line, including the header, ends with a trailing separator, so each row has an
            // empty last field. A value holding a separator, quote or line break is quoted.
            builder.AppendLine("ID;Name;");
            foreach (var item in model.Items)
            {
                builder.AppendLine($"{item.Id};{item.Name.ToCsvField()};");
            }

            // Encoding.UTF8.GetBytes writes no byte-order mark.
            return Encoding.UTF8.GetBytes(builder.ToString());
        }

        /// <summary>
        /// Entries already in the lists, whether mapped or posted, are matched by Id and kept with
        /// their Checked state. Each role or connection not yet listed is added as a new entry.
        /// </summary>
        public async Task<GroupVM> PrepareVMAsync(GroupVM vm)
        {
            if (vm.GroupRoles == null) vm.GroupRoles = new List<GroupRoleVM>();
            IList<ApplicationRole> roles = await _userGroupService.GetAllRolesAsync(true);
            for (int i = 0; i < roles.Count; i++)
            {
                var role = roles[i];
                var groupRole = vm.GroupRoles.FirstOrDefault(m => m.Id == role.Id);
                // A listed role keeps its own fields. Only a new entry copies name, section,
                // description and order from the role.
                if (groupRole == null)
                    vm.GroupRoles.Add(new GroupRoleVM() { Id = role.Id, Name = role.Name, Section = role.Section, Description = role.Description, OrderNo = role.OrderNo.GetValueOrDefault() });
            }
            // A null OrderNo became 0, so such roles sort first: orders 3, null and 1 come out as
            // 0, 1, 3. OrderBy keeps tied roles in their list order.
            vm.GroupRoles = vm.GroupRoles.OrderBy(x => x.OrderNo).ToList();

            if (vm.GroupDatabaseConnections == null) vm.GroupDatabaseConnections = new List<GroupDatabaseConnectionVM>();
            var models = await Context.DatabaseConnections.AsNoTracking().ToListAsync();
            foreach (var databaseConnection in models)
            {
                var groupDatabaseConnection = vm.GroupDatabaseConnections.FirstOrDefault(m => m.Id == databaseConnection.Id);
                if (groupDatabaseConnection == null)
                    vm.GroupDatabaseConnections.Add(groupDatabaseConnection = new GroupDatabaseConnectionVM() { Id = databaseConnection.Id });
                // A posted entry binds only Id and Checked, so its labels are set here.
                groupDatabaseConnection.Identifier = databaseConnection.Identifier;
                groupDatabaseConnection.Server = databaseConnection.Server;
                groupDatabaseConnection.Name = databaseConnection.Name;
            }
            // Sorting relies on Identifier, which was set just above for every connection found in
            // the database.
            vm.GroupDatabaseConnections = vm.GroupDatabaseConnections.OrderBy(m => m.Identifier).ToList();

            return vm;
        }
    }
}
