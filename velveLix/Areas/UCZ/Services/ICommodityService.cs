/*
 * Declares UCZ commodity listing, nullable-id lookup, byte-array export and a synchronous
 * PrepareVM. GetCommodityByExportCase returns a Task despite lacking the Async suffix.
 */
using velveLix.Areas.UCZ.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.UCZ.Services
{
    public interface ICommodityService : IProductService
    {
        Task<CommodityListVM> GetListAsync(bool isExport);
        Task<CommodityVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
        CommodityVM PrepareVM(CommodityVM vm);
        Task<CommodityByExportCaseVM> GetCommodityByExportCase(int? id);
    }
}
