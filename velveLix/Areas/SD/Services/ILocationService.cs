/*
 * Declares SD location listing, lookup by nullable int id and byte-array export over
 * IProductService.
 */
using velveLix.Areas.SD.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.SD.Services
{
    public interface ILocationService : IProductService
    {
        Task<LocationListVM> GetListAsync(bool isExport);
        Task<LocationVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
    }
}
