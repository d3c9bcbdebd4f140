/*
 * Holds one stored goods item for display and editing. It carries identifiers, declaration and
 * invoice references, quantities, money amounts, masses, packaging and origin data, and links to
 * an import case, a guarantee case and a permission. Most members are auto-properties whose
 * DataAnnotations set the label and the number or date format. The read-only members derive
 * per-unit and current figures from ILOSC_POCZATKOWA and AKTUALNY_STAN, so those must be filled
 * before the derived values are read. Each derived value is recomputed on every read, and having
 * no setter, model binding never fills it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class CommodityVM : ItemVM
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
        /// NAZWA_TOWARU and NAZWA_TOWARU_1 carry the same label, so forms built from the labels
        /// show two fields with the same name.
        /// </summary>
        [Display(Name = "Nazwa towaru")]
        public string NAZWA_TOWARU_1 { get; set; }
        [Display(Name = "Nazwa towaru 2")]
        public string NAZWA_TOWARU_2 { get; set; }

        [Display(Name = "Symbol")]
        public string SYMBOL { get; set; }




        /// <summary>
        /// Number of the linked import case, kept beside the nested PREAM_PRZYWOZOWA object;
        /// nothing in this class ties the two together, so a caller changing one must also update
        /// the other.
        /// </summary>
        public int? NR_PREAM_PRZYWOZOWEJ { get; set; }
        public ImportCaseVM PREAM_PRZYWOZOWA { get; set; }

        public GuarranteCaseVM SPRAWY { get; set; }

        /// <summary>
        /// Quantities and masses show five decimals and money shows two; where
        /// ApplyFormatInEditMode is set, the same pattern also applies inside edit fields.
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
        /// Unit value is the total value divided by the initial quantity, e.g. 150.00 / 3 = 50.00.
        /// It is null when the initial quantity is null or zero, which keeps the double division
        /// from giving infinity, but a null total with a valid quantity gives 0 rather than null.
        /// </summary>
        [Display(Name = "Wartość jednostkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WARTOSCJEDNOSTKOWA
        {
            get
            {
                if (ILOSC_POCZATKOWA != null && ILOSC_POCZATKOWA != 0 ) return WARTOSC_OGOLNA_WALUTA.GetValueOrDefault() / ILOSC_POCZATKOWA.Value;
                return null;
                
            }
        }
        /// <summary>
        /// Current value is the unit value times the current stock, e.g. 50.00 × 2 = 100.00. It is
        /// null when either factor is null, so it inherits the zero-quantity guard of
        /// WARTOSCJEDNOSTKOWA.
        /// </summary>
        [Display(Name = "Wartość aktualna")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WartoscAktualna
        {
            get
            {
                if (WARTOSCJEDNOSTKOWA != null && AKTUALNY_STAN != null) return WARTOSCJEDNOSTKOWA.GetValueOrDefault() * AKTUALNY_STAN.GetValueOrDefault();
                    return null;
            }
        }

        [Display(Name = "Masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? MASA_NETTO { get; set; }

        /// <summary>
        /// Net mass per unit is MASA_NETTO over the initial quantity, e.g. 12.5 / 5 = 2.5. Unlike
        /// the unit value, a missing mass gives null instead of 0.
        /// </summary>
        [Display(Name = "Jedn. masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? NettoJednost
        {
            get
            {
                if (MASA_NETTO != null && ILOSC_POCZATKOWA != null && ILOSC_POCZATKOWA != 0) return MASA_NETTO.GetValueOrDefault() / ILOSC_POCZATKOWA.Value;
                return null;
            }

        }
        /// <summary>
        /// Net mass of the stock still held, e.g. 2.5 per unit × 4 in stock = 10.0; null when the
        /// per-unit mass or the stock is null.
        /// </summary>
        [Display(Name = "Masa netto aktualna")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? MasaNettoAktualna
        {
            get
            {
                if (NettoJednost != null && AKTUALNY_STAN != null) return NettoJednost.GetValueOrDefault() * AKTUALNY_STAN.GetValueOrDefault();
                return null;
            }
        } 
        [Display(Name = "Masa brutto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? MASA_BRUTTO { get; set; }

        /// <summary>
        /// Gross mass per unit follows the same rule as NettoJednost, using MASA_BRUTTO. These mass
        /// formats lack ApplyFormatInEditMode, so edit fields show the raw value.
        /// </summary>
        [Display(Name = "Jedn. masa brutto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? BruttoJednost
        {
            get
            {
                if (MASA_BRUTTO != null && ILOSC_POCZATKOWA != null && ILOSC_POCZATKOWA != 0) return MASA_BRUTTO.GetValueOrDefault() / ILOSC_POCZATKOWA.Value;
                return null;
            }

        }

        [Display(Name = "Kod CN")]
        public string KODPCN { get; set; }

        [Display(Name = "Nr faktury przyjęcia")]
        public string NR_FAKTURY_PRZYJECIA { get; set; }
        [Display(Name = "Data faktury")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? DATAFAKTURY { get; set; }

        /// <summary>
        /// Permission number paired with the nested POZWOLENIE object; like the import case, the
        /// two are independent auto-properties.
        /// </summary>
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
        /// Tax and duty amounts have no DisplayFormat, so they render with the default double
        /// formatting.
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

        /// <summary>
        /// Package count and units per package are separate integers; nothing here multiplies them
        /// or checks them against the quantity.
        /// </summary>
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

    }
}
