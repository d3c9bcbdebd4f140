/*
 * Builds the stock-on-a-day report from the DataOfDays rows, each loaded with its good and import
 * document, for the screen list, a single entry and a semicolon-separated CSV. SetFields registers
 * the custom search fields, WriteFields fills the two drop-down lists, and GetListAsync reads
 * those same fields to narrow the query step by step. RowsAsync is the shared starting query for
 * both the list and the single entry, so the customer filter applies to both. CSVAsync runs
 * GetListAsync in export mode and writes out its items.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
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
    /// Report "stan na dzień" over STAN_WG_DATY: the stock of each good (or of the goods grouped by
    /// symbol or name) with its CSV export.
    /// </summary>
    public class DataOfDayService : ProductService, IDataOfDayService
    {
        /// <summary>
        /// Maps the queried entities and paged results onto the view models.
        /// </summary>
        private readonly IMapper _mapper;

        public DataOfDayService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Calls the base first, then sets the flags and adds the custom search fields. The keys
        /// passed here are the ones WriteFields and GetListAsync look up later.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = ProgramType.WinUCZ;

            Fields.AddCustomSearch(SearchDODData, "Stan na dzień", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch(SearchDODWgFirmy, "Wg firmy", CustomFieldTypes.Int, 0, 50);
            Fields.AddCustomSearch(SearchDODSkrotFirmy, "Skrót firmy", CustomFieldTypes.String, 0, 20);
            Fields.AddCustomSearch(SearchDODSymbol, "Symbol", CustomFieldTypes.String, 0, 60);
            Fields.AddCustomSearch(SearchDODNazwa, "Nazwa towaru", CustomFieldTypes.String, 0, 50);
            Fields.AddCustomSearch(SearchDODWaluta, "Waluta", CustomFieldTypes.String, 0, 3);
            Fields.AddCustomSearch(SearchDODGrupowanie, "Grupowanie", CustomFieldTypes.Int, 0, 50);
        }

        /// <summary>
        /// The base class's product database, cast to ProductContext to reach its sets. The as cast
        /// yields null for a context of another type, and every query below would then throw.
        /// </summary>
        private ProductContext PContext => ProductDBContext as ProductContext;

        /// <summary>
        /// Each drop-down starts with an empty entry. It then lists every enum member with its
        /// numeric value as the key and its display name as the text, so the chosen key parses back
        /// to the enum in GetListAsync; for example, a member with value 1 is stored as "1".
        /// </summary>
        public override void WriteFields(HttpResponse response)
        {
            base.WriteFields(response);

            var filter = Fields.GetCustomField(SearchDODWgFirmy);
            filter.AllItems = new List<ComboBoxVM<string, string>> { new ComboBoxVM<string, string>("", string.Empty) };
            foreach (var item in Enum.GetValues(typeof(ReportByCompany)))
                filter.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(item).ToString(), ((Enum)item).GetDisplayName()));

            filter = Fields.GetCustomField(SearchDODGrupowanie);
            filter.AllItems = new List<ComboBoxVM<string, string>> { new ComboBoxVM<string, string>("", string.Empty) };
            foreach (var item in Enum.GetValues(typeof(ReportGroupBy)))
                filter.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(item).ToString(), ((Enum)item).GetDisplayName()));
        }

        /// <summary>
        /// The rows with their good and its import case, under the customer filter.
        /// </summary>
        private async Task<IQueryable<DataOfDay>> RowsAsync()
        {
            // An empty list from the customer filter means no restriction. Otherwise only rows
            // whose import document's owner short name is in the list are kept.
            var customerFilter = await _commonService.CustomerFiltersAsync();
            // The good and its import document are loaded with each row because the filters, the
            // grouping and the view all read them; AsNoTracking suits a read-only report.
            IQueryable<DataOfDay> query = PContext.DataOfDays
                .Include(x => x.Towar).ThenInclude(y => y.PREAM_PRZYWOZOWA)
                .AsNoTracking();
            if (customerFilter.Count > 0)
            {
                query = query.Where(x => customerFilter.Contains(x.Towar.PREAM_PRZYWOZOWA.WLASC_SKROT));
            }
            return query;
        }

        public async Task<DataOfDayListVM> GetListAsync(bool isExport)
        {
            DataOfDayListVM vm = new DataOfDayListVM();
            // A non-null result from IsError is returned unchanged, before any field is read or
            // the database is queried.
            DataOfDayListVM error = IsError<DataOfDayListVM>();
            if (error != null)
                return error;

            var dateField = Fields.GetCustomField(SearchDODData);
            var byCompanyField = Fields.GetCustomField(SearchDODWgFirmy);
            var companyField = Fields.GetCustomField(SearchDODSkrotFirmy);
            var symbolField = Fields.GetCustomField(SearchDODSymbol);
            var nameField = Fields.GetCustomField(SearchDODNazwa);
            var currencyField = Fields.GetCustomField(SearchDODWaluta);
            var groupByField = Fields.GetCustomField(SearchDODGrupowanie);

            // Every filter below is appended to this query, so they combine with AND. Nothing runs
            // against the database until the paging call or ToListAsync.
            var query = await RowsAsync();

            if (dateField.HasValue)
            {
                DateTime date;
                try
                {
                    // A FormatException returns the empty list with a message naming the field.
                    // The time part is dropped so that the bound below covers whole days: for day
                    // D the rows kept are those registered before the start of day D+1.
                    date = DateTime.Parse(dateField.Value.ToUpper()).Date;
                }
                catch (FormatException)
                {
                    vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + dateField.Title;
                    return vm;
                }
                // The goods registered by the end of that day.
                query = query.Where(x => x.Towar.DATAEWIDZGLOSZENIAUCSP < date.AddDays(1));
            }

            // A missing value becomes 0 through GetValueOrDefault, so an empty choice passes the
            // check below only if 0 is a member of ReportByCompany. Any number that is not a
            // member returns a message instead of a list.
            ReportByCompany byCompany = (ReportByCompany)byCompanyField.ValueAsInt.GetValueOrDefault();
            if (!Enum.IsDefined(byCompany))
            {
                vm.NotFoundMessage = "Nieznana wartośc pola " + byCompanyField.Title;
                return vm;
            }

            // Same rule as for the company choice: an empty choice becomes 0, and a number outside
            // ReportGroupBy stops the report with a message.
            ReportGroupBy groupBy = (ReportGroupBy)groupByField.ValueAsInt.GetValueOrDefault();
            if (!Enum.IsDefined(groupBy))
            {
                vm.NotFoundMessage = "Nieznana wartośc pola " + groupByField.Title;
                return vm;
            }

            if (companyField.HasValue)
            {
                // Both sides are upper-cased, so the match is a case-insensitive substring test;
                // for example, "abc" finds the short name "XABCY".
                string company = companyField.Value.ToUpper();
                // Owner and Sender each test one short name. Every other member matches a row if
                // either short name contains the text.
                switch (byCompany)
                {
                    case ReportByCompany.Owner:
                        query = query.Where(x => x.Towar.PREAM_PRZYWOZOWA.WLASC_SKROT.ToUpper().Contains(company));
                        break;
                    case ReportByCompany.Sender:
                        query = query.Where(x => x.Towar.PREAM_PRZYWOZOWA.NADAW_SKROT.ToUpper().Contains(company));
                        break;
                    default:
                        query = query.Where(x => x.Towar.PREAM_PRZYWOZOWA.WLASC_SKROT.ToUpper().Contains(company) || x.Towar.PREAM_PRZYWOZOWA.NADAW_SKROT.ToUpper().Contains(company));
                        break;
                }
            }

            if (symbolField.HasValue)
            {
                string symbol = symbolField.Value.ToUpper();
                query = query.Where(x => x.Towar.SYMBOL.ToUpper().Contains(symbol));
            }

            if (nameField.HasValue)
            {
                string name = nameField.Value.ToUpper();
                // The name matches if either of the two name parts contains the text.
                query = query.Where(x => x.Towar.NAZWA_TOWARU_1.ToUpper().Contains(name) || x.Towar.NAZWA_TOWARU_2.ToUpper().Contains(name));
            }

            if (currencyField.HasValue)
            {
                string currency = currencyField.Value.ToUpper();
                // Unlike the text filters, the currency must equal the entered code exactly, apart
                // from case.
                query = query.Where(x => x.Towar.WALUTASP.ToUpper() == currency);
            }

            PagedVM<DataOfDay> paged;
            // Without grouping, the rows are sorted by ID_TOWARU before paging so that page
            // boundaries stay stable, and the paging is left to the database.
            if (groupBy == ReportGroupBy.None)
            {
                paged = await query.OrderBy(x => x.ID_TOWARU).PagedItemsAsync(Fields, isExport);
            }
            else
            {
                // One row per symbol or name: its quantities and value summed over the goods.
                var rows = await query.ToListAsync();
                // With grouping, every filtered row is loaded, then grouped, sorted by key and
                // paged in memory, so the pages count groups rather than goods. The ID, symbol,
                // names and import document come from the first row of each group. Example: two
                // goods with symbol A, starting quantities 5 and 3 and issued 2 and 1, give one
                // row with 8 and 3.
                paged = rows
                    .GroupBy(x => groupBy == ReportGroupBy.Symbol ? x.Towar.SYMBOL : x.Towar.NAZWA_TOWARU_1.JoinWithSeparator(x.Towar.NAZWA_TOWARU_2, ", "))
                    .OrderBy(g => g.Key)
                    .Select(g => new DataOfDay
                    {
                        ID_TOWARU = g.First().ID_TOWARU,
                        Towar = new Commodity
                        {
                            ID_TOWARU = g.First().ID_TOWARU,
                            SYMBOL = g.First().Towar.SYMBOL,
                            NAZWA_TOWARU_1 = g.First().Towar.NAZWA_TOWARU_1,
                            NAZWA_TOWARU_2 = g.First().Towar.NAZWA_TOWARU_2,
                            // Kept only so that a sort by the owner chosen before grouping still works.
                            PREAM_PRZYWOZOWA = g.First().Towar.PREAM_PRZYWOZOWA,
                            WARTOSC_OGOLNA_WALUTA = g.Sum(x => x.Towar.WARTOSC_OGOLNA_WALUTA),
                        },
                        ILOSC_POCZ = g.Sum(x => x.ILOSC_POCZ),
                        WYDANO = g.Sum(x => x.WYDANO),
                        RodzajGrupowania = (int)groupBy,
                    })
                    .PagedItems(Fields, isExport);
            }

            // Both branches end here, so the view model gets the same shape whether or not the
            // rows were grouped.
            _mapper.MapListVM(paged, vm);
            return vm;
        }

        public async Task<DataOfDayVM> GetAsync(int? id)
        {
            DataOfDayVM error = IsError<DataOfDayVM>();
            if (error != null)
                return error;

            DataOfDayVM vm = new DataOfDayVM();
            // A null id becomes 0, and the message below then shows an empty identifier.
            int PK = id.GetValueOrDefault();
            // RowsAsync applies the customer filter, so a good belonging to another customer is
            // reported as not found, just like a missing one.
            var found = await (await RowsAsync()).Where(x => x.ID_TOWARU == PK).FirstOrDefaultAsync();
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
            // Export mode is passed on to the paging step of GetListAsync.
            DataOfDayListVM vm = await GetListAsync(true);
            StringBuilder csv = new StringBuilder();

            // The header is built from the display metadata of these DataOfDayVM properties. It
            // must list them in the same order as the values written for each row.
            csv.AppendLine(GetHeadListForCSV(typeof(DataOfDayVM), new List<string> { "Towar.SYMBOL", "Towar.NAZWA_TOWARU", "ILOSC_POCZ", "WYDANO",
                "AktualnyStan", "WartoscJenostkowa", "AktualnaWartosc" }));
            foreach (var item in vm.Items)
            {
                // Values are separated and terminated by semicolons. WartoscJenostkowa and
                // AktualnaWartosc are fixed to two decimals, and a missing good leaves its two
                // text fields empty.
                csv.AppendLine($"{item.Towar?.SYMBOL};{item.Towar?.NAZWA_TOWARU};{item.ILOSC_POCZ};{item.WYDANO};{item.AktualnyStan};{item.WartoscJenostkowa:0.00};{item.AktualnaWartosc:0.00};");
            }
            // GetBytes writes UTF-8 without a byte-order mark.
            return new UTF8Encoding().GetBytes(csv.ToString());
        }

        public DataOfDayVM PrepareVM(DataOfDayVM vm)
        {
            return vm;
        }
    }
}
