/*
 * Contract for mail-address listing, detail lookup, saving, bulk deletion and CSV export, with no
 * view-model preparation step.
 */
using System.Threading.Tasks;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Services;
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.Services
{
    public interface IMailAddressService : IDefaultService
    {
        Task<MailAddressListVM> GetListAsync(bool isExport);
        Task<MailAddressVM> GetAsync(int? id);
        Task<MailAddressVM> SaveAsync(MailAddressVM vm);
        Task<DefaultVM> DeleteManyAsync(string[] ids);
        Task<byte[]> CSVAsync();
    }
}
