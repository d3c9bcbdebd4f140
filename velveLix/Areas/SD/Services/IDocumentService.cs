/*
 * Declares SD document listing, lookup by nullable int id and byte-array export over
 * IProductService.
 */
using System.Threading.Tasks;
using velveLix.Areas.SD.ViewModels;
using velveLix.Services;

namespace velveLix.Areas.SD.Services
{
    public interface IDocumentService : IProductService
    {
        Task<DocumentListVM> GetListAsync(bool isExport);
        Task<DocumentVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
    }
}
