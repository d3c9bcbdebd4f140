/*
 * A logic-free holder for a firm's display values. It pairs raw codes with their ...Txt and
 * ...Kolor strings and carries the current authorisation, whose time status and type
 * AuthorizationVM computes itself.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.BF.ViewModels
{
    public class CechyVM : ItemVM
    {
        public string UpowaznienieRodzaj { get; set; }
        public string UpowaznienieTyp { get; set; }
        public string UpowaznienieKolor { get; set; }
        public string PDR { get; set; }
        public string RodzajKontrahenta { get; set; }
        public string UpowaznienieTxt { get; set; }
        public string PDRTxt { get; set; }
        public string RodzajKontrahentaTxt { get; set; }
        public string ZarWPUESCTxt { get; set; }
        public string ZarWPUESCKolor { get; set; }
        /// <summary>
        /// May be null. Views must check it before reading the derived status.
        /// </summary>
        public AuthorizationVM AktualneUpowaznienie { get; set; }
    }
}
