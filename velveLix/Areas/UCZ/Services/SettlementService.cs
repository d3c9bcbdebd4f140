/*
 * Serves a settlement list, a single settlement and a CSV export of the list from the product
 * database context. SetFields registers the main search and four custom search fields.
 * GetListAsync reads those fields and refuses to query until the main search, the document number
 * or the registration number passes its length check. It then narrows an ordered query of
 * settlements, loaded with their RozliczPrzywozy and Przywoz rows, and pages it. CSVAsync reuses
 * GetListAsync in export mode and writes its items as semicolon-separated UTF-8 text. GetAsync
 * loads one settlement by key and passes it through PrepareVM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using velveLix.Areas.UCZ.Data;
using velveLix.Areas.UCZ.ViewModels;
using velveLix.Services;
using velveLix.ViewModels;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Classess;
using velveLix.Areas.UCZ.Models;
using velveLix.Areas.UCZ.Classess;
using velveLix.Areas.Configuration.Services;

namespace velveLix.Areas.UCZ.Services
{
    public class SettlementService : ProductService, ISettlementService
    {
        private readonly IMapper _mapper;

        public SettlementService(
            ICommonService commonService,
            INetGuardService netGuardService,
            IMapper mapper
            ) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Calls the base setup first, so the values set here override its defaults. The two date
        /// fields take exactly 10 characters, while the number fields accept 1 to 20 and 1 to 30
        /// characters.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();
            Fields.SearchTitle = "Nr rozliczenia";
            Fields.SearchMinLength = UCZConsts.SearchMinLength;
            Fields.SearchMaxLength = 20;

            Fields.PageSize = 100;
            Fields.ShowAdvancedSearch = false;
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = Consts.ProgramType.WinUCZ;

            // Dodanie wyszukiwania w serwisie
            Fields.AddCustomSearch("SearchRozlNrDok", "Numer dokumentu", CustomFieldTypes.String, 1, 20);
            Fields.AddCustomSearch("SearchRozlDataOd", "Data od", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch("SearchRozlDataDo", "Data do", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch("SearchRozlNrEwidObj", "Nr ewid. objęcia", CustomFieldTypes.String, 1, 30);
        }

        /// <summary>
        /// Exposes the base database context as ProductContext; the as cast yields null instead of
        /// throwing if the context has another type.
        /// </summary>
        private ProductContext PContext => ProductDBContext as ProductContext;

        public async Task<SettlementListVM> GetListAsync(bool isExport)
        {
            var vm = new SettlementListVM();

            // Returns the base class's error model before any field is read, whenever it reports
            // one.
            var isError = IsError<SettlementListVM>();
            if (isError != null) return isError;

            var searchRozlNrDokField = Fields.GetCustomField("SearchRozlNrDok");
            var searchRozlDataOdField = Fields.GetCustomField("SearchRozlDataOd");
            var searchRozlDataDoField = Fields.GetCustomField("SearchRozlDataDo");
            var searchRozlNrEwidObjField = Fields.GetCustomField("SearchRozlNrEwidObj");

            // The date fields do not count here, so a search by dates alone stops at the message
            // below. A value counts only if CheckSearchField accepts it against that field's own
            // length limits.
            var isSearch = CheckSearchField(Fields.Search, Fields.SearchMinLength, Fields.SearchMaxLength)
                || CheckSearchField(searchRozlNrDokField.Value, searchRozlNrDokField.SearchMinLength, searchRozlNrDokField.SearchMaxLength)
                || CheckSearchField(searchRozlNrEwidObjField.Value, searchRozlNrEwidObjField.SearchMinLength, searchRozlNrEwidObjField.SearchMaxLength);

            // Brak symbolu wyszukiwania
            if (!isSearch)
            {
                vm.NotFoundMessage = "Proszę poprawnie określić kryteria wyszukiwania i wcisnąć przycisk \"Szukaj\"";

                return vm;
            }

            // Puts the newest settlements first and uses AsNoTracking, because the rows are only
            // read and mapped.
            var query = PContext.Settlements.Include(x => x.RozliczPrzywozy).ThenInclude(y => y.Przywoz).OrderByDescending(x => x.DATAROZLICZ).AsNoTracking();

            // formularz
            int IDRozlicz = 0;
            // The main search filters by the settlement key only when it parses as an integer,
            // e.g. "125" keeps settlement 125.
            if (!string.IsNullOrEmpty(Fields.Search) && int.TryParse(Fields.Search, out IDRozlicz))
            {
                query = query.Where(x => x.IDROZLICZ.Equals(IDRozlicz));
            }
            
            if (searchRozlNrDokField.HasValue)
            {
                // The value is upper-cased before the substring match, so "ab/1" matches an
                // NRDOKUMENTU of "AB/1" or any number containing it.
                query = query.Where(x => x.NRDOKUMENTU.Contains(searchRozlNrDokField.Value.ToUpper()));
            }
            
            if (searchRozlDataOdField.HasValue || searchRozlDataDoField.HasValue)
            {
                // These today defaults are replaced by whichever dates were given, and each branch
                // below uses only the bounds the user supplied.
                var dataOd = DateTime.Now.Date;
                var dataDo = DateTime.Now.Date;

                if (searchRozlDataOdField.HasValue)
                {
                    try
                    {
                        // DateTime.Parse follows the current culture. Only a FormatException is
                        // turned into a message naming the field's title, and the model is then
                        // returned without querying.
                        dataOd = DateTime.Parse(searchRozlDataOdField.Value.ToUpper());
                    }
                    catch (FormatException)
                    {
                        vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + searchRozlDataOdField.Title;
                        return vm;
                    }
                }

                if (searchRozlDataDoField.HasValue)
                {
                    try
                    {
                        dataDo = DateTime.Parse(searchRozlDataDoField.Value.ToUpper());
                    }
                    catch (FormatException)
                    {
                        vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + searchRozlDataDoField.Title;
                        return vm;
                    }
                }

                if (searchRozlDataOdField.HasValue && searchRozlDataDoField.HasValue)
                {
                    // The upper bound takes the whole day, e.g. "2020-05-10" includes 10 May 14:00.
                    query = query.Where(x => x.DATAROZLICZ >= dataOd.Date && x.DATAROZLICZ < dataDo.Date.AddDays(1));
                }
                else if (searchRozlDataOdField.HasValue && !searchRozlDataDoField.HasValue)
                {
                    // With only a start date, settlements from its midnight onward are kept.
                    query = query.Where(x => x.DATAROZLICZ >= dataOd.Date);
                }
                else
                {
                    // With only an end date, everything before the following midnight is kept,
                    // e.g. "2020-05-10" keeps rows up to 10 May 23:59:59.
                    query = query.Where(x => x.DATAROZLICZ < dataDo.Date.AddDays(1));
                }
            }
                        
            if (searchRozlNrEwidObjField.HasValue)
            {
                // Keeps a settlement when any of its RozliczPrzywozy rows has a Przywoz whose
                // NR_EWID_ZGLOSZENIA_UC contains the upper-cased value.
                query = query.Where(x => x.RozliczPrzywozy.Any(y => y.Przywoz.NR_EWID_ZGLOSZENIA_UC.Contains(searchRozlNrEwidObjField.Value.ToUpper())));
            }

            // Passes the export flag to the paging helper together with Fields, which carries the
            // page size and current page settings.
            var result = await query.PagedItemsAsync(Fields, isExport);

            _mapper.MapListVM<Settlement, SettlementVM>(result, vm);

            // Any message already on the result turns its status into a warning, and the mapped
            // items are still returned.
            if (vm.ResultVM.MessageItems.Count > 0) vm.ResultVM.SetResult(ResultVM.StatusEnum.Warning);

            return vm;
        }

        public async Task<SettlementVM> GetAsync(int? id)
        {
            var isError = IsError<SettlementVM>();
            if (isError != null) return isError;

            var vm = new SettlementVM();

            // A null id becomes 0, so the lookup finds nothing unless a settlement has key 0; the
            // not-found message still shows the id as it was given.
            var PK = id.GetValueOrDefault();

            var query = PContext.Settlements.Include(x => x.RozliczPrzywozy).ThenInclude(y => y.Przywoz).Where(x => x.IDROZLICZ == PK);

            Settlement settlement;
            settlement = await query.AsNoTracking().FirstOrDefaultAsync();

            if (settlement == null)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, string.Format("Wpis o identyfikatorze {0} nie istnieje.", id));
            }
            else
                _mapper.Map(settlement, vm);

            // Whether the settlement was found or not, the model goes through PrepareVM.
            return PrepareVM(vm);
        }

        public async Task<byte[]> CSVAsync()
        {
            // Runs the same search in export mode, so the rows follow the current search fields
            // and the newest-first order.
            var vm = await GetListAsync(true);

            var csv = new StringBuilder();
            var formatDATAROZLICZ = "";
            foreach (var item in vm.Items)
            {
                // The header and the date format come from the first item's type, so an empty list
                // produces an empty byte array with no header.
                if (csv.Length == 0)
                {
                    csv.AppendLine(GetHeadListForCSV(item.GetType(), new List<string>() { "IDROZLICZ", "NRDOKUMENTU", "DATAROZLICZ", "POTWIERDZENIE", "OPISROZLICZ"}));
                    if (formatDATAROZLICZ.Equals(""))
                    {
                        formatDATAROZLICZ = GetDataFormatString(item.GetType(), "DATAROZLICZ");
                    }
                }
                
                // The number and description are quoted where they hold a semicolon, a quote or a
                // line break; a settlement with no confirmation value leaves that cell empty.
                csv.AppendLine($"{item.IDROZLICZ};{item.NRDOKUMENTU.ToCsvField()};{string.Format(formatDATAROZLICZ, item.DATAROZLICZ)};" +
                    ((UCZConsts.ConfirmationState?)item.POTWIERDZENIE)?.GetDisplayName() + ";" + item.OPISROZLICZ.ToCsvField() + ";");
            }

            // GetBytes writes the text without a byte-order mark.
            return new UTF8Encoding().GetBytes(csv.ToString());
        }

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public SettlementVM PrepareVM(SettlementVM vm)
        {
            return vm;
        }
    }
}
