/*
 * Entity for GwOperacja: one operation posted against a guarantee and linked by IDGwarancja. It
 * carries the amount in its own currency, the exchange rate and the resulting amount.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SEC.Models
{
    [Table("GwOperacja")]
    public class SecurityOperation
    {
        [Key]
        public int Id { get; set; }

        public int IDGwarancja { get; set; }

        [ForeignKey("IDGwarancja")]
        public Security Security { get; set; }

        /// <summary>
        /// SecurityOperationVM exposes this as SecurityOperationType through a plain cast.
        /// </summary>
        public int Typ { get; set; }

        public int Rodzaj { get; set; }

        public DateTime Dzien { get; set; }
        
        public TimeSpan? Czas { get; set; }

        public string NrOperacji { get; set; }

        public int Pozycja { get; set; }

        public string NrDokumentu { get; set; } 

        public double KwotaWWalucie { get; set; }

        public string Waluta { get; set; }

        public double Kurs { get; set; }

        public double Kwota { get; set; }

        /// <summary>
        /// Nullable, so an operation row may carry no balance-after value.
        /// </summary>
        public double? SaldoPo { get; set; }

    }
}
