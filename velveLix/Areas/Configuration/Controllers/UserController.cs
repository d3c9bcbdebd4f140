/*
 * Serves the user administration pages: the list, a create and edit card, bulk delete with a
 * confirmation step, CSV export and password change. Each action asks IUserService for a view
 * model and passes it to SetResult. It then renders a view or redirects to Index with
 * Service.Fields.UrlGetParameters, so the list keeps its state. The class-level attribute requires
 * UserViewRole for every action, and attributes on actions that change data add UserModifyRole on
 * top. The password policy text is read from configuration through AppSettings only for screens
 * where a password is typed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Configuration;
using velveLix.Controllers;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Classess;
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.Controllers
{
    [Authorize(Roles = "UserViewRole")]
    [Area("Configuration")]
    public class UserController : DefaultController<IUserService>
    {
        /// <summary>
        /// These role names are handed to the base controller; opening details reuses the view
        /// role.
        /// </summary>
        protected override string ViewRole => "UserViewRole";
        protected override string ViewDetailsRole => ViewRole;
        protected override string ModifyRole => "UserModifyRole";
        private readonly IConfiguration _configuration;

        public UserController(IUserService service, IConfiguration configuration) : base(service)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// A null id is the create path, and it is the only one that gets the password policy text,
        /// because only new users enter a password on the card. Whatever the id, the service must
        /// return a view model, since vm is dereferenced at once.
        /// </summary>
        private async Task<IActionResult> GetEntry(string id)
        {
            var vm = await Service.GetAsync(id);
            if (id == null)
            {
                var appSettings = _configuration.Get<AppSettings>();
                vm.PasswordPolicyDescription = appSettings.PasswordPolicyDescription;
            }

            SetResult(vm);
            // SetResult runs before this check, so a missing user is recorded and then sends the
            // browser back to the list.
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound)
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }
            return View("Card", vm);
        }
        private async Task<IActionResult> SaveEntry(UserVM vm)
        {
            // Existing users are saved without password fields, so any validation errors on those
            // fields are dropped. Otherwise an empty password could block every edit.
            if (!vm.IsNew)
            {
                ModelState.Remove<UserVM>(x => x.Password);
                ModelState.Remove<UserVM>(x => x.ConfirmPassword);
            }
            if (!ModelState.IsValid)
            {
                // On invalid input, the posted model is passed through PrepareVMAsync and the card
                // is shown again with the user's entries.
                var preparedVM = await Service.PrepareVMAsync(vm);
                SetResult(preparedVM);
                return View("Card", preparedVM);
            }
            var resultVM = await Service.SaveAsync(vm);
            SetResult(resultVM);
            // Any status other than OK shows the card again with the view model the service
            // returned.
            if (resultVM.ResultVM.Status != ResultVM.StatusEnum.OK)
            {
                return View("Card", resultVM);
            }
            return RedirectToAction("Index", Service.Fields.UrlGetParameters);
        }

        public async Task<IActionResult> Index()
        {
            var resultVM = await Service.GetListAsync(false);
            SetResult(resultVM);
            return View(resultVM);
        }

        [Authorize(Roles = "UserModifyRole")]
        public async Task<IActionResult> Create()
        {
            return await GetEntry(null);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        [Authorize(Roles = "UserModifyRole")]
        public async Task<IActionResult> Create(UserVM vm)
        {
            return await SaveEntry(vm);
        }

        /// <summary>
        /// Opening a card for editing needs only the view role; saving it needs UserModifyRole as
        /// well.
        /// </summary>
        public async Task<IActionResult> Edit(string id)
        {
            return await GetEntry(id);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        [Authorize(Roles = "UserModifyRole")]
        public async Task<IActionResult> Edit(UserVM vm)
        {
            return await SaveEntry(vm);
        }

        [Authorize(Roles = "UserModifyRole")]
        public async Task<ActionResult> DeleteMany(string ids)
        {
            // A null or empty id list skips confirmation and returns to the list.
            if (string.IsNullOrEmpty(ids))
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }
            // Ids are comma-separated and empty entries are dropped, so "a,,b" loads two users.
            // Each user is fetched one at a time to build the confirmation list.
            var arrGuidsToDelete = ids.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            var vm = new UserListVM();
            foreach (var guid in arrGuidsToDelete)
            {
                vm.Items.Add(await Service.GetAsync(guid));
            }
            SetResult(vm);
            return View(vm);
        }
        [HttpPost]
        [Authorize(Roles = "UserModifyRole")]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> DeleteMany(string[] ids)
        {
            // The confirmed ids go to the service in one call. The outcome is recorded, and the
            // browser always returns to the list.
            var result = await Service.DeleteManyAsync(ids);
            SetResult(result);
            return RedirectToAction("Index", Service.Fields.UrlGetParameters);
        }

        /// <summary>
        /// The export needs only the view role. The service builds the bytes, which are sent as a
        /// CSV download with a fixed file name.
        /// </summary>
        public async Task<FileContentResult> CSV()
        {
            var data = await Service.CSVAsync();
            return File(data, "text/csv", "ListaUżytkowników.csv");
        }

        [Authorize(Roles = "UserModifyRole")]
        public async Task<IActionResult> ChangePassword(string id)
        {
            // The policy text is attached before the not-found check, so the returned view model
            // must not be null.
            var vm = await Service.GetForPasswordChangeAsync(id);
            var appSettings = _configuration.Get<AppSettings>();
            vm.PasswordPolicyDescription = appSettings.PasswordPolicyDescription;
            SetResult(vm);
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound)
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }
            return View(vm);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        [Authorize(Roles = "UserModifyRole")]
        public async Task<IActionResult> ChangePassword(UserPasswordVM vm)
        {
            // On failure the page is shown again, with the policy text attached again to the
            // service's result, because the text is only for display and is not posted back.
            var result = await Service.ChangePassswordAsync(vm);
            var appSettings = _configuration.Get<AppSettings>();
            result.PasswordPolicyDescription = appSettings.PasswordPolicyDescription;
            SetResult(result);
            if (result.ResultVM.Status != ResultVM.StatusEnum.OK)
            {
                return View(result);
            }
            return RedirectToAction("Index", Service.Fields.UrlGetParameters);
        }
    }
}
