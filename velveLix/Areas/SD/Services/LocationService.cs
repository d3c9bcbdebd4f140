/*
 * Builds location lists, single location cards and a CSV export for the SD area from
 * ProductContext. SetFields configures the shared search state: a name search plus an advanced Typ
 * filter. GetListAsync builds a no-tracking query, narrows it by location name and location-type
 * name, hands paging to PagedItemsAsync and maps the page to LocationListVM. CSVAsync reuses that
 * list with isExport set to true. Both read methods first return the base class's error view model
 * whenever IsError yields one.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.SD.Models;
using velveLix.Areas.SD.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Extensions;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using CustomField = velveLix.Fields.CustomField;
using velveLix.Fields;
using velveLix.Areas.SD.Data;
using velveLix.Services;
using System.Text;

namespace velveLix.Areas.SD.Services
{
    public class LocationService : ProductService, ILocationService
    {
        /// <summary>
        /// The type filter is registered under this key in SetFields and read back under it in
        /// GetListAsync, so the two must match.
        /// </summary>
        private const string searchTyp = "searchTyp";

        private readonly IMapper _mapper;

        public LocationService(
            ICommonService commonService,
            INetGuardService netGuardService,
            IMapper mapper
            ) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        public override void SetFields()
        {
            // The base settings are applied first, so the SD values below override them.
            base.SetFields();

            Fields.SearchTitle = "Nazwa";
            Fields.ShowAdvancedSearch = true;
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = ProgramType.SD;

            Fields.AddAdvancedSearch(searchTyp, "Typ", CustomFieldTypes.String, 0, 50);
        }

        /// <summary>
        /// The as cast returns null when the base context is not a ProductContext.
        /// </summary>
        private ProductContext PContext
        { get { return ProductDBContext as ProductContext; } }

        public async Task<LocationListVM> GetListAsync(bool isExport)
        {
            LocationListVM vm = IsError<LocationListVM>();
            if (vm != null) return vm;

            var query = PContext.Locations.Include(x => x.LocationType).AsNoTracking();

            if (!string.IsNullOrEmpty(Fields.Search))
            {
                // Both sides are upper-cased for a case-insensitive contains, for example a search
                // for mag matches Magazyn A.
                query = query.Where(x => x.Nazwa.ToUpper().Contains(Fields.Search.ToUpper()));
            }

            CustomField customField = Fields.GetCustomField(searchTyp);
            if (customField.HasValue)
            {
                // The filter value is upper-cased once outside the query and captured as a
                // constant.
                var value = customField.Value.ToUpper();
                // Locations without a type are dropped whenever the type filter has a value.
                query = query.Where(x => x.LocationType != null && x.LocationType.Nazwa.ToUpper().Contains(value));
            }

            // Paging is driven by Fields, and the export flag is passed through unchanged.
            PagedVM<Location> pagedVM = await query.PagedItemsAsync(Fields, isExport);
            LocationListVM locationListVM = new();
            _mapper.MapListVM(pagedVM, locationListVM);
            return locationListVM;
        }

        public async Task<LocationVM> GetAsync(int? id)
        {
            LocationVM vm = IsError<LocationVM>();
            if (vm != null) return vm;

            LocationVM locationVM = new();

            // A null id becomes 0, which gives NotFound unless a location has Idlok 0.
            int PK = id ?? 0;
            Location location = await PContext.Locations.Include(x => x.LocationType).AsNoTracking().Where(x => x.Idlok == PK).FirstOrDefaultAsync();
            if (location == null)
            { locationVM.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje."); }
            else
            { _mapper.Map(location, locationVM); }

            return locationVM;
        }

        public async Task<byte[]> CSVAsync()
        {
            // The same name and type filters as the screen list apply, with isExport passed as
            // true.
            LocationListVM vm = await GetListAsync(true);

            StringBuilder sb = new StringBuilder();

            // Naglowek
            sb.AppendLine("ID;Nazwa;");

            // Dane
            foreach (LocationVM item in vm.Items)
            {
                // The name is quoted where it holds a semicolon, a quote or a line break.
                sb.AppendLine(item.Id + ";" + item.Nazwa.ToCsvField() + ";");
            }

            // GetBytes writes only the encoded text, with no byte order mark in front.
            return new UTF8Encoding().GetBytes(sb.ToString());
        }
    }
}
