/*
 * Serves the MCS area's shipment list, a single-shipment card and two CSV exports, and passes all
 * data work to the injected IShipmentService, which the ProductController base exposes as Service.
 * The class-level attribute requires MCSShipmentViewRole for every action, and Edit and CSVIncDec
 * also require MCSShipmentViewDetailsRole. The list and card actions pass their view model to
 * SetResult before returning a view or redirect.
 */
using velveLix.Areas.MCS.Services;
using velveLix.Areas.MCS.ViewModels;
using velveLix.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace velveLix.Areas.MCS.Controllers
{
    [Authorize(Roles= "MCSShipmentViewRole")]
    [Area("MCS")]
    public class ShipmentController : ProductController<IShipmentService>
    {
        protected override string ViewRole => "MCSShipmentViewRole";

        protected override string ViewDetailsRole => "MCSShipmentViewDetailsRole";

        protected override string ModifyRole => "Unknown";

        public ShipmentController(IShipmentService service) : base(service)
        {
        }

        /// <summary>
        /// Loads one shipment for the Card view. A NotFound status redirects to Index with the
        /// service's URL parameters instead of rendering an empty card.
        /// </summary>
        private async Task<IActionResult> GetEntry(int? id)
        {
            ShipmentVM vm = await Service.GetAsync(id);
            SetResult(vm);
            if (vm.ResultVM.Status == velveLix.ViewModels.ResultVM.StatusEnum.NotFound)
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }

            return View("Card", vm);
        }

        public async Task<IActionResult> Index()
        {
            ShipmentListVM vm = await Service.GetListAsync(false);
            SetResult(vm);
            return View(vm);
        }

        [Authorize(Roles = "MCSShipmentViewDetailsRole")]
        public async Task<IActionResult> Edit(int? id)
        {
            return await GetEntry(id);
        }

        /// <summary>
        /// Exports the shipment list as CSV under a fixed download file name, with the bytes
        /// produced by CSVAsync.
        /// </summary>
        public async Task<FileContentResult> CSV()
        {
            byte[] csv = await Service.CSVAsync();
            return File(csv, "text/csv", "CzasoweSkładowanie_ListaPrzesyłek.csv");
        }

        /// <summary>
        /// Exports acceptances and issues for a single shipment; id may be null. Single-shipment
        /// data needs the details role, as the card does.
        /// </summary>
        [Authorize(Roles = "MCSShipmentViewDetailsRole")]
        public async Task<FileContentResult> CSVIncDec(int? id)
        {
            byte[] csv = await Service.CSVIncDecAsync(id);
            return File(csv, "text/csv", "Przyjęcia_Wydania.csv");
        }
    }
}
