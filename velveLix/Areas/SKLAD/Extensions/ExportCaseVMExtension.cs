/*
 * Display helpers for an export-case view model. They turn the numeric STATUS, ZAMKNIETY and
 * DOREALIZACJI fields into icon paths, Polish labels and a lock flag, and they total the value and
 * net mass of the case's goods. Each method reads only the model passed in. When the source field
 * is null, each returns an empty string, false or null, so views can call them in any order.
 */
using velveLix.Areas.SKLAD.ViewModels;
using System.Linq;

namespace velveLix.Areas.SKLAD.Extensions
{
    public static class ExportCaseVMExtension
    {
        /// <summary>
        /// Statuses come in pairs that share an icon: 2/3, 4/5 and 6/7. Null, 0, 1 and anything
        /// above 7 fall through to the empty path.
        /// </summary>
        public static string GetStatusSKLADIkona(this ExportCaseVM ic)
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
        /// True only for a positive odd STATUS: 3 or 5 give true, while 4, 0 or null give false.
        /// This picks the second member of each pair that GetStatusSKLADIkona shows with one icon.
        /// </summary>
        public static bool GetStatusSKLADBlokada(this ExportCaseVM ic)
        {
            bool GetStatus = false;
            if (ic.STATUS != null)
            {
                if(ic.STATUS > 0 && ic.STATUS % 2 == 1)
                {
                    GetStatus = true;
                }

            }
            return GetStatus;
        }

        /// <summary>
        /// Any positive ZAMKNIETY shows the Raczka icon, zero or negative shows Dokument, and null
        /// shows nothing.
        /// </summary>
        public static string GetStatusSKLADZamknietyIkona(this ExportCaseVM ic)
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
        /// Uses the same status pairs as GetStatusSKLADIkona, so the label always matches the icon.
        /// </summary>
        public static string GetStatusSKLADTxt(this ExportCaseVM ic)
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

        public static string GetStatusSKLADZamknietyTxt(this ExportCaseVM ic)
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
        /// A negative count prints only "opróżniona". Otherwise the number is followed by a noun
        /// form chosen by value: 1 gives "1 towar", 2 to 4 give e.g. "3 towary", and 0 or 5 and up
        /// give e.g. "7 towarów".
        /// </summary>
        public static string GetDoRealizacjiTxt(this ExportCaseVM ic)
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
        /// A null TOWARY gives null. A missing TOWAR or a null value only drops out of the nullable
        /// Sum, which returns 0 for an empty list, so .Value does not throw.
        /// </summary>
        public static double? GetWartoscPoczatkowa(this ExportCaseVM ic)
        {
            if(ic.TOWARY is null)
                return null;
            return ic.TOWARY.Sum(x => x.TOWAR?.WARTOSC_OGOLNA_WALUTA).Value;
        }

        /// <summary>
        /// Totals MASA_NETTO the same way, with the same null and empty behaviour.
        /// </summary>
        public static double? GetMasaNettoPoczatkowa(this ExportCaseVM ic)
        {
            if (ic.TOWARY is null)
                return null;
            return ic.TOWARY.Sum(x => x.TOWAR?.MASA_NETTO).Value;
        }
    }

}
