/*
 * Plain property classes with no logic, nested into one tree. DaneSAD holds an SADUE, which groups
 * single sections such as P1Kontekst, P20WarDostawy and P54MiejsceData with lists of
 * P22KursyWalut, ZestawySAD and PozycjeSAD, and with the linked-document list in DokumPowiazane.
 * Quantities, values, dates and codes are kept as strings, while statuses and counts are ints. No
 * constructor creates nested objects or lists, so every reference property starts null and each
 * level must be assigned before its children can be set.
 */
namespace velveLix.Areas.SAD.Classess
{

    /// <summary>
    /// Every bool flag defaults to false, so a freshly built instance has all of them unset until
    /// each is assigned.
    /// </summary>
    public class P1Kontekst
    {
        public string Dekl1 { get; set; }
        public string Dekl2 { get; set; }
        public string Dekl3 { get; set; }
        public string UCZgloszenia { get; set; }
        public bool NieZawieraDualUse { get; set; }
        public bool NieZawieraDoTortur { get; set; }
        public bool NieZawieraNiszczOZON { get; set; }
        public bool NieZawieraDobrKultury { get; set; }
        public bool NieZawieraObjCITES { get; set; }
        public bool NieNiebezpChem { get; set; }
        public bool NieSkoryKotowPsow { get; set; }
        public bool NieZawieraGazCiepl { get; set; }
        public bool NieFoki { get; set; }
        public bool NieZastrzez { get; set; }
        public bool NieOdpady { get; set; }
        public bool NiePodlKontrWywRyb { get; set; }
    }

    /// <summary>
    /// Data is a plain string, so no date format is checked here.
    /// </summary>
    public class P54MiejsceData
    {
        public string Miejsce { get; set; }
        public string Data { get; set; }
        public string NazwiskoImie { get; set; }
        public string Stanowisko { get; set; }
        public string Telefon { get; set; }
        public string Uwagi { get; set; }
    }

    public class P20WarDostawy
    {
        public string Kod { get; set; }
        public string Miejsce { get; set; }
        public string KodMiejsca { get; set; }
    }

    public class P22KursyWalut
    {
        public string Waluta { get; set; }
        public string Kurs { get; set; }
        public string Mnoznik { get; set; }
    }

    public class P31ZnakiINumery
    {
        public string OpisTowaru { get; set; }
    }

    public class P33KodTowaru
    {
        public string KodCN { get; set; }
    }

    public class DaneTRO
    {
    }

    public class DaneNCTS
    {
        public string MRN { get; set; }
    }

    /// <summary>
    /// The status fields are plain ints with no enum or range check, and an unset status reads as
    /// 0.
    /// </summary>
    public class DaneCeliny
    {
        public string CelinaNrSADu { get; set; }
        public string CelinaOGL { get; set; }
        public int StatusSADu { get; set; }
        public int StatusWysylki { get; set; }
    }

    public class DaneECS
    {
        public string MRN { get; set; }
        public int StatusECS { get; set; }
        public int StatusBledowECS { get; set; }
    }

    /// <summary>
    /// CzyZwolniony is a string, not a bool, and the three nested sections are independent, so any
    /// of them may be null while the others are set.
    /// </summary>
    public class ZestawySAD
    {
        public string CzyZwolniony { get; set; }
        public DaneNCTS DaneNCTS { get; set; }
        public DaneCeliny DaneCeliny { get; set; }
        public DaneECS DaneECS { get; set; }
    }

    /// <summary>
    /// Masses and item value are strings, so summing or comparing them needs parsing by the caller.
    /// </summary>
    public class PozycjeSAD
    {
        public string P35MasaBrutto { get; set; }
        public string P38MasaNetto { get; set; }
        public string P42WartoscPozycji { get; set; }
        public P31ZnakiINumery P31ZnakiINumery { get; set; }
        public P33KodTowaru P33KodTowaru { get; set; }
    }

    public class WiazanSkladDok
    {
        public string DokGUID { get; set; }
        public string Typ { get; set; }
        public string Numer { get; set; }
        public int IloscZal { get; set; }
        public string Uzytkownik { get; set; }
        public string DataCzasDodania { get; set; }
        public int KodPowiazania { get; set; }
    }

    public class DokumPowiazane
    {
        /// <summary>
        /// Typed as IList, so any list implementation can be assigned, and it is null until set.
        /// </summary>
        public System.Collections.Generic.IList<WiazanSkladDok> ListaWiazanSkladDok { get; set; }

    }

    public class SADUE
    {

        public P1Kontekst P1Kontekst { get; set; }
        public P20WarDostawy P20WarDostawy { get; set; }
        public System.Collections.Generic.IList<P22KursyWalut> P22KursyWalut { get; set; }
        public P54MiejsceData P54MiejsceData { get; set; }
        public System.Collections.Generic.IList<ZestawySAD> ZestawySADu { get; set; }
        public System.Collections.Generic.IList<PozycjeSAD> PozycjeSADu { get; set; }

        public DokumPowiazane DokumPowiazane { get; set; }

    }

    /// <summary>
    /// Root of the tree: reading TSADUE.P1Kontekst on a new instance throws NullReferenceException
    /// because TSADUE starts null.
    /// </summary>
    public class DaneSAD
    {
        public SADUE TSADUE { get; set; }
    }
}
