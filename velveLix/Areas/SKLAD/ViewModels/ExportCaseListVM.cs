/*
 * ListVM specialized for ExportCaseVM rows, adding no members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class ExportCaseListVM:ListVM<ExportCaseVM>
    {
    }
}
