/*
 * License form model in which only LicenseKey is required; the number, the two status flags and
 * the history text have no validation.
 */
using System.ComponentModel.DataAnnotations;

using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class NetGuardVM : DefaultVM
    {
        [Display(Name = "Numer licencji")]
        public string LicenseNo { get; set; }

        [Display(Name = "Klucz")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public string LicenseKey { get; set; }

        public bool IsRegistered { get; set; }
        public bool IsAuthorized { get; set; }
        public string NetGuardHistory { get; set; }
    }
}
