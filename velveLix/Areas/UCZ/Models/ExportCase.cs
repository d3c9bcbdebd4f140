/*
 * Maps export records for Entity Framework. An ExportCase row in PREAM_WYWOZOWA belongs to one
 * Order through ID_ZLECENIA and owns its item rows in PREAM_WYW_TOWARY, and each item can point to
 * a stock Commodity by ID_TOWARU. All three foreign keys are nullable, so any of these links may
 * be absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.UCZ.Models
{
    [Table("PREAM_WYWOZOWA")]
    public class ExportCase
    {
        [Key]
        public int ID_PREAM_WYWOZOWEJ { get; set; }
        public string NR_SPEC_WYWOZOWEJ { get; set; }
        public string Nr_ewid_zgloszenia_UC { get; set; }
        public DateTime? Data_ewid_zgloszenia_UC { get; set; }
        public int? ID_ZLECENIA { get; set; }

        [ForeignKey("ID_ZLECENIA")]
        public virtual Order ZLECENIE { get; set; }

        public string SYMBOL { get; set; }
        public string NAZWA { get; set; }
        public double? ILOSC { get; set; }
        public double? MASA_NETTO { get; set; }
        public double? MASA_BRUTTO { get; set; }
        public string NrPartii { get; set; }
        public string KODPCN { get; set; }
        public string KOD_KRAJU_POCHODZENIA { get; set; }
        public string SWIADECTWO_POCHODZENIA { get; set; }
        public string JednMiary { get; set; }
        public double? WARTPOWIEZONATOW { get; set; }
        /// <summary>
        /// Holds the ExportCaseCommodity rows whose ID_PREAM_WYWOZOWEJ equals this record's key.
        /// </summary>
        public virtual IList<ExportCaseCommodity> TOWARY { get; set; }

    }
    [Table("PREAM_WYW_TOWARY")]
    public class ExportCaseCommodity
    {
        [Key]
        public int ID_PREAM_WYW_TOWARY { get; set; }
        public int? ID_PREAM_WYWOZOWEJ { get; set; }
        /// <summary>
        /// This navigation is not virtual, unlike the others, so a lazy-loading proxy will not
        /// fetch it. It is set only when included in a query or when the parent is already tracked.
        /// </summary>
        [ForeignKey("ID_PREAM_WYWOZOWEJ")]
        public ExportCase PREAM_WYWOZOWA { get; set; }
        public int? ID_TOWARU { get; set; }
        [ForeignKey("ID_TOWARU")]
        public virtual Commodity TOWAR { get; set; }
        public double? ILOSC { get; set; }
        public double? MasaNetto { get; set; }
        public string Symbol { get; set; }
        public string NAZWA_TOWARU_1 { get; set; }
        public string KODPCN { get; set; }
        public string NR_FAKTURY { get; set; }
        public string KOD_KRAJU_POCHODZENIA { get; set; }
    }
}
