/*
 * Read-only MVC controller for orders in the UCZ area: a list, one order on the Card view, a CSV
 * of the list and a CSV of products. All data comes from the injected IOrderService. A NotFound
 * status on a single order redirects to Index with the service's URL parameters.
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
    /// Every action below, including both CSV exports, requires this role.
    /// </summary>
    [Authorize(Roles = "UCZOrderViewRole")]
    [Area("UCZ")]
    public class OrderController : ProductController<IOrderService>
    {
        protected override string ViewRole => "UCZOrderViewRole";
        protected override string ViewDetailsRole => ViewRole;
        protected override string ModifyRole => "Unknown";

        public OrderController(IOrderService service) : base(service) {   }

        /// <summary>
        /// Called only by Edit. SetResult gets the result before the redirect check, so it runs for
        /// both outcomes.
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

            return File(file, "text/csv", "WinUCZ_ListaZamknięćProcedury.csv");
        }

        /// <summary>
        /// Unlike CSV, this export takes an id and passes it to the service as given, null
        /// included. It always answers with a file and never redirects.
        /// </summary>
        public async Task<FileContentResult> CSVProdukty(int? id)
        {
            var file = await Service.CSVProduktyAsync(id);

            return File(file, "text/csv", "WinUCZ_Produkty.csv");
        }
    }
}
