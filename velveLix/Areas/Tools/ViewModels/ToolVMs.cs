/*
 * View models for a password tool: one takes a password typed twice, the other carries an
 * encrypted password back for display.
 */
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.Tools.ViewModels
{
    public class PasswordVM : DefaultVM
    {
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Hasło")]
        public string Password { get; set; }

        /// <summary>
        /// Not marked Required, but Compare fails validation unless this value equals Password.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = "Ponów hasło")]
        [Compare("Password", ErrorMessage = "Pole hasło i ponowne hasło są różne.")]
        public string ConfirmPassword { get; set; }
    }

    public class PasswordEncryptedVM : DefaultVM
    {
        [Display(Name = "Hasło zaszyfrowane")]
        public string PasswordEncrypted { get; set; }
    }


}
