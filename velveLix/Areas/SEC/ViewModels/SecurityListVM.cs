/*
 * List view model of SecurityVM items, filled by SecurityService.GetListAsync through the mapper.
 */
using velveLix.ViewModels;
using PC = velveLix.Areas.SEC.Models;

namespace velveLix.Areas.SEC.ViewModels
{
    public class SecurityListVM : ListVM<SecurityVM>
    {
        public SecurityListVM() { }
    }
}
