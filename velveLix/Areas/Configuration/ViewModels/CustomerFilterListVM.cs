using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.ViewModels
{
    /// <summary>
    /// Typed list model for customer filters, adding nothing to ListVM&lt;CustomerFilterVM&gt;.
    /// </summary>
    public class CustomerFilterListVM : ListVM<CustomerFilterVM>
    {
    }
}
