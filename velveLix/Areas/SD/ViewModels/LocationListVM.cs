/*
 * List model whose items are LocationVM entries, adding nothing to ListVM.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SD.ViewModels
{
    public class LocationListVM : ListVM<LocationVM>
    {
    }
}
