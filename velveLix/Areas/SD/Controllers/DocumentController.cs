/*
 * Serves document pages in the SD area: a list, one document's card and a CSV export, each built
 * by IDocumentService. Index and Edit pass the service's view model through SetResult before
 * rendering. When no document matches the id, Edit returns to Index instead of showing a card.
 * Every action needs SDDocumentsViewRole.
 */
using AutoMapper;
using velveLix.Areas.SD.Profiles;
using velveLix.Areas.SD.Services;
using velveLix.Areas.SD.ViewModels;
using velveLix.Classess;
using velveLix.Controllers;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace velveLix.Areas.SD.Controllers
{
    [Authorize(Roles = "SDDocumentsViewRole")]
    [Area("SD")]
    public class DocumentController : ProductController<IDocumentService>
    {
        protected override string ViewRole { get { return "SDDocumentsViewRole"; } }

        protected override string ViewDetailsRole { get { return ViewRole; } }

        protected override string ModifyRole { get { return "Unknown"; } }

        public DocumentController(IDocumentService service) : base(service) { }

        private async Task<IActionResult> GetEntry(int? id)
        {
            DocumentVM vm =  await Service.GetAsync(id);
            SetResult(vm);
            // The service's current URL parameters go along as route values, so the list reopens
            // with the same parameters.
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound) return RedirectToAction(nameof(Index), Service.Fields.UrlGetParameters);


            // The card view is named explicitly because the action is Edit, and the view name
            // would otherwise follow the action name.
            return View("Card", vm);
        }

        public async Task<IActionResult> Index()
        {
            DocumentListVM vm = await Service.GetListAsync(false);
            SetResult(vm);
            return View(vm);
        }

        public async Task<IActionResult> Edit(int? id)
        {
            return await GetEntry(id);
        }


        public async Task<FileContentResult> CSV()
        {
            var rawCSV = await Service.CSVAsync();
            // The download name is fixed, so every export gets the same file name whatever filters
            // produced it.
            return File(rawCSV, "text/csv", "SkładnicaDokumentów_ListaDokumentów.csv");
        }
    }
}
