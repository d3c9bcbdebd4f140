/*
 * Declares UCZ day-data listing, nullable-id lookup and byte-array export asynchronously, plus a
 * synchronous PrepareVM returning a DataOfDayVM.
 */
using velveLix.Areas.UCZ.ViewModels;
using velveLix.Services;
using System.Threading.Tasks;

namespace velveLix.Areas.UCZ.Services
{
    public interface IDataOfDayService : IProductService
    {
        Task<DataOfDayListVM> GetListAsync(bool isExport);
        Task<DataOfDayVM> GetAsync(int? id);
        Task<byte[]> CSVAsync();
        DataOfDayVM PrepareVM(DataOfDayVM vm);
    }
}
