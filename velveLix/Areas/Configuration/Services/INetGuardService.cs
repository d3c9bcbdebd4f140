/*
 * Contract for licence handling: registering with a key and authorizing, unregistering and testing
 * the connection, plus read-only registration state, authorization state and licence number.
 */
using System.Threading.Tasks;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Services;

namespace velveLix.Areas.Configuration.Services
{
    public interface INetGuardService : IDefaultService
    {
        Task<int> AuthorizeAsync();

        NetGuardVM RegisterAndAuthorize(string licenseKey);

        NetGuardVM Unregister();

        NetGuardVM TestConnection();

        NetGuardVM PrepareVM(NetGuardVM vm);

        bool IsRegistered { get; }

        bool IsAuthorized { get; }

        string LicenseNo { get; }
    }
}
