/*
 * Holds one commodity record for display and editing: stored fields carry display labels and
 * format strings, and the read-only properties at the end compute values from them on every read.
 * Most of those computed values divide by ILOSC_POCZATKOWA, so a null or zero initial quantity
 * turns them into null, while NaleznoscZabezp returns 0 in that case. WartoscAktualna reads
 * WARTOSCJEDNOSTKOWA and MasaNettoAktualna reads NettoJednost, so changing a per-unit formula also
 * changes the current figure built on it. NaleznoscZabezp adds up the duty amounts, includes or
 * leaves out excise and VAT according to the flags under SPRAWY, and scales the total by current
 * stock over initial quantity.
 */
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class CommodityVM : ItemVM
    {
        [Display(Name = "Id towaru")]
        public int ID_TOWARU { get; set; }

        [Display(Name = "Nr ewidencji zgłoszenia")]
        public string NREWIDZGLOSZENIAUCSP { get; set; }

        /// <summary>
        /// ApplyFormatInEditMode makes edit fields show the yyyy-MM-dd form as well, not only
        /// read-only display.
        /// </summary>
        [Display(Name = "Data ewiencji zgłoszenia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? DATAEWIDZGLOSZENIAUCSP { get; set; }

        [Display(Name = "Nr towaru")]
        public int? NRTOWARU { get; set; }

        [Display(Name = "Nazwa towaru")]
        public string NAZWA_TOWARU { get; set; }

        [Display(Name = "Nazwa towaru")]
        public string NAZWA_TOWARU_1 { get; set; }

        [Display(Name = "Nazwa towaru 2")]
        public string NAZWA_TOWARU_2 { get; set; }

        [Display(Name = "Symbol")]
        public string SYMBOL { get; set; }

        /// <summary>
        /// Nothing in this class keeps this number in step with the PREAM_PRZYWOZOWA object below;
        /// each is set separately.
        /// </summary>
        public int? NR_PREAM_PRZYWOZOWEJ { get; set; }

        public ImportCaseVM PREAM_PRZYWOZOWA { get; set; }

        /// <summary>
        /// NaleznoscZabezp reads ZABEZP_TOWARY from here; when this or ZABEZP_TOWARY is null,
        /// excise and VAT are always counted.
        /// </summary>
        public GuarranteCaseVM SPRAWY { get; set; }

        /// <summary>
        /// Divisor for every per-unit and prorated property below; null or 0 disables them.
        /// </summary>
        [Display(Name = "Ilość początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? ILOSC_POCZATKOWA { get; set; }

        [Display(Name = "Aktualny stan")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? AKTUALNY_STAN { get; set; }

        [Display(Name = "Wolne")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? WOLNE { get; set; }

        [Display(Name = "Partia")]
        public string PARTIA { get; set; }

        [Display(Name = "Wartość")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WARTOSC_OGOLNA_WALUTA { get; set; }

        /// <summary>
        /// This format has no ApplyFormatInEditMode, so edit fields show the unformatted number.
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
        /// The tax and duty amounts are nullable; NaleznoscZabezp counts a null as 0.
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

        // Sprawy zabezpieczone - lista towarów
        [Display(Name = "Należność")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double NaleznoscZabezp
        {
            get
            {
                // Duty and market protection are counted in every case; only excise and VAT depend
                // on the flags.
                double razem = (KWOTA_CLA ?? 0) + (OCHRONARYNKU ?? 0);
                if (SPRAWY == null || SPRAWY.ZABEZP_TOWARY == null)
                {
                    // With no flag object there is nothing to exclude, so both excise amounts and
                    // VAT are added.
                    razem = razem + (KWOTA_AKCYZY ?? 0) + (KWOTA_AKCYZY_OPAK ?? 0) + (KWOTA_VAT ?? 0);
                }
                else
                {
                    // A null or 0 BezAkcyzy leaves out both excise amounts; any other value adds
                    // them.
                    razem = razem + (SPRAWY.ZABEZP_TOWARY.BezAkcyzy.GetValueOrDefault() == 0 ? 0 : (KWOTA_AKCYZY ?? 0) + (KWOTA_AKCYZY_OPAK ?? 0));
                    // Same rule for VAT: a null or 0 BezVAT leaves KWOTA_VAT out.
                    razem = razem + (SPRAWY.ZABEZP_TOWARY.BezVAT.GetValueOrDefault() == 0 ? 0 : (KWOTA_VAT ?? 0));
                }
                // The product is non-zero only when both the initial quantity and the sum are
                // non-zero, so this check also keeps the division below from dividing by zero.
                double ile = (ILOSC_POCZATKOWA ?? 0) * razem;
                if (ile != 0)
                {
                    // Prorates the sum by the share of stock still held: initial 10, current 4,
                    // sum 250 gives 4 / 10 × 250 = 100. A null current stock gives 0.
                    return (AKTUALNY_STAN ?? 0) / (ILOSC_POCZATKOWA ?? 0) * razem;
                }
                else
                {
                    // Returns 0 rather than null, unlike the per-unit properties below.
                    return 0;
                }
            }
        }

        [Display(Name = "Wartość jednostkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WARTOSCJEDNOSTKOWA
        {
            get
            {
                // Both a missing and a zero initial quantity give null rather than a division by
                // zero.
                if (ILOSC_POCZATKOWA != null && ILOSC_POCZATKOWA != 0)
                {
                    // Value 500 over quantity 20 gives 25; a null total value counts as 0, so the
                    // result is 0 rather than null.
                    return (WARTOSC_OGOLNA_WALUTA ?? 0) / ILOSC_POCZATKOWA;
                }
                return null;
            }
        }

        [Display(Name = "Wartość aktualna")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WartoscAktualna
        {
            get
            {
                // Null when the unit value is unavailable (initial quantity null or 0) or current
                // stock is null.
                if (WARTOSCJEDNOSTKOWA != null && AKTUALNY_STAN != null)
                {
                    // Unit value 25 with current stock 8 gives 200.
                    return (WARTOSCJEDNOSTKOWA ?? 0) * (AKTUALNY_STAN ?? 0);
                }
                return null;
            }
        }

        [Display(Name = "Jedn. masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? NettoJednost
        {
            get
            {
                // Unlike the unit value, a null mass here gives null rather than 0.
                if (MASA_NETTO != null && ILOSC_POCZATKOWA != null && ILOSC_POCZATKOWA != 0)
                {
                    return (MASA_NETTO ?? 0) / ILOSC_POCZATKOWA;
                }
                return null;
            }
        }

        [Display(Name = "Masa netto aktualna")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? MasaNettoAktualna
        {
            get
            {
                // Net mass 50 over initial quantity 10 gives 5 per unit; with current stock 4 this
                // returns 20.
                if (NettoJednost != null && AKTUALNY_STAN != null)
                {
                    return (NettoJednost ?? 0) * (AKTUALNY_STAN ?? 0);
                }
                return null;
            }
        }

        [Display(Name = "Jedn. masa brutto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? BruttoJednost
        {
            get
            {
                // Computed like NettoJednost, from gross mass.
                if (MASA_BRUTTO != null && ILOSC_POCZATKOWA != null && ILOSC_POCZATKOWA != 0)
                {
                    return (MASA_BRUTTO ?? 0) / ILOSC_POCZATKOWA;
                }
                return null;
            }
        }
    }
}
