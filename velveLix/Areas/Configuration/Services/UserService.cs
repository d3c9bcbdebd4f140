/*
 * Manages application users for the configuration area: a filtered list, loading, creating or
 * editing, deleting, CSV export, an administrator password reset and a lookup used at sign-in.
 * SetFields registers the search fields under the constant keys, WriteFields fills their drop-down
 * choices from groups and user statuses, and GetListAsync reads their values to narrow the user
 * query before paging. Creation, password reset and deletion go through the Identity UserManager,
 * while edits of name, group, status and the domain flag are written to the EF context directly.
 * Saving, deleting and changing a password report their outcome in the view model's ResultVM
 * instead of throwing.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Areas.Configuration.Services
{
    public class UserService : DefaultService, IUserService
    {
        /// <summary>
        /// Each key is its constant's own name through nameof, so searchUserName holds
        /// "searchUserName". SetFields registers fields under these keys, and WriteFields and
        /// GetListAsync look them up by the same keys.
        /// </summary>
        private const string searchUserName = nameof(searchUserName);
        private const string searchGroupId = nameof(searchGroupId);
        private const string searchStatus = nameof(searchStatus);
        private const string searchActiveDirectoryLogin = nameof(searchActiveDirectoryLogin);
        private readonly IUserGroupService _userGroupService;
        private readonly UserManager<ApplicationUser> _userManager;
        private readonly IMapper _mapper;

        /// <summary>
        /// The context goes to the base class, which exposes it as Context for the queries below.
        /// Creating users, deleting them and password work use the injected UserManager instead.
        /// </summary>
        public UserService(ApplicationDbContext context, IUserGroupService userGroupService, UserManager<ApplicationUser> userManager, IMapper mapper) : base(context)
        {
            _userGroupService = userGroupService;
            _userManager = userManager;
            _mapper = mapper;
        }

        public override void SetFields()
        {
            base.SetFields();
            Fields.SearchTitle = "Nazwa";
            Fields.ShowAdvancedSearch = true;

            Fields.AddAdvancedSearch(searchUserName, "Identyfikator", CustomFieldTypes.String, 0, 50);
            Fields.AddAdvancedSearch(searchGroupId, "Grupa", CustomFieldTypes.String, 0, 50);
            // Status and domain account are registered as Int fields because their choices carry
            // numeric keys: UserStatus values cast to int, and "0" or "1".
            Fields.AddAdvancedSearch(searchStatus, "Status", CustomFieldTypes.Int, 0, 50);
            Fields.AddAdvancedSearch(searchActiveDirectoryLogin, "Konto domenowe", CustomFieldTypes.Int, 0, 50);
        }

        public override void WriteFields(HttpResponse response)
        {
            base.WriteFields(response);

            // The group filter offers a leading blank entry followed by every group, read
            // untracked and keyed by group Id so that the chosen value can be compared with
            // GroupId.
            var field = Fields.GetCustomField(searchGroupId);
            field.AllItems = new List<ComboBoxVM<string, string>>() { new ComboBoxVM<string, string>("", string.Empty) };
            var allItems = Context.Groups.AsNoTracking().ToList();
            foreach (var item in allItems)
            {
                field.AllItems.Add(new ComboBoxVM<string, string>(item.Id, item.Name));
            }

            field = Fields.GetCustomField(searchStatus);
            // Status choices use the enum's int value as the key and its display name as the
            // label, which matches the int comparison in GetListAsync.
            field.AllItems = new List<ComboBoxVM<string, string>>() {
                new ComboBoxVM<string, string>("", string.Empty),
                new ComboBoxVM<string, string>(((int)UserStatus.Active).ToString(), UserStatus.Active.GetDisplayName()),
                new ComboBoxVM<string, string>(((int)UserStatus.Blocked).ToString(), UserStatus.Blocked.GetDisplayName()),
                new ComboBoxVM<string, string>(((int)UserStatus.Deleted).ToString(), UserStatus.Deleted.GetDisplayName())
            };

            field = Fields.GetCustomField(searchActiveDirectoryLogin);
            field.AllItems = new List<ComboBoxVM<string, string>>() {
                new ComboBoxVM<string, string>("", string.Empty),
                new ComboBoxVM<string, string>("0", "Nie"),
                new ComboBoxVM<string, string>("1", "Tak") };
        }

        public async Task<UserListVM> GetListAsync(bool isExport)
        {
            // Group is included so that mapped list items carry their group. AsNoTracking is used
            // because nothing read here is saved.
            var items = Context.ApplicationUsers.Include(x => x.Group).AsNoTracking();

            //Search
            if (!string.IsNullOrEmpty(Fields.Search))
            {
                // Both name and term are upper-cased, so this is a case-insensitive substring
                // match: "kow" finds "Kowalski".
                items = items.Where(x => x.Name.ToUpper().Contains(Fields.Search.ToUpper()));
            }

            // Each filter keeps its own field: the query reads them only when it runs.
            //Search
            var userNameField = Fields.GetCustomField(searchUserName);
            // HasValue gates each filter, so an unset field adds no condition and every user
            // passes it.
            if (userNameField.HasValue)
            {
                items = items.Where(x => x.UserName.ToUpper().Contains(userNameField.Value.ToUpper()));
            }
            //Search
            var groupIdField = Fields.GetCustomField(searchGroupId);
            if (groupIdField.HasValue)
            {
                items = items.Where(x => x.GroupId.Contains(groupIdField.Value));
            }
            //Search
            var statusField = Fields.GetCustomField(searchStatus);
            if (statusField.HasValue)
            {
                // The stored enum is cast to int for the comparison, so the Blocked choice's key
                // matches exactly the users whose Status is Blocked.
                items = items.Where(x => (int)x.Status == statusField.ValueAsInt);
            }
            //Search
            var activeDirectoryLoginField = Fields.GetCustomField(searchActiveDirectoryLogin);
            if (activeDirectoryLoginField.HasValue)
            {
                items = items.Where(x => x.ActiveDirectoryLogin == activeDirectoryLoginField.ValueAsBool);
            }

            // With isExport set, paging is bypassed so the CSV gets every matching row.
            var list = await items.PagedItemsAsync(Fields, isExport);
            var vm = new UserListVM();
            // AutoMapper fills the list view model from the page result. CSVAsync reads its Items,
            // including each item's Group, for the export rows.
            _mapper.MapListVM(list, vm, null);

            return vm;
        }

        /// <summary>
        /// A null or empty id gives an empty view model for a new user, and an unknown id gives one
        /// marked NotFound. In both cases PrepareVMAsync still fills the group and status lists.
        /// </summary>
        public async Task<UserVM> GetAsync(string id)
        {
            var vm = new UserVM();
            if (!string.IsNullOrEmpty(id))
            {
                //Data
                var PK = id;
                // The user is read untracked because it is only mapped into the view model, and
                // Group is included so the mapping can fill it.
                var data = await Context.ApplicationUsers.Include(x => x.Group).Where(x => x.Id == PK).AsNoTracking().FirstOrDefaultAsync();
                if (data == null)
                {
                    vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                } else
                {
                    _mapper.Map(data, vm);
                }
            }
            vm = await PrepareVMAsync(vm);
            return vm;
        }
        public async Task<UserVM> SaveAsync(UserVM vm)
        {
            try
            {
                // Clears any result left on the posted view model so that only this attempt's
                // messages are returned.
                vm.ResultVM.ClearResult();

                var userId = vm.Id;
                // The group is read once, with its role links and their roles included, and is
                // handed to SetUserRolesAsync in both branches. An unknown GroupId gives null
                // here.
                var group = await Context.Groups.Where(x => x.Id == vm.GroupId).Include(x => x.GroupRole).ThenInclude(x => x.ApplicationRole).FirstOrDefaultAsync();

                // An empty Id means the form is for a new user. Otherwise the Id selects the user
                // to edit.
                if (string.IsNullOrEmpty(userId))
                {
                    //Nowy rekord
                    vm.Id = Guid.NewGuid().ToString();

                    // The Id is assigned before mapping so the new ApplicationUser is created
                    // under it. CreateAsync hashes vm.Password and stores the user.
                    var user = _mapper.Map<ApplicationUser>(vm);
                    var result = await _userManager.CreateAsync(user, vm.Password);
                    if (!result.Succeeded)
                    {
                        // Clearing the Id puts the returned form back into create mode. A second
                        // submit then tries to create the user again instead of editing one that
                        // was never stored.
                        vm.Id = null;
                        foreach (var identityError in result.Errors)
                        {
                            // Each Identity error description, such as a password policy failure
                            // or a duplicate user name, becomes a separate message under a Warning
                            // status.
                            vm.ResultVM.MessageItems.Add(identityError.Description);
                        }
                        vm.ResultVM.Status = ResultVM.StatusEnum.Warning;
                        return await PrepareVMAsync(vm);
                    }

                    // Roles are set only after CreateAsync has stored the user. A false result
                    // throws, and the catch below reports it as an Error.
                    var isRolesOK = await _userGroupService.SetUserRolesAsync(user, group);
                    if (!isRolesOK)
                    {
                        throw new Exception($"Wystąpił błąd podczas przypisywania uprawnień do użytkownika.");
                    }
                }
                else
                {
                    //Edycja rekordu

                    //Spradzenie czy na serwerze istnieje wpis o takim samym identyfikatorze
                    var user = await Context.ApplicationUsers.Where(x => x.Id == userId).Include(x => x.Group).ThenInclude(x => x.GroupRole).FirstOrDefaultAsync();
                    // The user is loaded with tracking so that SaveChangesAsync picks up the field
                    // changes below. A missing user returns NotFound without saving anything.
                    if (user == null)
                    {
                        vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {userId} nie istnieje.");
                        return await PrepareVMAsync(vm);
                    }

                    // The email change goes through UserManager so Identity's validation applies.
                    // A rejected address throws and ends in the catch as an Error.
                    var result = await _userManager.SetEmailAsync(user, vm.Email);
                    if (!result.Succeeded)
                    {
                        throw result.Errors.GetException();
                    }

                    //Ustawienie pól
                    user.Name = vm.Name;
                    // UserName and the password are left unchanged on edit; passwords change only
                    // through ChangePassswordAsync.
                    user.GroupId = vm.GroupId;
                    user.Status = vm.Status;
                    user.ActiveDirectoryLogin = vm.ActiveDirectoryLogin;

                    var isRolesOK = await _userGroupService.SetUserRolesAsync(user, group);
                    if (!isRolesOK)
                    {
                        throw new Exception($"Wystąpił błąd podczas przypisywania uprawnień do użytkownika.");
                    }

                    // Commits the copied fields on the tracked user after its roles have been set
                    // for the chosen group.
                    await Context.SaveChangesAsync();
                }
                vm.ResultVM.SetResult(ResultVM.StatusEnum.OK, "Zmiany zostały zapisane.");

            }
            catch (Exception ex)
            {
                // Any exception from either branch, including a role failure, becomes an Error
                // result instead of propagating, and the form is still prepared below.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Wystąpił błąd podczas zapisywania zmian.", ex);
            }

            return await PrepareVMAsync(vm);
        }

        public async Task<DefaultVM> DeleteManyAsync(string[] ids)
        {
            var vm = new DefaultVM();
            try
            {
                // Ids that no longer exist are skipped silently. A delete that Identity refuses, or
                // a null array, throws and is reported as an error.
                foreach (var toDelete in ids)
                {
                    //Dane
                    var user = await _userManager.FindByIdAsync(toDelete);
                    if (user != null)
                    {
                        var deleteResult = await _userManager.DeleteAsync(user);
                        if (!deleteResult.Succeeded)
                        {
                            throw deleteResult.Errors.GetException();
                        }
                    }
                }
                // The singular message is chosen when exactly one id was sent, even if that user
                // no longer existed.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.OK, ids.Count() == 1 ? "Wpis został usunięty pomyślnie." : "Wpisy zostały usunięte pomyślnie.");
            }
            catch (Exception ex)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Wystąpił błąd podczas usuwania.", ex);
            }
            return vm;
        }

        public async Task<byte[]> CSVAsync()
        {
            var list = await GetListAsync(true);
            var sb = new StringBuilder();
            // The header names five columns and ends with a separator, as each row does.
            sb.AppendLine("ID;Login;Group Name;Name;E-Mail;");
            foreach (var item in list.Items)
            {
                // Semicolons separate the fields; a value holding one is quoted.
                sb.AppendLine($"{item.Id};{item.UserName.ToCsvField()};{item.Group.Name.ToCsvField()};{item.Name.ToCsvField()};{item.Email.ToCsvField()};");
            }
            // GetBytes never writes a byte order mark, so the result is UTF-8 bytes with no
            // preamble.
            return new UTF8Encoding().GetBytes(sb.ToString());
        }

        /// <summary>
        /// Each list is built only when it is null, so lists already set on the view model are kept
        /// and repeated calls make no extra queries. GetAsync and every return path of SaveAsync
        /// call this.
        /// </summary>
        public async Task<UserVM> PrepareVMAsync(UserVM vm)
        {
            //Listy
            if (vm.GroupList == null)
            {
                vm.GroupList = new List<GroupVM>();
                var groups = await Context.Groups.AsNoTracking().ToListAsync();
                foreach (var group in groups)
                {
                    vm.GroupList.Add(GetGroupVM(group));
                }
            }

            if (vm.StatusList == null)
            {
                vm.StatusList = new List<ComboBoxVM<int, string>>() {
                new ComboBoxVM<int, string>((int)UserStatus.Active, UserStatus.Active.GetDisplayName()),
                new ComboBoxVM<int, string>((int)UserStatus.Blocked, UserStatus.Blocked.GetDisplayName()),
                new ComboBoxVM<int, string>((int)UserStatus.Deleted, UserStatus.Deleted.GetDisplayName())
                };
            }

            //podpinanie pod vm.Group obiektu
            if (vm.Group == null)
            {
                // Find checks the context's tracked entities before querying. A GroupId with no
                // matching group leaves vm.Group null.
                var group = Context.Groups.Find(vm.GroupId);
                if (group != null)
                {
                    vm.Group = GetGroupVM(group);
                }
            }

            return vm;
        }

        /// <summary>
        /// Copies only Id and Name into the view model.
        /// </summary>
        private GroupVM GetGroupVM(Group group)
        {
            return new GroupVM()
            {
                Id = group.Id,
                Name = group.Name
            };
        }

        public async Task<SignInVM> UserNameSignIn(string UserName)
        {
            // The comparison upper-cases both sides, so "ADMIN" and "admin" find the same user.
            var user = await Context.ApplicationUsers
                .Where(m => m.UserName.ToUpper().Equals(UserName.ToUpper())).AsNoTracking().FirstOrDefaultAsync();

            // An unknown user name comes back as Status Deleted with no Id, so it reads the same
            // as a deleted account.
            if(user == null)
            {
                return new SignInVM()
                {
                    Status = UserStatus.Deleted
                };
            }

            // Only the Id, the status and the domain-account flag are returned.
            return new SignInVM()
            {
                Id = user.Id,
                Status = user.Status,
                ActiveDirectoryLogin = user.ActiveDirectoryLogin
            };
        }

        public async Task<UserPasswordVM> GetForPasswordChangeAsync(string id)
        {
            var vm = new UserPasswordVM();
            var PK = id;
            // An empty id returns NotFound at once without querying. Unlike GetAsync, no lists are
            // prepared for this view model.
            if(string.IsNullOrEmpty(PK))
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {PK} nie istnieje.");
                return vm;
            }
            //Data
            var data = await Context.ApplicationUsers.Where(x => x.Id == PK).AsNoTracking().FirstOrDefaultAsync();
            if (data == null)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {PK} nie istnieje.");
            }
            else
            {
                _mapper.Map(data, vm);
            }
            return vm;
        }

        public async Task<UserPasswordVM> ChangePassswordAsync(UserPasswordVM vm)
        {
            try
            {
                vm.ResultVM.ClearResult();
                var id = vm.Id;

                // An empty Id is reported as an invalid identifier without any database access.
                if (!string.IsNullOrEmpty(id))
                {
                    //Sprawdzenie czy na serwerze istnieje wpis o takim samym identyfikatorze
                    var user = await Context.ApplicationUsers.Where(x => x.Id == id).FirstOrDefaultAsync();
                    if (user == null)
                    {
                        vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                        return vm;
                    }
                    // A reset by token checks the new password against the policy before it
                    // replaces the old one, so a rejected password leaves the old one in place.
                    var result = await _userManager.ResetPasswordAsync(user, await _userManager.GeneratePasswordResetTokenAsync(user), vm.Password);
                    if (!result.Succeeded)
                    {
                        foreach (var identityError in result.Errors)
                        {
                            vm.ResultVM.MessageItems.Add(identityError.Description);
                        }
                        // Password policy failures go to MessageItems as model errors rather than
                        // throwing, so the form can show them. The old password still holds.
                        vm.ResultVM.SetResult(ResultVM.StatusEnum.ModelError, string.Empty);
                    }
                    else
                    {
                        vm.ResultVM.SetResult(ResultVM.StatusEnum.OK, "Hasło zostało zmienione.");
                    }
                }
                else
                {
                    vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Nieprawidłowy identyfikator.");
                }


            }
            catch (Exception ex)
            {
                // Exceptions, such as a failure to generate the reset token, become an Error
                // result that carries the exception.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, $"Wystąpił błąd podczas zmiany hasła.", ex);
            }
            return vm;
        }
    }
}
