/*
 * View model for one guarantee operation, mirroring SecurityOperation field by field with Polish
 * labels. Dates display as yyyy-MM-dd, amounts with two decimals and the rate with four. It also
 * adds a read-only SecurityOperationType derived from Typ.
 */
using System;
using System.ComponentModel.DataAnnotations;
using static velveLix.Areas.SEC.Classess.Consts;
using velveLix.ViewModels;

namespace velveLix.Areas.SEC.ViewModels
{
    public class SecurityOperationVM : ItemVM
    {
        public int IDGwarancja { get; set; }

        [Display(Name = "Typ")]
        public int Typ { get; set; }

        [Display(Name = "Rodzaj")]
        public int Rodzaj { get; set; }

        [Display(Name = "Dzień"), DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime Dzien { get; set; }
        
        [Display(Name = "Czas")]
        public TimeSpan? Czas { get; set; }

        [Display(Name = "Nr operacji")]
        public string NrOperacji { get; set; }

        [Display(Name = "Pozycja")]
        public int Pozycja { get; set; }

        [Display(Name = "Nr dokumentu")]
        public string NrDokumentu { get; set; } 

        [Display(Name = "Kwota w walucie"), DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double KwotaWWalucie { get; set; }

        [Display(Name = "Waluta")]
        public string Waluta { get; set; }

        /// <summary>
        /// Four decimals with rounding, e.g. 4.31237 displays as 4.3124.
        /// </summary>
        [Display(Name = "Kurs"), DisplayFormat(DataFormatString = "{0:0.0000}", ApplyFormatInEditMode = true)]
        public double Kurs { get; set; }

        [Display(Name = "Kwota"), DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double Kwota { get; set; }

        /// <summary>
        /// Nullable like the entity, so an operation without a stored balance shows an empty cell.
        /// </summary>
        [Display(Name = "Saldo po"), DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? SaldoPo { get; set; }
        
        /// <summary>
        /// Computed on every read by casting Typ. A Typ with no matching enum member still casts
        /// and then shows as its bare number.
        /// </summary>
        [Display(Name = "Typ operacji")]
        public SecurityOperationType SecurityOperationType
        {
            get
            {
                return (SecurityOperationType)Typ;
            }
        }
    }
}
