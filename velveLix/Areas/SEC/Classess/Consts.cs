/*
 * Lists the four security operation types, each with its Polish Display label.
 */
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SEC.Classess
{
    public static class Consts
    {
        /// <summary>
        /// Release is 0, so it is the value of an unset field.
        /// </summary>
        public enum SecurityOperationType
        {
            [Display(Name = "Zwolnienie")]
            Release = 0,

            [Display(Name = "Obciążenie")]
            Charge = 1,

            [Display(Name = "Referencyjna")]
            Reference = 2,

            [Display(Name = "Subkonto")]
            SubAccount = 3,
        }
    }
}
