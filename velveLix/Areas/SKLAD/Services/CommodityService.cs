/*
 * Serves commodity records from the product database for a list, a detail view and a CSV export.
 * SetFields extends the base search setup with a symbol search and an advanced name search stored
 * under searchNAZWA_TOWARU, which GetListAsync reads back. GetListAsync and GetAsync both return
 * the error view model from IsError when there is one. Otherwise they limit rows to the customer
 * filter from the common service, matched on the owner short code of the linked import case.
 * CSVAsync reuses GetListAsync in export mode and writes its items as semicolon-separated UTF-8
 * lines.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.SKLAD.Data;
using velveLix.Areas.SKLAD.Models;
using velveLix.Areas.SKLAD.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Areas.SKLAD.Services
{
    public class CommodityService : ProductService, ICommodityService
    {
        /// <summary>
        /// Key shared by the registration in SetFields and the lookup in GetListAsync, so both stay
        /// in step only while they use this one constant.
        /// </summary>
        private const String searchNAZWA_TOWARU = "searchNAZWA_TOWARU";

        private readonly IMapper _mapper;

        public CommodityService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        public override void SetFields()
        {
            base.SetFields();

            this.Fields.SearchTitle = "Symbol";
            this.Fields.ShowAdvancedSearch = true;
            this.Fields.ShowDBCSelection = true;
            this.Fields.ProgramType = ProgramType.WinSKLAD;
            this.Fields.AddAdvancedSearch(searchNAZWA_TOWARU, "Nazwa towaru", CustomFieldTypes.String, 0, 50);
        }

        /// <summary>
        /// Uses an "as" cast, so it yields null when ProductDBContext is some other context type,
        /// and any query below would then throw.
        /// </summary>
        private ProductContext PContext
        {
            get
            {
                return this.ProductDBContext as ProductContext;
            }
        }
        public async Task<CommodityListVM> GetListAsync(Boolean isExport)
        {
            var err = this.IsError<CommodityListVM>();

            if(err != null)
            {
                return err;
            }

            var customerFilter = await this._commonService.CustomerFiltersAsync();

            IQueryable<Commodity> items = PContext.Commodities
                .Include(x => x.PREAM_PRZYWOZOWA)
                .ThenInclude(y => y.WLASCICIEL)
                .AsNoTracking();

            // Both sides are upper-cased, so the match ignores case: a search for "ab" finds the
            // symbol "XAB1".
            if (!String.IsNullOrEmpty(this.Fields.Search))
            {
                items = items.Where(x => x.SYMBOL.ToUpper().Contains(this.Fields.Search.ToUpper()));
            }

            var nazwaField = this.Fields.GetCustomField(searchNAZWA_TOWARU);
            if (nazwaField.HasValue)
            {
                // Upper-cased once here; the query then matches the text against either of the two
                // name lines.
                String val = nazwaField.Value.ToUpper();
                items = items.Where(x => x.NAZWA_TOWARU_1.ToUpper().Contains(val) || x.NAZWA_TOWARU_2.ToUpper().Contains(val));
            }

            // An empty filter list means no owner restriction. Otherwise only rows whose import
            // case owner short code is in the list remain.
            if(customerFilter.Count > 0)
            {
                items = items.Where(x => customerFilter.Contains(x.PREAM_PRZYWOZOWA.WLASC_SKROT));
            }

            // Paging follows the Fields settings, and isExport is passed on so the export path can
            // ask for a different result set than the screen.
            var all = await items.PagedItemsAsync(this.Fields, isExport);
            var vm = new CommodityListVM();

            _mapper.MapListVM(all, vm);

            return vm;
        }

        public async Task<CommodityVM> GetAsync(Int32? id)
        {
            var err = this.IsError<CommodityVM>();

            if(err != null)
            {
                return err;
            }

            var vm = new CommodityVM();

            var customerFilter = await this._commonService.CustomerFiltersAsync();

            // A null id becomes 0, so the lookup then searches for ID_TOWARU == 0.
            int PK = id ?? 0;

            var items = PContext.Commodities
                .Include(x => x.PREAM_PRZYWOZOWA)
                .ThenInclude(y => y.WLASCICIEL)
                .Include(x => x.POZWOLENIE)
                .Where(x => x.ID_TOWARU == PK);

            // The same owner filter applies here, so a record that belongs to another owner comes
            // back as NotFound rather than as data.
            if (customerFilter.Count > 0)
            {
                items = items.Where(x => customerFilter.Contains(x.PREAM_PRZYWOZOWA.WLASC_SKROT));
            }

            var item = await items.AsNoTracking().FirstOrDefaultAsync();

            if (item == null)
            {
                // The message shows the id as passed in, so a null id leaves the number blank.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
                return vm;
            }

            _mapper.Map(item, vm);
            return PrepareVM(vm);
        }

        public async Task<Byte[]> CSVAsync()
        {
            var all = await this.GetListAsync(true);

            StringBuilder sb = new StringBuilder();

            // Every data row also ends with ";", which keeps the field count equal to the
            // header's.
            sb.AppendLine($"ID;Symbol;Nazwa towaru;Nr ewidencji zgłoszenia;Właściciel;Ilość początkowa;Aktualny stan;Wolne;");
            foreach (var item in all.Items)
            {
                // The null-conditional chain leaves the owner field empty when there is no import
                // case or owner.
                sb.AppendLine($"{item.ID_TOWARU};{item.SYMBOL};{item.NAZWA_TOWARU};{item.NREWIDZGLOSZENIAUCSP};{item.PREAM_PRZYWOZOWA?.WLASCICIEL?.SKROT};{(item.ILOSC_POCZATKOWA)};{(item.AKTUALNY_STAN)};{(item.WOLNE)};");
            }

            // GetBytes does not add a byte order mark, so the result is the bare UTF-8 text.
            return new UTF8Encoding().GetBytes(sb.ToString());
        }

        /// <summary>
        /// Returns the view model unchanged; GetAsync passes every found record through here after
        /// mapping.
        /// </summary>
        public CommodityVM PrepareVM(CommodityVM vm)
        {
            return vm;
        }
    }
}
