using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    // klasa wiodąca dla listy rozliczeń
    public class SettlementListVM : ListVM<SettlementVM>
    {
        
    }
}
