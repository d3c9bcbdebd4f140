/*
 * List view model whose items are settlement-to-import-case link rows.
 */
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class SettlementImportCaseListVM : ListVM<SettlementImportCaseVM>
    {
    }
}
