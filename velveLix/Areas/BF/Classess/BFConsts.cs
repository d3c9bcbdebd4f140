/*
 * Shared constants and enums for the BF area: sort-order keys, search length bounds, search field
 * keys, and enums whose Display attributes hold the Polish labels for authorization kind, type and
 * time status, firm verification result and contractor kind. FirmVMExtension casts stored short
 * and char values straight into these enums, so a member's numeric value, not its name, links it
 * to the data. Reordering members of an enum without explicit values would change which label a
 * stored number gets.
 */
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.BF.Classess
{
    public static class BFConsts
    {
        public const string AuthorizationsSortOrder = "A";
        public const string ProcedurePermissionsSortOrder = "PP";

        public const int SearchMinLength = 4;
        public const int SearchMaxLength = 50;

        public const string SearchAuthorizationNo = "SearchAuthorizationNo";
        public const string SearchProcedurePermissionNo = "SearchProcedurePermissionNo";

        public enum AuthorizationKind
        {
            [Display(Name = "Stałe")] Permament,
            [Display(Name = "Terminowe")] Temporary,
            [Display(Name = "Jednorazowe")] OneTime,
        }

        public enum AuthorizationType
        {
            [Display(Name = "Bezpośrednie")] Direct,
            [Display(Name = "Pośrednie")] Indirect,
            [Display(Name = "SENT")] SENT,
            /// <summary>
            /// The explicit 255 matches no case of the type switch in GetCechy, so this value sets
            /// no type letter there.
            /// </summary>
            [Display(Name = "---")] Unimportant = 255,
        }

        public enum AuthorizationTimeStatus
        {
            [Display(Name = "Aktualne")] Active,
            [Display(Name = "Nieaktualne")] Inactive,
            [Display(Name = "Bezterminowe")] Unlimited,
        }

        public enum FirmVerificationType
        {
            [Display(Name = "Brak")] Lack,
            [Display(Name = "Pozytywna")] Positive,
            [Display(Name = "Warunkowa")] Conditional,
            [Display(Name = "Negatywna")] Negative,
            [Display(Name = "Do sprawdzenia")] ToCheck,
        }

        public enum KontrahentKind
        {
            /// <summary>
            /// Values are character codes, e.g. 'C' is 67, because GetCechy casts the first
            /// character of RODZKON to this enum.
            /// </summary>
            [Display(Name = "Firma zagraniczna")] ForeignCompany = 'C',
            [Display(Name = "Osoba fizyczna (osoba krajowa)")] DomesticPerson = 'F',
            [Display(Name = "Firma (osoba krajowa, posiadająca REGON)")] DomesticCompany = 'V',
            [Display(Name = "Osoba zagraniczna (osoba niekrajowa)")] ForeignPerson = 'Z'
        }
    }
}
