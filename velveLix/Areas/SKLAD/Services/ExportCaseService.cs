/*
 * Serves a filtered list, a single record and a CSV export of export cases read from the product
 * database. SetFields registers the search and filter fields on the shared Fields object,
 * WriteFields fills the three drop-down filters with enum values, and GetListAsync reads those
 * same fields back by name to build an EF Core query. Each query is narrowed to the owner codes
 * from the common service's customer filter when that list is non-empty. CSVAsync reuses
 * GetListAsync with isExport set and writes its items as semicolon-separated UTF-8 text, and
 * GetAsync loads one case by key under the same owner restriction.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.SKLAD.Classess;
using velveLix.Areas.SKLAD.Models;
using velveLix.Areas.SKLAD.ViewModels;
using velveLix.Classess;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using AutoMapper;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.Text;
using velveLix.Areas.SKLAD.Data;

namespace velveLix.Areas.SKLAD.Services
{
    /// <summary>
    /// Builds on ProductService for the shared Fields, the database context and the error check,
    /// and adds the export-case queries and field setup.
    /// </summary>
    public class ExportCaseService : ProductService, IExportCaseService
    {
        /// <summary>
        /// Copies entity data into view models, both for single records and for paged lists.
        /// </summary>
        private readonly IMapper _mapper;
        /// <summary>
        /// The key is used both to register the advanced search in SetFields and to look it up in
        /// GetListAsync, so the two always refer to the same field.
        /// </summary>
        private const string searchNR_SPEC_WYWOZOWEJ = "searchNR_SPEC_WYWOZOWEJ";


        public ExportCaseService(
            ICommonService commonService,
            INetGuardService netGuardService,
            IMapper mapper
            ) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// The base fields are set first and then overridden, so these titles, lengths and flags
        /// replace any base values.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();
            Fields.SearchTitle = "Nr ewid. zgł./Nr SADu uzup.";
            Fields.SearchMaxLength = 30;
            Fields.ShowAdvancedSearch = true;
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = Consts.ProgramType.WinSKLAD;

            // Each key registered here must match the name GetListAsync passes to GetCustomField,
            // or that filter is never read.
            Fields.AddAdvancedSearch(searchNR_SPEC_WYWOZOWEJ, "Nr", CustomFieldTypes.String, 0, 50);
            Fields.AddCustomSearch("SearchOdbio_Skrot", "Odbiorca", CustomFieldTypes.String, 0, 20);
            Fields.AddCustomSearch("SearchWlasc_Skrot", "Właściciel", CustomFieldTypes.String, 0, 20);
            // Both date fields are strings of length 10 and are parsed with DateTime.Parse in
            // GetListAsync, not validated here.
            Fields.AddCustomSearch("SearchExpDataEwidZglOd", "Data ewidencji zgłoszenia od", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch("SearchExpDataEwidZglDo", "Data ewidencji zgłoszenia do", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch("SearchOproznione", "Opróżnione", CustomFieldTypes.Int, 0, 50);
            Fields.AddCustomSearch("SearchOtwarte", "Otwarte", CustomFieldTypes.Int, 0, 50);
            Fields.AddCustomSearch("SearchStatus", "Status", CustomFieldTypes.Int, 0, 50);
        }

        /// <summary>
        /// The 'as' cast gives null when ProductDBContext is not a ProductContext, and any later
        /// access to ExportCases then throws NullReferenceException.
        /// </summary>
        private ProductContext PContext => ProductDBContext as ProductContext;

        /// <summary>
        /// Each drop-down starts with an empty-valued entry, which leaves its filter unset. The
        /// other entries carry the enum's integer as a string, which GetListAsync converts back
        /// with Convert.ToInt16 and casts to the same enum.
        /// </summary>
        public override void WriteFields(Microsoft.AspNetCore.Http.HttpResponse response)
        {
            base.WriteFields(response);
            CustomField customField;

            // The status combo lists ImportCaseStateFilter values, and the switch in GetListAsync
            // handles exactly those.
            customField = Fields.GetCustomField("SearchStatus");
            customField.AllItems = new List<ComboBoxVM<string, string>> {
                new ComboBoxVM<string, string>("", string.Empty) 
            };
            foreach (var item in Enum.GetValues(typeof(SKLADConsts.ImportCaseStateFilter))) 
                customField.AllItems.Add(new ComboBoxVM<string, string>(
                    Convert.ToInt32(item).ToString(), 
                    ((System.Enum)item).GetDisplayName()));

            customField = Fields.GetCustomField("SearchOproznione");
            customField.AllItems = new List<ComboBoxVM<string, string>> {
                new ComboBoxVM<string, string>("", string.Empty) 
            };
            foreach (var item in Enum.GetValues(typeof(SKLADConsts.EmptyState))) 
                customField.AllItems.Add(new ComboBoxVM<string, string>(
                    Convert.ToInt32(item).ToString(),
                    ((System.Enum)item).GetDisplayName()));

            customField = Fields.GetCustomField("SearchOtwarte");
            customField.AllItems = new List<ComboBoxVM<string, string>>
            {
                new ComboBoxVM<string, string>("", string.Empty) 
            };
            foreach (var item in Enum.GetValues(typeof(SKLADConsts.OpenState))) 
                customField.AllItems.Add(new ComboBoxVM<string, string>
                    (Convert.ToInt32(item).ToString(),
                    ((System.Enum)item).GetDisplayName()));
        }


        /// <summary>
        /// Each optional filter adds one Where clause, so all set filters combine with AND. An
        /// invalid date or an unknown enum value stops the method early and returns a view model
        /// with only NotFoundMessage set.
        /// </summary>
        public async Task<ExportCaseListVM> GetListAsync(bool isExport)
        {
            ExportCaseListVM vm = new ExportCaseListVM();
            // When the base error check returns a view model, it is handed back as is and no query
            // runs.
            var errorVM = IsError<ExportCaseListVM>();
            if (errorVM != null)
                return errorVM;

            var searchDataEwidZglOdField = Fields.GetCustomField("SearchExpDataEwidZglOd");
            var searchDataEwidZglDoField = Fields.GetCustomField("SearchExpDataEwidZglDo");
            
            var searchNR_SPEC_WYWOZOWEJField = Fields.GetCustomField(searchNR_SPEC_WYWOZOWEJ);
            var searchOdbio_SkrotField = Fields.GetCustomField("SearchOdbio_Skrot");
            var searchWlasc_SkrotField = Fields.GetCustomField("SearchWlasc_Skrot");
            var searchStatusField = Fields.GetCustomField("SearchStatus");
            var searchOtwarteField = Fields.GetCustomField("SearchOtwarte");
            var searchOproznioneField = Fields.GetCustomField("SearchOproznione");

            var customerFilter = await _commonService.CustomerFiltersAsync();
            var query = PContext.ExportCases
                .Include(y => y.TOWARY)
                .ThenInclude(z => z.TOWAR)
                .AsNoTracking();

            // An empty customer filter list means no owner restriction; otherwise only cases whose
            // WLASC_SKROT is in the list are kept.
            if (customerFilter.Count > 0)
                query = query.Where(x => customerFilter.Contains(x.WLASC_SKROT));

            if (!string.IsNullOrEmpty(Fields.Search))
            {
                // Both sides are upper-cased, so the match ignores case: searching "ab1" finds a
                // number "XAB12" in either NR_EWID_ZGLOSZENIA_UC or NR_EWID_SADU.
                string SearchUp = Fields.Search.ToUpper();
                query = query.Where(x => x.NR_EWID_ZGLOSZENIA_UC.ToUpper().Contains(SearchUp)
                    || x.NR_EWID_SADU.ToUpper().Contains(SearchUp));
            }

            if (searchNR_SPEC_WYWOZOWEJField.HasValue)
                query = query.Where(x => x.NR_SPEC_WYWOZOWEJ.ToUpper().Contains(searchNR_SPEC_WYWOZOWEJField.Value.ToUpper()));

            if (searchOdbio_SkrotField.HasValue)
                query = query.Where(x => x.ODBIORCA_SKROT.ToUpper().Contains(searchOdbio_SkrotField.Value.ToUpper()));
 
            if (searchWlasc_SkrotField.HasValue)
                query = query.Where(x => x.WLASC_SKROT.ToUpper().Contains(searchWlasc_SkrotField.Value.ToUpper()));

            if (searchDataEwidZglOdField.HasValue || searchDataEwidZglDoField.HasValue)
            {
                // Today's date is only a default for a bound the user left empty, and it never
                // reaches the query because each branch below uses only the bounds that are set.
                DateTime dataOd = DateTime.Now.Date;
                DateTime dataDo = DateTime.Now.Date;
                if (searchDataEwidZglOdField.HasValue)
                {
                    try
                    {
                        // DateTime.Parse uses the current culture, so the accepted date format
                        // depends on the server's culture settings.
                        dataOd = DateTime.Parse(searchDataEwidZglOdField.Value.ToUpper());
                    }
                    catch (System.FormatException)
                    {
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
                    catch (System.FormatException)
                    {
                        vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + searchDataEwidZglDoField.Title;
                        return vm;
                    }
                }

                // The upper bound is inclusive and takes its whole day, so cases registered later
                // on that day are listed.
                if (searchDataEwidZglOdField.HasValue && searchDataEwidZglDoField.HasValue)
                    query = query.Where(x => x.DATA_EWID_ZGLOSZENIA_UC >= dataOd.Date && x.DATA_EWID_ZGLOSZENIA_UC < dataDo.Date.AddDays(1));
                else if (searchDataEwidZglOdField.HasValue && !searchDataEwidZglDoField.HasValue)
                    query = query.Where(x => x.DATA_EWID_ZGLOSZENIA_UC >= dataOd.Date);
                else
                    query = query.Where(x => x.DATA_EWID_ZGLOSZENIA_UC < dataDo.Date.AddDays(1));
            }

            if (searchStatusField.HasValue)
            {
                // A non-numeric value makes Convert.ToInt16 throw FormatException, which is not
                // caught here and leaves the method.
                var searchStatus = Convert.ToInt16(searchStatusField.Value.ToUpper());
                switch ((SKLADConsts.ImportCaseStateFilter)searchStatus)
                {
                    // Ranges on STATUS: Unsettled keeps 0 to 3, ForSettlement 2 and 3, Unconfirmed
                    // 0 to 5, Settled 4 and 5, Confirmed 6 and 7, so a status of 3 matches
                    // Unsettled, ForSettlement and Unconfirmed.
                    case SKLADConsts.ImportCaseStateFilter.Unsettled:
                        query = query.Where(x => x.STATUS < 4);
                        break;
                    case SKLADConsts.ImportCaseStateFilter.ForSettlement:
                        query = query.Where(x => x.STATUS == 2 || x.STATUS == 3);
                        break;
                    case SKLADConsts.ImportCaseStateFilter.Unconfirmed:
                        query = query.Where(x => x.STATUS < 6);
                        break;
                    case SKLADConsts.ImportCaseStateFilter.Settled:
                        query = query.Where(x => x.STATUS == 4 || x.STATUS == 5);
                        break;
                    case SKLADConsts.ImportCaseStateFilter.Confirmed:
                        query = query.Where(x => x.STATUS == 6 || x.STATUS == 7);
                        break;
                    default:
                        vm.NotFoundMessage = "Nieznana wartośc pola " + searchStatusField.Title;
                        return vm;
                }
            }

            if (searchOproznioneField.HasValue)
            {
                var searchOproznione = Convert.ToInt16(searchOproznioneField.Value.ToUpper());
                switch ((SKLADConsts.EmptyState)searchOproznione)
                {
                    // DOREALIZACJI of zero still counts as Full; only negative values count as
                    // Empty.
                    case SKLADConsts.EmptyState.Full:
                        query = query.Where(x => x.DOREALIZACJI >= 0);
                        break;
                    case SKLADConsts.EmptyState.Empty:
                        query = query.Where(x => x.DOREALIZACJI < 0);
                        break;
                    default:
                        vm.NotFoundMessage = "Nieznana wartośc pola " + searchOproznioneField.Title;
                        return vm;
                }
            }

            if (searchOtwarteField.HasValue)
            {
                var searchOtwarte = Convert.ToInt16(searchOtwarteField.Value.ToUpper());
                switch ((SKLADConsts.OpenState)searchOtwarte)
                {
                    case SKLADConsts.OpenState.Closed:
                        query = query.Where(x => x.ZAMKNIETY == 1);
                        break;
                    case SKLADConsts.OpenState.Open:
                        // A null ZAMKNIETY is treated as open, the same as 0; only 1 counts as
                        // closed.
                        query = query.Where(x => x.ZAMKNIETY == 0 || !x.ZAMKNIETY.HasValue);
                        break;
                    default:
                        vm.NotFoundMessage = "Nieznana wartośc pola " + searchOtwarteField.Title;
                        return vm;
                }
            }

            // isExport is passed through to the paging helper together with Fields, which holds
            // the paging and sort state.
            var pagedVM = await query.PagedItemsAsync(Fields, isExport);
            _mapper.MapListVM<ExportCase, ExportCaseVM>(pagedVM, vm, null);
            return vm;
        }

        /// <summary>
        /// A null id becomes key 0. A case that exists but belongs to an owner outside the customer
        /// filter yields the same NotFound result as a missing one.
        /// </summary>
        public async Task<ExportCaseVM> GetAsync(int? id)
        {
            var errorVM = IsError<ExportCaseVM>();
            if (errorVM != null)
                return errorVM;

            ExportCaseVM vm = new ExportCaseVM();
            int PK = id.GetValueOrDefault();

            var customerFilter = await _commonService.CustomerFiltersAsync();
            var query = PContext.ExportCases
                .Include(y => y.TOWARY)
                .ThenInclude(z => z.TOWAR)
                .Where(x => x.ID_PREAM_WYWOZOWEJ == PK);

            if (customerFilter.Count > 0)
                query = query.Where(x => customerFilter.Contains(x.WLASC_SKROT));

            var item = await query
                .AsNoTracking()
                .FirstOrDefaultAsync();

            if (item == null)
                vm.ResultVM.SetResult(
                    ResultVM.StatusEnum.NotFound,
                    String.Format("Wpis o identyfikatorze {0} nie istnieje.", id));
            else
                _mapper.Map<ExportCase, ExportCaseVM>(item, vm);

            // Both the found and the not-found paths go through PrepareVM before returning.
            return PrepareVM(vm);
        }

        public async Task<byte[]> CSVAsync()
        {
            StringBuilder sb = new StringBuilder();
            // The header names are in the same order as the values in each row below, so a column
            // added to or removed from one list must change in the other too.
            sb.AppendLine(GetHeadListForCSV(typeof(ExportCaseVM), new List<string>
            {
                "NR_SPEC_WYWOZOWEJ", "NrPartii", "NR_EWID_ZGLOSZENIA_UC", "NR_EWID_SADU",
                "WLASC_SKROT", "ODBIORCA_SKROT", "STATUS", "DOREALIZACJI",
                "WALUTA", "KURS", "WartoscPoczatkowa", "MasaNettoPoczatkowa", "KOD_KRAJU_POCHODZENIA", "WARUNKI_DOSTAWY",
                "DATA_EWID_ZGLOSZENIA_UC"
            }));
            // The date column uses the display format taken from ExportCaseVM's
            // DATA_EWID_ZGLOSZENIA_UC, so the CSV shows dates the same way the view model does.
            string dataEwidFormatString = GetDataFormatString(typeof(ExportCaseVM), "DATA_EWID_ZGLOSZENIA_UC");

            // The export applies the same search and filter fields as the on-screen list, with
            // isExport set to true.
            var cases = await GetListAsync(true);
            foreach (var item in cases.Items)
                sb.AppendLine(item.NR_SPEC_WYWOZOWEJ + ";" + item.NrPartii + ";" + item.NR_EWID_ZGLOSZENIA_UC + ";" +
                    $"{item.NR_EWID_SADU};{item.WLASC_SKROT};{item.ODBIORCA_SKROT};{item.STATUS};{item.DOREALIZACJI};" +
                    $"{item.WALUTA};{item.KURS};{item.WartoscPoczatkowa};{item.MasaNettoPoczatkowa};" +
                     item.KOD_KRAJU_POCHODZENIA + ";" + item.WARUNKI_DOSTAWY + ";" +
                    String.Format(dataEwidFormatString, item.DATA_EWID_ZGLOSZENIA_UC));

            // GetBytes never writes a byte order mark, so the result is plain UTF-8 text without a
            // preamble.
            return new System.Text.UTF8Encoding().GetBytes(sb.ToString());
        }

		/// <summary>
		/// Returns the same instance unchanged; GetAsync passes every result through here.
		/// </summary>
		public ExportCaseVM PrepareVM(ExportCaseVM vm)
        {
            return vm;
        }
    }
}
