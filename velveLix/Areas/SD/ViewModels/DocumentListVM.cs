/*
 * List view model whose items are document view models; it adds nothing to ListVM.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SD.ViewModels
{
    public class DocumentListVM : ListVM<DocumentVM>
    {
        public DocumentListVM() { }                
    }
}
