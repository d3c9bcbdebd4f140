/*
 * Manages the database connections configured in the system: a list, one "Card" view for create
 * and edit, a two-step delete, a CSV export, and two JSON endpoints that test connection settings.
 * Each action calls the injected IDatabaseConnectionService and passes the returned view model to
 * SetResult before rendering or redirecting. Create and edit share GetEntry and SaveEntry. The
 * class-level view role guards reading, while data changes and both connection tests also need the
 * modify role and a valid antiforgery token.
 */
using System.Threading.Tasks;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

using velveLix.Controllers;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Areas.Configuration.Services;
using velveLix.ViewModels;

using velveLix.Classess;
using static velveLix.Classess.Consts;

namespace velveLix.Areas.Configuration.Controllers
{
    /// <summary>
    /// Baza danych.  Lista serwerów linkowanych.
    /// </summary>
    [Authorize(Roles = "DatabaseConnectionViewRole"), Area("Configuration")]
    public class DatabaseConnectionController : DefaultController<IDatabaseConnectionService>
    {
        /// <summary>
        /// Matches the role in the class-level Authorize attribute, so both must change together.
        /// </summary>
        protected override string ViewRole
        {
            get => "DatabaseConnectionViewRole";
        }
        /// <summary>
        /// Viewing a single connection needs the same role as the list.
        /// </summary>
        protected override string ViewDetailsRole
        {
            get => ViewRole;
        }

        /// <summary>
        /// Dostęp do zmiany.
        /// </summary>
        protected override string ModifyRole
        {
            get => "DatabaseConnectionModifyRole";
        }

        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        public DatabaseConnectionController(IDatabaseConnectionService service) : base(service) { }


        #region Metody prywatne

