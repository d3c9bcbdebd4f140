/*
 * List view model for import cases, adding nothing to ListVM<ImportCaseVM>.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class ImportCaseListVM : ListVM<ImportCaseVM>
    {
    }
}
