/*
 * Maps PREAM_PRZYWOZOWA rows. Each row is one import case with its owner firm, a copied set of
 * sender columns, registration numbers and date, currency and rate, and nullable status codes. Its
 * Commodity rows are held in TOWARY.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("PREAM_PRZYWOZOWA")]
    public class ImportCase
    {
        [Key]
        public int ID_PREAM_PRZYWOZOWEJ { get; set; }
        public string NR_SPEC_PRZYWOZOWEJ { get; set; }
        public string NR_EWID_ZGLOSZENIA_UC { get; set; }
        public int? WLASCICIEL_ID { get; set; }
        /// <summary>
        /// WLASCICIEL_ID is nullable, so a case can exist without a Firm. WLASC_SKROT is stored
        /// beside it as plain text.
        /// </summary>
        [ForeignKey("WLASCICIEL_ID")]
        public virtual Firm WLASCICIEL { get; set; }
        public string WLASC_SKROT { get; set; }
        /// <summary>
        /// The NADAW_ columns repeat Firm's field set as text on the case itself rather than
        /// through a foreign key.
        /// </summary>
        public string NADAW_SKROT { get; set; }
        public string NADAW_NAZWA { get; set; }
        public string NADAW_OPIS1 { get; set; }
        public string NADAW_OPIS2 { get; set; }
        public string NADAW_REGON { get; set; }
        public string NADAW_NIP { get; set; }
        public string NADAW_TIN { get; set; }
        public string NADAW_KRAJ { get; set; }
        public string NADAW_KOD { get; set; }
        public string NADAW_MIEJSCOWOSC { get; set; }
        public string NADAW_ULICA { get; set; }
        public string NR_EWID_SADU { get; set; }
        /// <summary>
        /// STATUS and ZAMKNIETY are nullable shorts and DOREALIZACJI a nullable int, so each can be
        /// absent in the database.
        /// </summary>
        public short? STATUS { get; set; }
        public short? ZAMKNIETY { get; set; }
        public int? DOREALIZACJI { get; set; }
        public string WALUTA { get; set; }
        public double? KURS { get; set; }
        public double? WAGA_NETTO { get; set; }
        public string KRAJ_WYSYLKI_EKSPORTU { get; set; }
        public string WARUNKI_DOSTAWY { get; set; }
        public virtual IList<Commodity> TOWARY { get; set; }
        public string PROCEDURACZ1 { get; set; }
        public DateTime? DATA_EWID_ZGLOSZENIA_UC { get; set; }
    }
}
