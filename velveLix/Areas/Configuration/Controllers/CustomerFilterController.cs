/*
 * Serves the Configuration area's customer-filter screens: a list, one "Card" view shared by
 * create and edit, a two-step delete with a confirmation page, and a CSV export. Every action
 * hands its work to the injected ICustomerFilterService. It then passes the returned view model to
 * SetResult before rendering or redirecting. The GET and POST versions of create and edit share
 * GetEntry and SaveEntry, so both flows behave the same. Reading needs the class-level view role,
 * and every action that changes data also needs the modify role.
 */
using System.Threading.Tasks;
using velveLix.Controllers;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Areas.Configuration.Services;
using velveLix.ViewModels;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using System.Diagnostics.CodeAnalysis;

namespace velveLix.Areas.Configuration.Controllers
{
    /// <summary>
    /// Zleceniodawcy.  Lista zleceniodawców.
    /// </summary>
    [Authorize(Roles = "CustomerFilterViewRole"), Area("Configuration")]
    public class CustomerFilterController : DefaultController<ICustomerFilterService>
    {
        /// <summary>
        /// Matches the role in the class-level Authorize attribute, so the override and the
        /// attribute must be changed together.
        /// </summary>
        protected override string ViewRole
        {
            get => "CustomerFilterViewRole";
        }
        /// <summary>
        /// Viewing a single entry needs the same role as viewing the list.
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
            get => "CustomerFilterModifyRole";
        }

        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        public CustomerFilterController(ICustomerFilterService service) : base(service) { }


        #region Metody prywatne

        /// <summary>
        /// Pobiera nową wartość lub istniejącąj na podstawie identyfikatora.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private async Task<IActionResult> GetEntry(int? id)
        {
            // Create passes a null id and Edit passes a number, so one service call serves both.
            var vm = await Service.GetAsync(id);
            SetResult(vm);
            // On NotFound the user goes back to the list instead of seeing an empty card. The
            // route values from Service.Fields.UrlGetParameters are passed so the list URL keeps
            // them.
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
        private async Task<IActionResult> SaveEntry(CustomerFilterVM vm)
        {
            // On failed validation nothing is saved, and the posted model goes through
            // PrepareVMAsync before the card is shown again.
            if (!ModelState.IsValid)
            {
                vm = await Service.PrepareVMAsync(vm);
                SetResult(vm);
                return View("Card", vm);
            }

            var vmRes = await Service.SaveAsync(vm);
            SetResult(vmRes);
            // Any status other than OK keeps the user on the card with the service's result, so
            // the entered values stay. Only a successful save redirects to the list, so a browser
            // refresh cannot post the form again.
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
        /// Lista zleceniodawców.
        /// </summary>
        /// <returns></returns>
        public async Task<IActionResult> Index()
        {
            // The false argument goes to GetListAsync unchanged, and its meaning lies in the
            // service.
            var vmRes = await Service.GetListAsync(false);

            SetResult(vmRes);
            return View(vmRes);
        }

        //
        // GET: /Create/
        /// <summary>
        /// Dodanie zleceniodawcy.
        /// </summary>
        /// <returns></returns>
        [Authorize(Roles = "CustomerFilterModifyRole")]
        public async Task<IActionResult> Create()
        {
            return await GetEntry(null);
        }

        //
        // POST: /Create/
        /// <summary>
        /// Zapisuje zleceniodawcę dodanego do bazy danych.
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        [Authorize(Roles = "CustomerFilterModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> Create(CustomerFilterVM vm)
        {
            return await SaveEntry(vm);
        }

        //
        // GET: /Edit/5
        /// <summary>
        /// Edycja zleceniodawcy.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<IActionResult> Edit(int? id)
        {
            // Only the class-level view role guards this GET, so a user without the modify role
            // can open the card but cannot post it.
            return await GetEntry(id);
        }

        //
        // POST: /Edit/
        /// <summary>
        /// Zapisuje zmienion zleceniodawcę do bazdy danych.
        /// </summary>
        [Authorize(Roles = "CustomerFilterModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> Edit(CustomerFilterVM vm)
        {
            return await SaveEntry(vm);
        }

        //
        // GET: /DeleteMany/
        /// <summary>
        /// Prośba o skasowanie wybranych zleceniodawców.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Authorize(Roles = "CustomerFilterModifyRole")]
        public async Task<ActionResult> DeleteMany(string ids)
        {
            // Null or empty ids mean nothing was chosen, so the list is shown again.
            if (string.IsNullOrEmpty(ids))
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);

            // RemoveEmptyEntries drops gaps, so "3,,7," yields "3" and "7".
            string[] Tab = ids.Split(',', System.StringSplitOptions.RemoveEmptyEntries);

            CustomerFilterListVM vm = new CustomerFilterListVM();
            foreach (var id in Tab)
            {
                // int.Parse accepts surrounding spaces but throws FormatException on text that is
                // not a number and OverflowException outside the Int32 range. Entries are fetched
                // one by one in the given order and added whatever status the service returned.
                vm.Items.Add(await Service.GetAsync(int.Parse(id)));
            }

            SetResult(vm);
            return View(vm);
        }

        //
        // POST: /DeleteMany/
        /// <summary>
        /// Skasuje informację o zleceniodawcach z bazy danych.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Authorize(Roles = "CustomerFilterModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<ActionResult> DeleteMany(string[] ids)
        {
            // The ids arrive from the confirmation form as strings and go to the service unparsed.
            // Whatever the result, the user is sent back to the list.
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
            // Only the view role is needed for the export, and the bytes are sent as a download
            // under the given file name.
            byte[] buffer = await Service.CSVAsync();
            return File(buffer, "text/csv", "ListaZleceniodawców.csv");
        }

        #endregion Metody kontrolera MVC
    }
}
