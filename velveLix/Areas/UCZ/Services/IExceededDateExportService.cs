/*
 * Declares only listing and byte-array export; unlike its sibling services, there is no
 * single-item lookup or PrepareVM.
 */
using velveLix.Areas.UCZ.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.UCZ.Services
{
    public interface IExceededDateExportService : IProductService
    {
        Task<ExceededDateExportListVM> GetListAsync(bool isExport);
        Task<byte[]> CSVAsync();
    }
}
