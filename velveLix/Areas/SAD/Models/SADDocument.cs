/*
 * Maps one row of the SADUE table, with nullable columns for a declaration's header values. Its
 * sets are loaded as a child collection, and the row's text dump of the declaration is kept as one
 * string. SADDocumentService filters these rows, maps them to view models and parses the dump for
 * the card.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SAD.Models
{
    /// <summary>
    /// A customs declaration (SAD). Columns are named as the view model reads them; DANE holds the
    /// whole declaration as an "object TSADUE ... end" text dump read by DaneReader.
    /// </summary>
    [Table("SADUE")]
    public class SADDocument
    {
        [Key]
        public int IDSADUE { get; set; }
        public string TYPSADU { get; set; }
        public string PODTYPSADU { get; set; }
        public string PROCEDURA { get; set; }
        public short? ILEPOZYCJI { get; set; }
        public short? ILEFAKTUR { get; set; }
        /// <summary>
        /// NADAWCA, ODBIORCA and ZLECENIODAWCASKROT are matched in the list by upper-cased
        /// substring search.
        /// </summary>
        public string NADAWCA { get; set; }
        public string ODBIORCA { get; set; }
        public double? OGOLNAWARTOSC { get; set; }
        public string WALUTASADU { get; set; }
        public DateTime? DATASADU { get; set; }
        /// <summary>
        /// The date-range search filters on this column.
        /// </summary>
        public DateTime? DATAZGLOSZENIA { get; set; }
        public DateTime? DATADECYZJIUC { get; set; }
        public string CRN { get; set; }
        public double? SUMAAKC { get; set; }
        public double? SUMACLA { get; set; }
        public string GLOWNYZOBOWIAZANY { get; set; }
        public string KOMENTARZ { get; set; }
        public string KOMENTARZ2 { get; set; }
        public string KRAJPRZEZNACZ { get; set; }
        public string KRAJPOCHODZENIA { get; set; }
        public string LOKALIZACJATOWARU { get; set; }
        public double? MASABRUTTO { get; set; }
        public double? MASANETTO { get; set; }
        public double? SUMANALCEL { get; set; }
        public string NRAKT { get; set; }
        public short? RODZAJSADU { get; set; }
        public string DokumPoprz { get; set; }
        public string P50GlownyZobTIN { get; set; }
        public string UCWYPROWADZ { get; set; }
        public string UCZGLOSZENIA { get; set; }
        public double? SUMAWARTSTAT { get; set; }
        public string WARDOSTAWY { get; set; }
        public short? StanZabezpAIS { get; set; }
        public double? SUMAVAT { get; set; }
        public string ZGLASZAJACY { get; set; }
        /// <summary>
        /// Compared against the user's customer filters, so only declarations whose value is in
        /// that list are shown when the list is not empty.
        /// </summary>
        public string ZLECENIODAWCASKROT { get; set; }
        public bool? ZABLOKOWANY { get; set; }
        public short? ROZESLIE09 { get; set; }
        public short? ROZESLIE29 { get; set; }
        public short? IE509 { get; set; }
        public short? IE529 { get; set; }
        public short? IE599 { get; set; }
        /// <summary>
        /// Searched as plain text for KodCN entries and converted to JSON for the card; a null
        /// value skips the parsing.
        /// </summary>
        public string DANE { get; set; }

        /// <summary>
        /// On a collection navigation, the attribute names the foreign key property on SADSet,
        /// IDMSADUE, which refers to IDSADUE.
        /// </summary>
        [ForeignKey("IDMSADUE")]
        public IList<SADSet> SADSets { get; set; }
    }
}
