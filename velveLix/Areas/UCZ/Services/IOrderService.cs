/*
 * Declares order listing, nullable-id lookup, byte-array export and a synchronous PrepareVM.
 * CSVProduktyAsync is a second byte-array export keyed by a nullable order id.
 */
using velveLix.Areas.UCZ.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.UCZ.Services
{
    public interface IOrderService : IProductService
    {
        Task<OrderListVM> GetListAsync(bool isExport);
        Task<OrderVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
        Task<byte[]> CSVProduktyAsync(int? id);
        OrderVM PrepareVM(OrderVM vm);
    }
}
