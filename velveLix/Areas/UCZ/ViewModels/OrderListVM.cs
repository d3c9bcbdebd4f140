using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    // klasa wiodąca dla listy zleceń
    public class OrderListVM : ListVM<OrderVM>
    {
        
    }
}
