/*
 * Maps ZLECENIA rows. Each row is an order with registration and invoice numbers, dates, currency
 * and rate, and the nullable Typ_Zlecenia, Zamkniety and Status codes. Its ExportCase rows are
 * held in PREAM_WYWOZOWA.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("ZLECENIA")]
    public class Order
    {
        [Key]
        public int ID_ZLECENIA { get; set; }
        public string NR_EWID_ZGLOSZENIA_UC { get; set; }
        /// <summary>
        /// WLASCICIEL and ODBIORCA are plain strings here, unlike ImportCase, which links
        /// WLASCICIEL to a Firm.
        /// </summary>
        public string WLASCICIEL { get; set; }
        public string ODBIORCA { get; set; }
        public string NRZLECENIA { get; set; }
        public string PROCEDURA { get; set; }
        public DateTime? DATA_EWID_ZGLOSZENIA_UC { get; set; }
        public short? Typ_Zlecenia { get; set; }
        public short? Zamkniety { get; set; }
        public short? Status { get; set; }
        public string KodKrajuWys { get; set; }
        public string Waluta { get; set; }
        public double? Kurs { get; set; }
        public string Procedura { get; set; }
        public string NrFakturyZewn { get; set; }
        public string Nr_Potw_Wyw { get; set; }
        public DateTime? Data_Potw_Wyw { get; set; }
        public string Nr_Ewid_SADU { get; set; }
        public string NumerDodatkowy1 { get; set; }
        public string NR_TABELI_WALUT { get; set; }
        /// <summary>
        /// Marked virtual, so EF Core can lazy-load it when lazy-loading proxies are enabled.
        /// </summary>
        public virtual IList<ExportCase> PREAM_WYWOZOWA { get; set; }
    }
}
