/*
 * Entity mapped to the GwGwarancja table: one guarantee with its number, description, validity
 * dates and currency.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SEC.Models
{
    [Table("GwGwarancja")]
    public class Security
    {
        [Key]
        public int Id { get; set; }

        public string Numer { get; set; }

        public string Opis { get; set; }

        public DateTime DataOd { get; set; }

        /// <summary>
        /// Nullable, so a guarantee may have no end date stored.
        /// </summary>
        public DateTime? DataDo { get; set; }

        /// <summary>
        /// Loaded only where a query includes it. The foreign key IDGwarancja sits on the
        /// free-amount row, not here.
        /// </summary>
        public SecurityAmountLeft KwotaWolna { get; set; }

        public string Waluta { get; set; }

        public System.Collections.Generic.IList<SecurityOperation> SecurityOperations { get; set; }

    }
}
