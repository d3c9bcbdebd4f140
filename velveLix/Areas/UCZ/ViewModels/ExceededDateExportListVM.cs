/*
 * Specializes ListVM for ExceededDateExportVM items without adding members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ExceededDateExportListVM : ListVM<ExceededDateExportVM>
    {

    }
}
