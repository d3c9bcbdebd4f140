/*
 * View model for a stored file; the size is kept as a number and shown through BytesToString.
 */
using velveLix.Extensions;
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SD.ViewModels
{
    public class FileVM : ItemVM
    {
        [Display(Name = "Nazwa")]
        public string Nazwa { get; set; }
        /// <summary>
        /// Raw size; RozmiarToScreen shows a null value the same as 0.
        /// </summary>
        public double? Rozmiar { get; set; }
        [Display(Name = "Rozmiar")]
        public string RozmiarToScreen
        {
            get
            {
                if (Rozmiar.HasValue)
                    return this.Rozmiar.Value.BytesToString();
                else
                    return 0d.BytesToString();
            }
        }
        [Display(Name = "Opis")]
        public string Opis { get; set; }
        public string Rozsz { get; set; }
    }
}
