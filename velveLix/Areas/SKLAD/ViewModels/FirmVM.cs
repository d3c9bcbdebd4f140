/*
 * Holds a company's short names, full name, descriptions, tax and registration identifiers and
 * address as labeled strings. No validation attributes are applied, so any of them may be null or
 * empty.
 */
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class FirmVM : ItemVM
    {
        /// <summary>
        /// Key without a Display attribute, so generated labels show the property name.
        /// </summary>
        public int ID_FIRMY { get; set; }

        [Display(Name = "Skrót")]
        public string SKROT { get; set; }

        [Display(Name = "Skrót dod.")]
        public string SKROTDOD { get; set; }

        [Display(Name = "Nazwa")]
        public string NAZWA { get; set; }

        /// <summary>
        /// OPIS1 and OPIS2 share the label Opis.
        /// </summary>
        [Display(Name = "Opis")]
        public string OPIS1 { get; set; }

        [Display(Name = "Opis")]
        public string OPIS2 { get; set; }

        [Display(Name="REGON")]
        public string REGON { get; set; }

        [Display(Name="NIP")]
        public string NIP { get; set; }

        [Display(Name="TIN")]
        public string TIN { get; set; }

        [Display(Name="EORI")]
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
