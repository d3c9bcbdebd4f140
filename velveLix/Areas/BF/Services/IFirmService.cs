/*
 * Read-only firm service used by FirmController: a list, a single firm, and CSV bytes for export.
 */
using System.Threading.Tasks;
using velveLix.Areas.BF.ViewModels;
using velveLix.Services;

namespace velveLix.Areas.BF.Services
{
    public interface IFirmService : IProductService
    {
        Task<FirmListVM> GetListAsync(bool isExport);
        Task<FirmVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
    }
}
