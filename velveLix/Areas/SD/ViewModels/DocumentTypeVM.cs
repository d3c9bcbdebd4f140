/*
 * Display model for a document type, holding only its labelled name.
 */
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SD.ViewModels
{
    public class DocumentTypeVM : ItemVM
    {
        [Display(Name = "Nazwa")]
        public string Nazwa { get; set; }
    }
}
