/*
 * Maps the ZLECENIA order table. Each order owns the export records in PREAM_WYWOZOWA whose
 * ID_ZLECENIA equals its key, and the virtual list lets them load lazily.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.UCZ.Models
{
    [Table("ZLECENIA")]
    //tabela z danymi wyniesionymi z wniosku SAD (DAWKA Danych Ogólnych) i zgłoszenia celnego (DAWKA Danych Uproszczonych)
    public class Order
    {
        [Key]
        public int ID_ZLECENIA { get; set; }
        public string NR_EWID_ZGLOSZENIA_UC { get; set; }
        /// <summary>
        /// Holds the owner as text, not as a key into Firm as ImportCase does.
        /// </summary>
        public string WLASCICIEL { get; set; }
        public string ODBIORCA { get; set; }
        public string NRZLECENIA { get; set; }
        public string PROCEDURA { get; set; }
        public DateTime? DATA_EWID_ZGLOSZENIA_UC { get; set; }
        public Int16? Typ_Zlecenia { get; set; }
        public Int16? Zamkniety { get; set; }
        public Int16? Status { get; set; }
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
        /// The inverse side of ExportCase.ZLECENIE; both navigations rest on
        /// ExportCase.ID_ZLECENIA.
        /// </summary>
        public virtual IList<ExportCase> PREAM_WYWOZOWA { get; set; }

    }
}
