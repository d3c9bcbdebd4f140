/*
 * Adds no members; it only fixes ListVM's item type to GuarranteCaseVM.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class GuarranteCaseListVM : ListVM<GuarranteCaseVM>
    {
    }
}
