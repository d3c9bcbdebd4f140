/*
 * Password form for one user: UserName, Name and Password are required, and ConfirmPassword must
 * equal Password. PasswordPolicyDescription holds text lines that no attribute validates.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class UserPasswordVM : ItemVM
    {
        [Display(Name = "Identyfikator")]
        [Required(ErrorMessage = "Pole {0} jest wymagane")]
        public string UserName { get; set; }

        [Display(Name = "Nazwa")]
        [Required(ErrorMessage = "Pole {0} jest wymagane")]
        public string Name { get; set; }

        [Required(ErrorMessage = "Pole {0} jest wymagane")]
        [DataType(DataType.Password)]
        [Display(Name = "Hasło")]
        public string Password { get; set; }

        /// <summary>
        /// This field is not required itself, but Compare checks it with Equals against Password,
        /// so a non-empty password paired with an empty confirmation fails.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = "Ponów hasło")]
        [Compare("Password", ErrorMessage = "Pole hasło i ponowne hasło są różne.")]
        public string ConfirmPassword { get; set; }
        public List<string> PasswordPolicyDescription { get; set; }
    }
}
