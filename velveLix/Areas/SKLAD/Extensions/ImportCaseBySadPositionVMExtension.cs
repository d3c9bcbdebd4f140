/*
 * Computes the same two totals as the commodity-position helpers, here over the SAD-position view
 * model's Wydania list.
 */
using velveLix.Areas.SKLAD.Models;
using System.Linq;
using velveLix.Areas.SKLAD.ViewModels;

namespace velveLix.Areas.SKLAD.Extensions
{
    public static class ImportCaseBySadPositionVMExtension
    {
        /// <summary>
        /// Returns null only when Wydania is null. An empty list sums to 0, and ILOSC is totalled
        /// the same way below.
        /// </summary>
        public static double? GetWydaniaMasaNettoSuma(this ImportCaseBySadPositionVM icbsp)
        {
            double? suma = null;
            if (icbsp.Wydania != null)
            {
                suma = icbsp.Wydania.Sum(x => x.MASA_NETTO);
            }
            return suma;
        }

        public static double? GetWydaniaIloscSuma(this ImportCaseBySadPositionVM icbsp)
        {
            double? Ilosc = null;
            if (icbsp.Wydania != null)
            {
                Ilosc = icbsp.Wydania.Sum(x => x.ILOSC);
            }
            return Ilosc;
        }
    }
}
