/*
 * Serves the stock-on-a-day list, one stock row and the CSV export. SetFields registers the search
 * fields and WriteFields fills the two integer combos from their enums. GetListAsync validates
 * those enum values and the date, then filters an EF query of stock rows joined to their goods and
 * import case, and narrows it to the customer filter on the owner. Without grouping it pages in
 * the database; with grouping it loads every matching row, sums it per key in memory and pages the
 * summed rows. GetAsync finds one row by its goods key, and CSVAsync reuses the list in export
 * mode.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.SKLAD.Data;
using velveLix.Areas.SKLAD.Models;
using velveLix.Areas.SKLAD.ViewModels;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static velveLix.Areas.SKLAD.Classess.SKLADConsts;

namespace velveLix.Areas.SKLAD.Services
{
    /// <summary>
    /// Stock of goods on a day (STAN_WG_DATY): the list, optionally summed per symbol or name, one
    /// row and the CSV export, narrowed to the current customer filter.
    /// </summary>
    public class DataOfDayService : ProductService, IDataOfDayService
    {
        private readonly IMapper _mapper;

        public DataOfDayService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper)
            : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        public override void SetFields()
        {
            base.SetFields();
            Fields.ShowAdvancedSearch = true;
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = velveLix.Classess.Consts.ProgramType.WinSKLAD;
            // The date arrives as a 10-character string, for example 2020-03-15.
            Fields.AddCustomSearch(SearchDODData, "Stan na dzień", CustomFieldTypes.String, 10, 10);
            // An integer field whose allowed values come from ReportByCompany in WriteFields; the
            // grouping field works the same way with ReportGroupBy.
            Fields.AddCustomSearch(SearchDODWgFirmy, "Wg firmy", CustomFieldTypes.Int, 0, 50);
            Fields.AddCustomSearch(SearchDODSkrotFirmy, "Firma", CustomFieldTypes.String, 0, 20);
            Fields.AddCustomSearch(SearchDODGrupowanie, "Grupowanie", CustomFieldTypes.Int, 0, 50);
            Fields.AddAdvancedSearch(SearchDODSymbol, "Symbol", CustomFieldTypes.String, 0, 50);
            Fields.AddAdvancedSearch(SearchDODNazwa, "Nazwa towaru", CustomFieldTypes.String, 0, 50);
            Fields.AddAdvancedSearch(SearchDODWaluta, "Waluta", CustomFieldTypes.String, 0, 3);
        }

        /// <summary>
        /// The inherited context viewed as ProductContext, which exposes DataOfDays.
        /// </summary>
        private ProductContext PContext { get { return ProductDBContext as ProductContext; } }

        /// <summary>
        /// Fills the company and grouping combos from their enums; their 0 members (all companies,
        /// no grouping) stand for an unset choice.
        /// </summary>
        public override void WriteFields(HttpResponse response)
        {
            base.WriteFields(response);

            CustomField cf = Fields.GetCustomField(SearchDODWgFirmy);
            // A new list on each write, so the combo never collects duplicate entries.
            cf.AllItems = new List<ComboBoxVM<string, string>>();
            foreach (ReportByCompany item in Enum.GetValues(typeof(ReportByCompany)))
                {
                // The value is the member's integer as text, for example "1", which GetListAsync
                // reads back through ValueAsInt and casts to the enum.
                cf.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(item).ToString(), item.GetDisplayName()));
                }

            cf = Fields.GetCustomField(SearchDODGrupowanie);
            cf.AllItems = new List<ComboBoxVM<string, string>>();
            foreach (ReportGroupBy item in Enum.GetValues(typeof(ReportGroupBy)))
                {
                cf.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(item).ToString(), item.GetDisplayName()));
                }
        }

        public async Task<DataOfDayListVM> GetListAsync(bool isExport)
        {
            var vm = new DataOfDayListVM();

            var error = IsError<DataOfDayListVM>();
            if (error != null)
                {
                return error;
                }

            CustomField dataField = Fields.GetCustomField(SearchDODData);
            CustomField wgFirmyField = Fields.GetCustomField(SearchDODWgFirmy);
            CustomField skrotFirmyField = Fields.GetCustomField(SearchDODSkrotFirmy);
            CustomField grupowanieField = Fields.GetCustomField(SearchDODGrupowanie);
            CustomField symbolField = Fields.GetCustomField(SearchDODSymbol);
            CustomField nazwaField = Fields.GetCustomField(SearchDODNazwa);
            CustomField walutaField = Fields.GetCustomField(SearchDODWaluta);

            // An unset field gives 0; casting accepts any integer, so IsDefined is the check that
            // rejects a number no member has.
            var wgFirmy = (ReportByCompany)(wgFirmyField.ValueAsInt ?? 0);
            if (!Enum.IsDefined(typeof(ReportByCompany), wgFirmy))
                {
                vm.NotFoundMessage = "Nieznana wartośc pola " + wgFirmyField.Title;
                return vm;
                }
            var grupowanie = (ReportGroupBy)(grupowanieField.ValueAsInt ?? 0);
            if (!Enum.IsDefined(typeof(ReportGroupBy), grupowanie))
                {
                vm.NotFoundMessage = "Nieznana wartośc pola " + grupowanieField.Title;
                return vm;
                }

            var customerFilter = await _commonService.CustomerFiltersAsync();

            // Goods and their import case are loaded with each row because the filters, the
            // grouping and the view read them.
            IQueryable<DataOfDay> items = PContext.DataOfDays
                .Include(x => x.Towar)
                .ThenInclude(y => y.PREAM_PRZYWOZOWA)
                .AsNoTracking();

            // The table holds no date: the stock on a day takes the goods entered by the end of that day.
            if (dataField.HasValue)
                {
                DateTime data;
                try
                    {
                    // Parsed with the current culture, and only a FormatException is turned into a
                    // message.
                    data = DateTime.Parse(dataField.Value);
                    }
                catch (FormatException)
                    {
                    vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + dataField.Title;
                    return vm;
                    }
                // For 2020-03-15 the condition is before 2020-03-16 00:00, so goods entered at
                // 23:59 that day count; .Date drops any time typed in the field.
                items = items.Where(x => x.Towar.DATAEWIDZGLOSZENIAUCSP < data.Date.AddDays(1));
                }

            if (skrotFirmyField.HasValue)
                {
                string val = skrotFirmyField.Value.ToUpper();
                // Owner searches WLASC_SKROT, Sender searches NADAW_SKROT, and any other member,
                // including 0, searches both.
                switch (wgFirmy)
                    {
                    case ReportByCompany.Owner:
                        items = items.Where(x => x.Towar.PREAM_PRZYWOZOWA.WLASC_SKROT.ToUpper().Contains(val));
                        break;
                    case ReportByCompany.Sender:
                        items = items.Where(x => x.Towar.PREAM_PRZYWOZOWA.NADAW_SKROT.ToUpper().Contains(val));
                        break;
                    default:
                        items = items.Where(x => x.Towar.PREAM_PRZYWOZOWA.WLASC_SKROT.ToUpper().Contains(val) || x.Towar.PREAM_PRZYWOZOWA.NADAW_SKROT.ToUpper().Contains(val));
                        break;
                    }
                }

            if (symbolField.HasValue)
                {
                string val = symbolField.Value.ToUpper();
                items = items.Where(x => x.Towar.SYMBOL.ToUpper().Contains(val));
                }

            if (nazwaField.HasValue)
                {
                string val = nazwaField.Value.ToUpper();
                // A match in either name line is enough.
                items = items.Where(x => x.Towar.NAZWA_TOWARU_1.ToUpper().Contains(val) || x.Towar.NAZWA_TOWARU_2.ToUpper().Contains(val));
                }

            // The goods' own currency, else that of their import case.
            if (walutaField.HasValue)
                {
                string val = walutaField.Value.ToUpper();
                // The whole code must equal the input, ignoring case; a part of a code does not
                // match.
                items = items.Where(x => (x.Towar.WALUTASP ?? x.Towar.PREAM_PRZYWOZOWA.WALUTA).ToUpper() == val);
                }

            if (customerFilter.Count > 0)
                {
                // The customer filter checks the owner only, never the sender.
                items = items.Where(x => customerFilter.Contains(x.Towar.PREAM_PRZYWOZOWA.WLASC_SKROT));
                }

            if (grupowanie == ReportGroupBy.None)
                {
                // Without grouping, filtering and paging both run in the database.
                var ret = await items.PagedItemsAsync(Fields, isExport);
                _mapper.MapListVM(ret, vm);
                return vm;
                }

            // Grouped: one row per symbol or name, its quantities and value summed over the goods.
            var rows = await items.ToListAsync();
            var paged = rows
                .GroupBy(x => grupowanie == ReportGroupBy.Symbol ? x.Towar.SYMBOL : x.Towar.NAZWA_TOWARU_1.JoinWithSeparator(x.Towar.NAZWA_TOWARU_2, ", "))
                .OrderBy(g => g.Key)
                .Select(g => new DataOfDay
                {
                    Towar = new Commodity
                    {
                        SYMBOL = grupowanie == ReportGroupBy.Symbol ? g.Key : null,
                        NAZWA_TOWARU_1 = grupowanie == ReportGroupBy.Name ? g.Key : null,
                        // Kept only so that a sort by the owner chosen before grouping still works.
                        PREAM_PRZYWOZOWA = g.First().Towar.PREAM_PRZYWOZOWA,
                        WARTOSC_OGOLNA_WALUTA = g.Sum(x => x.Towar.WARTOSC_OGOLNA_WALUTA),
                    },
                    ILOSC_POCZ = g.Sum(x => x.ILOSC_POCZ),
                    WYDANO = g.Sum(x => x.WYDANO),
                    RodzajGrupowania = (int)grupowanie,
                })
                .PagedItems(Fields, isExport);

            _mapper.MapListVM(paged, vm);
            return vm;
        }

        /// <summary>
        /// The table has no key: the row is found by its goods' key, under the customer filter.
        /// </summary>
        public async Task<DataOfDayVM> GetAsync(int? id)
        {
            var error = IsError<DataOfDayVM>();
            if (error != null)
                {
                return error;
                }

            var vm = new DataOfDayVM();

            // A null id becomes 0.
            int PK = id ?? 0;

            var customerFilter = await _commonService.CustomerFiltersAsync();

            var items = PContext.DataOfDays
                .Include(x => x.Towar)
                .ThenInclude(y => y.PREAM_PRZYWOZOWA)
                .Where(x => x.ID_TOWARU == PK);

            if (customerFilter.Count > 0)
                {
                items = items.Where(x => customerFilter.Contains(x.Towar.PREAM_PRZYWOZOWA.WLASC_SKROT));
                }

            var item = await items.AsNoTracking().FirstOrDefaultAsync();

            if (item == null)
                {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                return vm;
                }

            _mapper.Map(item, vm);
            // PrepareVM returns the view model unchanged.
            return PrepareVM(vm);
        }

        /// <summary>
        /// The list as filtered and grouped on screen, every row; UTF-8 without a byte order mark.
        /// </summary>
        public async Task<byte[]> CSVAsync()
        {
            StringBuilder sb = new StringBuilder();
            // Header names include nested paths such as Towar.SYMBOL, in the same order as the
            // values in each item line.
            sb.AppendLine(GetHeadListForCSV(typeof(DataOfDayVM), new List<string> { "ID_TOWARU", "Towar.SYMBOL", "Towar.NAZWA_TOWARU", "ILOSC_POCZ", "WYDANO", "AktualnyStan", "WartoscJenostkowa", "AktualnaWartosc" }));

            // Runs in export mode with the date, filters and grouping currently set in the fields.
            var ret = await GetListAsync(true);
            foreach (var item in ret.Items)
                {
                // Summed rows get an empty first column and plain rows their Id; the two value
                // columns are written with two decimals.
                sb.AppendLine($"{(item.RodzajGrupowania != 0 ? "" : item.Id)};{item.Towar?.SYMBOL};{item.Towar?.NAZWA_TOWARU};{item.ILOSC_POCZ};{item.WYDANO};{item.AktualnyStan};{item.WartoscJenostkowa:0.00};{item.AktualnaWartosc:0.00}");
                }

            return new UTF8Encoding().GetBytes(sb.ToString());
        }

        /// <summary>
        /// Returns the view model it is given, unchanged; GetAsync passes every row it finds
        /// through it.
        /// </summary>
        public DataOfDayVM PrepareVM(DataOfDayVM vm)
        {
            return vm;
        }
    }
}
