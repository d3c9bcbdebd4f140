/*
 * Adds no members; it only fixes ListVM's item type to FirmVM.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class FirmListVM : ListVM<FirmVM>
    {
    }
}
