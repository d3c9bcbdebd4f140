/*
 * Display helpers for an import-case view model, mirroring the export-case helpers. STATUS and
 * ZAMKNIETY become icon paths, labels and a lock flag, and DOREALIZACJI becomes a counted Polish
 * phrase. The goods list yields a PARTIA value plus starting value and net mass totals. Each
 * method reads only its argument and falls back to an empty string, false or null when the source
 * field is null.
 */
using velveLix.Areas.SKLAD.Models;
using System.Linq;
using velveLix.Areas.SKLAD.ViewModels;

namespace velveLix.Areas.SKLAD.Extensions
{
    public static class ImportCaseVMExtension
    {
        /// <summary>
        /// Pairs 2/3, 4/5 and 6/7 each map to one icon. Any other value, including 0, 1 and null,
        /// returns an empty path.
        /// </summary>
        public static string GetStatusSKLADIkona(this ImportCaseVM ic)
        {
            string GetStatus = "";
            if (ic.STATUS != null)
            {
                switch (ic.STATUS)
                {
                    case 2:
                    case 3:
                        GetStatus = "/images/StatusUCZ/StatusDoRozlicz.png";
                        break;
                    case 4:
                    case 5:
                        GetStatus = "/images/StatusUCZ/StatusRozlicz.png";
                        break;
                    case 6:
                    case 7:
                        GetStatus = "/images/StatusUCZ/StatusPotwierdzUC.png";
                        break;
                }
            }
            return GetStatus;
        }

        /// <summary>
        /// The odd member of each status pair gives true: STATUS 7 gives true, 6 gives false, and
        /// null, zero or negative values give false.
        /// </summary>
        public static bool GetStatusSKLADBlokada(this ImportCaseVM ic)
        {
            bool GetStatus = false;
            if (ic.STATUS != null)
            {
                if(ic.STATUS > 0 && ic.STATUS % 2 == 1 )
                {
                    GetStatus = true;
                }
                
            }
            return GetStatus;
        }

        /// <summary>
        /// A positive ZAMKNIETY selects Raczka, zero or below selects Dokument, and null gives an
        /// empty path.
        /// </summary>
        public static string GetStatusSKLADZamknietyIkona(this ImportCaseVM ic)
        {
            string GetStatus = "";
            if (ic.ZAMKNIETY != null)
            {
                if(ic.ZAMKNIETY > 0)
                {
                    GetStatus = "/images/StatusUCZ/Raczka.png";
                }
                else
                {
                    GetStatus = "/images/StatusUCZ/Dokument.png";
                }
            }
            return GetStatus;
        }

        /// <summary>
        /// The label switch uses the same pairs as the icon switch, so the two stay in step for
        /// every status.
        /// </summary>
        public static string GetStatusSKLADTxt(this ImportCaseVM ic)
        {
            string GetStatus = "";
            if (ic.STATUS != null)
            {
                switch (ic.STATUS)
                {
                    case 2:
                    case 3:
                        GetStatus = "Do Rozliczenia";
                        break;
                    case 4:
                    case 5:
                        GetStatus = "Rozliczone";
                        break;
                    case 6:
                    case 7:
                        GetStatus = "Potwierdzona UC";
                        break;
                }
            }
            return GetStatus;
        }

        public static string GetStatusSKLADZamknietyTxt(this ImportCaseVM ic)
        {
            string GetStatus = "";
            if (ic.ZAMKNIETY != null)
            {
                if (ic.ZAMKNIETY > 0)
                {
                    GetStatus = "Zamknięty: Tak";
                }
                else
                {
                    GetStatus = "Zamknięty: Nie";
                }
            }
            return GetStatus;
        }

        /// <summary>
        /// Takes PARTIA from the first goods row where it is non-empty; e.g. rows with null, "" and
        /// "A1" give "A1". A null or empty list, or no row with a PARTIA, gives an empty string.
        /// </summary>
        public static string GetNrPartii(this ImportCaseVM ic)
        {
            string result = "";
            if (ic.TOWARY != null && ic.TOWARY.Count > 0)
            {
                result = ic.TOWARY.FirstOrDefault(x=> !string.IsNullOrEmpty(x.PARTIA))?.PARTIA ?? "";
            }
            return result;
        }

        /// <summary>
        /// A negative value prints "opróżniona" alone. Otherwise 1 gives "1 towar", 2 to 4 put
        /// "towary" after the number, and 0 or 5 and above put "towarów".
        /// </summary>
        public static string GetDoRealizacjiTxt(this ImportCaseVM ic)
        {
            string result = "";
            if (ic.DOREALIZACJI != null)
            {
                if (ic.DOREALIZACJI < 0)
                {
                    result = "opróżniona";
                }
                else
                {
                    switch (ic.DOREALIZACJI)
                    {
                        case 1:
                            result = "towar";
                            break;
                        case 2:
                        case 3:
                        case 4:
                            result = "towary";
                            break;
                        default:
                            result = "towarów";
                            break;
                    }
                    result = ic.DOREALIZACJI + " " + result;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the export version, values are read straight from each TOWARY row. Null values
        /// are skipped by the nullable Sum, which yields 0 for an empty list, so .Value does not
        /// throw; only a null list returns null.
        /// </summary>
        public static double? GetWartoscPoczatkowa(this ImportCaseVM ic)
        {
            if(ic.TOWARY is null)
                return null;
            return ic.TOWARY.Sum(x => x.WARTOSC_OGOLNA_WALUTA).Value;
        }

        /// <summary>
        /// Net mass total with the same null handling.
        /// </summary>
        public static double? GetMasaNettoPoczatkowa(this ImportCaseVM ic)
        {
            if (ic.TOWARY is null)
                return null;
            return ic.TOWARY.Sum(x => x.MASA_NETTO).Value;
        }
    }

}
