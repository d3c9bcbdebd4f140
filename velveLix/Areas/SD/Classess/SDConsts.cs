/*
 * Holds the SD search key and length bounds, plus two document enums whose Display names give the
 * Polish label shown for each value.
 */
using velveLix.Areas.SD.Classess;
using velveLix.Classess;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SD.Classess
{
    public static class SDConsts
    {
        public const string SearchCechyTekstowo = "SearchCechyTekstowo";
        /// <summary>
        /// Search text must be at least 1 and at most 50 characters; the type search allows up to
        /// 200.
        /// </summary>
        public const int SearchMinLength = 1;
        public const int SearchMaxLength = 50;
        public const int SearchTypMaxLength = 200;
        /// <summary>
        /// Unknown is 0 in both enums, so an unset field of either type reads as Unknown.
        /// </summary>
        public enum DocumentState
        {
            [Display(Name = "Nieznany")]
            Unknown = 0,
            [Display(Name = "Poprawny")]
            Correct = 1,
            [Display(Name = "Do weryfikacji")]
            ForVerification = 2,
            [Display(Name = "Z błędami")]
            WithErrors = 3
        }
        public enum DocumentStatus
        {
            [Display(Name = "Nieznany")]
            Unknown = 0,
            [Display(Name = "W przygotowaniu")]
            ToBePrepared = 1,
            [Display(Name = "Aktualny")]
            Current = 2,
            [Display(Name = "Zablokowany")]
            Blocked = 3,
        }
    }
}
