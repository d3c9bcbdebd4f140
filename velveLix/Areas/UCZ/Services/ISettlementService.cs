/*
 * Declares settlement listing, nullable-id lookup and byte-array export asynchronously, plus a
 * synchronous PrepareVM returning a SettlementVM.
 */
using velveLix.Areas.UCZ.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.UCZ.Services
{
    public interface ISettlementService : IProductService
    {
        Task<SettlementListVM> GetListAsync(bool isExport);
        Task<SettlementVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
        SettlementVM PrepareVM(SettlementVM vm);
    }
}
