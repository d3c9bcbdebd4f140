/*
 * Serves the read-only BF firm pages: a list, a single-firm card and a CSV download. Each action
 * passes straight through to IFirmService and stores the result with SetResult before building the
 * view. The class-level role gates every action, and Edit also needs the details role.
 */
using System.Threading.Tasks;
using velveLix.Areas.BF.Services;
using velveLix.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace velveLix.Areas.BF.Controllers
{
    [Authorize(Roles = "BFFirmsViewRole")]
    [Area("BF")]
    public class FirmController : ProductController<IFirmService>
    {
        protected override string ViewRole => "BFFirmsViewRole";

        protected override string ViewDetailsRole => "BFFirmsViewDetailsRole";

        protected override string ModifyRole => "Unknown";

        public FirmController(IFirmService service) : base(service)
        {
        }

        /// <summary>
        /// Used by Edit: a NotFound status sends the user back to Index with the service's current
        /// URL parameters instead of an empty card, and any other status renders the Card view.
        /// </summary>
        private async Task<IActionResult> GetEntry(int? id)
        {
            var result = await Service.GetAsync(id);
            SetResult(result);

            if (result.ResultVM.Status == velveLix.ViewModels.ResultVM.StatusEnum.NotFound) return RedirectToAction(nameof(Index), Service.Fields.UrlGetParameters);

            return View("Card", result);
        }

        public async Task<IActionResult> Index()
        {
            // false asks for the on-screen list rather than the export variant.
            var result = await Service.GetListAsync(false);
            SetResult(result);

            return View(result);
        }

        [Authorize(Roles = "BFFirmsViewDetailsRole")]
        public async Task<IActionResult> Edit(int? id) => await GetEntry(id);

        /// <summary>
        /// The service calls GetListAsync with true and builds the CSV bytes.
        /// </summary>
        public async Task<FileContentResult> CSV() => File(await Service.CSVAsync(), "text/csv", "ListaFirm.csv");

    }
}
