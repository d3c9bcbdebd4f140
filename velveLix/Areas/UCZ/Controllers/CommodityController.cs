/*
 * Read-only MVC controller for commodities in the UCZ area: it lists them, shows one on the Card
 * view, exports the list as CSV and shows the goods of one export case. Each action asks the
 * injected ICommodityService for a result and hands it to a view. The single-entry actions
 * redirect to Index with the service's URL parameters when the result reports NotFound.
 */
using velveLix.Areas.UCZ.Services;
using velveLix.Controllers;
using velveLix.Areas.UCZ.ViewModels;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using NetCore.AutoRegisterDi;
using System.Threading.Tasks;

namespace velveLix.Areas.UCZ.Controllers
{
    /// <summary>
    /// The class attribute requires UCZCommodityViewRole for every action, and the view-details
    /// role override reuses that same role.
    /// </summary>
    [Authorize(Roles = "UCZCommodityViewRole")]
    [Area("UCZ")]
    public class CommodityController : ProductController<ICommodityService>
    {
        protected override string ViewRole => "UCZCommodityViewRole";
        protected override string ViewDetailsRole => ViewRole;
        protected override string ModifyRole => "Unknown";

        public CommodityController(ICommodityService service) : base(service) {   }

        /// <summary>
        /// Backs Edit. The result reaches SetResult before the NotFound check, so it is passed on
        /// for both the redirect and the card.
        /// </summary>
        private async Task<IActionResult> GetEntry(int? id)
        {
            var result = await Service.GetAsync(id);
            SetResult(result);

            if (result.ResultVM.Status == ResultVM.StatusEnum.NotFound)
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            return View("Card", result);
        }

        public async Task<IActionResult> Index()
        {
            var result = await Service.GetListAsync(false);
            SetResult(result);
            return View(result);
        }

        public async Task<IActionResult> Edit(int? id)
        {
            return await GetEntry(id);
        }

        public async Task<FileContentResult> CSV()
        {
            var file = await Service.CSVAsync();

            return File(file, "text/csv", "WinUCZ_ListaTowarów.csv");
        }

        /// <summary>
        /// Unlike GetEntry, this does not call SetResult, so only a NotFound status changes the
        /// outcome, by redirecting to Index.
        /// </summary>
        public async Task<IActionResult> CommodityByExportCase(int? id)
        {
            var result = await Service.GetCommodityByExportCase(id);
            if (result.ResultVM.Status == ResultVM.StatusEnum.NotFound)
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            return View("CommodityByExportCase", result);
        }

    }
}
