/*
 * Pairs one document view model with one link view model as a single item.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SD.ViewModels
{
    public class DocumentLinkVM : ItemVM
    {
        public DocumentVM Document { get; set; }

        public LinkVM Link { get; set; }

    }
}
