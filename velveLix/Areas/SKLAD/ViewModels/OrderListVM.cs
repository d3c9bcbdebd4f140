/*
 * List view model for orders, adding nothing to ListVM<OrderVM>.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class OrderListVM : ListVM<OrderVM>
    {
    }
}
