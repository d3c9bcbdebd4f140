/*
 * List view model for permissions, adding nothing to ListVM<PermissionVM>.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class PermissionListVM : ListVM<PermissionVM>
    {
    }
}
