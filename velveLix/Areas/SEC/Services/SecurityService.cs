/*
 * Reads guarantee data for the SEC pages: a filtered, paged list, one record with its operations
 * and free amount, and a CSV export built from the list. GetListAsync and GetAsync first ask the
 * base IsError for an error view model and return it unchanged when there is one. Filters come
 * from the shared Fields object, which SetFields configures with a number search and a currency
 * advanced-search field. CSVAsync reuses GetListAsync with isExport set to true, so the export
 * follows the same filters.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using AutoMapper;
using velveLix.Areas.SEC.Data;
using velveLix.Areas.SEC.ViewModels;
using velveLix.Services;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Areas.Configuration.Services;
using PC = velveLix.Areas.SEC.Models;

namespace velveLix.Areas.SEC.Services
{
    public class SecurityService : ProductService, ISecurityService
    {
        /// <summary>
        /// The same key both registers the advanced-search field in SetFields and reads it back in
        /// GetListAsync, so the two must match.
        /// </summary>
        private const string searchWaluta = "searchWaluta";
        private readonly IMapper _mapper;
        public SecurityService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        public override void SetFields()
        {
            base.SetFields();
            Fields.SearchTitle = "Numer";
            Fields.ShowAdvancedSearch = true;
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = ProgramType.SEC;
            Fields.AddAdvancedSearch(searchWaluta, "Waluta", CustomFieldTypes.String, 0, 50);
        }

        /// <summary>
        /// The as cast yields null when the base context is not a ProductContext.
        /// </summary>
        private ProductContext PContext
        {
            get { return ProductDBContext as ProductContext; }
        }

        public async Task<SecurityListVM> GetListAsync(bool isExport)
        {
            SecurityListVM vm = IsError<SecurityListVM>();
            if (vm != null) return vm;

            var query = PContext.Securities
                        .Include(x => x.KwotaWolna)
                        .AsNoTracking();
            
            // Case-insensitive substring match on Numer, because both sides are upper-cased. For
            // example, a search for "ab" matches "XAB-1".
            if (!string.IsNullOrEmpty(Fields.Search))
            {
                query = query.Where(x => x.Numer.ToUpper().Contains(Fields.Search.ToUpper()));
            }

            CustomField customField = Fields.GetCustomField(searchWaluta);
            if (customField.HasValue)
            {
                // Upper-cased once here, and the query then compares each row's Waluta against
                // this captured value.
                string value = customField.Value.ToUpper();
                query = query.Where(x => x.Waluta.ToUpper().Contains(value));
            }

            // Paging settings come from Fields, and isExport is handed to the paging helper
            // unchanged. The resulting page is then mapped into a fresh SecurityListVM.
            PagedVM<PC.Security> page = await query.PagedItemsAsync(Fields, isExport);
            SecurityListVM result = new SecurityListVM();

            _mapper.MapListVM<PC.Security, SecurityVM>(page, result);
            
            return result;
        }

        public async Task<SecurityVM> GetAsync(int? id)
        {
            SecurityVM result = IsError<SecurityVM>();
            if (result != null) return result;

            SecurityVM vm = new SecurityVM();

            // A null id becomes 0 and is looked up like any other key. If no row has Id 0, the
            // result is NotFound.
            int PK = id ?? 0;

            // Unlike the list, this query also includes the operations, so SecurityOperations is
            // filled only on the card.
            var entry = await PContext.Securities
                                    .Include(x => x.KwotaWolna)
                                    .Include(x => x.SecurityOperations)
                                    .AsNoTracking()
                                    .Where(x => x.Id == PK)
                                    .FirstOrDefaultAsync();
            if (entry == null)
            {
                // The controllers check this NotFound status and redirect to the list. A null id
                // interpolates as empty text in the message.
                vm.ResultVM.SetResult(velveLix.ViewModels.ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
            }
            else
            {
                _mapper.Map(entry, vm);
            }
            return vm;
        }

        public async Task<byte[]> CSVAsync()
        {
            SecurityListVM list = await this.GetListAsync(true);

            StringBuilder builder = new StringBuilder();

            // Semicolon-separated header. Each row also ends with a semicolon, e.g. Id 12 and
            // number "G/1" give "12;G/1;".
            builder.AppendLine("ID;Numer;");

            foreach (var item in list.Items)
            {
                builder.AppendLine($"{item.Id};{item.Numer};");
            }
            // GetBytes never writes a byte order mark, so the file is plain UTF-8 bytes without a
            // preamble.
            return new UTF8Encoding().GetBytes(builder.ToString());
        }
    }
}
