/*
 * Declares export-case listing, nullable-id lookup and byte-array export asynchronously, plus a
 * synchronous PrepareVM that takes and returns an ExportCaseVM.
 */
using velveLix.Areas.SKLAD.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.SKLAD.Services
{
    public interface IExportCaseService : IProductService
    {
        Task<ExportCaseListVM> GetListAsync(bool isExport);
        Task<ExportCaseVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
        ExportCaseVM PrepareVM(ExportCaseVM vm);
    }
}
