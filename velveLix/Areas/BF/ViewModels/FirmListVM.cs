/*
 * Closes the generic list view model over FirmVM items and adds no members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.BF.ViewModels
{
    public class FirmListVM : ListVM<FirmVM>
    {
    }
}
