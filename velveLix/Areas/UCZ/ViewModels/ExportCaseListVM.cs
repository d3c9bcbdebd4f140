/*
 * Adds no members; it only fixes ListVM's item type to ExportCaseVM.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ExportCaseListVM : ListVM<ExportCaseVM>
    {
    }
}
