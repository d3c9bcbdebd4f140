/*
 * Group list model: ListVM specialised to GroupVM items, adding no members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class GroupListVM : ListVM<GroupVM>
    {
    }
}
