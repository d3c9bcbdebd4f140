/*
 * Declares day-data listing, nullable-id lookup and byte-array export asynchronously, plus a
 * synchronous PrepareVM that takes and returns a DataOfDayVM.
 */
using velveLix.Areas.SKLAD.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.SKLAD.Services
{
    public interface IDataOfDayService : IProductService
    {
        Task<DataOfDayListVM> GetListAsync(bool isExport);
        Task<DataOfDayVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
        DataOfDayVM PrepareVM(DataOfDayVM vm);
    }
}
