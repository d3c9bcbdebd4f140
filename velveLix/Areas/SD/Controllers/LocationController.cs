/*
 * Serves location pages in the SD area: a list, one location's card and a CSV export, all built by
 * ILocationService. Index and Edit pass the view model through SetResult before rendering. When
 * the id matches no location, Edit returns to Index with the service's URL parameters. Every
 * action needs SDLocationViewRole.
 */
using AutoMapper;
using velveLix.Areas.SD.Profiles;
using velveLix.Areas.SD.Services;
using velveLix.Areas.SD.ViewModels;
using velveLix.Classess;
using static velveLix.Classess.Consts;
using velveLix.Controllers;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace velveLix.Areas.SD.Controllers
{
    [Authorize(Roles = "SDLocationViewRole")]
    [Area("SD")]
    public class LocationController : ProductController<ILocationService>
    {
        protected override string ViewRole { get { return "SDLocationViewRole"; } }

        protected override string ViewDetailsRole { get { return ViewRole; } }

        protected override string ModifyRole { get { return "Unknown"; } }

        public LocationController(ILocationService service) : base(service) { }

        private async Task<IActionResult> GetEntry(int? id)
        {
            // GetAsync treats a null id as 0 and reports a missing row by setting NotFound on the
            // result rather than returning null.
            LocationVM vm =  await Service.GetAsync(id);
            SetResult(vm);
            if (vm.ResultVM.Status == ResultVM.StatusEnum.NotFound) return RedirectToAction(nameof(Index), Service.Fields.UrlGetParameters);

            return View("Card", vm);
        }

        public async Task<IActionResult> Index()
        {
            // false is the isExport flag; the CSV path asks the service for the same list with
            // true instead.
            LocationListVM vm = await Service.GetListAsync(false);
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
            // The export reuses the current search and advanced filters held in the service's
            // Fields.
            return File(rawCSV, "text/csv", "SkładnicaDokumentów_ListaLokalizacji.csv");
        }
    }
}
