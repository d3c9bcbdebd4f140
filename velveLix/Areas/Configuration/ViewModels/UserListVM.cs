/*
 * User list model: ListVM specialised to UserVM items, adding no members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class UserListVM : ListVM<UserVM>
    {
    }
}
