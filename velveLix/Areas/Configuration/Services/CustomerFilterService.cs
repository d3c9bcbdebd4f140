/*
 * Lists, shows, saves, bulk-deletes and exports customer filter records, each linked to a group,
 * through the shared EF Core context. SetFields registers a group search field, WriteFields fills
 * its dropdown, and GetListAsync reads both the name search and that field to narrow the query
 * before paging and mapping. GetAsync and SaveAsync both end in PrepareVMAsync, which loads the
 * group choices and the selected group when the view model lacks them. CSVAsync reuses
 * GetListAsync with the export flag set.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Areas.Configuration.Services
{
    public class CustomerFilterService : DefaultService, ICustomerFilterService
    {
        /// <summary>
        /// Key that SetFields, WriteFields and GetListAsync each use to reach the same custom
        /// field, so all three must keep using this one constant.
        /// </summary>
        private const string searchGroupId = "searchGroupId";

        private IMapper _mapper;

        public CustomerFilterService(ApplicationDbContext context, IMapper mapper) : base(context)
        {
            _mapper = mapper;
        }

        public override void SetFields()
        {
            base.SetFields();

            Fields.SearchTitle = "Nazwa";

            Fields.ShowAdvancedSearch = true;
            Fields.AddAdvancedSearch(searchGroupId, "Grupa", CustomFieldTypes.String, 0, 50);
        }

        public override void WriteFields(HttpResponse response)
        {
            base.WriteFields(response);

            CustomField field = Fields.GetCustomField(searchGroupId);
            // The list starts with an entry whose key is empty, so a blank choice comes before
            // every loaded group name.
            field.AllItems = new List<ComboBoxVM<string, string>>() { new ComboBoxVM<string, string>("", string.Empty) };
            List<Group> groups = Context.Groups.AsNoTracking().ToList();
            foreach (var item in groups)
            {
                field.AllItems.Add(new ComboBoxVM<string, string>(item.Id, item.Name));
            }
        }

        public async Task<CustomerFilterListVM> GetListAsync(bool isExport)
        {
            var query = Context.CustomerFilters.AsNoTracking()
                .Include(m => m.Group)
                .AsQueryable();

            if (!string.IsNullOrEmpty(Fields.Search))
            {
                // Both sides are upper-cased so the match ignores case, e.g. search "ab" matches
                // the name "xABy".
                query = query.Where(x => x.Name.ToUpper().Contains(Fields.Search.ToUpper()));
            }

            CustomField searchGroupIdField = Fields.GetCustomField(searchGroupId);
            if (searchGroupIdField.HasValue)
            {
                // Contains makes this a substring match on the group id, so a value "1" also
                // matches group ids "12" or "21".
                query = query.Where(x => x.GroupId.Contains(searchGroupIdField.Value));
            }

            PagedVM<Models.CustomerFilter> items = await query.PagedItemsAsync(Fields, isExport);

            CustomerFilterListVM vm = new CustomerFilterListVM();
            _mapper.MapListVM(items, vm);

            return vm;
        }

        public async Task<CustomerFilterVM> GetAsync(int? id)
        {
            var vm = new CustomerFilterVM();

            if (id != null)
            {
                var PK = id.Value;
                var item = await Context.CustomerFilters
                    .AsNoTracking()
            .Include(m => m.Group)
            .Where(m => m.Id == PK).FirstOrDefaultAsync();
                // A missing record is reported through the result, and the view model still goes
                // through PrepareVMAsync below so the form gets its group list.
                if (item == null)
                {
                    vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {PK} nie istnieje.");
                }
                else
                {
                    _mapper.Map(item, vm);
                }
            }

            return await PrepareVMAsync(vm);
        }

        public async Task<CustomerFilterVM> SaveAsync(CustomerFilterVM vm)
        {
            try
            {
                vm.ResultVM.ClearResult();

                // utwórz nowy rekord
                int.TryParse(vm.Id, out int id);
                // TryParse leaves id at 0 for a null, empty or non-numeric Id, so those cases and
                // "0" all take the create branch.
                if (id == 0)
                {
                    var item = _mapper.Map<Models.CustomerFilter>(vm);

                    await Context.CustomerFilters.AddAsync(item);
                }
                // zmień istniejący rekord
                else
                {
                    // Find returns an entity the context tracks, so the property assignments below
                    // are written by SaveChangesAsync without an explicit Update call.
                    var item = Context.CustomerFilters.Find(id);
                    if (item == null)
                    {
                        vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");

                        // This early return skips PrepareVMAsync, so on this path the group list
                        // and group view model are not filled.
                        return vm;
                    }
                    else
                    {
                        item.Name = vm.Name;
                        item.Description = vm.Description;
                        item.GroupId = vm.GroupId;
                    }
                }

                await Context.SaveChangesAsync();

                vm.ResultVM.SetResult(ResultVM.StatusEnum.OK, "Zmiany zostały zapisane.");
            }
            catch (Exception ex)
            {
                // Any exception from mapping, adding or saving is kept in the result, and the view
                // model is still prepared for redisplay.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Wystąpił błąd podczas zapisywania zmian.", ex);
            }

            return await PrepareVMAsync(vm);
        }
        public async Task<DefaultVM> DeleteManyAsync(string[] ids)
        {
            var vm = new DefaultVM();

            try
            {
                foreach (var item in ids)
                {
                    // int.Parse throws on a non-numeric id, which jumps to the catch before
                    // SaveChangesAsync, so no row from the batch is removed; ids matching no row
                    // are skipped.
                    var row = Context.CustomerFilters.Find(int.Parse(item));
                    if (row != null)
                    {
                        Context.CustomerFilters.Remove(row);
                    }
                }

                await Context.SaveChangesAsync();

                // The message depends on how many ids were sent, not on how many rows were found,
                // so one unknown id still gets the singular success text.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.OK, (ids.Count() == 1 ? "Wpis został usunięty pomyślnie." : "Wpisy zostały usunięte pomyślnie."));
            }
            catch (Exception ex)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Wystąpił błąd podczas usuwania.", ex);
            }

            return vm;
        }
        public async Task<byte[]> CSVAsync()
        {
            var content = await GetListAsync(true);
            var builder = new StringBuilder();

            // Columns are separated by semicolons, and each row below follows this order.
            builder.AppendLine($"ID;Nazwa;Opis;Grupa");

            foreach (CustomerFilterVM item in content.Items)
            {
                // Each row ends with a semicolon after the group name.
                builder.AppendLine(
                    item.Id + ";" +
                    item.Name + ";" +
                    item.Description + ";" +
                    item.GroupVM.Name + ";"
                );
            }

            // GetBytes returns only the encoded text, without a UTF-8 byte order mark.
            return new UTF8Encoding().GetBytes(builder.ToString());
        }
        public async Task<CustomerFilterVM> PrepareVMAsync(CustomerFilterVM vm)
        {
            #region GroupList

            // The list is loaded only when null, so a view model that already carries one keeps
            // it.
            if (vm.GroupList == null)
            {
                vm.GroupList = new List<GroupVM>();

                List<Group> groups = await Context.Groups.AsNoTracking().ToListAsync();
                foreach (var item in groups)
                {
                    vm.GroupList.Add(_mapper.Map<GroupVM>(item));
                }
            }

            #endregion GroupList

            #region GroupVM

            if (vm.GroupVM == null)
            {
                // An exact id match; if none is found, GroupVM stays null.
                Group row = await Context.Groups.AsNoTracking().Where(m => m.Id == vm.GroupId).FirstOrDefaultAsync();
                if (row != null)
                {
                    vm.GroupVM = _mapper.Map<GroupVM>(row);
                }
            }

            #endregion GroupVM

            return vm;
        }
    }
}
