/*
 * Collects the string keys for the SKLAD search filters and enums for yes/no flags, order states,
 * import-case filters and report options. The keys are grouped by the prefixes Imp, Exp, Ord and
 * DOD, and each enum member carries a Polish Display label. Only a key's value ends up as the
 * string. Several constants in different groups hold the same value, so wherever the string is
 * used they cannot be told apart.
 */
using velveLix.Classess;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SKLAD.Classess
{
    public static class SKLADConsts
    {
        /// <summary>
        /// Values differ in spelling from the names: SearchNazwaTowaru holds "SearchNAZWA_TOWARU"
        /// and SearchKodCN holds "SearchKODPCN".
        /// </summary>
        public const string SearchNazwaTowaru = "SearchNAZWA_TOWARU";
        public const string SearchKodCN = "SearchKODPCN";
        public const string SearchNrFakturyPrzyj = "SearchNrFakturyPrzyj";
        public const string SearchNrPartii = "SearchNrPartii";
        public const string SearchNrPozycjiObj = "SearchNrPozycjiObj";
        public const string SearchNrEwidencjiZgl = "SearchNrEwidencjiZgl";
        public const string SearchDataEwidZglOd = "SearchDataEwidZglOd";
        public const string SearchDataEwidZglDo = "SearchDataEwidZglDo";
        public const string SearchImpDataEwidZglOd = "SearchImpDataEwidZglOd";
        public const string SearchImpDataEwidZglDo = "SearchImpDataEwidZglDo";
        public const string SearchImpStatus = "SearchImpStatus";
        /// <summary>
        /// The Imp prefix is only in the constant name; the value is "SearchNadaw_Skrot".
        /// </summary>
        public const string SearchImpNadaw_Skrot = "SearchNadaw_Skrot";
        /// <summary>
        /// Holds the same string as SearchExpWlasc_Skrot, so a lookup by either key reaches the
        /// same entry.
        /// </summary>
        public const string SearchImpWlasc_Skrot = "SearchWlasc_Skrot";
        /// <summary>
        /// Shares its string with SearchExpOproznione, as SearchImpOtwarte does with
        /// SearchExpOtwarte.
        /// </summary>
        public const string SearchImpOproznione = "SearchOproznione";
        public const string SearchImpOtwarte = "SearchOtwarte";
        public const string SearchExpOdbio_Skrot = "SearchOdbio_Skrot";
        public const string SearchExpWlasc_Skrot = "SearchWlasc_Skrot";
        public const string SearchExpDataEwidZglOd = "SearchExpDataEwidZglOd";
        public const string SearchExpDataEwidZglDo = "SearchExpDataEwidZglDo";
        public const string SearchExpOproznione = "SearchOproznione";
        public const string SearchExpOtwarte = "SearchOtwarte";
        /// <summary>
        /// The value is the unprefixed "SearchStatus", unlike SearchImpStatus and SearchOrdStatus.
        /// </summary>
        public const string SearchExpStatus = "SearchStatus";
        public const string SearchOrdDataEwidZglOd = "SearchOrdDataEwidZglOd";
        public const string SearchOrdDataEwidZglDo = "SearchOrdDataEwidZglDo";
        public const string SearchOrdNrDod = "SearchOrdNrDod";
        public const string SearchOrdOdbiorca = "SearchOrdOdbiorca";
        public const string SearchOrdStatus = "SearchOrdStatus";
        public const string SearchOrdNrFakturyZewn = "SearchOrdNrFakturyZewn";
        public const string SearchOrdNRZLECENIA = "SearchOrdNRZLECENIA";
        public const string SearchOrdNrPartii = "SearchOrdNrPartii";
        public const string SearchOrdSymbol = "SearchOrdSymbol";
        public const string SearchDODData = "SearchDODData";
        public const string SearchDODWgFirmy = "SearchDODWgFirmy";
        public const string SearchDODSkrotFirmy = "SearchDODSkrotFirmy";
        public const string SearchDODGrupowanie = "SearchDODGrupowanie";
        public const string SearchDODSymbol = "SearchDODSymbol";
        public const string SearchDODNazwa = "SearchDODNazwa";
        public const string SearchDODWaluta = "SearchDODWaluta";

        public const int SearchMinLength = 1;

        public enum OpenState
        {
            [Display(Name = "Nie")]
            Closed = 0,

            [Display(Name = "Tak")]
            Open = 1,
        }

        public enum EmptyState
        {
            [Display(Name = "Nie")]
            Full = 0,

            [Display(Name = "Tak")]
            Empty = 1,
        }

        /// <summary>
        /// For SearchImpStatus.
        /// </summary>
        public enum ImportCaseStateFilter
        {
            /// <summary>
            /// Numbering starts at 1, so default(ImportCaseStateFilter), which is 0, names no
            /// member.
            /// </summary>
            [Display(Name = "Nierozliczone")]
            Unsettled = 1,

            /// <summary>
            /// Has confirmations SAD.
            /// </summary>
            [Display(Name = "Do rozliczenia")]
            ForSettlement = 2,

            /// <summary>
            /// Does not have confirmations SAD.
            /// </summary>
            [Display(Name = "Bez potwierdzonych UC")]
            Unconfirmed = 3,

            [Display(Name = "Rozliczone")]
            Settled = 4,

            [Display(Name = "Potwierdzone UC")]
            Confirmed = 5
        }

        /// <summary>
        /// SentToSADBlocked is 3, the sum of SentToSAD (2) and Blocked (1), and its label joins
        /// both labels. The enum has no Flags attribute, so 3 is handled as its own single value.
        /// </summary>
        public enum OrderState
        {
            [Display(Name = "Brak")]
            Unsettled = 0,
            [Display(Name = "Zablokowany")]
            Blocked = 1,
            [Display(Name = "Wysłany do SAD")]
            SentToSAD = 2,
            [Display(Name = "Wysłany do SAD,Zablokowany")]
            SentToSADBlocked = 3
        }

        /// <summary>
        /// Numbering is the reverse of OpenState: here 0 is Open and 1 is Closed, and "Tak" marks
        /// Closed. The ints of the two enums therefore mean opposite things and must not be swapped
        /// for each other.
        /// </summary>
        public enum OrderCloseState
        {
            [Display(Name = "Nie")]
            Open = 0,

            [Display(Name = "Tak")]
            Closed = 1
        }

        /// <summary>
        /// All (0) here and None (0) in ReportGroupBy are what an unset field holds.
        /// </summary>
        public enum ReportByCompany
        {
            [Display(Name = "Wszystkie")]
            All = 0,

            [Display(Name = "Właściciel")]
            Owner = 1,

            [Display(Name = "Nadawca")]
            Sender = 2
        }

        public enum ReportGroupBy
        {
            [Display(Name = "Brak")]
            None = 0,
            [Display(Name = "Symbol")]
            Symbol = 1,
            [Display(Name = "Nazwa")]
            Name = 2
        }
    }
}
