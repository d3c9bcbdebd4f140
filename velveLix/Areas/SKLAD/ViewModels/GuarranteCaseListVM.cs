/*
 * ListVM specialized for GuarranteCaseVM rows, adding no members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class GuarranteCaseListVM:ListVM<GuarranteCaseVM>
    {
    }
}
