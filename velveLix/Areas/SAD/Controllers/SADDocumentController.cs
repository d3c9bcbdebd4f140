/*
 * An MVC controller that passes every request to the injected ISADDocumentService and turns its
 * results into views or a file. Index shows the list, Edit loads one document through GetEntry
 * into the Card view, and CSV returns the service's bytes as a download.
 */
using velveLix.Areas.SAD.Services;
using velveLix.Areas.SAD.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace velveLix.Areas.SAD.Controllers
{
    [Authorize(Roles = "SADDocumentSADViewRole")]
    [Area("SAD")]
    public class SADDocumentController : velveLix.Controllers.ProductController<ISADDocumentService>
    {
        protected override string ViewRole => "SADDocumentSADViewRole";

        protected override string ViewDetailsRole => "SADDocumentSADViewDetailsRole";

        protected override string ModifyRole => "Unknown";

        public SADDocumentController(ISADDocumentService service)
            : base(service)
        {
        }

        private async Task<IActionResult> GetEntry(int? id)
        {
            SADDocumentVM result = await Service.GetAsync(id);
            SetResult(result);
            // A NotFound status redirects to Index with the service's URL parameters instead of
            // showing an empty card, and SetResult runs first, so it sees found and missing
            // results alike.
            return result.ResultVM.Status == velveLix.ViewModels.ResultVM.StatusEnum.NotFound ? RedirectToAction(nameof(Index), Service.Fields.UrlGetParameters) : View("Card", result);
        }

        // GET: SADDocumentController
        public async Task<IActionResult> Index()
        {
            SADDocumentListVM result = await Service.GetListAsync(false);
            SetResult(result);
            return View(result);
        }

        // GET: SADDocumentController/Edit/5
        [Authorize(Roles = "SADDocumentSADViewDetailsRole")]
        public async Task<IActionResult> Edit(int? id)
        {
            // The method-level role adds to the class-level one, so callers need both roles.
            return await GetEntry(id);
        }

        // GET: SADDocumentController/CSV
        public async Task<FileContentResult> CSV()
        {
            var result = await Service.CSVAsync();

            // Return the CSV file
            return base.File(result, "text/csv", "DokumentyCelne.csv");
        }
    }
}
