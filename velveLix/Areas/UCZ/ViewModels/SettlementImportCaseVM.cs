/*
 * Link row joining one settlement to one import case; each side appears both as a key and as a
 * nested view model, and the two are set independently.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    // pozycja rozliczenia 
    public class SettlementImportCaseVM : ItemVM
    {
        public int IDROZLICZPRZYW { get; set;}
        public int IDROZLICZ { get; set;}
        public virtual SettlementVM Rozliczenie {get; set;}
        public int IDPRZYW { get; set;}
        public virtual ImportCaseVM Przywoz{get; set;}
    }
}
