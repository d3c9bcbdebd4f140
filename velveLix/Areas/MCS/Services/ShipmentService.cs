/*
 * Searches shipment records and exports them as CSV. Results come from every product database for
 * lists and from the single current database for details. SetFields sets the search box, a
 * shipment-number field, a 100-row cap and the "ID" and "AU" custom sorts, which the query methods
 * read back through Fields. GetListAsync checks the criteria, queries each database, loads each
 * row's related records, maps everything into one list and sorts it. GetAsync builds one shipment
 * with its statements, authorizations and increase/decrease rows. Both CSV methods turn these
 * results into semicolon-separated UTF-8 bytes, and all queries honour the customer filter from
 * _commonService when it is not empty.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.MCS.Classess;
using velveLix.Areas.MCS.Data;
using velveLix.Areas.MCS.Models;
using velveLix.Areas.MCS.ViewModels;
using velveLix.Classess;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Areas.MCS.Services
{
    /// <summary>
    /// Adds shipment queries on top of ProductService, which supplies Fields, the database contexts
    /// and the error helpers.
    /// </summary>
    public class ShipmentService : ProductService, IShipmentService
    {
        /// <summary>
        /// Maps entities to view models, including lists tagged with a database identifier.
        /// </summary>
        private readonly IMapper _mapper;

        public ShipmentService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        public override void SetFields()
        {
            // Base defaults are applied first so the shipment-specific values below override them.
            base.SetFields();

            Fields.SearchTitle = "Kontrahent";
            Fields.SearchMinLength = MCSConsts.SearchMinLength;
            Fields.ShowAllResults = true;
            // Caps the rows taken from each database; PrepareListVM later overwrites PageSize with
            // the merged result count.
            Fields.PageSize = 100;
            Fields.ProgramType = Consts.ProgramType.MCS;

            // The minimum length of 0 lets this field stay empty when a customer name is searched
            // instead.
            Fields.AddCustomSearch("SearchShipmentNo", "Numer przesyłki", CustomFieldTypes.String, 0, MCSConsts.SearchMaxLength);
            // The keys "ID" and "AU" are looked up later to sort increase/decrease rows and
            // authorizations.
            Fields.AddCustomSortOrder("ID", "TypOperacji");
            Fields.AddCustomSortOrder("AU", "NumerUpow");
        }

        /// <summary>
        /// The `as` cast yields null when ProductDBContext is not a ProductContext; GetAsync and
        /// CSVIncDecAsync use only this one database.
        /// </summary>
        private ProductContext PContext { get => ProductDBContext as ProductContext; }

        public async Task<ShipmentListVM> GetListAsync(bool isExport)
        {
            var vm = new ShipmentListVM();

            var searchShipmentNo = Fields.GetCustomField("SearchShipmentNo");

            // The search is accepted if either field passes its check. For example, an empty name
            // box with a valid shipment number still runs the query.
            var searchOK = CheckSearchField(Fields.Search, Fields.SearchMinLength, Fields.SearchMaxLength, false) ||
                           CheckSearchField(searchShipmentNo.Value, MCSConsts.SearchMinLength, MCSConsts.SearchMaxLength, false);

            // An empty filter list means no customer restriction is applied below.
            var customerFilter = await _commonService.CustomerFiltersAsync();

            if (!searchOK)
            {
                vm.NotFoundMessage = "Proszę poprawnie określić kryteria wyszukiwania i wcisnąć przycisk \"Szukaj\"";
                return vm;
            }


            foreach (ProductContext context in AllProductContexts())
            {
                // Databases for which IsError reports a problem are skipped, so the remaining ones
                // still contribute results.
                if (IsError(context, vm))
                {
                    continue;
                }

                // Bold markup so the database name stands out in the row-limit warning.
                string dbName = $"<b>{context.Identifier}</b>";

                // Sender and recipient are included because the name filter and the mapping both
                // read them. The results are not tracked because they are only read.
                var baseAsQueryable = context.Shipments
                    .Include(x => x.Nadawca)
                    .Include(x => x.Odbiorca)
                    .AsNoTracking();

                if (!string.IsNullOrEmpty(Fields.Search))
                {
                    var search = Fields.Search.ToUpper();
                    // Upper-casing both sides makes the match case-insensitive. A row matches when
                    // either the sender or the recipient name contains the text, and null parties
                    // or names never match.
                    baseAsQueryable = baseAsQueryable.Where(x =>   (x.Nadawca != null && x.Nadawca.NAZWA != null && x.Nadawca.NAZWA.ToUpper().Contains(search))
                                                                || (x.Odbiorca != null && x.Odbiorca.NAZWA != null && x.Odbiorca.NAZWA.ToUpper().Contains(search)) 
                    );
                }

                if (searchShipmentNo.HasValue)
                {
                    var search = searchShipmentNo.Value.ToUpper();
                    // Matches the text against either the shipment number or the additional
                    // number.
                    baseAsQueryable = baseAsQueryable.Where(x => x.NumerPrzesylki.ToUpper().Contains(search) 
                                                              || x.NumerDodatkowy.ToUpper().Contains(search)
                    );
                }

                if (customerFilter.Count > 0)
                {
                    // Keeps only shipments whose principal short code is in the user's customer
                    // filter list.
                    baseAsQueryable = baseAsQueryable.Where(x => customerFilter.Contains(x.ZleceniodawcaSkrot) );
                }

                // Newest IdtowaruMc first, so when the cap cuts the results the most recent
                // shipments are kept.
                var items = await baseAsQueryable                    
                     .OrderByDescending(x => x.IdtowaruMc)
                     .AllItemsAsync(Fields, Fields.PageSize);


                // Hitting the cap means rows were probably cut off. For example, with PageSize 100
                // and 100 rows returned, the user is told to narrow the search for that database.
                if (items.Results.Count >= Fields.PageSize)
                {
                    vm.ResultVM.MessageItems.Add(string.Format(@"Pobrano maksymalną {0} liczbę wierszy dla bazy {1}. Zawęź kryteria wyszukiwania!", Fields.PageSize, dbName));
                }

                // Issues three extra queries per row, so 100 rows cost 300 further round trips.
                foreach (var item in items.Results)
                {
                    item.Acceptances = await context.Acceptances.Where(x => x.IDTOWARMC == item.IdtowaruMc).AsNoTracking().ToListAsync();
                    item.Issues = await context.Issues.Where(x => x.IDTOWARMC == item.IdtowaruMc).AsNoTracking().ToListAsync();
                    item.Statements = await context.Statements.Where(x => x.IDTowaru == item.IdtowaruMc).AsNoTracking().ToListAsync();
                }

                // Results are tagged with the context identifier, which the CSV export prints in
                // its first column.
                _mapper.MapListVM<Shipment, ShipmentVM>(items, vm, context.Identifier);
            }

            // Sorting happens after all databases are merged, ascending when SortOrder is "a".
            vm.Items = vm.Items.OrderBy(Fields.SortField, Fields.SortOrder == "a").ToList();

            //pagination
            PrepareListVM(vm);
            // Any collected message, such as a row-cap notice, marks the whole result as a
            // warning.
            if (vm.ResultVM.MessageItems.Count > 0)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Warning);
            }

            return vm;
        }

        /// <summary>
        /// Returns early when IsError supplies a ready-made error view model.
        /// </summary>
        public async Task<ShipmentVM> GetAsync(int? id)
        {
            var vm = IsError<ShipmentVM>();
            if (vm != null)
            {
                return vm;
            }

            vm = new ShipmentVM();

            var customerFilter = await _commonService.CustomerFiltersAsync();

            // A null id becomes 0 for the key lookup.
            var PK = id.GetValueOrDefault();

            Shipment model;
            // The two queries differ only in the customer-filter condition; both load the parties
            // and all three child collections in one go.
            if (customerFilter.Count > 0)
            {
                model = await PContext.Shipments
                                 .Include(x => x.Nadawca)
                                 .Include(x => x.Odbiorca)
                                 .Include(x => x.Acceptances)
                                 .Include(x => x.Issues)
                                 .Include(x => x.Statements)
                                 .Where(x => x.IdtowaruMc == PK && customerFilter.Contains(x.ZleceniodawcaSkrot))
                                 .AsNoTracking()
                                 .FirstOrDefaultAsync();
            }
            else
            {
                model = await PContext.Shipments
                                 .Include(x => x.Nadawca)
                                 .Include(x => x.Odbiorca)
                                 .Include(x => x.Acceptances)
                                 .Include(x => x.Issues)
                                 .Include(x => x.Statements)
                                 .Where(x => x.IdtowaruMc == PK)
                                 .AsNoTracking()
                                 .FirstOrDefaultAsync();
            }

            if (model == null)
            {
                // The message shows the id as passed in, so a null id appears blank.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                return vm;
            }

            _mapper.Map(model, vm);

            // Dane is decoded to JSON by DaneReader, and its lock and note lists are added after
            // the statements mapped from the database.
            if (model.Dane != null)
            {
                var json = DaneReader.DaneToJson(model.Dane);
                if (json != null)
                {
                    var danePrzesylka = JsonConvert.DeserializeObject<DanePrzesylka>(json);

                    if (danePrzesylka != null)
                    {
                        if (danePrzesylka.TPrzesylka?.ListaBlokad != null)
                        {
                            foreach (var blokada in danePrzesylka.TPrzesylka.ListaBlokad)
                            {
                                var originalStatement = new StatementVM();
                                originalStatement.Data = System.Convert.ToDateTime(blokada.Data);
                                originalStatement.Opis = blokada.Opis;
                                originalStatement.Login = blokada.Login;
                                // Tags the entry as a lock so it can be told apart from notes and
                                // stored statements.
                                originalStatement.RodzajKomunikatu = MCSConsts.StatementType.Lock;

                                vm.Statements.Add(originalStatement);
                            }
                        }

                        if (danePrzesylka.TPrzesylka?.ListaNotatek != null)
                        {
                            foreach (var notatka in danePrzesylka.TPrzesylka.ListaNotatek)
                            {
                                var originalStatement = new StatementVM();
                                originalStatement.Data = System.Convert.ToDateTime(notatka.Data);
                                originalStatement.Opis = notatka.Tresc;
                                originalStatement.Login = notatka.Login;
                                // Note text goes into Opis, the same field that carries lock
                                // descriptions.
                                originalStatement.RodzajKomunikatu = MCSConsts.StatementType.Note;

                                vm.Statements.Add(originalStatement);
                            }
                        }

                    }
                }
            }

            // Runs over every statement, including the locks and notes just added. A dictionary
            // entry whose local code equals the statement's Kod replaces its description, at the
            // cost of one query per statement.
            if (vm.Statements != null)
            {
                foreach (var item in vm.Statements)
                {
                    var translated = await PContext.StatementDictionaries
                                    .Where(sd => sd.KodLokalny == item.Kod)
                                    .Select(sd => sd.OpisLokalny)
                                    .AsNoTracking()
                                    .FirstOrDefaultAsync();
                    if (translated != null)
                    {
                        item.Opis = translated;
                    }

                }
            }

            if (model.Odbiorca != null)
            {
                // Authorizations belong to firms whose short code and tax number (NIP) both equal
                // the recipient's. They are ordered by the "AU" custom sort and loaded
                // synchronously.
                var authorizations = PContext.Authorizations.Join(PContext.BFFirms, a => a.GuidFirmy, f => f.GuidFirmy, (a, f) => new { a, f })
                                                     .Where(x => x.f.SKROT == model.Odbiorca.SKROT && x.f.NIP == model.Odbiorca.NIP)
                                                     .Select(h => h.a)
                                                     .AsNoTracking()
                                                     .SortRecords(Fields.GetCustomSort("AU"), Fields.GetCustomOrder("AU"))
                                                     .ToList();

                // vm.Authorizations is replaced only when at least one authorization was found;
                // otherwise it stays as mapped.
                if (authorizations != null && authorizations.Count > 0)
                {
                    vm.Authorizations = new System.Collections.Generic.List<AuthorizationVM>();
                    foreach (var item in authorizations)
                    {
                        var authorizationVM = new AuthorizationVM();
                        _mapper.Map(item, authorizationVM);
                        vm.Authorizations.Add(authorizationVM);
                    }

                }
            }

            // Acceptances and issues, loaded by the Include calls above, are merged into one list
            // and then ordered by the "ID" custom sort.
            vm.IncreaseDecreases = new System.Collections.Generic.List<IncreaseDecreaseVM>();
            foreach (var item in model.Acceptances)
            {
                var originalIncreaseDecreaseVM = new IncreaseDecreaseVM();
                _mapper.Map(item, originalIncreaseDecreaseVM);
                vm.IncreaseDecreases.Add(originalIncreaseDecreaseVM);
            }
            foreach (var item in model.Issues)
            {
                var originalIncreaseDecreaseVM = new IncreaseDecreaseVM();
                _mapper.Map(item, originalIncreaseDecreaseVM);
                vm.IncreaseDecreases.Add(originalIncreaseDecreaseVM);
            }
            vm.IncreaseDecreases = vm.IncreaseDecreases.OrderBy(Fields.GetCustomSort("ID"), Fields.GetCustomOrder("ID") == "a").ToList();

            // PrepareVM returns the model unchanged.
            return PrepareVM(vm);
        }

        /// <summary>
        /// Calls GetListAsync, so the export follows the same criteria, customer filter and
        /// per-database row cap as the screen list.
        /// </summary>
        public async Task<byte[]> CSVAsync()
        {
            var model = await GetListAsync(true);
            var csv = new StringBuilder();
            // Sixteen semicolon-separated columns with a trailing separator, matching the row
            // layout below.
            csv.AppendLine("Baza;Przeznaczenie;Numer przesyłki;Numer dodatkowy;Kod magazynu;Kod miejsca uznanego;Etap;Ilość awizowana;Ilość przyjęta;Waga brutto;Waga przeważona;Wartość;Waluta;Ost.komunikat;Nadawca;Odbiorca;");

            foreach (var item in model.Items)
            {
                // A missing sender or recipient produces an empty field, because ?. yields null
                // and null concatenates as empty text.
                csv.AppendLine(item.DatabaseIdentifier + ";"
                    + item.PrzeznaczenieTxt + ";"
                    + item.NumerPrzesylki + ";"
                    + item.NumerDodatkowy + ";"
                    + item.KodMagazynu + ";"
                    + item.KodMiejscaUznanego + ";"
                    + item.Etap.GetDisplayName() + ";"
                    + item.IloscPaczek + ";"
                    + item.SumaPrzyjecMO + ";"
                    + item.WagaBrutto + ";"
                    + item.SumaWagaFakt + ";"
                    + $"{item.Wartosc};" + item.Waluta + ";"
                    + item.KomunikatTxt + ";"
                    + item.Nadawca?.Nazwa + ";"
                    + item.Odbiorca?.Nazwa + ";"
                );
            }

            // GetBytes writes no byte-order mark, so the output starts directly with the header
            // text.
            var encoding = new UTF8Encoding();
            return encoding.GetBytes(csv.ToString());
        }

        /// <summary>
        /// Returns the view model unchanged.
        /// </summary>
        public ShipmentVM PrepareVM(ShipmentVM vm)
        {
            return vm;
        }

        /// <summary>
        /// Shows the merged results as a single page; after this, Fields.PageSize holds the item
        /// count instead of 100.
        /// </summary>
        private void PrepareListVM(ShipmentListVM vm)
        {
            Fields.PageCount = 1;
            Fields.PageSize = vm.Items.Count;
            Fields.RowCount = Fields.PageSize;
        }

        /// <summary>
        /// Exports the acceptances and issues of one shipment from the current database, ordered
        /// like the detail view.
        /// </summary>
        public async Task<byte[]> CSVIncDecAsync(int? id)
        {
            var customerFilter = await _commonService.CustomerFiltersAsync();

            // Each query checks the id for null, so a null id returns no rows and only the header
            // is written.
            var acceptancesQuery = PContext.Acceptances.Where(a => id != null && a.IDTOWARMC == id);
            var issuesQuery = PContext.Issues.Where(a => id != null && a.IDTOWARMC == id);

            if (customerFilter.Count > 0)
            {
                // Rows are kept only when their parent shipment's principal short code is in the
                // customer filter.
                acceptancesQuery = acceptancesQuery.Where(a => PContext.Shipments.Any(x => x.IdtowaruMc == a.IDTOWARMC && customerFilter.Contains(x.ZleceniodawcaSkrot)));
                issuesQuery = issuesQuery.Where(a => PContext.Shipments.Any(x => x.IdtowaruMc == a.IDTOWARMC && customerFilter.Contains(x.ZleceniodawcaSkrot)));
            }

            var acceptances = await acceptancesQuery.ToListAsync();
            var issues = await issuesQuery.ToListAsync();

            var incsDecs = new System.Collections.Generic.List<IncreaseDecreaseVM>();
            foreach (var item in acceptances)
            {
                var originalIncreaseDecreaseVM = new IncreaseDecreaseVM();
                _mapper.Map(item, originalIncreaseDecreaseVM);
                incsDecs.Add(originalIncreaseDecreaseVM);
            }
            foreach (var item in issues)
            {
                var originalIncreaseDecreaseVM = new IncreaseDecreaseVM();
                _mapper.Map(item, originalIncreaseDecreaseVM);
                incsDecs.Add(originalIncreaseDecreaseVM);
            }
            // Uses the same "ID" sort settings as the list of increase/decrease rows in GetAsync.
            incsDecs = incsDecs?.OrderBy(Fields.GetCustomSort("ID"), Fields.GetCustomOrder("ID") == "a").ToList();

            var csv = new StringBuilder();
            // Six columns, each row ending in a separator like the header.
            csv.AppendLine("Typ operacji;Nr dokumentu;Operacja na MO;Operacja na MC;Ilość;Waga;");

            foreach (var item in incsDecs)
            {
                csv.AppendLine(item.TypOperacji.GetDisplayName() + ";"
                    + item.NrDokumentu + ";"
                    + $"{item.OperacjaNaMO};"
                    + $"{item.OperacjaNaMC};"
                    + $"{item.Ilosc};"
                    + $"{item.Waga};"
                );
            }

            // Encoded the same way as CSVAsync, with no byte-order mark.
            var encoding = new UTF8Encoding();
            return encoding.GetBytes(csv.ToString());
        }



    }
}
