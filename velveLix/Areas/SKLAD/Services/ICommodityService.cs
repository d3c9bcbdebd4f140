/*
 * Declares SKLAD commodity listing, nullable-id lookup and byte-array export asynchronously, plus
 * a synchronous PrepareVM that takes and returns a CommodityVM.
 */
using velveLix.Areas.SKLAD.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.SKLAD.Services
{
    public interface ICommodityService : IProductService
    {
        Task<CommodityListVM> GetListAsync(bool isExport);
        Task<CommodityVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
        CommodityVM PrepareVM(CommodityVM vm);
    }
}
