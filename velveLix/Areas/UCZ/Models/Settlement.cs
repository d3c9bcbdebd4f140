/*
 * Maps settlements in ROZLICZ and their link rows in ROZLICZPRZYW. Each link row pairs one
 * settlement with one ImportCase, so a settlement can cover many imports. The link keys are
 * non-nullable ints, so every link row must name both sides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.UCZ.Models
{
    [Table("ROZLICZ")]

    public class Settlement
    {
        [Key]
        public int IDROZLICZ { get; set; }
        public string NRDOKUMENTU { get; set; }
        public string OPISROZLICZ { get; set; }
        public DateTime? DATAROZLICZ { get; set; }
        public int? POTWIERDZENIE { get; set; }
        public string KODUC { get; set; }
        public virtual IList<SettlementImportCase> RozliczPrzywozy { get; set; }

    }
    [Table("ROZLICZPRZYW")]
    public class SettlementImportCase
    {
        [Key]
        public int IDROZLICZPRZYW { get; set; }
        public int IDROZLICZ { get; set; }
        [ForeignKey("IDROZLICZ")]
        public virtual Settlement Rozliczenie { get; set; }
        public int IDPRZYW { get; set; }
        [ForeignKey("IDPRZYW")]
        public virtual ImportCase Przywoz { get; set; }
    }
}
