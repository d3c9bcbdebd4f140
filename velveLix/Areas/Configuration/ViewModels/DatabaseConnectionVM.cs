/*
 * Carries one database connection's settings through the configuration forms and their validation,
 * with Polish labels and messages. Identifier, Description, Server, Name and DatabaseProvider are
 * required, CommandTimeOut must be at least 1, and the UseFor flags mark which databases the
 * connection serves.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using static velveLix.Classess.Consts;
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class DatabaseConnectionVM : ItemVM
    {
        [Display(Name = "Identyfikator")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public string Identifier { get; set; }

        [Display(Name = "Opis")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public string Description { get; set; }

        [Display(Name = "Serwer")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public string Server { get; set; }

        [Display(Name = "Nazwa bazy")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public string Name { get; set; }

        [Display(Name = "Adres URL")]
        public string Url { get; set; }

        /// <summary>
        /// Nullable, so unlike the UseFor flags it can be left unset as well as true or false, and
        /// no attribute requires it.
        /// </summary>
        [Display(Name = "Autentykacja Windows")]
        public bool? WindowsAuth { get; set; }

        [Display(Name = "Użytkownik")]
        public string Username { get; set; }

        /// <summary>
        /// DataType.Password makes MVC helpers render a masked input, but the field is not
        /// required, so validation accepts an empty password.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = "Hasło")]
        public string Password { get; set; }

        [Display(Name = "Dodatkowe opcje")]
        public string ExtraProperties { get; set; }

        /// <summary>
        /// [Required] cannot fail on a non-nullable int, so the Range is what rejects values: 0
        /// fails with a message showing 1 and 2147483647 in place of {1} and {2}.
        /// </summary>
        [Display(Name = "Limit czasu połączenia [sek.]")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        [Range(1, int.MaxValue, ErrorMessage = "Dozwolona wartość pola {0} z zakresu {1} do {2}.")]
        public int CommandTimeOut { get; set; }

        /// <summary>
        /// A non-nullable enum always holds a value, which is its default if unset, so [Required]
        /// never fails on its own here.
        /// </summary>
        [Display(Name = "Typ bazy")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public DatabaseProvider DatabaseProvider { get; set; }

        /// <summary>
        /// The UseFor flags are independent booleans that no rule ties together, so any number of
        /// them, including none, may be set.
        /// </summary>
        [Display(Name = "Baza WinUCZ")]
        public bool UseForWinUCZ { get; set; }

        [Display(Name = "Baza WinSkład")]
        public bool UseForWinSKLAD { get; set; }

        [Display(Name = "Baza Firm")]
        public bool UseForBF { get; set; }

        [Display(Name = "Baza MagCS")]
        public bool UseForMCS { get; set; }

        [Display(Name = "Baza Zabezpieczeń")]
        public bool UseForSEC { get; set; }

        [Display(Name = "Baza Składnicy dokumentów")]
        public bool UseForSD { get; set; }
        
        [Display(Name = "Baza WinSAD")]
        public bool UseForSAD { get; set; }

        public IList<ComboBoxVM<int, string>> DatabaseProviderList { get; set; }
    }
}
