/*
 * Serves the read-only commodity pages of the SKLAD area: a list, a detail card and a CSV
 * download, with each action getting its view model from ICommodityService. Index and the card run
 * the result through SetResult before rendering. ModifyRole names a role "Unknown", and no action
 * here changes data; Edit only shows the card.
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
    [Authorize(Roles = "SKLADCommodityViewRole")]
    public class CommodityController : ProductController<ICommodityService>
    {
        protected override string ViewRole
        {
            get { return "SKLADCommodityViewRole"; }
        }

        protected override string ViewDetailsRole
        {
            get { return ViewRole; }
        }

        protected override string ModifyRole
        {
            get { return "Unknown"; }
        }

        public CommodityController(ICommodityService service) : base(service) { }

        /// <summary>
        /// Used by Edit. A NotFound result redirects to Index with the service's current list
        /// parameters as route values, so the list keeps its filters. Otherwise the "Card" view is
        /// rendered.
        /// </summary>
        private async Task<IActionResult> GetEntry(int? id)
        {
            CommodityVM vm = await Service.GetAsync(id);
            SetResult(vm);
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound)
            {
                return RedirectToAction("Index", Service.Fields.UrlGetParameters);
            }
            return View("Card", vm);
        }

        public async Task<IActionResult> Index()
        {
            CommodityListVM vm = await Service.GetListAsync(false);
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
            return File(result, "text/csv", "WinSKLAD_ListaTowarów.csv");
        }
    }
}
