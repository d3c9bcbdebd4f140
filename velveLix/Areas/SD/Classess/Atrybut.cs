/*
 * A name/value pair type and a class holding a list of them; MapperProfile maps Atrybut to
 * AtrybutVM.
 */
using System.Collections.Generic;

namespace velveLix.Areas.SD.Classess
{
    public class Atrybut
    {
        public string NazwaPola { get; set; }
        public string WartoscPola { get; set; }
    }

    public class CechyDokument
    {
        public List<Atrybut> TListaPolDodSkladDok { get; set; }
    }
}
