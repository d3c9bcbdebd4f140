/*
 * Gives an ImportCaseByCommodityPositionVM two totals over its Wydania list: net mass and
 * quantity, each computed with LINQ Sum. A null list yields null instead of zero, so a view can
 * show a blank rather than 0.
 */
using velveLix.Areas.UCZ.ViewModels;
using System.Linq;

namespace velveLix.Areas.UCZ.Extensions
{
    public static class ImportCaseByCommodityPositionVMExtension
    {
        public static double? GetWydaniaMasaNettoSuma(this ImportCaseByCommodityPositionVM icbcp)
        {
            double? suma = null;

            if (icbcp.Wydania != null)
            {
                suma = icbcp.Wydania.Sum(x => x.MASA_NETTO);
            }

            return suma;
        }

        public static double? GetWydaniaIloscSuma(this ImportCaseByCommodityPositionVM icbcp)
        {
            double? suma = null;

            if (icbcp.Wydania != null)
            {
                suma = icbcp.Wydania.Sum(x => x.ILOSC);
            }

            return suma;
        }
    }
}
