/*
 * Declares SAD document listing, lookup by nullable int id and byte-array export, with
 * IProductService's ProductFields contract.
 */
using System.Threading.Tasks;
using velveLix.Areas.SAD.ViewModels;
using velveLix.Services;

namespace velveLix.Areas.SAD.Services
{
    public interface ISADDocumentService : IProductService
    {
        Task<SADDocumentListVM> GetListAsync(bool isExport);
        Task<SADDocumentVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
    }
}
