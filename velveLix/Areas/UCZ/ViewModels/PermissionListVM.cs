using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    // klasa wiodąca dla listy pozwoleń
    public class PermissionListVM : ListVM<PermissionVM>
    {

    }
}
