/*
 * Maintains the e-mail addresses used for notifications: a list, one "Card" view for create and
 * edit, a two-step delete, and a CSV export. Each action calls the injected IMailAddressService
 * and passes the returned view model to SetResult before rendering or redirecting. GetEntry and
 * SaveEntry are shared by the create and edit actions. The class-level view role guards reading,
 * and actions that change data also need the modify role.
 */
using System.Threading.Tasks;
using velveLix.Controllers;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Areas.Configuration.Services;
using velveLix.ViewModels;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace velveLix.Areas.Configuration.Controllers
{
    /// <summary>
    /// Adresy poczty elektronicznej.  Lista adresów wykorzystywana do powiadomień.
    /// </summary>
    [Authorize(Roles = "MailAddressViewRole"), Area("Configuration")]
    public class MailAddressController : DefaultController<IMailAddressService>
    {
        /// <summary>
        /// Matches the role in the class-level Authorize attribute, so both must change together.
        /// </summary>
        protected override string ViewRole
        {
            get => "MailAddressViewRole";
        }
        /// <summary>
        /// Viewing one address needs the same role as the list.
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
            get => "MailAddressModifyRole";
        }

        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        public MailAddressController(IMailAddressService service) : base(service) { }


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
            // NotFound sends the user back to the list, carrying the route values from
            // Service.Fields.UrlGetParameters.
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
        private async Task<IActionResult> SaveEntry(MailAddressVM vm)
        {
            // On failed validation the posted model is shown again as received. It is not prepared
            // by the service and is not passed to SetResult, so the card renders only what the
            // form posted.
            if (!ModelState.IsValid)
            {
                return View("Card", vm);
            }

            var vmRes = await Service.SaveAsync(vm);
            SetResult(vmRes);
            // If the status is not OK the card is shown again with the service's result and the
            // user's values. Only success redirects to the list, so a refresh cannot repeat the
            // post.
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
        /// Lista adresów poczty elektronicznej.  Lista adresów wykorzystywana do powiadomień.
        /// </summary>
        /// <returns></returns>
        public async Task<IActionResult> Index()
        {
            // The false flag is passed on to GetListAsync unchanged.
            var vmRes = await Service.GetListAsync(false);

            SetResult(vmRes);
            return View(vmRes);
        }

        //
        // GET: /Create/
        /// <summary>
        /// Dodanie adresu poczty elektronicznej.
        /// </summary>
        /// <returns></returns>
        [Authorize(Roles = "MailAddressModifyRole")]
        public async Task<IActionResult> Create()
        {
            return await GetEntry(null);
        }

        //
        // POST: /Create/
        /// <summary>
        /// Zapisuje adres poczty elektronicznej dodanej do bazy danych.
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        [Authorize(Roles = "MailAddressModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> Create(MailAddressVM vm)
        {
            return await SaveEntry(vm);
        }

        //
        // GET: /Edit/5
        /// <summary>
        /// Edycja adresu poczty elektronicznej.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<IActionResult> Edit(int? id)
        {
            // Only the class-level view role applies to this GET, so a user without the modify
            // role can open the card but cannot save it.
            return await GetEntry(id);
        }

        //
        // POST: /Edit/
        /// <summary>
        /// Zapisuje zmienion adres poczty elektronicznej do bazdy danych.
        /// </summary>
        [Authorize(Roles = "MailAddressModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> Edit(MailAddressVM vm)
        {
            return await SaveEntry(vm);
        }

        //
        // GET: /DeleteMany/
        /// <summary>
        /// Prośba o skasowanie wybranego adresu poczty elektronicznej.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Authorize(Roles = "MailAddressModifyRole")]
        public async Task<ActionResult> DeleteMany(string ids)
        {
            // An empty or missing selection shows the list again.
            if (string.IsNullOrEmpty(ids))
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);

            // Empty pieces are dropped, so "5,,9" yields "5" and "9".
            string[] Tab = ids.Split(',', System.StringSplitOptions.RemoveEmptyEntries);

            MailAddressListVM vm = new MailAddressListVM();
            foreach (var id in Tab)
            {
                // int.Parse throws FormatException for text that is not a number and
                // OverflowException outside the Int32 range. Each address is added in order,
                // whatever status the service returned for it.
                vm.Items.Add(await Service.GetAsync(int.Parse(id)));
            }

            SetResult(vm);
            return View(vm);
        }

        //
        // POST: /DeleteMany/
        /// <summary>
        /// Skasuje informację o adresie poczty elektronicznej z bazy danych.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Authorize(Roles = "MailAddressModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<ActionResult> DeleteMany(string[] ids)
        {
            // The ids from the form reach the service as strings, and the user always returns to
            // the list.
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
            // The export is available with the view role alone.
            byte[] buffer = await Service.CSVAsync();
            return File(buffer, "text/csv", "ListaAdresówEMail.csv");
        }

        #endregion Metody kontrolera MVC
    }
}
