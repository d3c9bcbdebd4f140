/*
 * Serves the customs declaration search, card and CSV export. SetFields registers the search
 * fields whose keys GetListAsync later reads. GetListAsync applies the filters to an EF query of
 * declarations with their sets, adds the customer filter, then pages the result (or takes it for
 * export) and maps it into the list view model. GetAsync loads one declaration under the same
 * customer filter, maps its columns and then the context parsed from its text dump. CSVAsync calls
 * GetListAsync in export mode and writes one semicolon-separated line per item.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.SAD.Classess;
using velveLix.Areas.SAD.Data;
using velveLix.Areas.SAD.Models;
using velveLix.Areas.SAD.ViewModels;
using velveLix.Classess;
using static velveLix.Classess.Consts;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Areas.SAD.Services
{
    /// <summary>
    /// Customs declarations: search, card with the parsed declaration data and CSV export over the
    /// selected SAD database, limited to the user's customer filters.
    /// </summary>
    public class SADDocumentService : ProductService, ISADDocumentService
    {
        private readonly IMapper _mapper;

        public SADDocumentService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// The base fields come first, then the SAD flags and fields; the numbers after each type
        /// are the shortest and longest allowed text.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();
            Fields.ShowAdvancedSearch = true;
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = ProgramType.SAD;

            // Up to 50 characters, matched against four number columns of the sets.
            Fields.AddCustomSearch(SADConsts.SearchNrSAD, "Nr SAD/MRN", CustomFieldTypes.String, 0, 50);
            // Dates are written as yyyy-MM-dd, so both limits are 10.
            Fields.AddCustomSearch(SADConsts.SearchDataEwidZglOd, "Data zgłoszenia od", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch(SADConsts.SearchDataEwidZglDo, "Data zgłoszenia do", CustomFieldTypes.String, 10, 10);
            Fields.AddAdvancedSearch(SADConsts.SearchNadawcaSkrotNipEori, "Nadawca", CustomFieldTypes.String, 0, 50);
            Fields.AddAdvancedSearch(SADConsts.SearchOdbiorcaSkrotNipEori, "Odbiorca", CustomFieldTypes.String, 0, 50);
            Fields.AddAdvancedSearch(SADConsts.SearchZleceniodawcaSkrot, "Zleceniodawca", CustomFieldTypes.String, 0, 50);
            Fields.AddAdvancedSearch(SADConsts.SearchKodCN, "Kod CN", CustomFieldTypes.String, 0, 10);
        }

        /// <summary>
        /// The inherited context viewed as ProductContext, which exposes SADDocuments.
        /// </summary>
        private ProductContext PContext => ProductDBContext as ProductContext;

        public async Task<SADDocumentListVM> GetListAsync(bool isExport)
        {
            var vm = new SADDocumentListVM();
            // A non-null result from IsError is returned as is, before the customer filters are
            // read or any query is built.
            var error = IsError<SADDocumentListVM>();
            if (error != null)
            {
                return error;
            }

            var customerFilter = await _commonService.CustomerFiltersAsync();
            // Sets are loaded with each declaration for the mapping; no tracking, since nothing is
            // saved.
            IQueryable<SADDocument> query = PContext.SADDocuments.Include(x => x.SADSets).AsNoTracking();

            var nrSAD = Fields.GetCustomField(SADConsts.SearchNrSAD);
            if (nrSAD.HasValue)
            {
                // Both sides are upper-cased, so the match ignores case; a declaration matches
                // when any one of its sets holds the text in any of the four numbers.
                var search = nrSAD.Value.ToUpper();
                query = query.Where(x => x.SADSets.Any(s => s.CELINANRSADU.ToUpper().Contains(search) || s.CELINAOGL.ToUpper().Contains(search)
                                                         || s.MRNAIS.ToUpper().Contains(search) || s.MRNECS.ToUpper().Contains(search)));
            }

            // Each pair is a field key and whether it is the lower bound; an empty field adds no
            // condition.
            foreach (var (key, dateFrom) in new[] { (SADConsts.SearchDataEwidZglOd, true), (SADConsts.SearchDataEwidZglDo, false) })
            {
                var field = Fields.GetCustomField(key);
                if (!field.HasValue)
                {
                    continue;
                }
                // TryParse uses the current culture, and a bad date ends the search with a message
                // and no rows instead of an exception.
                if (!DateTime.TryParse(field.Value, out var date))
                {
                    vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + field.Title;
                    return vm;
                }
                // The upper bound takes the whole day.
                var nextDay = date.AddDays(1);
                // For 2020-03-01 to 2020-03-15 the query keeps dates >= 2020-03-01 00:00 and <
                // 2020-03-16 00:00, so a declaration filed at 18:00 on 15 March is included.
                query = dateFrom ? query.Where(x => x.DATAZGLOSZENIA >= date) : query.Where(x => x.DATAZGLOSZENIA < nextDay);
            }

            var nadawca = Fields.GetCustomField(SADConsts.SearchNadawcaSkrotNipEori);
            if (nadawca.HasValue)
            {
                var search = nadawca.Value.ToUpper();
                query = query.Where(x => x.NADAWCA.ToUpper().Contains(search));
            }

            var odbiorca = Fields.GetCustomField(SADConsts.SearchOdbiorcaSkrotNipEori);
            if (odbiorca.HasValue)
            {
                var search = odbiorca.Value.ToUpper();
                query = query.Where(x => x.ODBIORCA.ToUpper().Contains(search));
            }

            var zleceniodawca = Fields.GetCustomField(SADConsts.SearchZleceniodawcaSkrot);
            if (zleceniodawca.HasValue)
            {
                var search = zleceniodawca.Value.ToUpper();
                query = query.Where(x => x.ZLECENIODAWCASKROT.ToUpper().Contains(search));
            }

            var kodCN = Fields.GetCustomField(SADConsts.SearchKodCN);
            if (kodCN.HasValue)
            {
                // The CN codes of the items are kept only in DANE, as KodCN='85444290' lines; the
                // search text is the start of the code.
                var search = "KodCN='" + kodCN.Value;
                // Unlike the other filters this one is not upper-cased; input 8544 becomes
                // KodCN='8544, which matches KodCN='85444290' but not a code with 8544 in the
                // middle, because the quote must come right before it.
                query = query.Where(x => x.DANE.Contains(search));
            }

            // An empty filter list means no restriction.
            if (customerFilter.Count > 0)
            {
                query = query.Where(x => customerFilter.Contains(x.ZLECENIODAWCASKROT));
            }

            // isExport is passed on to the paging; CSVAsync is the caller that sets it.
            var paged = await query.PagedItemsAsync(Fields, isExport);
            _mapper.MapListVM(paged, vm);
            return vm;
        }

        public async Task<SADDocumentVM> GetAsync(int? id)
        {
            var error = IsError<SADDocumentVM>();
            if (error != null)
            {
                return error;
            }

            var vm = new SADDocumentVM();
            var customerFilter = await _commonService.CustomerFiltersAsync();
            // A null id becomes 0, while the not-found message still shows the id as given, which
            // is empty for null.
            int PK = id.GetValueOrDefault();
            // The customer filter is part of the same query, so a declaration outside it reads as
            // not found.
            var model = await PContext.SADDocuments.Include(x => x.SADSets).AsNoTracking()
                .Where(x => x.IDSADUE == PK && (customerFilter.Count == 0 || customerFilter.Contains(x.ZLECENIODAWCASKROT)))
                .FirstOrDefaultAsync();
            if (model == null)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                return vm;
            }

            // The columns are mapped first and P1Kontekst second, so where both maps set a member,
            // the parsed data wins.
            _mapper.Map(model, vm);
            if (model.DANE != null)
            {
                // Declared outside the try so the catch can show the converted text; it stays null
                // if DaneToJson itself threw.
                string json = null;
                try
                {
                    // A bad declaration text turns the result into a warning instead of failing
                    // the card.
                    json = model.DANE.DaneToJson();
                    vm.SadDane = JsonConvert.DeserializeObject<DaneSAD>(json);
                    // A missing TSADUE or P1Kontekst only skips the second map and raises no
                    // warning.
                    if (vm.SadDane?.TSADUE?.P1Kontekst != null)
                    {
                        _mapper.Map(vm.SadDane.TSADUE.P1Kontekst, vm);
                    }
                }
                catch (Exception ex)
                {
                    vm.ResultVM.MessageItems.Add("Nieprawidłowa transformacja danych do typu JSON, dane w oknie mogą być niekompletne.");
                    vm.ResultVM.MessageItems.Add(ex.Message);
                    // Adds the converted text, which is null when the failure came before the
                    // conversion finished.
                    vm.ResultVM.MessageItems.Add(json);
                    vm.ResultVM.Status = ResultVM.StatusEnum.Warning;
                }
            }
            return vm;
        }

        /// <summary>
        /// Every row that matches the current filters, semicolon-separated, UTF-8 without a byte
        /// order mark.
        /// </summary>
        public async Task<byte[]> CSVAsync()
        {
            var listVM = await GetListAsync(true);
            var builder = new StringBuilder();
            // The header names follow the same order in which each item line writes its values.
            builder.AppendLine(GetHeadListForCSV(typeof(SADDocumentVM), new List<string>
            {
                nameof(SADDocumentVM.Numer),
                nameof(SADDocumentVM.TYPSADU),
                nameof(SADDocumentVM.PODTYPSADU),
                nameof(SADDocumentVM.PROCEDURA),
                nameof(SADDocumentVM.RodzajSADuTxt),
                nameof(SADDocumentVM.DATAZGLOSZENIA),
                nameof(SADDocumentVM.NADAWCA),
                nameof(SADDocumentVM.ODBIORCA),
                nameof(SADDocumentVM.ZLECENIODAWCASKROT),
                nameof(SADDocumentVM.OGOLNAWARTOSC),
                nameof(SADDocumentVM.WALUTASADU),
                nameof(SADDocumentVM.CzyZwolniony)
            }));
            foreach (var item in listVM.Items)
            {
                // Null values become empty fields, the date is written as yyyy-MM-dd, the value
                // with two decimals, and every line ends with a semicolon.
                builder.AppendLine($"{item.Numer};{item.TYPSADU};{item.PODTYPSADU};{item.PROCEDURA};{item.RodzajSADuTxt?.GetDisplayName()};" +
                    $"{item.DATAZGLOSZENIA:yyyy-MM-dd};{item.NADAWCA};{item.ODBIORCA};{item.ZLECENIODAWCASKROT};{item.OGOLNAWARTOSC:0.00};" +
                    $"{item.WALUTASADU};{item.CzyZwolniony?.GetDisplayName()};");
            }
            return new UTF8Encoding().GetBytes(builder.ToString());
        }
    }
}
