/*
 * Serves order searches, single orders and CSV exports on top of ProductService. SetFields
 * registers the search fields, and WriteFields fills the status combobox. GetListAsync reads those
 * fields back by the same names, stops early when none passes CheckSearchField, and otherwise
 * narrows an untracked query on Orders before paging and mapping it. GetAsync loads one order with
 * its PREAM_WYWOZOWA, their TOWARY and each TOWAR. Both methods keep only orders whose WLASCICIEL
 * is in the customer filter list, whenever that list is not empty. CSVAsync reuses GetListAsync in
 * export mode and CSVProduktyAsync reuses GetAsync, turning the view models into
 * semicolon-separated UTF-8 text.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.UCZ.Data;
using velveLix.Areas.UCZ.Models;
using velveLix.Areas.UCZ.ViewModels;
using velveLix.Classess;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using velveLix.Areas.UCZ.Classess;

using static velveLix.Extensions.EnumExtension;

namespace velveLix.Areas.UCZ.Services
{
    public class OrderService : ProductService, IOrderService
    {
        /// <summary>
        /// Key shared by AddAdvancedSearch in SetFields and GetCustomField in GetListAsync, so the
        /// Procedura field is registered and read under one name.
        /// </summary>
        private const string searchPROCEDURA = "searchPROCEDURA";

        /// <summary>
        /// Maps Order entities to the list and detail view models; it is set once in the
        /// constructor.
        /// </summary>
        private readonly IMapper _mapper;

        public OrderService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper)
            : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Calls the base setup first, then overrides the search title and flags and adds the order
        /// filters. Every key registered here is read back by the same string in GetListAsync, and
        /// SearchOrdStatus also in WriteFields, so renaming one means renaming all its uses.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();                        

            Fields.SearchTitle = "Nr ewid. zgł./Nr SADu uzup.";
            Fields.ShowAdvancedSearch = true;
            Fields.ShowDBCSelection = true;

            Fields.ProgramType = Consts.ProgramType.WinUCZ;

            Fields.AddCustomSearch("SearchOrdDataEwidZglOd", "Data ewidencji zgłoszenia od", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch("SearchOrdDataEwidZglDo", "Data ewidencji zgłoszenia do", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch("SearchOrdOdbiorca", "Odbiorca", CustomFieldTypes.String, 1, 20);
            // Status is registered as an integer field. WriteFields supplies its options, and
            // GetListAsync converts its value back to a number for an exact match.
            Fields.AddCustomSearch("SearchOrdStatus", "Status", CustomFieldTypes.Int, 0, 50);
            Fields.AddCustomSearch("SearchOrdNrDod", "Inf. dodatkowa", CustomFieldTypes.String, 1, 35);
            Fields.AddCustomSearch("SearchOrdNrFakturyZewn", "Nr faktury zewn.", CustomFieldTypes.String, 1, 30);
            Fields.AddCustomSearch("SearchOrdNRZLECENIA", "Nr zamknięcia", CustomFieldTypes.String, 1, 30);
            Fields.AddCustomSearch("SearchOrdNrPartii", "Nr partii", CustomFieldTypes.String, 1, 35);
            Fields.AddCustomSearch("SearchOrdSymbol", "Symbol prod./sur.", CustomFieldTypes.String, 1, 60);

            Fields.AddAdvancedSearch(searchPROCEDURA, "Procedura", CustomFieldTypes.String, 0, 50);
        }


        /// <summary>
        /// Typed view of the base ProductDBContext. The as cast yields null if that context is
        /// another type, and then every query below would throw when reaching Orders.
        /// </summary>
        private ProductContext PContext
        {
            get
            {
                return ProductDBContext as ProductContext;
            }
        }


        public override void WriteFields(HttpResponse response)
        {
            base.WriteFields(response);

//          Comboboxy ----------------------------------------------------------

            var searchOrdStatusField = Fields.GetCustomField("SearchOrdStatus");
            // The list starts with one entry whose value and text are both empty, so the combobox
            // can offer "no status chosen".
            searchOrdStatusField.AllItems = new System.Collections.Generic.List<ComboBoxVM<string, string>> { new ComboBoxVM<string, string>("", string.Empty) };
            // Each OrderState member adds one option: its integer as text for the value and its
            // display name for the label. For example, a member with value 2 gives the value "2",
            // which GetListAsync turns back into a number.
            foreach (var aOption in System.Enum.GetValues(typeof(Classess.UCZConsts.OrderState)))
                searchOrdStatusField.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(aOption).ToString(), ((System.Enum)aOption).GetDisplayName()));
        }



        /// <summary>
        /// isExport is only passed on to PagedItemsAsync; the search and filters are the same for
        /// export and display.
        /// </summary>
        public async Task<OrderListVM> GetListAsync(bool isExport)
        {
            OrderListVM vm = new OrderListVM();

            // IsError comes from the base class; when it returns a view model, that one goes back
            // unchanged and no query runs.
            OrderListVM error = IsError<OrderListVM>();

            if (error != null) return error;


          //Obsługa zapytania -------------------------------------------------------------------------------------

            var searchDataEwidZglOdField = Fields.GetCustomField("SearchOrdDataEwidZglOd");
            var searchDataEwidZglDoField = Fields.GetCustomField("SearchOrdDataEwidZglDo");
            var searchOrdNrDodField = Fields.GetCustomField("SearchOrdNrDod");
            var searchOrdOdbiorcaField = Fields.GetCustomField("SearchOrdOdbiorca");
            var searchOrdStatusField = Fields.GetCustomField("SearchOrdStatus");
            var searchOrdNrFakturyZewnField = Fields.GetCustomField("SearchOrdNrFakturyZewn");
            var searchOrdNRZLECENIAField = Fields.GetCustomField("SearchOrdNRZLECENIA");
            var searchOrdNrPartiiField = Fields.GetCustomField("SearchOrdNrPartii");
            var searchOrdSymbolField = Fields.GetCustomField("SearchOrdSymbol");
            var searchPROCEDURAField = Fields.GetCustomField(searchPROCEDURA);

            // At least one field must pass CheckSearchField against its own length limits. The ||
            // chain stops at the first field that passes.
            bool isSearch =
                CheckSearchField(Fields.Search, Fields.SearchMinLength, Fields.SearchMaxLength) ||
                CheckSearchField(searchDataEwidZglOdField.Value, searchDataEwidZglOdField.SearchMinLength, searchDataEwidZglOdField.SearchMaxLength) ||
                CheckSearchField(searchDataEwidZglDoField.Value, searchDataEwidZglDoField.SearchMinLength, searchDataEwidZglDoField.SearchMaxLength) ||
                CheckSearchField(searchOrdNrDodField.Value, searchOrdNrDodField.SearchMinLength, searchOrdNrDodField.SearchMaxLength) ||
                CheckSearchField(searchOrdOdbiorcaField.Value, searchOrdOdbiorcaField.SearchMinLength, searchOrdOdbiorcaField.SearchMaxLength) ||
                CheckSearchField(searchOrdStatusField.Value, searchOrdStatusField.SearchMinLength, searchOrdStatusField.SearchMaxLength) ||
                CheckSearchField(searchOrdNrFakturyZewnField.Value, searchOrdNrFakturyZewnField.SearchMinLength, searchOrdNrFakturyZewnField.SearchMaxLength) ||
                CheckSearchField(searchOrdNRZLECENIAField.Value, searchOrdNRZLECENIAField.SearchMinLength, searchOrdNRZLECENIAField.SearchMaxLength) ||
                CheckSearchField(searchOrdNrPartiiField.Value, searchOrdNrPartiiField.SearchMinLength, searchOrdNrPartiiField.SearchMaxLength) ||
                CheckSearchField(searchOrdSymbolField.Value, searchOrdSymbolField.SearchMinLength, searchOrdSymbolField.SearchMaxLength) ||
                CheckSearchField(searchPROCEDURAField.Value, searchPROCEDURAField.SearchMinLength, searchPROCEDURAField.SearchMaxLength);

            // With no usable criterion, the caller gets an empty view model carrying only the
            // prompt, so no query over all orders is ever run.
            if (!isSearch)
            {
                vm.NotFoundMessage = "Proszę poprawnie określić kryteria wyszukiwania i wcisnąć przycisk \"Szukaj\"";
                return vm;
            }


            // An empty list here means no owner restriction; see the check just before paging.
            var CustomerFilters = await _commonService.CustomerFiltersAsync();

            // The query is composed lazily: each filter below only adds a Where clause, and
            // nothing runs until PagedItemsAsync. The Include loads each order's PREAM_WYWOZOWA
            // with it.
            var data = PContext.Orders.AsNoTracking()
                .Include(x => x.PREAM_WYWOZOWA)
                .AsQueryable();

            if (!string.IsNullOrEmpty(Fields.Search))
            {
                // Both sides are upper-cased, so case is ignored, and the text may appear anywhere
                // in either number. For example, "12a" matches "X12A9".
                var fValToSearch = Fields.Search.ToUpper();
                data = data.Where(x =>
                    x.NR_EWID_ZGLOSZENIA_UC.ToUpper().Contains(fValToSearch) ||
                    x.Nr_Ewid_SADU.ToUpper().Contains(fValToSearch));
            }


            if (searchDataEwidZglOdField.HasValue || searchDataEwidZglDoField.HasValue)
            {
                // Today's date is only a placeholder for an unentered bound; the branches below
                // read only the bounds that have a value.
                DateTime dataOd = DateTime.Now.Date;
                DateTime dataDo = DateTime.Now.Date;

                if (searchDataEwidZglOdField.HasValue)
                {
                    try
                    {
                        // DateTime.Parse follows the current culture. Only FormatException is
                        // caught, turning a bad date into a message that names the field's title.
                        dataOd = DateTime.Parse(searchDataEwidZglOdField.Value.ToUpper());
                    }
                    catch (FormatException)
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
                    catch (FormatException)
                    {
                        vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + searchDataEwidZglDoField.Title;
                        return vm;
                    }
                }

                if (searchDataEwidZglOdField.HasValue && searchDataEwidZglDoField.HasValue)
                {
                    // With both bounds the range includes both ends, the upper one the whole day. If
                    // "od" is later than "do", nothing is found.
                    data = data.Where(x => x.DATA_EWID_ZGLOSZENIA_UC >= dataOd.Date && x.DATA_EWID_ZGLOSZENIA_UC < dataDo.Date.AddDays(1));
                }
                else if (searchDataEwidZglOdField.HasValue && !searchDataEwidZglDoField.HasValue)
                {
                    // Lower bound only: everything from the start of that day onward.
                    data = data.Where(x => x.DATA_EWID_ZGLOSZENIA_UC >= dataOd.Date);
                }
                else
                {
                    // Upper bound only: a date D keeps everything before midnight starting D+1, so
                    // all of day D is included.
                    data = data.Where(x => x.DATA_EWID_ZGLOSZENIA_UC < dataDo.Date.AddDays(1));
                }
            }
            

            if (searchOrdStatusField.HasValue)
            {
                // The value is the enum's integer as text, converted to a 16-bit integer and
                // compared with Status for equality.
                data = data.Where(x => x.Status == Convert.ToInt16(searchOrdStatusField.Value.ToUpper()));
            }

            if (searchOrdNrDodField.HasValue)
            {
                // This and the following text filters use the same case-insensitive substring
                // match as the main search.
                data = data.Where(x => x.NumerDodatkowy1.ToUpper().Contains(searchOrdNrDodField.Value.ToUpper()));
            }

            if (searchOrdOdbiorcaField.HasValue)
            {
                data = data.Where(x => x.ODBIORCA.ToUpper().Contains(searchOrdOdbiorcaField.Value.ToUpper()));
            }

            if (searchOrdNrFakturyZewnField.HasValue)
            {
                data = data.Where(x => x.NrFakturyZewn.ToUpper().Contains(searchOrdNrFakturyZewnField.Value.ToUpper()));
            }

            if (searchOrdNRZLECENIAField.HasValue)
            {
                data = data.Where(x => x.NRZLECENIA.ToUpper().Contains(searchOrdNRZLECENIAField.Value.ToUpper()));
            }

            if (searchOrdNrPartiiField.HasValue)
            {
                // An order matches when any one of its PREAM_WYWOZOWA has a matching NrPartii. It
                // is still a single order row, however many cases match.
                data = data.Where(x => x.PREAM_WYWOZOWA.Any(y => y.NrPartii.ToUpper().Contains(searchOrdNrPartiiField.Value.ToUpper())));
            }

            if (searchOrdSymbolField.HasValue)
            {
                // Goes two levels down: an order matches if any TOWARY entry of any of its export
                // cases has a Symbol containing the text.
                data = data.Where(x => x.PREAM_WYWOZOWA.Any(y => y.TOWARY.Any(z => z.Symbol.ToUpper().Contains(searchOrdSymbolField.Value.ToUpper()))));
            }

            if (searchPROCEDURAField.HasValue)
            {
                data = data.Where(x => x.PROCEDURA.ToUpper().Contains(searchPROCEDURAField.Value.ToUpper()));
            }

            // Keeps orders whose WLASCICIEL is in the filter list. This runs after all search
            // filters, so it applies whatever was searched.
            if (CustomerFilters.Count > 0)
            {
                data = data.Where(x => CustomerFilters.Contains(x.WLASCICIEL));
            }

            // Runs the composed query, using the paging settings held in Fields.
            PagedVM<Order> pagedItems = await data.PagedItemsAsync(Fields, isExport);

            _mapper.MapListVM(pagedItems, vm);

            return vm;            
        }


        /// <summary>
        /// Uses the same checks as the list: IsError first, then the owner filter. An order
        /// belonging to an owner outside the list is therefore reported exactly like a missing one.
        /// </summary>
        public async Task<OrderVM> GetAsync(int? id)
        {
            OrderVM error = IsError<OrderVM>();

            if (error != null) return error;


            OrderVM vm = new OrderVM();

            // A null id becomes 0, so the query only finds a record whose ID_ZLECENIA is 0.
            int PK = id.GetValueOrDefault();

            var CustomerFilters = await _commonService.CustomerFiltersAsync();

            // Loads the whole tree (order, PREAM_WYWOZOWA, their TOWARY and each TOWAR) that
            // CSVProduktyAsync reads.
            var data = PContext.Orders
                .AsNoTracking()
                .Include(x => x.PREAM_WYWOZOWA)
                .ThenInclude(y => y.TOWARY)
                .ThenInclude(z => z.TOWAR)
                .Where(x => x.ID_ZLECENIA == PK);

            if (CustomerFilters.Count > 0)
            {
                data = data.Where(x => CustomerFilters.Contains(x.WLASCICIEL));
            }

            var record = await data.FirstOrDefaultAsync();

            // The message quotes id as passed, so a null id appears as empty text.
            if (record == null)
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
            else
                _mapper.Map(record, vm);

            // PrepareVM currently hands the view model back unchanged.
            return PrepareVM(vm);
        }


        /// <summary>
        /// Builds the list export by calling GetListAsync with isExport true, so the same search
        /// fields and owner filter apply.
        /// </summary>
        public async Task<byte[]> CSVAsync()
        {
            OrderListVM vm = await GetListAsync(true);

            StringBuilder s = new StringBuilder();
            //Naglowek
            string formatEwidDate = "";
            string formatPotwDate = "";
            foreach (OrderVM avm in vm.Items)
            {
                // The builder is empty only before the first row, so the header and date formats
                // come once, from the first item's type. With no items the result is an empty byte
                // array.
                if (s.Length == 0)
                {
                    s.AppendLine(GetHeadListForCSV(avm.GetType(),
                        new System.Collections.Generic.List<string>() { "Id", "NRZLECENIA", "NR_EWID_ZGLOSZENIA_UC", "DATA_EWID_ZGLOSZENIA_UC", "Zamkniety", "WLASCICIEL",
                            "ODBIORCA", "KodKrajuWys", "Waluta", "Kurs", "PROCEDURA", "NrFakturyZewn", "Nr_Potw_Wyw", "Data_Potw_Wyw"}));

                    // These format strings serve as the whole composite format for the dates
                    // below, so they need a {0} placeholder; an empty one leaves the date cell
                    // empty.
                    if (formatEwidDate.Equals(""))
                        formatEwidDate = GetDataFormatString(avm.GetType(), "DATA_EWID_ZGLOSZENIA_UC");
                    if (formatPotwDate.Equals(""))
                        formatPotwDate = GetDataFormatString(avm.GetType(), "Data_Potw_Wyw");
                }

                // Each row holds 14 values in header order: 6 in the first group, the date counted
                // among them, then 7, then the confirmation date. Every value is followed by a
                // semicolon; text values are quoted where they hold one, a quote or a line break.
                s.AppendLine(
                    string.Format("{0};{1};{2};{3};{4};{5};", avm.Id, avm.NRZLECENIA.ToCsvField(), avm.NR_EWID_ZGLOSZENIA_UC.ToCsvField(),
                        string.Format(formatEwidDate, avm.DATA_EWID_ZGLOSZENIA_UC), avm.Zamkniety, avm.WLASCICIEL.ToCsvField()) +
                    string.Format("{0};{1};{2};{3};{4};{5};{6};",
                        avm.ODBIORCA.ToCsvField(), avm.KodKrajuWys, avm.Waluta, avm.Kurs, avm.PROCEDURA, avm.NrFakturyZewn.ToCsvField(), avm.Nr_Potw_Wyw.ToCsvField()) +
                    string.Format(formatPotwDate, avm.Data_Potw_Wyw) + ";"
                );
            }

            // GetBytes writes the text as UTF-8 without a byte order mark.
            return new UTF8Encoding().GetBytes(s.ToString());
        }

        public OrderVM PrepareVM(OrderVM vm)
        {
            return vm;
        }

        /// <summary>
        /// Exports one order as a single wide table. The header joins the columns of the export
        /// case, its goods and each goods' TOWAR, and each row uses empty cells to place its values
        /// under the right columns.
        /// </summary>
        public async Task<byte[]> CSVProduktyAsync(int? id)
        {
            StringBuilder s = new StringBuilder();

            // Headers come from view model types, not data, so they are written even when the
            // order is missing. Append for the first two parts keeps all three parts on one line,
            // which AppendLine then ends.
            s.Append(GetHeadListForCSV(typeof(ExportCaseVM),
                        new System.Collections.Generic.List<string>() { "Id", "NR_SPEC_WYWOZOWEJ", "SYMBOL", "NAZWA", "KODPCN",
                            "KOD_KRAJU_POCHODZENIA", "ILOSC", "JednMiary", "WARTPOWIEZONATOW", "MASA_NETTO", "MASA_BRUTTO", "NrPartii", "SWIADECTWO_POCHODZENIA"}));
            s.Append(GetHeadListForCSV(typeof(ExportCaseCommodityVM),
                        new System.Collections.Generic.List<string>() { "Symbol","NAZWA_TOWARU_1", "KODPCN", "NR_FAKTURY", "KOD_KRAJU_POCHODZENIA", "ILOSC", "WARTOSC"}));
            s.AppendLine(GetHeadListForCSV(typeof(CommodityVM),
                        new System.Collections.Generic.List<string>() { "JEDNOSTKA_MIARY", "NR_KONTENERA", "PARTIA" }));

            // GetAsync applies the owner filter, and its ResultVM status is not checked here. When
            // the view model has no PREAM_WYWOZOWA list, only the header is returned.
            OrderVM vm = await GetAsync(id);
            if (vm?.PREAM_WYWOZOWA != null)
                foreach(ExportCaseVM exportCase in vm?.PREAM_WYWOZOWA)
                {
                    // Export case row: 13 values in header order, then trailing semicolons leave
                    // the goods columns empty. Only the fields passed through ToCsvField get CSV
                    // quoting.
                    s.AppendLine(exportCase.Id + ";" + exportCase.NR_SPEC_WYWOZOWEJ.ToCsvField() + ";" + exportCase.SYMBOL.ToCsvField() + ";" + exportCase.NAZWA.ToCsvField() + ";" + exportCase.KODPCN + ";" + 
                        exportCase.KOD_KRAJU_POCHODZENIA + ";" + string.Format("{0};{1};{2};{3};{4};{5};{6}", exportCase.ILOSC, exportCase.JednMiary, exportCase.WARTPOWIEZONATOW, exportCase.MASA_NETTO, exportCase.MASA_BRUTTO, 
                        exportCase.NrPartii.ToCsvField(), exportCase.SWIADECTWO_POCHODZENIA.ToCsvField()) + ";;;;;;;;;;;");
                    if (exportCase.TOWARY != null) 
                    {
                        foreach (ExportCaseCommodityVM tow in exportCase.TOWARY)
                        {
                            // Thirteen leading semicolons skip the export case columns, so Symbol
                            // lands under its header. If TOWAR is null, ?. stops the whole chain:
                            // ToCsvField is never called and the last three cells stay empty.
                            s.AppendLine(";;;;;;;;;;;;;" + tow.Symbol.ToCsvField() + ";" + tow.NAZWA_TOWARU_1.ToCsvField() + ";" + tow.KODPCN + ";" + tow.NR_FAKTURY.ToCsvField() + ";" +
                                tow.KOD_KRAJU_POCHODZENIA + ";" + String.Format("{0};{1};{2};{3};{4};", tow.ILOSC, tow.WARTOSC, tow.TOWAR?.JEDNOSTKA_MIARY, tow.TOWAR?.NR_KONTENERA.ToCsvField(), tow.TOWAR?.PARTIA.ToCsvField()));
                        }
                    }
                }

            // Same encoding as CSVAsync: UTF-8 bytes with no byte order mark.
            return new UTF8Encoding().GetBytes(s.ToString());
        }
    }
}
