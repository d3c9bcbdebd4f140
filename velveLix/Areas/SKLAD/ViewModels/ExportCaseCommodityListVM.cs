/*
 * ListVM specialized for ExportCaseCommodityVM rows, adding no members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class ExportCaseCommodityListVM:ListVM<ExportCaseCommodityVM>
    {
    }
}
