/*
 * List view model whose items are ImportCaseVM import cases; it adds nothing of its own.
 */
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ImportCaseListVM : ListVM<ImportCaseVM>
    {
    }
}
