/*
 * Declares one SD operation: fetching a DownloadFile asynchronously by a non-nullable int id.
 */
using System.Threading.Tasks;
using velveLix.Areas.SD.Classess;
using velveLix.Areas.SD.ViewModels;
using velveLix.Services;

namespace velveLix.Areas.SD.Services
{
    public interface IFileService : IProductService
    {
        Task<DownloadFile> DownloadAsync(int id);
    }
}
