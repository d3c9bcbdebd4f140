/*
 * ListVM specialized for GuarranteCommodityVM rows, adding no members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class GuarranteCommodityListVM:ListVM<GuarranteCommodityVM>
    {
    }
}
