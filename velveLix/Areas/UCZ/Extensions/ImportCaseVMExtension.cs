/*
 * Turns the raw STATUS, ZAMKNIETY, DOREALIZACJI and TOWARY fields of an ImportCaseVM into display
 * values: icon paths, Polish labels, a lock flag, a batch number and totals. STATUS values come in
 * pairs (2–3, 4–5, 6–7), and each pair shares one icon and one label. The lock flag depends only
 * on whether the value is odd, so the even member of a pair is unlocked and the odd member locked.
 * Each method returns an empty string, false or null when its source field is missing, and none
 * needs another to be called first.
 */
namespace velveLix.Areas.UCZ.Extensions
{
    using velveLix.Areas.UCZ.ViewModels;
    using System.Linq;

    public static class ImportCaseVMExtension
    {
        public static string GetStatusUCZIkona(this ImportCaseVM ic)
        {
            var result = "";
            if(ic.STATUS.HasValue)
            {
                switch (ic.STATUS)
                {
                    // Both members of a pair give one icon, e.g. 4 and 5 both give
                    // StatusRozlicz.png. Values outside 2–7, such as 0 or 1, reach default and
                    // return an empty path, so no icon is shown.
                    case 2:
                    case 3:
                        result = "/images/StatusUCZ/StatusDoRozlicz.png";
                        break;
                    case 4:
                    case 5:
                        result = "/images/StatusUCZ/StatusRozlicz.png";
                        break;
                    case 6:
                    case 7:
                        result = "/images/StatusUCZ/StatusPotwierdzUC.png";
                        break;
                    default:
                        break;
                }
            }           
            return result;
        }

        public static bool GetStatusUCZBlokada(this ImportCaseVM ic)
        {
            var result = false;
            if (ic.STATUS.HasValue)
            {
                // Positive odd values lock: 1, 3, 5 and 7 give true, while 0, even values and
                // negatives give false. So STATUS 5 shows the same icon as 4 but is locked.
                if (ic.STATUS > 0 && ic.STATUS % 2 == 1)
                {
                    result = true;
                }
            }
            return result;
        }

        public static string GetStatusUCZZamknietyIkona(this ImportCaseVM ic)
        {
            var result = "";

            if (ic.ZAMKNIETY.HasValue)
            {
                // Any positive ZAMKNIETY counts as closed and gets Raczka.png. Zero or negative
                // gets Dokument.png, and null gets no icon.
                if (ic.ZAMKNIETY > 0)
                {
                    result = "/images/StatusUCZ/Raczka.png";
                }
                else
                {
                    result = "/images/StatusUCZ/Dokument.png";
                }
            }

            return result;
        }

        public static string GetStatusUCZTxt(this ImportCaseVM ic)
        {
            var result = "";

            if (ic.STATUS.HasValue)
            {
                // Uses the same pairs as GetStatusUCZIkona, so if a status is added, both switches
                // must change together to keep icon and label in step.
                switch (ic.STATUS)
                {
                    case 2:
                    case 3:
                        result = "Do Rozliczenia";
                        break;
                    case 4:
                    case 5:
                        result = "Rozliczone";
                        break;
                    case 6:
                    case 7:
                        result = "Potwierdzona UC";
                        break;
                    default:
                        break;
                }
            }
            return result;
        }

        public static string GetStatusUCZZamknietyTxt(this ImportCaseVM ic)
        {
            var result = "";

            if (ic.ZAMKNIETY.HasValue)
            {
                if (ic.ZAMKNIETY > 0)
                {
                    result = "Zamknięty: Tak";
                }
                else
                {
                    result = "Zamknięty: Nie";
                }
            }

            return result;
        }

        public static string GetNrPartii(this ImportCaseVM ic)
        {
            string result = "";
            // Takes the PARTIA of the first item, in list order, whose PARTIA is non-empty. A null
            // or empty list, or one where no item has a PARTIA, gives an empty string.
            if (ic.TOWARY != null && ic.TOWARY.Count > 0)
            {
                result = ic.TOWARY.FirstOrDefault(x => !string.IsNullOrEmpty(x.PARTIA))?.PARTIA ?? "";
            }
            return result;
        }

        public static string GetDoRealizacjiTxt(this ImportCaseVM ic)
        {
            var result = "";
            if (ic.DOREALIZACJI.HasValue)
            {
                if (ic.DOREALIZACJI < 0)
                {
                    result = "opróżniona";
                }
                else
                {
                    // Picks the noun form by count: 1 gives towar, 2 to 4 give towary, and any
                    // other value, including 0 and 5, gives towarów. The number is then prefixed,
                    // e.g. 3 becomes "3 towary" and 0 becomes "0 towarów".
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
                    result = $"{ic.DOREALIZACJI} {result}";
                }
            }
            return result;
        }
        public static double? GetWartoscPoczatkowa(this ImportCaseVM ic)
        {
            // A null TOWARY yields null through the null-conditional operator. Otherwise the
            // values are summed by LINQ.
            return ic.TOWARY?.Sum(x => x.WARTOSC_OGOLNA_WALUTA);
        }

        public static double? GetMasaNettoPoczatkowa(this ImportCaseVM ic)
        {
            return ic.TOWARY?.Sum(x => x.MASA_NETTO);
        }
    }
}
