/*
 * Read-only controller for the UCZ day-state report: Index lists entries, Edit shows one on the
 * Card view and CSV downloads the list. Every action needs UCZReportDataOfDayViewRole through the
 * class attribute, and all data comes from the injected IDataOfDayService.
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
    [Authorize(Roles = "UCZReportDataOfDayViewRole")]
    [Area("UCZ")]
    public class DataOfDayController : ProductController<IDataOfDayService>
    {
        protected override string ViewRole => "UCZReportDataOfDayViewRole";
        protected override string ViewDetailsRole => ViewRole;
        protected override string ModifyRole => "Unknown";

        public DataOfDayController(IDataOfDayService service) : base(service) {   }

        /// <summary>
        /// Backs Edit. A NotFound status sends the user back to Index with the service's current
        /// URL parameters instead of rendering an empty card.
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
            // The false argument is passed through unchanged, and the whole result goes to the
            // default Index view.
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

            return File(file, "text/csv", "WinUCZ_ListaStanNaDzien.csv");
        }

    }
}
