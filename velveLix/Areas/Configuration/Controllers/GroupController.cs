/*
 * Handles the group screens in the Configuration area: a list, one "Card" view for create and
 * edit, a delete with a confirmation step, and a CSV export. Group identifiers are strings, so ids
 * reach the service exactly as received, with no numeric parsing. Every action calls the injected
 * IGroupService and passes the returned view model to SetResult before rendering or redirecting.
 * Viewing needs the class-level view role, and changing data also needs the modify role.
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
    /// Grupy.  Lista grupy.
    /// </summary>
    [Authorize(Roles = "GroupViewRole"), Area("Configuration")]
    public class GroupController : DefaultController<IGroupService>
    {
        /// <summary>
        /// Matches the role in the class-level Authorize attribute, so both must change together.
        /// </summary>
        protected override string ViewRole
        {
            get => "GroupViewRole";
        }
        
        /// <summary>
        /// Details share the list's view role.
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
            get => "GroupModifyRole";
        }

        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        public GroupController(IGroupService service) : base(service) { }


        #region Metody prywatne

        /// <summary>
        /// Pobiera nową wartość lub istniejącąj na podstawie identyfikatora.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private async Task<IActionResult> GetEntry(string id)
        {
            // Create passes null and Edit passes the route id. A string id is handed over
            // unchanged, so an empty string is not turned into null here.
            var vm = await Service.GetAsync(id);
            SetResult(vm);
            // NotFound sends the user back to the list, keeping the route values from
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
        private async Task<IActionResult> SaveEntry(GroupVM vm)
        {
            // Invalid input is not saved, and the posted model is rebuilt with PrepareVMAsync
            // before the card is shown again.
            if (!ModelState.IsValid)
            {
                vm = await Service.PrepareVMAsync(vm);
                SetResult(vm);
                return View("Card", vm);
            }

            var vmRes = await Service.SaveAsync(vm);
            SetResult(vmRes);
            // If the status is not OK the card is shown again with the service's result. On
            // success a redirect to the list stops a refresh from posting the form twice.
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
        /// Lista grup dostępnych w systemie.
        /// </summary>
        /// <returns></returns>
        public async Task<IActionResult> Index()
        {
            // The false argument is passed through to GetListAsync.
            var vmRes = await Service.GetListAsync(false);

            SetResult(vmRes);
            return View(vmRes);
        }

        //
        // GET: /Create/
        /// <summary>
        /// Dodanie grupy.
        /// </summary>
        /// <returns></returns>
        [Authorize(Roles = "GroupModifyRole")]
        public async Task<IActionResult> Create()
        {
            return await GetEntry(null);
        }

        //
        // POST: /Create/
        /// <summary>
        /// Zapisuje grupę dodanego do bazy danych.
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        [Authorize(Roles = "GroupModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> Create(GroupVM vm)
        {
            return await SaveEntry(vm);
        }

        //
        // GET: /Edit/5
        /// <summary>
        /// Edycja grupy.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<IActionResult> Edit(string id)
        {
            // Only the class-level view role guards this GET, so a user without the modify role
            // can open the card but cannot post changes.
            return await GetEntry(id);
        }

        //
        // POST: /Edit/
        /// <summary>
        /// Zapisuje zmienion grupę do bazdy danych.
        /// </summary>
        [Authorize(Roles = "GroupModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> Edit(GroupVM vm)
        {
            return await SaveEntry(vm);
        }

        //
        // GET: /DeleteMany/
        /// <summary>
        /// Prośba o skasowanie wybranych grup.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Authorize(Roles = "GroupModifyRole")]
        public async Task<ActionResult> DeleteMany(string ids)
        {
            // Nothing selected means the list is shown again.
            if (string.IsNullOrEmpty(ids))
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);

            // RemoveEmptyEntries drops only zero-length pieces, so "a, b,," gives "a" and " b",
            // and the leading space stays in the second id passed to the service.
            string[] Tab = ids.Split(',', System.StringSplitOptions.RemoveEmptyEntries);

            GroupListVM vm = new GroupListVM();
            foreach (var id in Tab)
            {
                // Each group is fetched in turn and added whatever status the service returned.
                vm.Items.Add(await Service.GetAsync(id));
            }

            SetResult(vm);
            return View(vm);
        }

        //
        // POST: /DeleteMany/
        /// <summary>
        /// Skasuje informację o grupie z bazy danych.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Authorize(Roles = "GroupModifyRole"), HttpPost, ValidateAntiForgeryToken]
        public async Task<ActionResult> DeleteMany(string[] ids)
        {
            // The ids from the confirmation form go straight to the service, and the user returns
            // to the list whatever the result.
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
            return File(buffer, "text/csv", "ListaGrup.csv");
        }

        #endregion Metody kontrolera MVC
    }
}
