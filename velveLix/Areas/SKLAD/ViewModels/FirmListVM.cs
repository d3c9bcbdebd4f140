/*
 * ListVM specialized for FirmVM rows, adding no members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class FirmListVM:ListVM<FirmVM>
    {
    }
}
