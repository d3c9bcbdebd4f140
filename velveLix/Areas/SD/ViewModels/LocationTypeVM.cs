/*
 * View model for a location type: its Idtlok code and a labelled name.
 */
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SD.ViewModels
{
    public class LocationTypeVM : ItemVM
    {
        public int? Idtlok { get; set; }
        [Display(Name = "Nazwa")]
        public string Nazwa { get; set; }
    }
}
