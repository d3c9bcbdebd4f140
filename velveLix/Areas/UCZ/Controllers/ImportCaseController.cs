/*
 * Read-only MVC controller for import cases in the UCZ area. Index and CSV cover the whole list,
 * Edit shows one case on the Card view, and two more actions show a case's goods grouped by SAD
 * position or by commodity. Every action calls the injected IImportCaseService first. Each
 * single-case view redirects to Index with the service's URL parameters when the status is
 * NotFound, so a bad id never renders an empty page.
 */
using System.Threading.Tasks;
using velveLix.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using NetCore.AutoRegisterDi;
using velveLix.Areas.UCZ.Services;
using velveLix.ViewModels;
using velveLix.Areas.UCZ.ViewModels;

namespace velveLix.Areas.UCZ.Controllers
{
    [Authorize(Roles = "UCZImportCaseViewRole")]
    [Area("UCZ")]
    public class ImportCaseController : ProductController<IImportCaseService>
    {
        protected override string ViewRole => "UCZImportCaseViewRole";
        protected override string ViewDetailsRole => ViewRole;
        protected override string ModifyRole => "Unknown";

        public ImportCaseController(IImportCaseService service) : base(service) {   }

        /// <summary>
        /// Unlike the two grouped views below, this path passes the result to SetResult before it
        /// checks for NotFound.
        /// </summary>
        private async Task<IActionResult> GetEntry(int? id)
        {
            var result = await Service.GetAsync(id);
            SetResult(result);

            if (result.ResultVM.Status == ResultVM.StatusEnum.NotFound)
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            return View("Card", result);
        }

        /// <summary>
        /// Passes false to the list query and hands the whole result to the default view.
        /// </summary>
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

        /// <summary>
        /// Exports the whole list, with no id. The file name is fixed, so each download saves under
        /// the same name.
        /// </summary>
        public async Task<FileContentResult> CSV()
        {
            var file = await Service.CSVAsync();

            return File(file, "text/csv", "WinUCZ_ListaObjęćProcedurą.csv");
        }

        /// <summary>
        /// The goods of import case id by their SAD position. SetResult is not called, so the
        /// status is not passed on for display.
        /// </summary>
        public async Task<IActionResult> ImportCaseBySAD(int? id)
        {
            var result = await Service.GetImportCaseBySADAsync(id);
            if (result.ResultVM.Status == ResultVM.StatusEnum.NotFound)
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            return View("ImportCaseBySad", result);
        }

        /// <summary>
        /// The goods of import case id one by one, with their exports. A missing case redirects
        /// to the list.
        /// </summary>
        public async Task<IActionResult> ImportCaseByCommodity(int? id)
        {
            var result = await Service.GetImportCaseByCommodityAsync(id);
            if (result.ResultVM.Status == ResultVM.StatusEnum.NotFound)
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            return View("ImportCaseByCommodity", result);
        }
    }
}
