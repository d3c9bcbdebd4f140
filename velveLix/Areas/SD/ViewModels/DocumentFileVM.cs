/*
 * Pairs one document view model with one file view model as a single item.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SD.ViewModels
{
    public class DocumentFileVM : ItemVM
    {
        public DocumentVM Document { get; set; }

        public FileVM File { get; set; }

    }
}
