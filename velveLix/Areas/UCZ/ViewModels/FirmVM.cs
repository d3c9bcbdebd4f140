/*
 * Holds a company's identifying and address fields, all strings except the integer key, with
 * Polish display labels.
 */
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class FirmVM : ItemVM
    {

        /// <summary>
        /// Key with no Display attribute.
        /// </summary>
        public int ID_FIRMY { get; set; }
        [Display(Name = "Skrót")]
        public string SKROT { get; set; }
        [Display(Name = "Skrót dod.")]
        public string SKROTDOD { get; set; }
        [Display(Name = "Nazwa")]
        public string NAZWA { get; set; }
        [Display(Name = "Opis")]
        public string OPIS1 { get; set; }
        /// <summary>
        /// Shares the label Opis with OPIS1, so both columns display under the same heading.
        /// </summary>
        [Display(Name = "Opis")]
        public string OPIS2 { get; set; }
        /// <summary>
        /// Registry and tax identifiers here and below are kept as strings, so leading zeros and
        /// letters are preserved.
        /// </summary>
        [Display(Name = "REGON")]
        public string REGON { get; set; }
        [Display(Name = "NIP")]
        public string NIP { get; set; }
        [Display(Name = "TIN")]
        public string TIN { get; set; }
        [Display(Name = "EORI")]
        public string EORI { get; set; }
        [Display(Name = "Kraj")]
        public string KRAJ { get; set; }
        [Display(Name = "Kod")]
        public string KOD { get; set; }
        [Display(Name = "Miejscowość")]
        public string MIEJSCOWOSC { get; set; }
        [Display(Name = "Ulica")]
        public string ULICA { get; set; }
    }
}
