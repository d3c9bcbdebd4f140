/*
 * Declares UCZ import-case listing, nullable-id lookup, byte-array export and a synchronous
 * PrepareVM. It also declares two further views of one case, by SAD and by commodity, each taking
 * a nullable id.
 */
using velveLix.Areas.UCZ.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.UCZ.Services
{
    public interface IImportCaseService : IProductService
    {
        Task<ImportCaseListVM> GetListAsync(bool isExport);
        Task<ImportCaseVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
        ImportCaseVM PrepareVM(ImportCaseVM vm);
        Task<ImportCaseBySadVM> GetImportCaseBySADAsync(int? id);
        Task<ImportCaseByCommodityVM> GetImportCaseByCommodityAsync(int? id);
    }
}
