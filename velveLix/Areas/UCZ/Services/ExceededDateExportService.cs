/*
 * Lists goods whose export deadline lies before today and that still have stock, with an optional
 * text search, the customer filter and paging. The same list is also turned into a
 * semicolon-separated CSV. GetListAsync builds one query step by step and maps the paged result;
 * CSVAsync calls it in export mode and writes each item in a fixed column order.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.UCZ.Data;
using velveLix.Areas.UCZ.Models;
using velveLix.Areas.UCZ.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Extensions;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Areas.UCZ.Services
{
    /// <summary>
    /// Report of the goods still in stock whose export deadline has passed, with its CSV export.
    /// </summary>
    public class ExceededDateExportService : ProductService, IExceededDateExportService
    {
        private readonly IMapper _mapper;

        public ExceededDateExportService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// The search title names the two columns that the free-text search in GetListAsync looks
        /// at.
        /// </summary>
        public override void SetFields()
        {
            base.SetFields();
            Fields.SearchTitle = "Symbol/Nr ewid. zgł.";
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = ProgramType.WinUCZ;
        }

        /// <summary>
        /// Cast with as, so a context of another type gives null and the query below would throw.
        /// </summary>
        private ProductContext PContext => ProductDBContext as ProductContext;

        public async Task<ExceededDateExportListVM> GetListAsync(bool isExport)
        {
            ExceededDateExportListVM vm = new ExceededDateExportListVM();
            ExceededDateExportListVM error = IsError<ExceededDateExportListVM>();
            if (error != null)
                return error;

            // The customer filter is fetched up front; an empty list leaves the query
            // unrestricted.
            var customerFilter = await _commonService.CustomerFiltersAsync();
            // DateTime.Today is local midnight. A deadline at any time today is therefore not yet
            // exceeded, while a deadline on any earlier day is.
            DateTime today = DateTime.Today;

            // Without a sort chosen on the screen the oldest deadline comes first.
            IQueryable<Commodity> query = PContext.Commodities
                .Include(x => x.PREAM_PRZYWOZOWA).ThenInclude(y => y.WLASCICIEL)
                .Include(x => x.POZWOLENIE)
                .Include(x => x.SPRAWY).ThenInclude(y => y.ZABEZP_TOWARY)
                .Where(x => x.TERMINWYWOZU < today && x.AKTUALNY_STAN > 0)
                .OrderBy(x => x.TERMINWYWOZU).ThenBy(x => x.ID_TOWARU)
                .AsNoTracking();

            // The search text is upper-cased like the columns, making this a case-insensitive
            // substring match on SYMBOL or NREWIDZGLOSZENIAUCSP. Filters appended after the
            // OrderBy keep that order.
            if (!string.IsNullOrEmpty(Fields.Search))
            {
                string search = Fields.Search.ToUpper();
                query = query.Where(x => x.SYMBOL.ToUpper().Contains(search) || x.NREWIDZGLOSZENIAUCSP.ToUpper().Contains(search));
            }

            if (customerFilter.Count > 0)
            {
                query = query.Where(x => customerFilter.Contains(x.PREAM_PRZYWOZOWA.WLASC_SKROT));
            }

            // The owner, permit, cases and their secured goods are loaded by the Include calls
            // above, so the mapped view models can read them without further queries.
            PagedVM<Commodity> paged = await query.PagedItemsAsync(Fields, isExport);
            _mapper.MapListVM(paged, vm);
            return vm;
        }

        public async Task<byte[]> CSVAsync()
        {
            ExceededDateExportListVM vm = await GetListAsync(true);
            StringBuilder csv = new StringBuilder();
            var columns = new List<string> { "NREWIDZGLOSZENIAUCSP", "DATAEWIDZGLOSZENIAUCSP", "SYMBOL", "NAZWA_TOWARU", "PARTIA", "TERMINWYWOZU",
                "ILOSC_POCZATKOWA", "AKTUALNY_STAN", "WartoscAktualna", "MasaNettoAktualna", "NaleznoscZabezp", "PREAM_PRZYWOZOWA.WLASC_SKROT" };

            csv.AppendLine(GetHeadListForCSV(typeof(ExceededDateExportVM), columns));
            // The format of TERMINWYWOZU is used for both date columns; string.Format prints empty
            // text for a null date.
            string dateFormat = GetDataFormatString(typeof(ExceededDateExportVM), "TERMINWYWOZU");
            foreach (var item in vm.Items)
            {
                // Columns follow the order of the header list. Quantities are written unformatted,
                // the values and the secured amount with two decimals, and the net mass with five.
                csv.AppendLine($"{item.NREWIDZGLOSZENIAUCSP};{string.Format(dateFormat, item.DATAEWIDZGLOSZENIAUCSP)};{item.SYMBOL};{item.NAZWA_TOWARU};{item.PARTIA};" +
                    $"{string.Format(dateFormat, item.TERMINWYWOZU)};{item.ILOSC_POCZATKOWA};{item.AKTUALNY_STAN};{item.WartoscAktualna:0.00};{item.MasaNettoAktualna:0.00000};" +
                    $"{item.NaleznoscZabezp:0.00};{item.PREAM_PRZYWOZOWA?.WLASC_SKROT};");
            }
            // The bytes are UTF-8 without a byte-order mark.
            return new UTF8Encoding().GetBytes(csv.ToString());
        }
    }
}
