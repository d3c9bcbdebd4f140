/*
 * Specializes ListVM for DataOfDayVM rows without adding members.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class DataOfDayListVM : ListVM<DataOfDayVM>
    {
    }
}
