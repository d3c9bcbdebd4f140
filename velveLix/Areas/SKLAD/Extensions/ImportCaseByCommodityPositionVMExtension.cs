/*
 * Sums the Wydania entries of a commodity-position view model by MASA_NETTO and by ILOSC.
 */
using velveLix.Areas.SKLAD.Models;
using System.Linq;
using velveLix.Areas.SKLAD.ViewModels;

namespace velveLix.Areas.SKLAD.Extensions
{
    public static class ImportCaseByCommodityPositionVMExtension
    {
        /// <summary>
        /// A null Wydania list gives null, while an empty one sums to 0, so callers can tell a
        /// missing list from an empty one.
        /// </summary>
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
            double? Ilosc = null;
            if (icbcp.Wydania != null)
            {
                Ilosc = icbcp.Wydania.Sum(x => x.ILOSC);
            }
            return Ilosc;
        }
    }
}
