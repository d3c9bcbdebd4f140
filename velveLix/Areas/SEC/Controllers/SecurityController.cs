/*
 * Serves the read-only guarantee pages of the SEC area: a filtered list, a detail card and a CSV
 * download. Each action gets its view model from ISecurityService, and the list and card pass it
 * through SetResult before rendering. ModifyRole names a role "Unknown", and no action here
 * changes data. Edit only loads and shows the card.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using velveLix.Areas.SEC.Services;
using velveLix.Areas.SEC.ViewModels;
using velveLix.Controllers;
using velveLix.ViewModels;

namespace velveLix.Areas.SEC.Controllers
{
    [Area("SEC")]
    [Authorize(Roles = "MCSShipmentViewRole")]
    public class SecurityController : ProductController<ISecurityService>
    {
        protected override string ViewRole
        {
            get { return "MCSShipmentViewRole"; }
        }

        protected override string ViewDetailsRole
        {
            get { return ViewRole; }
        }

        protected override string ModifyRole
        {
            get { return "Unknown"; }
        }

        public SecurityController(ISecurityService service) : base(service) { }

        /// <summary>
        /// Used by Edit. When the service reports NotFound, the user is sent back to Index with the
        /// service's current list parameters as route values, so the list keeps its filters.
        /// Otherwise the "Card" view is rendered.
        /// </summary>
        private async Task<IActionResult> GetEntry(int? id)
        {
            SecurityVM vm = await Service.GetAsync(id);
            SetResult(vm);
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound)
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }
            return View("Card", vm);
        }

        public async Task<IActionResult> Index()
        {
            // false is passed as isExport, the same flag that CSVAsync sets to true for the
            // export.
            SecurityListVM vm = await Service.GetListAsync(false);
            SetResult(vm);
            return View(vm);
        }

        public async Task<IActionResult> Edit(int? id)
        {
            return await GetEntry(id);
        }

        public async Task<FileContentResult> CSV()
        {
            byte[] result = await Service.CSVAsync();
            return File(result, "text/csv", "Zabezpieczenia_ListaGwarancji.csv");
        }
    }
}
