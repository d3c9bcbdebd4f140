/*
 * Groups a GUID string with its lists of Blokada and Notatka records.
 */
using System.Collections.Generic;

namespace velveLix.Areas.MCS.Classess
{
    public class Przesylka
    {
        public string GUID { get; set; }

        public IList<Blokada> ListaBlokad { get; set; }

        public IList<Notatka> ListaNotatek { get; set; }

    }
}
