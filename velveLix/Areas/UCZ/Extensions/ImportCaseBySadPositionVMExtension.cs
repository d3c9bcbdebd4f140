/*
 * Gives an ImportCaseBySadPositionVM net mass and quantity totals over its Wydania list using LINQ
 * Sum. When the list itself is null, each method returns null rather than 0.
 */
using velveLix.Areas.UCZ.ViewModels;
using System.Linq;

namespace velveLix.Areas.UCZ.Extensions
{
    public static class ImportCaseBySadPositionVMExtension
    {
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
            double? suma = null;

            if (icbsp.Wydania != null)
            {
                suma = icbsp.Wydania.Sum(x => x.ILOSC);
            }

            return suma;
        }
    }
}
