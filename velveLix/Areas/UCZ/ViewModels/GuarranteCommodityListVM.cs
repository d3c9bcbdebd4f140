/*
 * Adds no members; it only fixes ListVM's item type to GuarranteCommodityVM.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class GuarranteCommodityListVM : ListVM<GuarranteCommodityVM>
    {
    }
}
