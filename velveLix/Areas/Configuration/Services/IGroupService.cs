/*
 * Contract for user-group listing, detail lookup, saving, bulk deletion, CSV export and view-model
 * preparation.
 */
using System.Threading.Tasks;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Services;
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.Services
{
    public interface IGroupService : IDefaultService
    {
        Task<GroupListVM> GetListAsync(bool isExport);
        /// <summary>
        /// Unlike the other detail lookups here, the id is a string.
        /// </summary>
        Task<GroupVM> GetAsync(string id);
        Task<GroupVM> SaveAsync(GroupVM vm);
        Task<DefaultVM> DeleteManyAsync(string[] ids);
        Task<byte[]> CSVAsync();
        Task<GroupVM> PrepareVMAsync(GroupVM vm);
    }
}
