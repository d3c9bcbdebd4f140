/*
 * Lists, shows and exports the goods of the UCZ customs records. SetFields registers the search
 * keys that GetListAsync later reads back by the same constants. GetListAsync builds one query
 * from the shared Commodities set, adds each filter that has a value, narrows it to the current
 * customer filter, then pages and maps it. GetAsync and GetCommodityByExportCase both find their
 * good through FindAsync, so a single good obeys the same customer filter as the list. CSVAsync
 * calls GetListAsync with export set to true, so the file follows whatever filters the screen
 * currently holds.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.UCZ.Data;
using velveLix.Areas.UCZ.Models;
using velveLix.Areas.UCZ.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static velveLix.Areas.UCZ.Classess.UCZConsts;

namespace velveLix.Areas.UCZ.Services
{
    /// <summary>
    /// Lists and shows the goods under the procedure, narrowed to the current customer filter,
    /// exports them as CSV and shows the exports taken from one good.
    /// </summary>
    public class CommodityService : ProductService, ICommodityService
    {
        /// <summary>
        /// Maps Commodity and ExportCaseCommodity records into the view models, so it needs maps
        /// for each source and target pair used below.
        /// </summary>
        private readonly IMapper _mapper;

        public CommodityService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Each key added here is read back by the same constant in GetListAsync, so the two places
        /// must change together.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();

            Fields.SearchTitle = "Symbol";
            Fields.ShowAdvancedSearch = true;
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = ProgramType.WinUCZ;

            Fields.AddAdvancedSearch(SearchNazwaTowaru, "Nazwa towaru", CustomFieldTypes.String, 0, 50);
            Fields.AddAdvancedSearch(SearchKodCN, "Kod CN", CustomFieldTypes.String, 0, 20);
            Fields.AddAdvancedSearch(SearchNrFakturyPrzyj, "Nr faktury przyjęcia", CustomFieldTypes.String, 0, 30);
            Fields.AddAdvancedSearch(SearchNrPartii, "Nr partii", CustomFieldTypes.String, 0, 35);
            Fields.AddAdvancedSearch(SearchNrPozycjiObj, "Pozycja na SAD", CustomFieldTypes.Int, 0, 5);
            Fields.AddAdvancedSearch(SearchNrEwidencjiZgl, "Nr ewidencji zgłoszenia", CustomFieldTypes.String, 0, 30);
            // Both dates are entered as text and parsed only in GetListAsync, so a value that
            // cannot be parsed stops the listing there.
            Fields.AddAdvancedSearch(SearchDataEwidZglOd, "Data ewidencji zgłoszenia od", CustomFieldTypes.String, 10, 10);
            Fields.AddAdvancedSearch(SearchDataEwidZglDo, "Data ewidencji zgłoszenia do", CustomFieldTypes.String, 10, 10);
        }

        /// <summary>
        /// The base context must be this area's ProductContext, because the as cast yields null for
        /// any other type.
        /// </summary>
        private ProductContext PContext => ProductDBContext as ProductContext;

        /// <summary>
        /// The goods with their import case, owner, permit and guarantee (the secured amount reads
        /// the guarantee flags).
        /// </summary>
        private IQueryable<Commodity> Commodities => PContext.Commodities
            .Include(x => x.PREAM_PRZYWOZOWA).ThenInclude(y => y.WLASCICIEL)
            .Include(x => x.POZWOLENIE)
            .Include(x => x.SPRAWY).ThenInclude(y => y.ZABEZP_TOWARY)
            .AsNoTracking();

        public async Task<CommodityListVM> GetListAsync(bool isExport)
        {
            CommodityListVM vm = new CommodityListVM();
            // An error view model from the base ends the call before any query is built or run.
            CommodityListVM error = IsError<CommodityListVM>();
            if (error != null)
                return error;

            // An empty customer filter list means the goods are not narrowed by owner at all.
            var customerFilter = await _commonService.CustomerFiltersAsync();
            // Without a sort chosen on the screen the goods keep the order of their keys.
            IQueryable<Commodity> query = Commodities.OrderBy(x => x.ID_TOWARU);

            if (!string.IsNullOrEmpty(Fields.Search))
            {
                // Both sides are upper-cased, so the match ignores case; for example, "ab" finds
                // the symbol "XAB1".
                string search = Fields.Search.ToUpper();
                query = query.Where(x => x.SYMBOL.ToUpper().Contains(search));
            }

            var field = Fields.GetCustomField(SearchNazwaTowaru);
            if (field.HasValue)
            {
                string value = field.Value.ToUpper();
                // A good matches when the text appears in either of its two name columns.
                query = query.Where(x => x.NAZWA_TOWARU_1.ToUpper().Contains(value) || x.NAZWA_TOWARU_2.ToUpper().Contains(value));
            }

            field = Fields.GetCustomField(SearchKodCN);
            if (field.HasValue)
            {
                string value = field.Value.ToUpper();
                query = query.Where(x => x.KODPCN.ToUpper().Contains(value));
            }

            field = Fields.GetCustomField(SearchNrFakturyPrzyj);
            if (field.HasValue)
            {
                string value = field.Value.ToUpper();
                query = query.Where(x => x.NR_FAKTURY_PRZYJECIA.ToUpper().Contains(value));
            }

            field = Fields.GetCustomField(SearchNrPartii);
            if (field.HasValue)
            {
                string value = field.Value.ToUpper();
                query = query.Where(x => x.PARTIA.ToUpper().Contains(value));
            }

            field = Fields.GetCustomField(SearchNrPozycjiObj);
            if (field.HasValue)
            {
                // An empty ValueAsInt falls back to 0, so the filter then looks for position 0.
                int value = field.ValueAsInt.GetValueOrDefault();
                query = query.Where(x => x.POZYCJA_NA_SADZIE == value);
            }

            field = Fields.GetCustomField(SearchNrEwidencjiZgl);
            if (field.HasValue)
            {
                string value = field.Value.ToUpper();
                query = query.Where(x => x.NREWIDZGLOSZENIAUCSP.ToUpper().Contains(value));
            }

            // The from-bound is inclusive from midnight. The to-bound is exclusive at the next
            // midnight, so every time on the to-day is still included.
            foreach (var name in new[] { SearchDataEwidZglOd, SearchDataEwidZglDo })
            {
                field = Fields.GetCustomField(name);
                if (!field.HasValue)
                    continue;

                DateTime date;
                try
                {
                    // Parse uses the current culture, and Date drops the time part, so both bounds
                    // fall on whole days.
                    date = DateTime.Parse(field.Value.ToUpper()).Date;
                }
                catch (FormatException)
                {
                    // A bad date returns the still-empty view model with only this message set; no
                    // query runs, and no result status is set.
                    vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + field.Title;
                    return vm;
                }

                // The date is declared inside the loop, so each of the two filters captures its
                // own value.
                if (name == SearchDataEwidZglOd)
                    query = query.Where(x => x.DATAEWIDZGLOSZENIAUCSP >= date);
                else
                    query = query.Where(x => x.DATAEWIDZGLOSZENIAUCSP < date.AddDays(1));
            }

            if (customerFilter.Count > 0)
            {
                // A good passes only when its import case owner's short name is one of the filter
                // values.
                query = query.Where(x => customerFilter.Contains(x.PREAM_PRZYWOZOWA.WLASC_SKROT));
            }

            // The export flag goes to paging; CSVAsync is the caller that passes true.
            PagedVM<Commodity> paged = await query.PagedItemsAsync(Fields, isExport);
            _mapper.MapListVM(paged, vm);
            return vm;
        }

        /// <summary>
        /// The good of key id under the customer filter of the list.
        /// </summary>
        private async Task<Commodity> FindAsync(int? id)
        {
            // A null id becomes 0, so it finds a good only if one exists with key 0.
            int PK = id.GetValueOrDefault();
            var customerFilter = await _commonService.CustomerFiltersAsync();
            var query = Commodities.Where(x => x.ID_TOWARU == PK);
            if (customerFilter.Count > 0)
            {
                query = query.Where(x => customerFilter.Contains(x.PREAM_PRZYWOZOWA.WLASC_SKROT));
            }
            // A missing good and a good hidden by the customer filter both return null, and
            // callers report both as NotFound.
            return await query.FirstOrDefaultAsync();
        }

        public async Task<CommodityVM> GetAsync(int? id)
        {
            CommodityVM error = IsError<CommodityVM>();
            if (error != null)
                return error;

            CommodityVM vm = new CommodityVM();
            Commodity found = await FindAsync(id);
            if (found == null)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                return vm;
            }

            _mapper.Map(found, vm);
            return PrepareVM(vm);
        }

        public async Task<byte[]> CSVAsync()
        {
            // The file uses the same search, advanced and customer filters as the list on screen.
            CommodityListVM vm = await GetListAsync(true);
            StringBuilder csv = new StringBuilder();

            // The header names are in the same order as the values written in the loop below, so
            // both must change together.
            csv.AppendLine(GetHeadListForCSV(typeof(CommodityVM), new List<string> { "ID_TOWARU", "SYMBOL", "NAZWA_TOWARU", "NREWIDZGLOSZENIAUCSP",
                "PREAM_PRZYWOZOWA.WLASC_SKROT", "PARTIA", "ILOSC_POCZATKOWA", "AKTUALNY_STAN", "WOLNE", "WARTOSC_OGOLNA_WALUTA", "MASA_NETTO", "MASA_BRUTTO", "NaleznoscZabezp" }));
            foreach (var item in vm.Items)
            {
                // Fields are separated by semicolons, and each line also ends with one. A missing
                // import case leaves an empty owner field. The secured amount is written with two
                // decimals, so 12.5 becomes "12.50".
                csv.AppendLine($"{item.ID_TOWARU};{item.SYMBOL};{item.NAZWA_TOWARU};{item.NREWIDZGLOSZENIAUCSP};{item.PREAM_PRZYWOZOWA?.WLASC_SKROT};{item.PARTIA};" +
                    $"{item.ILOSC_POCZATKOWA};{item.AKTUALNY_STAN};{item.WOLNE};{item.WARTOSC_OGOLNA_WALUTA};{item.MASA_NETTO};{item.MASA_BRUTTO};{item.NaleznoscZabezp:0.00};");
            }
            // GetBytes writes no byte order mark, only the encoded text.
            return new UTF8Encoding().GetBytes(csv.ToString());
        }

        /// <summary>
        /// Returns the model unchanged; GetAsync passes its result through here.
        /// </summary>
        public CommodityVM PrepareVM(CommodityVM vm)
        {
            return vm;
        }

        /// <summary>
        /// The good of key id with the export lines that took it, each shown as its export case
        /// with the quantity and net mass of the line.
        /// </summary>
        public async Task<CommodityByExportCaseVM> GetCommodityByExportCase(int? id)
        {
            CommodityByExportCaseVM error = IsError<CommodityByExportCaseVM>();
            if (error != null)
                return error;

            CommodityByExportCaseVM vm = new CommodityByExportCaseVM();
            Commodity found = await FindAsync(id);
            if (found == null)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                return vm;
            }

            _mapper.Map(found, vm);
            // The export lines are loaded only after FindAsync has passed the customer filter, and
            // they are ordered by the line key.
            var exports = await PContext.ExportCasesCommodities.Include(x => x.PREAM_WYWOZOWA)
                .Where(x => x.ID_TOWARU == found.ID_TOWARU)
                .OrderBy(x => x.ID_PREAM_WYW_TOWARY)
                .AsNoTracking().ToListAsync();
            // The line-to-export-case map takes its members from PREAM_WYWOZOWA, which is why that
            // navigation is included in the query above.
            vm.Wydania = _mapper.Map<List<ExportCaseVM>>(exports);
            return vm;
        }
    }
}
