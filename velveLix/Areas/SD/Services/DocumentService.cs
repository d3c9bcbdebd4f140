/*
 * Backs the SD document list, detail and CSV export screens over the product database context.
 * SetFields registers the search fields, and WriteFields and GetListAsync later look these up
 * again by the same keys. WriteFields fills the three combo boxes, and GetListAsync parses their
 * option values back into query filters. GetListAsync then runs a filtered, paged query and maps
 * the rows to view models, and CSVAsync reuses it in export mode. GetAsync loads a single document
 * and parses its attribute data into a list.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.SD.Classess;
using velveLix.Areas.SD.ViewModels;
using velveLix.Classess;
using static velveLix.Classess.Consts;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Areas.SD.Services
{
    public class DocumentService : ProductService, IDocumentService
    {
        /// <summary>
        /// Keys of the advanced-search fields registered in SetFields and looked up again in
        /// WriteFields and GetListAsync; all three places must use the same key.
        /// </summary>
        const string searchTyp = "searchTyp";
        const string searchStatus = "searchStatus";
        const string searchState = "searchState";
        private readonly IMapper _mapper;

        public DocumentService(
            ICommonService commonService,
            INetGuardService netGuardService,
            IMapper mapper) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Runs the base setup first and then overrides it: 100 rows per page, advanced search
        /// shown, database selection hidden, plus three advanced filters and the attribute filter
        /// added as a custom search.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();
            this.Fields.SearchTitle = "Numer";
            this.Fields.SearchMinLength = SDConsts.SearchMinLength;
            this.Fields.SearchMaxLength = 200;
            this.Fields.ShowAllResults = true;
            this.Fields.PageSize = 100;
            this.Fields.ShowAdvancedSearch = true;
            this.Fields.ShowDBCSelection = false;
            this.Fields.ProgramType = ProgramType.SD;
            this.Fields.AddAdvancedSearch(searchTyp, "Typ", CustomFieldTypes.String, 0, 50);
            this.Fields.AddAdvancedSearch(searchStatus, "Status", CustomFieldTypes.String, 0, 50);
            this.Fields.AddAdvancedSearch(searchState, "Poprawność", CustomFieldTypes.String, 0, 50);
            this.Fields.AddCustomSearch(SDConsts.SearchCechyTekstowo, "Atrybut", CustomFieldTypes.String, 0, 50);
        }
        public override void WriteFields(HttpResponse response)
        {
            base.WriteFields(response);
            // Each combo box starts with an empty option so the filter can be left unset. Type
            // options use the type name as both value and text, read from DocumentTypes without
            // tracking. If PContext is null, the list holds only the empty option.
            var searchFieldTyp = this.Fields.GetCustomField(searchTyp);
            searchFieldTyp.AllItems = new System.Collections.Generic.List<ComboBoxVM<string, string>> {
                new ComboBoxVM<string,string>("",string.Empty)
            };
            foreach (var item in (PContext?.DocumentTypes?.AsNoTracking().ToList() ?? new System.Collections.Generic.List<Models.DocumentType>()))
            {
                searchFieldTyp.AllItems.Add(new ComboBoxVM<string, string>(item.Nazwa, item.Nazwa));
            }

            var searchFieldStatus = this.Fields.GetCustomField(searchStatus);
            searchFieldStatus.AllItems = new System.Collections.Generic.List<ComboBoxVM<string, string>> {
                new ComboBoxVM<string,string>("",string.Empty)
            };
            // Status options carry the enum's integer code as the value and its display name as
            // the text, so GetListAsync can turn the chosen value back into a short and compare it
            // with Document.Status.
            foreach (SDConsts.DocumentStatus item in Enum.GetValues(typeof(SDConsts.DocumentStatus)))
            {
                searchFieldStatus.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(item).ToString(), item.GetDisplayName()));
            }
            var searchFieldState = this.Fields.GetCustomField(searchState);
            searchFieldState.AllItems = new System.Collections.Generic.List<ComboBoxVM<string, string>> {
                new ComboBoxVM<string,string>("",string.Empty)
            };
            // Correctness options follow the same pattern, and their codes are compared with
            // Document.Stan.
            foreach (SDConsts.DocumentState item in Enum.GetValues(typeof(SDConsts.DocumentState)))
            {
                searchFieldState.AllItems.Add(new ComboBoxVM<string, string>(Convert.ToInt32(item).ToString(), item.GetDisplayName()));
            }
        }
        /// <summary>
        /// Product database context of the base service, cast with as, so it is null when the base
        /// holds a different context type.
        /// </summary>
        private Data.ProductContext PContext
        {
            get
            {
                return this.ProductDBContext as Data.ProductContext;
            }
        }
        /// <summary>
        /// Builds the filtered, paged document list. A non-null result from IsError is returned
        /// unchanged before any query runs, and isExport is passed through to PagedItemsAsync.
        /// </summary>
        public async Task<DocumentListVM> GetListAsync(bool isExport)
        {
            var vm = new DocumentListVM();
            var result = IsError<DocumentListVM>();
            if (result != null)
            {
                return result;
            }
            var searchFieldTyp = this.Fields.GetCustomField(searchTyp);
            var searchCenchyTekstoweFieldTyp = this.Fields.GetCustomField(SDConsts.SearchCechyTekstowo);
            var searchFieldStatus = this.Fields.GetCustomField(searchStatus);
            var searchFieldState = this.Fields.GetCustomField(searchState);
            // The query runs only when at least one of the five search values passes
            // CheckSearchField with its own length limits. Otherwise the model comes back with
            // just the prompt message and no rows.
            var isCriteria = (this.CheckSearchField(this.Fields.Search, this.Fields.SearchMinLength, this.Fields.SearchMaxLength)
                || this.CheckSearchField(searchFieldTyp.Value, SDConsts.SearchMinLength, SDConsts.SearchTypMaxLength)
                || this.CheckSearchField(searchCenchyTekstoweFieldTyp.Value, SDConsts.SearchMinLength, SDConsts.SearchMaxLength)
                || this.CheckSearchField(searchFieldStatus.Value, SDConsts.SearchMinLength, SDConsts.SearchMaxLength)
                || this.CheckSearchField(searchFieldState.Value, SDConsts.SearchMinLength, SDConsts.SearchMaxLength)
                );

            if (!isCriteria)
            {
                vm.NotFoundMessage = "Proszę poprawnie określić kryteria wyszukiwania i wcisnąć przycisk \"Szukaj\"";
                return vm;
            }
            // Filters are added one by one and combine with AND. Text filters compare upper-cased
            // values with Contains, so they match any part of the text regardless of case, and the
            // type filter also skips documents without a type.
            var document = PContext.Documents.Include(x => x.DocumentType).AsNoTracking();
            if (!string.IsNullOrEmpty(this.Fields.Search))
            {
                document = document.Where(x => x.Numer.ToUpper().Contains(this.Fields.Search.ToUpper()));
            }
            if (searchFieldTyp.HasValue)
            {
                var fieldValue = searchFieldTyp.Value.ToUpper();
                document = document.Where(x => x.DocumentType != null && x.DocumentType.Nazwa.ToUpper().Contains(fieldValue));
            }
            if (searchCenchyTekstoweFieldTyp.HasValue)
            {
                var fieldValue = searchCenchyTekstoweFieldTyp.Value.ToUpper();
                document = document.Where(x => x.CechyTekstowo.ToUpper().Contains(fieldValue));
            }
            if (searchFieldStatus.HasValue)
            {
                // The value is the integer code written into the combo box by WriteFields.
                // Convert.ToInt16 parses it back, and text that is not a number within short range
                // makes it throw.
                var fieldValue = Convert.ToInt16(searchFieldStatus.Value.ToUpper());
                document = document.Where(x => x.Status == fieldValue);
            }
            if (searchFieldState.HasValue)
            {
                var fieldValue = Convert.ToInt16(searchFieldState.Value.ToUpper());
                document = document.Where(x => x.Stan == fieldValue);
            }

            // With PageSize at 100 from SetFields, a page that returns 100 or more rows adds a
            // hint to narrow the search. Any message at all switches the result status to Warning
            // after mapping.
            var resPaged = await document.PagedItemsAsync(this.Fields, isExport);
            if (resPaged.Results.Count >= this.Fields.PageSize)
            {
                vm.ResultVM.MessageItems.Add($"Pobrano maksymalną {this.Fields.PageSize} liczbę wierszy. Zawęź kryteria wyszukiwania!");
            }
            _mapper.MapListVM<Models.Document, DocumentVM>(resPaged, vm);
            if (vm.ResultVM.MessageItems.Count > 0)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Warning);
            }
            return vm;
        }
        /// <summary>
        /// Loads one document with its type, its files and their file records, and its links and
        /// their link records. A null id becomes 0 through GetValueOrDefault. A missing row sets
        /// NotFound with the id in the message and leaves the rest of the model empty.
        /// </summary>
        public async Task<DocumentVM> GetAsync(int? id)
        {
            var result = IsError<DocumentVM>();
            if (result != null)
            {
                return result;
            }

            var vm = new DocumentVM();
            int PK = id.GetValueOrDefault();
            var document = await PContext.Documents.Include(x => x.DocumentType).Include(x => x.DocumentFiles).ThenInclude(y => y.File).Include(x => x.DocumentLinks).ThenInclude(y => y.Link)
                .AsNoTracking().Where(x => x.Iddok == PK).FirstOrDefaultAsync();
            if (document == null)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
            }else
            {
                _ = _mapper.Map(document, vm);
            }
            // Attribute data is converted with DaneToJson and deserialized into CechyDokument, and
            // only its TListaPolDodSkladDok entries are mapped into CechyList. If either step
            // fails, the fields already mapped are kept. The error text and the raw JSON (null
            // when DaneToJson itself failed) are added to the messages, and the status is set to
            // Warning.
            if (document?.Cechy != null)
            {
                string json = null;
                try
                {
                    json = document.Cechy.DaneToJson();
                    var cechyDokument = JsonConvert.DeserializeObject<CechyDokument>(json);
                    vm.CechyList = new System.Collections.Generic.List<AtrybutVM>();
                    if (cechyDokument.TListaPolDodSkladDok != null)
                        _ = _mapper.Map(cechyDokument.TListaPolDodSkladDok, vm.CechyList);
                }
                catch (Exception ex)
                {
                    vm.ResultVM.MessageItems.Add("Nieprawidłowa transformacja danych do typu JSON, dane w oknie mogą być niekompletne.");
                    vm.ResultVM.MessageItems.Add(ex.Message);
                    vm.ResultVM.MessageItems.Add(json);
                    vm.ResultVM.Status = ResultVM.StatusEnum.Warning;
                }
            }
            return vm;
        }
        /// <summary>
        /// Exports the same filtered list as GetListAsync in export mode. The header is written
        /// once, before the first item, from the seven listed properties, and the date format is
        /// fetched once through GetDataFormatString. Each row is semicolon-separated with a
        /// trailing semicolon. A missing type gives an empty column, a null Zablokowany counts as
        /// false, and an empty list yields zero bytes with no header.
        /// </summary>
        public async Task<byte[]> CSVAsync()
        {
            var listVM = await GetListAsync(true);
            var builder = new StringBuilder();
            string DataWaznosciDataFormatString = "";
            foreach (var item in listVM.Items)
            {
                if (builder.Length == 0)
                    builder.AppendLine(GetHeadListForCSV(item.GetType(), new System.Collections.Generic.List<string>()
                    {
                        nameof(item.Id),
                        nameof(item.Numer),
                        nameof(item.DocumentType),
                        nameof(item.DocumentStatus),
                        nameof(item.DocumentState),
                        nameof(item.DataWaznosci),
                        nameof(item.Zablokowany)
                    }));
                if (DataWaznosciDataFormatString.Equals(""))
                    DataWaznosciDataFormatString = GetDataFormatString(item.GetType(), nameof(item.DataWaznosci));
                builder.AppendLine($"{item.Id};" +
                    $"{item.Numer.ToCsvField()};" +
                    $"{item.DocumentType?.Nazwa.ToCsvField()};" +
                    $"{item.DocumentStatus.GetDisplayName()};" +
                    $"{item.DocumentState.GetDisplayName()};" +
                    string.Format(DataWaznosciDataFormatString, item.DataWaznosci) + ";" +
                    $"{(item.Zablokowany.GetValueOrDefault(false)).ToYesNoText()};"
                );
            }
            // UTF8Encoding.GetBytes emits no byte-order mark, so the result holds the UTF-8 text
            // alone.
            return new System.Text.UTF8Encoding().GetBytes(builder.ToString());
        }

    }
}
