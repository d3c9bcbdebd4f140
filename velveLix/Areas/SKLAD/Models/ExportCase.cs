/*
 * Entity Framework entity for the PREAM_WYWOZOWA table, keyed by ID_PREAM_WYWOZOWEJ, holding
 * nullable scalar columns, an optional link to an Order and a list of ExportCaseCommodity rows.
 * MapperProfile converts it to ExportCaseVM, renaming the key to Id and mapping the list element
 * by element.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("PREAM_WYWOZOWA")]
    public class ExportCase
    {
        [Key]
        public int ID_PREAM_WYWOZOWEJ { get; set; }

        public string NR_SPEC_WYWOZOWEJ { get; set; }

        public string NR_EWID_ZGLOSZENIA_UC { get; set; }

        public Nullable<DateTime> DATA_EWID_ZGLOSZENIA_UC { get; set; }

        /// <summary>
        /// Nullable foreign key for ZLECENIE; a null value leaves the case without an order.
        /// </summary>
        public Nullable<int> ID_ZLECENIA { get; set; }

        [ForeignKey("ID_ZLECENIA")]
        public virtual Order ZLECENIE { get; set; }

        public string SYMBOL { get; set; }

        public string NAZWA { get; set; }

        public Nullable<double> ILOSC { get; set; }

        public Nullable<double> MASA_NETTO { get; set; }

        public Nullable<double> MASA_BRUTTO { get; set; }

        public string NrPartii { get; set; }

        public string KODPCN { get; set; }

        public string KOD_KRAJU_POCHODZENIA { get; set; }

        public string SWIADECTWO_POCHODZENIA { get; set; }

        public string JednMiary { get; set; }

        public Nullable<double> WARTPOWIEZONATOW { get; set; }

        public string WLASC_SKROT { get; set; }

        public Nullable<int> DOREALIZACJI { get; set; }

        public string WALUTA { get; set; }

        public Nullable<double> KURS { get; set; }

        public string WARUNKI_DOSTAWY { get; set; }

        public string NR_EWID_SADU { get; set; }

        public string NADAW_SKROT { get; set; }

        public Nullable<short> STATUS { get; set; }

        public Nullable<short> ZAMKNIETY { get; set; }

        public string ODBIORCA_SKROT { get; set; }

        /// <summary>
        /// The relationship for this list is not set by an attribute on this side, so EF takes it
        /// from its conventions or model configuration; each element becomes an
        /// ExportCaseCommodityVM when mapped.
        /// </summary>
        public virtual IList<ExportCaseCommodity> TOWARY { get; set; }
    }
}