        /// <summary>
        /// Pobiera nową wartość lub istniejącąj na podstawie identyfikatora.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private async Task<IActionResult> GetEntry(int? id)
        {
            // A null id comes from Create and a number from Edit.
            var vm = await Service.GetAsync(id);
            SetResult(vm);
            // NotFound returns the user to the list, and the route values from
            // Service.Fields.UrlGetParameters keep the list's URL parameters.
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound)
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }
            return View("Card", vm);
        }

        /// <summary>
        /// Zapisuje zmienioną wartość lub dodany nowy.
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        private async Task<IActionResult> SaveEntry(DatabaseConnectionVM vm)
        {
            // With invalid input nothing is saved, and the posted model is redisplayed after the
            // synchronous PrepareVM.
            if (!ModelState.IsValid)
            {
                vm = Service.PrepareVM(vm);
                SetResult(vm);
                return View("Card", vm);
            }

            var vmRes = await Service.SaveAsync(vm);
            SetResult(vmRes);
            // A result other than OK re-renders the card with the service's view model, so the
            // user sees its result and keeps the entered values. Success redirects to the list, so
            // a refresh does not post again.
            if (vmRes.ResultVM.Status != ResultVM.StatusEnum.OK)
            {
                return View("Card", vmRes);
            }

            return RedirectToAction("Index", Service.Fields.UrlGetParameters);
        }
        #endregion Metody prywatne

        #region Metody kontrolera MVC

        //
        // GET: /index
        //
        /// <summary>
        /// Lista baz danych udostępnionych w systemie.  Serwerów linkowanych.
        /// </summary>
        /// <returns></returns>
        public async Task<IActionResult> Index()
        {
            // The false flag goes to GetListAsync as is.
            var vmRes = await Service.GetListAsync(false);

            SetResult(vmRes);
            return View(vmRes);
        }

        //
        // GET: /Create/
        /// <summary>
        /// Dodanie serwera.
        /// </summary>
        /// <returns></returns>
        [Authorize(Roles = "DatabaseConnectionModifyRole")]
        public async Task<IActionResult> Create()
        {
            return await GetEntry(null);
        }

        //
        // POST: /Create/
        /// <summary>
        /// Zapisuje serwer dodany do bazy danych.
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        [Authorize(Roles = "DatabaseConnectionModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> Create(DatabaseConnectionVM vm)
        {
            return await SaveEntry(vm);
        }

        //
        // GET: /Edit/5
        /// <summary>
        /// Edycja serwera.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<IActionResult> Edit(int? id)
        {
            // This GET is guarded only by the class-level view role, so a user without the modify
            // role can open the card but cannot save it.
            return await GetEntry(id);
        }

        //
        // POST: /Edit/
        /// <summary>
        /// Zapisuje zmienion serwer do bazdy danych.
        /// </summary>
        [Authorize(Roles = "DatabaseConnectionModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> Edit(DatabaseConnectionVM vm)
        {
            return await SaveEntry(vm);
        }

        //
        // GET: /DeleteMany/
        /// <summary>
        /// Prośba o skasowanie wybranych serwerów.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Authorize(Roles = "DatabaseConnectionModifyRole")]
        public async Task<ActionResult> DeleteMany(string ids)
        {
            // An empty selection just shows the list again.
            if (string.IsNullOrEmpty(ids))
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);

            // Separators that produce empty pieces are dropped, so ",12,,4" gives "12" and "4".
            string[] Tab = ids.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            
            DatabaseConnectionListVM vm = new DatabaseConnectionListVM();
            foreach (var id in Tab)
            {
                // A piece that is not a number throws FormatException from int.Parse, and one
                // outside the Int32 range throws OverflowException. Each fetched entry is added to
                // the confirmation list regardless of its status.
                vm.Items.Add(await Service.GetAsync(int.Parse(id)));
            }

            SetResult(vm);
            return View(vm);
        }

        //
        // POST: /DeleteMany/
        /// <summary>
        /// Skasuje informację o serwerach z bazy danych.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Authorize(Roles = "DatabaseConnectionModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<ActionResult> DeleteMany(string[] ids)
        {
            // The posted ids go to the service as strings, and the user always returns to the list
            // afterwards.
            DefaultVM vmRes = await Service.DeleteManyAsync(ids);

            SetResult(vmRes);
            return RedirectToAction("Index", Service.Fields.UrlGetParameters);
        }

        /// <summary>
        /// Zwraca plik CSV w wybranym zakresie.
        /// </summary>
        /// <returns></returns>
        public async Task<FileContentResult> CSV()
        {
            // The export needs only the view role.
            byte[] buffer = await Service.CSVAsync();
            return File(buffer, "text/csv", "ListaBazDanych.csv");
        }

        /// <summary>
        /// Sprawdza czy dane połączenie z bazą danych jest prawidłowe.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="databaseProvider"></param>
        /// <param name="timeOut"></param>
        /// <returns></returns>
        [Authorize(Roles = "DatabaseConnectionModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public JsonResult TestDatabaseConnection(string connectionString, int databaseProvider, int timeOut)
        {
            // A C# cast to an enum does not check that the number is a defined DatabaseProvider
            // member, so any int reaches the service unchanged. The service's result is serialised
            // to JSON as the response.
            return Json(Service.TestDatabaseConnection(connectionString, (DatabaseProvider)databaseProvider, timeOut));
        }

        /// <summary>
        /// Sprawdza czy dane połączenie z bazą danych jest prawidłowe.
        /// </summary>
        /// <param name="server"></param>
        /// <param name="name"></param>
        /// <param name="windowsAuth"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="encpassword"></param>
        /// <param name="extraProperties"></param>
        /// <param name="databaseProvider"></param>
        /// <param name="timeOut"></param>
        /// <returns></returns>
        [Authorize(Roles = "DatabaseConnectionModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public JsonResult TestDatabaseConnectionExt(string server, string name, bool windowsAuth, string username,
            string password, string encpassword, string extraProperties, DatabaseProvider databaseProvider,
            int timeOut)
        {
            // Here model binding fills DatabaseProvider directly, from the member name or its
            // number. The separate server, name, credential and extra-property values are passed
            // unchanged for the service to test, and its answer is returned as JSON.
            return Json(Service.TestDatabaseConnectionExt(server, name, windowsAuth, username, password, encpassword, extraProperties,
                databaseProvider, timeOut));
        }

        #endregion Metody kontrolera MVC
    }
}
