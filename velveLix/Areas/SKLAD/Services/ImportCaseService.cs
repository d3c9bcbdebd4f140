/*
 * Lists, shows and exports import cases. It also breaks one case down by SAD position or by good,
 * together with the releases drawn from it. SetFields registers the search fields and WriteFields
 * fills their choice lists. GetListAsync reads those fields back by the same keys to build a
 * filtered, paged query, and CSVAsync reuses it with export set. Every read, whether a list, a
 * card or a breakdown, is narrowed to the owners returned by the customer filter. Rows outside the
 * filter are reported as not found, the same as missing ones.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.SKLAD.Classess;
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
    public class ImportCaseService : ProductService, IImportCaseService
    {
        private const string searchNR_SPEC_PRZYWOZOWEJ = "searchNR_SPEC_PRZYWOZOWEJ";
        private const string searchNADAW_SKROT = "searchNADAW_SKROT";
        private readonly IMapper _mapper;

        public ImportCaseService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper)
            : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        public override void SetFields()
        {
            base.SetFields();
            Fields.SearchTitle = "Nr ewid. zgł./Nr SADu uzup.";
            Fields.SearchMaxLength = 30;
            Fields.ShowAdvancedSearch = true;
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = velveLix.Classess.Consts.ProgramType.WinSKLAD;
            // The constant is the key that GetListAsync uses to read this field back. The custom
            // search keys below are plain strings, and they must match the ones used in
            // WriteFields and GetListAsync.
            Fields.AddAdvancedSearch(searchNR_SPEC_PRZYWOZOWEJ, "Nr specyfikacji przywozowej", CustomFieldTypes.String, 0, 50);
            Fields.AddCustomSearch("SearchNadaw_Skrot", "Nadawca", CustomFieldTypes.String, 0, 20);
            Fields.AddCustomSearch("SearchWlasc_Skrot", "Właściciel", CustomFieldTypes.String, 0, 20);
            // Both date bounds take exactly 10 characters as text, and DateTime.Parse turns them
            // into dates in GetListAsync.
            Fields.AddCustomSearch("SearchImpDataEwidZglOd", "Data ewidencji zgłoszenia od", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch("SearchImpDataEwidZglDo", "Data ewidencji zgłoszenia do", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch("SearchOproznione", "Opróżnione", CustomFieldTypes.Int, 0, 50);
            Fields.AddCustomSearch("SearchOtwarte", "Otwarte", CustomFieldTypes.Int, 0, 50);
            Fields.AddCustomSearch("SearchImpStatus", "Status", CustomFieldTypes.Int, 0, 50);
        }

        private ProductContext PContext { get { return ProductDBContext as ProductContext; } }

        public override void WriteFields(HttpResponse response)
        {
            base.WriteFields(response);

            //statusy 
            CustomField cf = Fields.GetCustomField("SearchImpStatus");
            // The leading blank item means no filter. Each further item's value is the enum's
            // integer as text, which GetListAsync turns back into the enum with Convert.ToInt16
            // and a cast.
            cf.AllItems = new List<ComboBoxVM<string, string>>() { new ComboBoxVM<string, string>("", String.Empty) };

            foreach (ImportCaseStateFilter state in Enum.GetValues(typeof(ImportCaseStateFilter)))
                {
                cf.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(state).ToString(), state.GetDisplayName()));
                }
            //może opróżnione
            cf = Fields.GetCustomField("SearchOproznione");
            cf.AllItems = new List<ComboBoxVM<string, string>>() { new ComboBoxVM<string, string>("", String.Empty) };

            foreach (EmptyState state in Enum.GetValues(typeof(EmptyState)))
                {
                cf.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(state).ToString(), state.GetDisplayName()));
                }
            //może otwarta
            cf = Fields.GetCustomField("SearchOtwarte");
            cf.AllItems = new List<ComboBoxVM<string, string>>() { new ComboBoxVM<string, string>("", String.Empty) };

            foreach (OpenState state in Enum.GetValues(typeof(OpenState)))
                {
                cf.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(state).ToString(), state.GetDisplayName()));
                }
        }

        public async Task<ImportCaseListVM> GetListAsync(bool isExport)
        {
            var vm = new ImportCaseListVM();

            // When the base reports an error, its view model is returned before any query runs.
            var error = IsError<ImportCaseListVM>();
            if (error != null)
                {
                return error;
                }

            CustomField searchDataEwidZglOdField = Fields.GetCustomField("SearchImpDataEwidZglOd");
            CustomField searchDataEwidZglDoField = Fields.GetCustomField("SearchImpDataEwidZglDo");
            CustomField searchNR_SPEC_PRZYWOZOWEJField = Fields.GetCustomField(searchNR_SPEC_PRZYWOZOWEJ);
            CustomField searchNadaw_SkrotField = Fields.GetCustomField("SearchNadaw_Skrot");
            CustomField searchWlasc_SkrotField = Fields.GetCustomField("SearchWlasc_Skrot");
            CustomField searchStatusField = Fields.GetCustomField("SearchImpStatus");
            CustomField searchOtwarteField = Fields.GetCustomField("SearchOtwarte");
            CustomField searchOproznioneField = Fields.GetCustomField("SearchOproznione");

            // An empty customer filter means no owner restriction. A non-empty one keeps only
            // cases whose WLASC_SKROT is listed.
            var customerFilter = await _commonService.CustomerFiltersAsync();

            // The includes load the owner and the goods with their permits for mapping.
            // AsNoTracking fits because nothing here is saved.
            var dbQuery = PContext.ImportCases
                .Include(x => x.WLASCICIEL)
                .Include(x => x.TOWARY)
                .ThenInclude(y => y.POZWOLENIE)
                .AsNoTracking();

            if (!string.IsNullOrEmpty(Fields.Search))
                {
                // Both the term and the columns are upper-cased, so the match is a
                // case-insensitive substring on either the registration number or the SAD number.
                var search = Fields.Search.ToUpper();
                dbQuery = dbQuery.Where(x => x.NR_EWID_ZGLOSZENIA_UC.ToUpper().Contains(search) || x.NR_EWID_SADU.ToUpper().Contains(search));
                }

            //zaawansowane
            if (searchNR_SPEC_PRZYWOZOWEJField.HasValue)
                {
                dbQuery = dbQuery.Where(x => x.NR_SPEC_PRZYWOZOWEJ.ToUpper().Contains(searchNR_SPEC_PRZYWOZOWEJField.Value.ToUpper()));
                }

            //SearchNadaw_Skrot 
            if (searchNadaw_SkrotField.HasValue)
                {
                dbQuery = dbQuery.Where(x => x.NADAW_SKROT.ToUpper().Contains(searchNadaw_SkrotField.Value.ToUpper()));
                }

            //SearchWlasc_Skrot 
            if (searchWlasc_SkrotField.HasValue)
                {
                dbQuery = dbQuery.Where(x => x.WLASC_SKROT.ToUpper().Contains(searchWlasc_SkrotField.Value.ToUpper()));
                }

            //SearchImpDataEwidZglOd  SearchImpDataEwidZglDo
            if (searchDataEwidZglOdField.HasValue || searchDataEwidZglDoField.HasValue)
                {
                // These defaults never reach a filter: each branch below only reads a bound that
                // was actually given and parsed.
                DateTime dataOd = DateTime.Now.Date; DateTime dataDo = DateTime.Now.Date;
                if (searchDataEwidZglOdField.HasValue)
                    {
                    try
                        {
                        dataOd = DateTime.Parse(searchDataEwidZglOdField.Value.ToUpper());
                        }
                    catch (FormatException)
                        {
                        // A date that cannot be parsed returns the view model with only this
                        // message, so no query runs and no rows are listed.
                        vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + searchDataEwidZglOdField.Title;
                        return vm;
                        }
                    }
                if (searchDataEwidZglDoField.HasValue)
                    {
                    try
                        {
                        dataDo = DateTime.Parse(searchDataEwidZglDoField.Value.ToUpper());
                        }
                    catch (FormatException)
                        {
                        vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + searchDataEwidZglDoField.Title;
                        return vm;
                        }
                    }
                if (searchDataEwidZglOdField.HasValue && searchDataEwidZglDoField.HasValue) 
                    {
                    // A bound given as a bare date is midnight, so a 15 March lower bound starts
                    // at 00:00 that day; the upper bound takes its whole day.
                    dbQuery = dbQuery.Where(x => x.DATA_EWID_ZGLOSZENIA_UC >= dataOd.Date && x.DATA_EWID_ZGLOSZENIA_UC < dataDo.Date.AddDays(1));
                    }
                else if (searchDataEwidZglOdField.HasValue && !searchDataEwidZglDoField.HasValue)
                    {
                    // With only a lower bound, everything from 00:00 of that day onward is kept.
                    dbQuery = dbQuery.Where(x => x.DATA_EWID_ZGLOSZENIA_UC >= dataOd.Date);
                    } 
                else
                    {
                    // With only an upper bound of 15 March, rows before 16 March 00:00 are kept,
                    // so the whole of 15 March is included.
                    dbQuery = dbQuery.Where(x => x.DATA_EWID_ZGLOSZENIA_UC < dataDo.Date.AddDays(1));
                    }
                }

            //SearchImpStatus
            if (searchStatusField.HasValue)
                {
                // The value is the enum integer written by WriteFields. Text that is not a number
                // makes Convert.ToInt16 throw, and nothing here catches that.
                short search = Convert.ToInt16(searchStatusField.Value.ToUpper());
                switch ((ImportCaseStateFilter)search)
                    {
                    case ImportCaseStateFilter.Unsettled:
                        // The status filters overlap. Unsettled (0 to 3) includes ForSettlement (2
                        // or 3), and Unconfirmed (below 6) includes both of those and Settled (4
                        // or 5).
                        dbQuery = dbQuery.Where(x => x.STATUS < 4);
                        break;
                    case ImportCaseStateFilter.ForSettlement:
                        dbQuery = dbQuery.Where(x => x.STATUS == 2 || x.STATUS == 3);
                        break;
                    case ImportCaseStateFilter.Unconfirmed:
                        dbQuery = dbQuery.Where(x => x.STATUS < 6);
                        break;
                    case ImportCaseStateFilter.Settled:
                        dbQuery = dbQuery.Where(x => x.STATUS == 4 || x.STATUS == 5);
                        break;
                    case ImportCaseStateFilter.Confirmed:
                        dbQuery = dbQuery.Where(x => x.STATUS == 6 || x.STATUS == 7);
                        break;
                    default:
                        // A number outside the enum's cases ends the search with this message
                        // rather than ignoring the filter.
                        vm.NotFoundMessage = "Nieznana wartośc pola " + searchStatusField.Title;
                        return vm;
                    }
                }
            //SearchOproznione
            if (searchOproznioneField.HasValue)
                {
                short search = Convert.ToInt16(searchOproznioneField.Value.ToUpper());
                switch ((EmptyState)search)
                    {
                    case EmptyState.Full:
                        // The sign of DOREALIZACJI decides emptiness: zero still counts as full,
                        // and only negative values count as empty.
                        dbQuery = dbQuery.Where(x => x.DOREALIZACJI >= 0);
                        break;
                    case EmptyState.Empty:
                        dbQuery = dbQuery.Where(x => x.DOREALIZACJI < 0);
                        break;
                    default:
                        vm.NotFoundMessage = "Nieznana wartośc pola " + searchOproznioneField.Title;
                        return vm;
                    }
                }
            //SearchOtwarte
            if (searchOtwarteField.HasValue)
                {
                short search = Convert.ToInt16(searchOtwarteField.Value.ToUpper());
                switch ((OpenState)search)
                    {
                    case OpenState.Closed:
                        dbQuery = dbQuery.Where(x => x.ZAMKNIETY == 1);
                        break;
                    case OpenState.Open:
                        // A null ZAMKNIETY counts as open. Any value other than 0, 1 or null
                        // matches neither choice.
                        dbQuery = dbQuery.Where(x => x.ZAMKNIETY == 0 || x.ZAMKNIETY == null);
                        break;
                    default:
                        vm.NotFoundMessage = "Nieznana wartośc pola " + searchOtwarteField.Title;
                        return vm;
                    }
                }


            if (customerFilter.Count > 0)
                {
                // The customer filter is applied last. It joins the other conditions with AND, so
                // its place in the chain does not change the result.
                dbQuery = dbQuery.Where(x => customerFilter.Contains(x.WLASC_SKROT));
                }

            // The export flag is handed on to the paging helper with the field settings, and the
            // page it returns is mapped into the list view model.
            var ret = await dbQuery.PagedItemsAsync(Fields, isExport);
            _mapper.MapListVM(ret, vm);
            return vm;
        }

        public async Task<ImportCaseVM> GetAsync(int? id)
        {
            var error = IsError<ImportCaseVM>();
            if (error != null)
                {
                return error;
                }

            var vm = new ImportCaseVM();

            // A missing id becomes 0, which is looked up like any other key and normally ends as
            // not found.
            int PK = id ?? 0;

            var customerFilter = await _commonService.CustomerFiltersAsync();

            var dbQuery = PContext.ImportCases
                .Include(y => y.WLASCICIEL)
                .Include(y => y.TOWARY)
                .ThenInclude(y => y.POZWOLENIE)
                .Where(x => x.ID_PREAM_PRZYWOZOWEJ == PK);

            if (customerFilter.Count > 0)
                {
                // A case owned by a customer outside the filter is reported as not found, the same
                // as a missing one.
                dbQuery = dbQuery.Where(x => customerFilter.Contains(x.WLASC_SKROT));
                }

            var item = await dbQuery
                .AsNoTracking()
                .FirstOrDefaultAsync();

            if (item == null)
                {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                }
            else
                {
                _mapper.Map(item, vm);
                }

            // PrepareVM is the last step for both the found and the not-found result, and it
            // currently returns the model unchanged.
            return PrepareVM(vm);
        }

        public async Task<byte[]> CSVAsync()
        {
            StringBuilder sb = new StringBuilder();
            // The header names and their order must stay in step with the fields written for each
            // row below; otherwise columns shift under the wrong headings.
            sb.AppendLine(GetHeadListForCSV(typeof(ImportCaseVM), new List<string> { "NR_SPEC_PRZYWOZOWEJ", "NrPartii", "NR_EWID_ZGLOSZENIA_UC", "NR_EWID_SADU", "WLASC_SKROT", "NADAW_SKROT", "STATUS", "DOREALIZACJI", "WALUTA", "KURS", "WartoscPoczatkowa", "MasaNettoPoczatkowa", "KRAJ_WYSYLKI_EKSPORTU", "WARUNKI_DOSTAWY", "DATA_EWID_ZGLOSZENIA_UC" }));
            // The registration date uses the format string taken from the view model's metadata,
            // so the file shows it the same way as the list.
            string dataEwidFormatString = GetDataFormatString(typeof(ImportCaseVM), "DATA_EWID_ZGLOSZENIA_UC");
            // Passing true runs the same filters as the screen list, so the file holds what the
            // current search selects, in export mode.
            var ret = await GetListAsync(true);
            foreach (var item in ret.Items)
                {
                sb.AppendLine($"{item.NR_SPEC_PRZYWOZOWEJ};" +
                    $"{item.NrPartii};" +
                    $"{item.NR_EWID_ZGLOSZENIA_UC};" +
                    $"{item.NR_EWID_SADU};" +
                    $"{item.WLASC_SKROT};" +
                    $"{item.NADAW_SKROT};" +
                    $"{item.STATUS};" +
                    $"{item.DOREALIZACJI};" +
                    $"{item.WALUTA};" +
                    $"{item.KURS};" +
                    $"{item.WartoscPoczatkowa};" +
                    $"{item.MasaNettoPoczatkowa};" +
                    $"{item.KRAJ_WYSYLKI_EKSPORTU};" +
                    $"{item.WARUNKI_DOSTAWY};" +
                    $"{String.Format(dataEwidFormatString, item.DATA_EWID_ZGLOSZENIA_UC)}"
                    );
                }
            // GetBytes never writes a byte-order mark, so the result is the bare UTF-8 text.
            return new UTF8Encoding().GetBytes(sb.ToString());
        }


        public ImportCaseVM PrepareVM(ImportCaseVM vm)
        {
            return vm;
        }

        /// <summary>
        /// The import case by its key with its goods, under the same customer restriction as the
        /// card; null when there is none.
        /// </summary>
        private async Task<ImportCase> GetWithGoodsAsync(int? id)
        {
            // As in GetAsync, a null id becomes 0.
            int PK = id ?? 0;

            var customerFilter = await _commonService.CustomerFiltersAsync();

            // Only the goods are included, without the owner or permits that GetAsync loads,
            // because the breakdowns need the goods alone.
            var dbQuery = PContext.ImportCases
                .Include(y => y.TOWARY)
                .Where(x => x.ID_PREAM_PRZYWOZOWEJ == PK);

            if (customerFilter.Count > 0)
                {
                dbQuery = dbQuery.Where(x => customerFilter.Contains(x.WLASC_SKROT));
                }

            return await dbQuery.AsNoTracking().FirstOrDefaultAsync();
        }

        /// <summary>
        /// The export cases with a PREAM_WYW_TOWARY line on one of the given goods, each with its
        /// lines and their goods.
        /// </summary>
        private async Task<List<ExportCase>> GetExportCasesAsync(List<int> goods)
        {
            // The Contains list becomes a single query over all goods of the case, so the
            // breakdowns need one database read for releases rather than one per position or good.
            // Ordering by registration date lists releases in time order. An empty list matches no
            // case.
            return await PContext.ExportCases
                .Include(y => y.TOWARY)
                .ThenInclude(z => z.TOWAR)
                .Where(x => x.TOWARY.Any(t => goods.Contains(t.ID_TOWARU.Value)))
                .OrderBy(x => x.DATA_EWID_ZGLOSZENIA_UC)
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// The releases drawn from the given goods; ILOSC and MASA_NETTO are those of the lines on
        /// these goods, so a release drawing on several positions is not counted whole in each.
        /// </summary>
        private List<ExportCaseVM> Wydania(List<ExportCase> exportCases, List<int> goods)
        {
            var result = new List<ExportCaseVM>();
            foreach (var ec in exportCases)
                {
                // The loaded export case carries all of its lines, including lines on other goods,
                // so they are filtered again here. For example, a release with 5 units of good 10
                // and 3 of good 11 counts 5 for a position holding only good 10.
                var lines = ec.TOWARY.Where(t => t.ID_TOWARU.HasValue && goods.Contains(t.ID_TOWARU.Value)).ToList();
                if (lines.Count == 0)
                    {
                    // This case draws only on goods outside this set, because the query matched it
                    // through another good of the same import case.
                    continue;
                    }
                // The mapped case totals are replaced by the sums of the matching lines only.
                var wydanie = _mapper.Map<ExportCaseVM>(ec);
                wydanie.ILOSC = lines.Sum(t => t.ILOSC);
                wydanie.MASA_NETTO = lines.Sum(t => t.MasaNetto);
                result.Add(wydanie);
                }
            return result;
        }

        /// <summary>
        /// The goods of one import case grouped by SAD position, with the sums of each position
        /// and the releases drawn from it.
        /// </summary>
        public async Task<ImportCaseBySadVM> GetImportCaseBySADAsync(int? id)
        {
            var error = IsError<ImportCaseBySadVM>();
            if (error != null)
                {
                return error;
                }

            var vm = new ImportCaseBySadVM();
            // The goods are loaded without tracking and under the customer filter. Null means the
            // case is missing or not visible to this customer.
            var item = await GetWithGoodsAsync(id);

            if (item == null)
                {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                return vm;
                }

            _mapper.Map(item, vm);
            // Releases are fetched once for every good of the case, and each position below picks
            // its own share from that list in memory.
            var exportCases = await GetExportCasesAsync(item.TOWARY.Select(x => x.ID_TOWARU).ToList());

            // The position can be null. Its group then gets a null Id and, with the default
            // ordering, sorts before the numbered positions.
            vm.Pozycje = item.TOWARY
                .GroupBy(x => x.POZYCJA_NA_SADZIE)
                .OrderBy(g => g.Key)
                .Select(g => new ImportCaseBySadPositionVM
                {
                    Id = g.Key?.ToString(),
                    POZYCJA_NA_SADZIE = g.Key,
                    Preferencje_celne = g.Select(x => x.PREFERENCJE_CELNE).FirstOrDefault(x => !string.IsNullOrEmpty(x)),
                    AKTUALNY_STAN = g.Sum(x => x.AKTUALNY_STAN),
                    Ilosc_poczatkowa = g.Sum(x => x.ILOSC_POCZATKOWA),
                    Masa_netto_poczatkowa = g.Sum(x => x.MASA_NETTO),
                    Wartosc_ogolna_waluta = g.Sum(x => x.WARTOSC_OGOLNA_WALUTA),
                    Wydania = Wydania(exportCases, g.Select(x => x.ID_TOWARU).ToList()),
                })
                .ToList();

            return vm;
        }

        /// <summary>
        /// The goods of one import case, one row each, with the releases drawn from each good.
        /// </summary>
        public async Task<ImportCaseByCommodityVM> GetImportCaseByCommodityAsync(int? id)
        {
            var error = IsError<ImportCaseByCommodityVM>();
            if (error != null)
                {
                return error;
                }

            var vm = new ImportCaseByCommodityVM();
            var item = await GetWithGoodsAsync(id);

            if (item == null)
                {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                return vm;
                }

            // AutoMapper fills Towary from the case's goods, and each row's Id holds that good's
            // key as text.
            _mapper.Map(item, vm);
            var exportCases = await GetExportCasesAsync(item.TOWARY.Select(x => x.ID_TOWARU).ToList());

            foreach (var towar in vm.Towary)
                {
                // Id must parse as an integer, or int.Parse throws. A release drawing on several
                // goods appears under each of them with only that good's lines.
                towar.Wydania = Wydania(exportCases, new List<int> { int.Parse(towar.Id) });
                }

            return vm;
        }
    }
}
