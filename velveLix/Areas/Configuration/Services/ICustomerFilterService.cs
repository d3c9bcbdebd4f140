/*
 * Contract for customer-filter listing, detail lookup, saving, bulk deletion and CSV export.
 * PrepareVMAsync fills a view model before it is shown.
 */
using System.Threading.Tasks;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Services;
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.Services
{
    public interface ICustomerFilterService : IDefaultService
    {
        Task<CustomerFilterListVM> GetListAsync(bool isExport);
        Task<CustomerFilterVM> GetAsync(int? id);
        Task<CustomerFilterVM> SaveAsync(CustomerFilterVM vm);
        /// <summary>
        /// Ids arrive as strings even though GetAsync takes an int.
        /// </summary>
        Task<DefaultVM> DeleteManyAsync(string[] ids);
        Task<byte[]> CSVAsync();
        Task<CustomerFilterVM> PrepareVMAsync(CustomerFilterVM vm);
    }
}
