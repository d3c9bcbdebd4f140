/*
 * Entity Framework entity for the TOWARY table, one row per ID_TOWARU key, made of mostly nullable
 * scalar columns plus three navigation properties resolved through foreign-key columns on the same
 * row. MapperProfile turns it into CommodityVM and ImportCaseByCommodityPositionVM, joining its
 * two name columns into one NAZWA_TOWARU value.
 */
using System;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("TOWARY")]
    public class Commodity
    {
        /// <summary>
        /// Primary key; every map in MapperProfile that starts from Commodity copies it to the view
        /// model's Id.
        /// </summary>
        [Key]
        public int ID_TOWARU { get; set; }

        public string NREWIDZGLOSZENIAUCSP { get; set; }

        public Nullable<DateTime> DATAEWIDZGLOSZENIAUCSP { get; set; }

        public Nullable<int> NRTOWARU { get; set; }

        /// <summary>
        /// The mapper passes this and NAZWA_TOWARU_2, with ", ", to the JoinWithSeparator extension
        /// to build NAZWA_TOWARU; null or empty parts are handled there.
        /// </summary>
        public string NAZWA_TOWARU_1 { get; set; }

        public string NAZWA_TOWARU_2 { get; set; }

        public string SYMBOL { get; set; }

        /// <summary>
        /// Nullable foreign key; when it is null, neither PREAM_PRZYWOZOWA nor SPRAWY has a row to
        /// load.
        /// </summary>
        public Nullable<int> NR_PREAM_PRZYWOZOWEJ { get; set; }

        [ForeignKey("NR_PREAM_PRZYWOZOWEJ")]
        public virtual ImportCase PREAM_PRZYWOZOWA { get; set; }

        /// <summary>
        /// Uses the same NR_PREAM_PRZYWOZOWEJ column as PREAM_PRZYWOZOWA, so both navigations are
        /// looked up by one value, each in its own entity's key.
        /// </summary>
        [ForeignKey("NR_PREAM_PRZYWOZOWEJ")]
        public virtual GuarranteCase SPRAWY { get; set; }

        public Nullable<double> ILOSC_POCZATKOWA { get; set; }

        public Nullable<double> AKTUALNY_STAN { get; set; }

        public Nullable<double> WOLNE { get; set; }

        public string PARTIA { get; set; }

        public Nullable<double> WARTOSC_OGOLNA_WALUTA { get; set; }

        /// <summary>
        /// ImportCaseByCommodityPositionVM receives this value under the name
        /// Masa_netto_poczatkowa.
        /// </summary>
        public Nullable<double> MASA_NETTO { get; set; }

        public Nullable<double> MASA_BRUTTO { get; set; }

        public string KODPCN { get; set; }

        public string NR_FAKTURY_PRZYJECIA { get; set; }

        /// <summary>
        /// Foreign key for POZWOLENIE; null leaves that navigation empty.
        /// </summary>
        public Nullable<int> NR_POZWOLENIA { get; set; }

        [ForeignKey("NR_POZWOLENIA")]
        public virtual Permission POZWOLENIE { get; set; }

        public string KOD_KRAJU_POCHODZENIA { get; set; }

        public Nullable<DateTime> DATAFAKTURY { get; set; }

        public string PREFERENCJE_CELNE { get; set; }

        /// <summary>
        /// ImportCaseByCommodityVM lists an import case's goods sorted by this column and then by
        /// ID_TOWARU.
        /// </summary>
        public Nullable<short> POZYCJA_NA_SADZIE { get; set; }

        public Nullable<DateTime> TERMINWYWOZU { get; set; }

        public string SERIA_NUMER { get; set; }

        public Nullable<DateTime> SERIA_DATA_WAZNOSCI { get; set; }

        public string RODZOPAK { get; set; }

        public string ZNAKIOPAK { get; set; }

        public string PROCEDURACZ2 { get; set; }

        public string WARUNKIDOSTAWYSP { get; set; }

        public string WALUTASP { get; set; }

        public string JEDNOSTKA_MIARY { get; set; }

        public Nullable<double> KWOTA_VAT { get; set; }

        public Nullable<double> KWOTA_CLA { get; set; }

        public Nullable<double> KWOTA_AKCYZY { get; set; }

        public Nullable<double> KWOTA_AKCYZY_OPAK { get; set; }

        public Nullable<double> OCHRONARYNKU { get; set; }

        public Nullable<int> LICZBA_OPAKOWAN { get; set; }

        public Nullable<int> LICZBA_JEDN_NA_OPAK { get; set; }

        public Nullable<double> ILOSC_UZUPELNIAJACA { get; set; }

        public string JEDNOSTKA_UZUPELNIAJACA { get; set; }

        public Nullable<double> DOPRZYWIEZIENIA { get; set; }

        public Nullable<double> OCLONE { get; set; }

        public Nullable<double> UBYTKI { get; set; }

        public Nullable<int> NR_POZ_NA_FAKTURZE { get; set; }

        public Nullable<int> PODPOZYCJA_NA_SADZIE { get; set; }

        public string NR_KONTENERA { get; set; }

        public string LOKALIZACJA { get; set; }
    }
}
