/*
 * Maps two stock tables for Entity Framework: TOWARY, with one row per commodity holding its
 * customs, invoice, value and mass data, and STAN_WG_DATY, with a per-commodity quantity pair.
 * Commodity links to its import record, its case and its permit through nullable foreign keys, so
 * each of those navigations can be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace velveLix.Areas.UCZ.Models
{
    [Table("TOWARY")]
    // Aktualne bilanse (ewidencja towarów na magazynie) - tabela zawiera sumaryczne stany.
    public class Commodity
    {
        [Key]
        public int ID_TOWARU { get; set; }
        public string NREWIDZGLOSZENIAUCSP { get; set; }
        public DateTime? DATAEWIDZGLOSZENIAUCSP { get; set; }
        public int? NRTOWARU { get; set; }
        public string NAZWA_TOWARU_1 { get; set; }
        public string NAZWA_TOWARU_2 { get; set; }
        public string SYMBOL { get; set; }
        public int? NR_PREAM_PRZYWOZOWEJ { get; set; }
        /// <summary>
        /// The one NR_PREAM_PRZYWOZOWEJ column drives both this navigation and SPRAWY below. It is
        /// matched against ID_PREAM_PRZYWOZOWEJ for the import record and against ID_SPRAWY for the
        /// case.
        /// </summary>
        [ForeignKey("NR_PREAM_PRZYWOZOWEJ")]
        public virtual ImportCase PREAM_PRZYWOZOWA { get; set; }
        [ForeignKey("NR_PREAM_PRZYWOZOWEJ")]
        public virtual GuarranteCase SPRAWY { get; set; }
        public double? ILOSC_POCZATKOWA { get; set; }
        public double? AKTUALNY_STAN { get; set; }
        public double? WOLNE { get; set; }
        public string PARTIA { get; set; }
        public double? WARTOSC_OGOLNA_WALUTA { get; set; }
        public double? MASA_NETTO { get; set; }
        public double? MASA_BRUTTO { get; set; }
        public string KODPCN { get; set; }
        public string NR_FAKTURY_PRZYJECIA { get; set; }
        public int? NR_POZWOLENIA { get; set; }
        /// <summary>
        /// Joins the int NR_POZWOLENIA to Permission's key ID_POZWOLENIA, not to Permission's
        /// string NR_POZWOLENIA.
        /// </summary>
        [ForeignKey("NR_POZWOLENIA")]
        public virtual Permission POZWOLENIE { get; set; }
        public string KOD_KRAJU_POCHODZENIA { get; set; }
        public DateTime? DATAFAKTURY { get; set; }
        public string PREFERENCJE_CELNE { get; set; }
        public Int16? POZYCJA_NA_SADZIE { get; set; }
        public DateTime? TERMINWYWOZU { get; set; }
        public string SERIA_NUMER { get; set; }
        public DateTime? SERIA_DATA_WAZNOSCI { get; set; }
        public string RODZOPAK { get; set; }
        public string ZNAKIOPAK { get; set; }
        public string PROCEDURACZ2 { get; set; }
        public string WARUNKIDOSTAWYSP { get; set; }
        public string WALUTASP { get; set; }
        public string JEDNOSTKA_MIARY { get; set; }
        public double? KWOTA_VAT { get; set; }
        public double? KWOTA_CLA { get; set; }
        public double? KWOTA_AKCYZY { get; set; }
        public double? KWOTA_AKCYZY_OPAK { get; set; }
        public double? OCHRONARYNKU { get; set; }
        public int? LICZBA_OPAKOWAN { get; set; }
        public int? LICZBA_JEDN_NA_OPAK { get; set; }
        public double? ILOSC_UZUPELNIAJACA { get; set; }
        public string JEDNOSTKA_UZUPELNIAJACA { get; set; }
        public double? DOPRZYWIEZIENIA { get; set; }
        public double? OCLONE { get; set; }
        public double? UBYTKI { get; set; }
        public int? NR_POZ_NA_FAKTURZE { get; set; }
        public int? PODPOZYCJA_NA_SADZIE { get; set; }
        public string NR_KONTENERA { get; set; }
        public string LOKALIZACJA { get; set; }
    }
    /// <summary>
    /// The key is also the foreign key to Commodity, so each commodity has at most one row here.
    /// Quantities are decimal while Commodity uses double, so mixing the two needs a conversion.
    /// </summary>
    [Table("STAN_WG_DATY")]
    public class DataOfDay
    {
        [Key]
        public int ID_TOWARU { get; set; }
        [ForeignKey("ID_TOWARU")]
        public virtual Commodity Towar { get; set; }
        public decimal ILOSC_POCZ { get; set; }
        public decimal WYDANO { get; set; }
        /// <summary>
        /// Not stored in the table; it holds only a value set in memory, which is lost when the row
        /// is loaded again.
        /// </summary>
        [NotMapped]
        public int RodzajGrupowania { get; set; }
    }
}
