/*
 * Declares the asynchronous user operations of the Configuration area, keyed by string ids, and
 * inherits the DefaultFields contract through IDefaultService rather than IProductService.
 */
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.Configuration.Services
{
    public interface IUserService : IDefaultService
    {
        Task<UserListVM> GetListAsync(bool isExport);
        Task<UserVM> GetAsync(string id);
        Task<UserVM> SaveAsync(UserVM user);
        /// <summary>
        /// Returns the general DefaultVM, not a user view model, for the whole batch of ids.
        /// </summary>
        Task<velveLix.ViewModels.DefaultVM> DeleteManyAsync(string[] ids);
        Task<byte[]> CSVAsync();
        Task<UserVM> PrepareVMAsync(UserVM vm);
        Task<SignInVM> UserNameSignIn(string UserName);
        Task<UserPasswordVM> GetForPasswordChangeAsync(string id);
        Task<UserPasswordVM> ChangePassswordAsync(UserPasswordVM vm);
    }
}
