/*
 * Totals the net mass and the quantity over the Wydania list of a CommodityByExportCaseVM with
 * LINQ Sum. A null list returns null rather than zero, so callers can tell a missing list from a
 * sum of zero.
 */
using velveLix.Areas.UCZ.ViewModels;
using System.Linq;

namespace velveLix.Areas.UCZ.Extensions
{
    public static class CommodityByExportCaseVMExtension
    {
        public static double? GetWydaniaMasaNettoSuma(this CommodityByExportCaseVM cec)
        {
            double? suma = null;

            if (cec.Wydania != null)
            {
                suma = cec.Wydania.Sum(x => x.MASA_NETTO);
            }
            return suma;
        }

        public static double? GetWydaniaIloscSuma(this CommodityByExportCaseVM cec)
        {
            double? suma = null;

            if (cec.Wydania != null)
            {
                suma = cec.Wydania.Sum(x => x.ILOSC);
            }
            return suma;
        }
    }
}
