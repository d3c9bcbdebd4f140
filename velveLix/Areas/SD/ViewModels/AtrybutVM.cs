/*
 * Holds one named field and its value as a view model, labelled "Nazwa" and "Wartość" on forms.
 */
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SD.ViewModels
{
    public class AtrybutVM : ItemVM
    {
        [Display(Name = "Nazwa")]
        public string NazwaPola { get; set; }

        [Display(Name = "Wartość")]
        public string WartoscPola { get; set; }
    }
}
