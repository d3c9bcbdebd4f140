/*
 * List view model whose items are SADDocumentVM, adding no members to ListVM.
 */
namespace velveLix.Areas.SAD.ViewModels
{
    public class SADDocumentListVM : velveLix.ViewModels.ListVM<SADDocumentVM>
    {
    }
}
