/*
 * Holds one stock line of imported goods for an export listing, with Display and DisplayFormat
 * metadata for its columns and read-only properties derived from the stored figures.
 * ILOSC_POCZATKOWA is the shared divisor: per-unit value and net and gross mass are stored totals
 * divided by it, and current figures multiply a per-unit value by AKTUALNY_STAN. NaleznoscZabezp
 * sums duty, market-protection, excise and VAT amounts, lets the SPRAWY.ZABEZP_TOWARY flags pick
 * the excise and VAT parts, and scales the total by current over initial quantity. Nothing is
 * cached, so derived values follow later changes to their inputs.
 */
using velveLix.ViewModels;
using System;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ExceededDateExportVM : ItemVM
    {

        [Display(Name = "Id towaru")]
        public int ID_TOWARU { get; set; }
        [Display(Name = "Nr ewidencji zgłoszenia")]
        public string NREWIDZGLOSZENIAUCSP { get; set; }
        [Display(Name = "Data ewiencji zgłoszenia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? DATAEWIDZGLOSZENIAUCSP { get; set; }
        [Display(Name = "Nr towaru")]
        public int? NRTOWARU { get; set; }
        [Display(Name = "Nazwa towaru")]
        public string NAZWA_TOWARU { get; set; }
        /// <summary>
        /// Same display label as NAZWA_TOWARU, so a generated header shows both columns under one
        /// name.
        /// </summary>
        [Display(Name = "Nazwa towaru")]
        public string NAZWA_TOWARU_1 { get; set; }
        [Display(Name = "Nazwa towaru 2")]
        public string NAZWA_TOWARU_2 { get; set; }
        [Display(Name = "Symbol")]
        public string SYMBOL { get; set; }

        public int? NR_PREAM_PRZYWOZOWEJ { get; set; }
        public ImportCaseVM PREAM_PRZYWOZOWA { get; set; }
        /// <summary>
        /// Null here, or a null ZABEZP_TOWARY inside it, makes NaleznoscZabezp add every excise and
        /// VAT amount in full.
        /// </summary>
        public GuarranteCaseVM SPRAWY { get; set; }
        /// <summary>
        /// Divisor for every per-unit property below; null or 0 makes those return null and makes
        /// NaleznoscZabezp return 0.
        /// </summary>
        [Display(Name = "Ilość początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? ILOSC_POCZATKOWA { get; set; }
        /// <summary>
        /// Multiplied into WartoscAktualna and MasaNettoAktualna, and divided by ILOSC_POCZATKOWA
        /// to give the scale used in NaleznoscZabezp.
        /// </summary>
        [Display(Name = "Aktualny stan")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? AKTUALNY_STAN { get; set; }
        [Display(Name = "Wolne")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? WOLNE { get; set; }

        [Display(Name = "Partia")]
        public string PARTIA { get; set; }

        /// <summary>
        /// Total value that WARTOSCJEDNOSTKOWA divides by the initial quantity; a null here counts
        /// as 0 there instead of giving null.
        /// </summary>
        [Display(Name = "Wartość")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WARTOSC_OGOLNA_WALUTA { get; set; }

        /// <summary>
        /// Without ApplyFormatInEditMode, the five-decimal format applies to display output only
        /// and editors show the raw value.
        /// </summary>
        [Display(Name = "Masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? MASA_NETTO { get; set; }
        [Display(Name = "Masa brutto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? MASA_BRUTTO { get; set; }
        [Display(Name = "Kod CN")]
        public string KODPCN { get; set; }
        [Display(Name = "Nr faktury przyjęcia")]
        public string NR_FAKTURY_PRZYJECIA { get; set; }
        [Display(Name = "Data faktury")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? DATAFAKTURY { get; set; }

        [Display(Name = "Nr Pozwolenia")]
        public int? NR_POZWOLENIA { get; set; }
        public PermissionVM POZWOLENIE { get; set; }

        [Display(Name = "Kraj pochodzenia")]
        public string KOD_KRAJU_POCHODZENIA { get; set; }
        [Display(Name = "Preferencje")]
        public string PREFERENCJE_CELNE { get; set; }

        [Display(Name = "Pozycja na SAD")]
        public short? POZYCJA_NA_SADZIE { get; set; }

        [Display(Name = "Termin wywozu")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? TERMINWYWOZU { get; set; }

        [Display(Name = "Nr serii")]
        public string SERIA_NUMER { get; set; }
        [Display(Name = "Data ważności")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? SERIA_DATA_WAZNOSCI { get; set; }

        [Display(Name = "Rodzaj opakowań")]
        public string RODZOPAK { get; set; }
        [Display(Name = "Znaki opakowań")]
        public string ZNAKIOPAK { get; set; }
        [Display(Name = "Proc. poprz.")]
        public string PROCEDURACZ2 { get; set; }
        [Display(Name = "Warunki dostawy")]
        public string WARUNKIDOSTAWYSP { get; set; }
        [Display(Name = "Waluta")]
        public string WALUTASP { get; set; }

        [Display(Name = "Jedn. miary")]
        public string JEDNOSTKA_MIARY { get; set; }
        /// <summary>
        /// The amounts from here to OCHRONARYNKU are summed by NaleznoscZabezp with null counted as
        /// 0.
        /// </summary>
        [Display(Name = "Kwota VAT")]
        public double? KWOTA_VAT { get; set; }
        [Display(Name = "Kwota Cła")]
        public double? KWOTA_CLA { get; set; }
        [Display(Name = "Kwota akcyzy")]
        public double? KWOTA_AKCYZY { get; set; }
        [Display(Name = "Kwota akcyzy opak.")]
        public double? KWOTA_AKCYZY_OPAK { get; set; }
        [Display(Name = "Ochrona rynku")]
        public double? OCHRONARYNKU { get; set; }
        [Display(Name = "Liczba opakowań")]
        public int? LICZBA_OPAKOWAN { get; set; }
        [Display(Name = "Liczba jedn. na opak.")]
        public int? LICZBA_JEDN_NA_OPAK { get; set; }

        [Display(Name = "Ilość uzupełniająca")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? ILOSC_UZUPELNIAJACA { get; set; }
        [Display(Name = "Jedn. uzupełniająca")]
        public string JEDNOSTKA_UZUPELNIAJACA { get; set; }
        [Display(Name = "Do przywiezienia")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? DOPRZYWIEZIENIA { get; set; }
        [Display(Name = "Oclone")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? OCLONE { get; set; }
        [Display(Name = "Ubytki")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? UBYTKI { get; set; }
        [Display(Name = "Nr poz. na fakturze")]
        public int? NR_POZ_NA_FAKTURZE { get; set; }
        [Display(Name = "Podpozycja na SAD")]
        public int? PODPOZYCJA_NA_SADZIE { get; set; }
        [Display(Name = "Nr kontenera")]
        public string NR_KONTENERA { get; set; }
        [Display(Name = "Lokalizacja")]
        public string LOKALIZACJA { get; set; }

        [Display(Name = "Należność")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double NaleznoscZabezp
        {
            get
            {
                // Duty and market protection are added unconditionally, whatever the guarantee
                // flags say.
                var razem = KWOTA_CLA.GetValueOrDefault() + OCHRONARYNKU.GetValueOrDefault();
                if (SPRAWY?.ZABEZP_TOWARY == null)
                    razem += KWOTA_AKCYZY.GetValueOrDefault() + KWOTA_AKCYZY_OPAK.GetValueOrDefault() + KWOTA_VAT.GetValueOrDefault();
                else
                {
                    // Excise and packaging excise are added only when BezAkcyzy is non-zero, with
                    // null and 0 both leaving them out; the next line applies the same rule to VAT
                    // through BezVAT.
                    razem += SPRAWY.ZABEZP_TOWARY.BezAkcyzy.GetValueOrDefault() == 0 ? 0 : KWOTA_AKCYZY.GetValueOrDefault() + KWOTA_AKCYZY_OPAK.GetValueOrDefault();
                    razem += SPRAWY.ZABEZP_TOWARY.BezVAT.GetValueOrDefault() == 0 ? 0 : KWOTA_VAT.GetValueOrDefault();
                }
                // ile serves only as a zero test: it is 0 when the initial quantity is null or 0
                // or the summed amount is 0, and then 0 is returned without dividing.
                var ile = ILOSC_POCZATKOWA.GetValueOrDefault() * razem;
                // Example: duty 10, VAT 20 and excise 5 with no guarantee data give 35; initial
                // 100 and current 40 give 40 / 100 * 35 = 14. A null current stock gives 0.
                return ile != 0 ? AKTUALNY_STAN.GetValueOrDefault() / ILOSC_POCZATKOWA.GetValueOrDefault() * razem : 0;
            }
        }

        [Display(Name = "Wartość jednostkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WARTOSCJEDNOSTKOWA
        {
            get
            {
                // Example: value 250 over initial quantity 100 gives 2.5. A null value with a
                // valid quantity gives 0, not null.
                return (ILOSC_POCZATKOWA != null && ILOSC_POCZATKOWA != 0) ? WARTOSC_OGOLNA_WALUTA.GetValueOrDefault() / ILOSC_POCZATKOWA.Value : null;
            }
        }

        [Display(Name = "Wartość aktualna")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WartoscAktualna
        {
            get
            {
                // Example: 2.5 * 40 = 100; null if either side is null.
                return (WARTOSCJEDNOSTKOWA != null && AKTUALNY_STAN != null) ? WARTOSCJEDNOSTKOWA.GetValueOrDefault() * AKTUALNY_STAN.GetValueOrDefault() : null;
            }
        }

        [Display(Name = "Jedn. masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? NettoJednost
        {
            get
            {
                // Unlike WARTOSCJEDNOSTKOWA, a null net mass gives null rather than 0. Example:
                // 12.5 over 100 units gives 0.125.
                return (MASA_NETTO != null && ILOSC_POCZATKOWA != null && ILOSC_POCZATKOWA != 0) ? MASA_NETTO.GetValueOrDefault() / ILOSC_POCZATKOWA.Value : null;
            }
        }

        [Display(Name = "Masa netto aktualna")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? MasaNettoAktualna
        {
            get
            {
                // Example: 0.125 * 40 = 5; null if either side is null.
                return (NettoJednost != null && AKTUALNY_STAN != null) ? NettoJednost.GetValueOrDefault() * AKTUALNY_STAN.GetValueOrDefault() : null;
            }
        }

        [Display(Name = "Jedn. masa brutto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? BruttoJednost
        {
            get
            {
                // Same rule as NettoJednost, applied to the gross mass.
                return (MASA_BRUTTO != null && ILOSC_POCZATKOWA != null && ILOSC_POCZATKOWA != 0) ? MASA_BRUTTO.GetValueOrDefault() / ILOSC_POCZATKOWA.Value : null;
            }
        }


    }
}
