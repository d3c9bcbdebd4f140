using velveLix.Areas.MCS.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.MCS.Services
{
    /// <summary>
    /// Shipment contract. Search and sort state comes from ProductFields through IProductService.
    /// </summary>
    public interface IShipmentService : IProductService
    {
        Task<ShipmentListVM> GetListAsync(bool isExport);
        Task<ShipmentVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
        /// <summary>
        /// Builds a CSV for the single shipment given by id, separate from the full list export.
        /// </summary>
        Task<byte[]> CSVIncDecAsync(int? id);
        /// <summary>
        /// Synchronous, unlike the other members. It takes an existing model and returns it.
        /// </summary>
        ShipmentVM PrepareVM(ShipmentVM vm);
    }
}
