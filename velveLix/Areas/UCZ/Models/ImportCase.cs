/*
 * Maps one import record in PREAM_PRZYWOZOWA, with its Commodity rows reached through TOWARY. The
 * owning company is linked to Firm by WLASCICIEL_ID, but WLASC_SKROT and the NADAW_ columns are
 * plain text copies that the database ties to no Firm row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.UCZ.Models
{
    [Table("PREAM_PRZYWOZOWA")]
    //Ewidencja przywozowanych towarów (tabela zawiera w j.m. tylko salda dostępne!)
    public class ImportCase
    {
        [Key]
        public int ID_PREAM_PRZYWOZOWEJ { get; set; }
        public string NR_SPEC_PRZYWOZOWEJ { get; set; }
        public string NR_EWID_ZGLOSZENIA_UC { get; set; }
        public int? WLASCICIEL_ID { get; set; }
        [ForeignKey("WLASCICIEL_ID")]
        public virtual Firm WLASCICIEL { get; set; }
        public string WLASC_SKROT { get; set; }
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
        /// ImportCaseVMExtension reads view-model fields of these names as coded values. STATUS
        /// uses the pairs 2–3, 4–5 and 6–7, with odd values meaning locked. ZAMKNIETY above zero
        /// means closed, and DOREALIZACJI below zero gets the emptied label.
        /// </summary>
        public Int16? STATUS { get; set; }
        public Int16? ZAMKNIETY { get; set; }
        public int? DOREALIZACJI { get; set; }
        public string WALUTA { get; set; }
        public double? KURS { get; set; }
        public double? WAGA_NETTO { get; set; }
        public string KRAJ_WYSYLKI_EKSPORTU { get; set; }
        public string WARUNKI_DOSTAWY { get; set; }
        public virtual IList<Commodity> TOWARY { get; set; }
        public string PROCEDURACZ1 { get; set; }
        public DateTime? DATA_EWID_ZGLOSZENIA_UC { get; set; }
        public DateTime? DATA_EWID_SADU { get; set; }
    }
}
