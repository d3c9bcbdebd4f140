/*
 * Shows and changes the state of the vendor licence through INetGuardService. Status builds a
 * fresh view model for display. TestConnection, Register and Unregister each take a view model
 * from the service and pass it to SetResult. Register and Unregister redirect to Status on
 * success, which rebuilds the page from scratch. On failure they render the Status view directly
 * so the service's result stays visible. Viewing and testing need the class-level view role, and
 * registering or unregistering also need the modify role.
 */
using velveLix.Controllers;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Areas.Configuration.Services;
using velveLix.ViewModels;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace velveLix.Areas.Configuration.Controllers
{
    /// <summary>
    /// Licencja producenta.
    /// </summary>
    [Authorize(Roles = "NetGuardViewRole"), Area("Configuration")]
    public class NetGuardController : DefaultController<INetGuardService>
    {
        protected override string ViewRole
        {
            get => "NetGuardViewRole";
        }
        protected override string ViewDetailsRole
        {
            get => ViewRole;
        }

        /// <summary>
        /// Dostęp do zmiany.
        /// </summary>
        protected override string ModifyRole
        {
            get => "NetGuardModifyRole";
        }

        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        public NetGuardController(INetGuardService service) : base(service) { }

        /// <summary>
        /// Informacja o licencji producenta.
        /// </summary>
        /// <returns></returns>
        public IActionResult Status()
        {
            // SetResult receives this new model before PrepareVM, and the view renders whatever
            // PrepareVM returns.
            NetGuardVM vm = new NetGuardVM();
            SetResult(vm);

            return View(Service.PrepareVM(vm));
        }
        #region Metody kontrolera MVC

        /// <summary>
        /// Test połączenia z licencją producenta.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public IActionResult TestConnection()
        {
            // The result is shown in the Status view rather than a view of its own.
            NetGuardVM vm = Service.TestConnection();
            SetResult(vm);
            return View("Status", vm);
        }

        //
        // POST: /Register/
        /// <summary>
        /// Rejestracja licencji producenta na serwerze.
        /// </summary>
        /// <param name="vModel"></param>
        /// <returns></returns>
        [Authorize(Roles = "NetGuardModifyRole"), HttpPost]
        public IActionResult Register(NetGuardVM vModel)
        {
            // Only LicenseKey is read from the posted model, and all other posted fields are
            // ignored.
            NetGuardVM vm = Service.RegisterAndAuthorize(vModel.LicenseKey);
            SetResult(vm);
            if (vm.ResultVM.Status == ResultVM.StatusEnum.OK)
            {
                return RedirectToAction("Status");
            }

            return View("Status", vm);
        }

        //
        // POST: /Unregister/
        /// <summary>
        /// Wyrejestrowanie licencji producenta z serwera.
        /// </summary>
        /// <returns></returns>
        [Authorize(Roles = "NetGuardModifyRole"), HttpPost]
        public IActionResult Unregister()
        {
            // The service receives no input, and the outcome decides between a redirect and
            // re-rendering Status.
            NetGuardVM vm = Service.Unregister();
            SetResult(vm);
            if (vm.ResultVM.Status == ResultVM.StatusEnum.OK)
            {
                return RedirectToAction("Status");
            }

            return View("Status", vm);
        }
    }
    #endregion Metody kontrolera MVC
}
