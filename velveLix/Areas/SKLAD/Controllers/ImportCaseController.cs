/*
 * Serves the read-only import-case pages of the SKLAD area: a list, a detail card, a CSV download
 * and two extra views of a case, grouped by SAD and by commodity. Each action gets its view model
 * from IImportCaseService. ModifyRole names a role "Unknown", and no action here writes data.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using velveLix.Controllers;
using velveLix.Areas.SKLAD.Services;
using velveLix.Areas.SKLAD.ViewModels;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.Controllers
{
    [Area("SKLAD")]
    [Authorize(Roles = "SKLADImportCaseViewRole")]
    public class ImportCaseController : ProductController<IImportCaseService>
    {
        protected override string ViewRole
        {
            get { return "SKLADImportCaseViewRole"; }
        }

        protected override string ViewDetailsRole
        {
            get { return ViewRole; }
        }

        protected override string ModifyRole
        {
            get { return "Unknown"; }
        }

        public ImportCaseController(IImportCaseService service) : base(service) { }

        /// <summary>
        /// Used by Edit. A NotFound result redirects to Index with the service's current list
        /// parameters as route values, keeping the list's filters. Otherwise the "Card" view is
        /// rendered.
        /// </summary>
        private async Task<IActionResult> GetEntry(int? id)
        {
            ImportCaseVM vm = await Service.GetAsync(id);
            SetResult(vm);
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound)
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }
            return View("Card", vm);
        }

        public async Task<IActionResult> Index()
        {
            ImportCaseListVM vm = await Service.GetListAsync(false);
            SetResult(vm);
            return View(vm);
        }

        public async Task<IActionResult> Edit(int? id)
        {
            return await GetEntry(id);
        }

        /// <summary>
        /// Sends the service's CSV bytes as a text/csv download under a fixed file name.
        /// </summary>
        public async Task<FileContentResult> CSV()
        {
            byte[] result = await Service.CSVAsync();
            return File(result, "text/csv", "WinSKLAD_ListaSprawImportowych.csv");
        }

        /// <summary>
        /// Like GetEntry, it redirects to Index on NotFound and otherwise renders a named view.
        /// Unlike GetEntry, it does not pass the view model through SetResult.
        /// </summary>
        public async Task<IActionResult> ImportCaseBySAD(int? id)
        {
            ImportCaseBySadVM vm = await Service.GetImportCaseBySADAsync(id);
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound)
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }
            return View("ImportCaseBySad", vm);
        }

        /// <summary>
        /// Same flow as ImportCaseBySAD: redirect to the filtered list on NotFound, otherwise
        /// render the ImportCaseByCommodity view. SetResult is not called here either.
        /// </summary>
        public async Task<IActionResult> ImportCaseByCommodity(int? id)
        {
            ImportCaseByCommodityVM vm = await Service.GetImportCaseByCommodityAsync(id);
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound)
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }
            return View("ImportCaseByCommodity", vm);
        }
    }
}
