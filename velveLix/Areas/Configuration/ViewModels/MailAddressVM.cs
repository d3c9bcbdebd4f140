/*
 * One notification recipient: a required address plus an optional description and two independent
 * flags; with no EmailAddress attribute, the format is not checked.
 */
using velveLix.ViewModels;

using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class MailAddressVM : ItemVM
    {
        [Display(Name = "E-Mail")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public string EMail { get; set; }

        [Display(Name = "Opis")]
        public string Description { get; set; }

        [Display(Name = "Powiadamiaj o błędach")]
        public bool ExceptionsNotify { get; set; }

        [Display(Name = "Powiadamiaj o NetGuard")]
        public bool NetGuardNotify { get; set; }
    }
}
