/*
 * Read-only controller for settlements in the UCZ area, offering a list, a single-settlement card
 * and a CSV download, each gated by UCZSettlementViewRole. Data comes from the injected
 * ISettlementService and is handed straight to views or returned as a text/csv file.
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
    [Authorize(Roles = "UCZSettlementViewRole")]
    [Area("UCZ")]
    public class SettlementController : ProductController<ISettlementService>
    {
        protected override string ViewRole => "UCZSettlementViewRole";
        protected override string ViewDetailsRole => ViewRole;
        protected override string ModifyRole => "Unknown";

        public SettlementController(ISettlementService service) : base(service)
        { }

        /// <summary>
        /// When the service reports NotFound, Edit redirects to Index with the service's URL
        /// parameters. Any other status renders the Card view with the result.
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
            // The false argument is forwarded as is, and Index renders its default view with the
            // full result.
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

            return File(file, "text/csv", "WinUCZ_Rozliczenia.csv");
        }

    }
}
