/*
 * Declares security listing, lookup by nullable int id and byte-array export over IProductService.
 */
using System.Threading.Tasks;
using velveLix.Areas.SEC.ViewModels;
using velveLix.Services;

namespace velveLix.Areas.SEC.Services
{
    public interface ISecurityService : IProductService
    {
        Task<SecurityListVM> GetListAsync(bool isExport);
        Task<SecurityVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
    }
}
