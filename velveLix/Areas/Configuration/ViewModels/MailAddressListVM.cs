/*
 * Mail address list model: ListVM specialised to MailAddressVM items, adding no members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class MailAddressListVM : ListVM<MailAddressVM>
    {
    }
}
