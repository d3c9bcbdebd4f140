/*
 * Report controller for the UCZ area that offers only a list and its CSV download, with no
 * single-entry view. Both actions require UCZReportExceededDateExportViewRole and take their data
 * from the injected IExceededDateExportService.
 */
using velveLix.Areas.UCZ.Services;
using velveLix.Controllers;
using velveLix.Areas.UCZ.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using NetCore.AutoRegisterDi;
using System.Threading.Tasks;

namespace velveLix.Areas.UCZ.Controllers
{
    [Authorize(Roles = "UCZReportExceededDateExportViewRole")]
    [Area("UCZ")]
    public class ExceededDateExportController : ProductController<IExceededDateExportService>
    {
        protected override string ViewRole => "UCZReportExceededDateExportViewRole";
        protected override string ViewDetailsRole => ViewRole;
        protected override string ModifyRole => "Unknown";

        public ExceededDateExportController(IExceededDateExportService service) : base(service) {   }

        public async Task<IActionResult> Index()
        {
            var result = await Service.GetListAsync(false);
            SetResult(result);
            return View(result);
        }

        public async Task<FileContentResult> CSV()
        {
            // The service builds the CSV bytes; the action only sets the text/csv type and the
            // fixed download file name.
            var file = await Service.CSVAsync();

            return File(file, "text/csv", "WinUCZ_ListaPrzekroczonyTerminWywozu.csv");
        }

    }
}
