/*
 * ListVM specialized for DataOfDayVM rows; it adds no members of its own.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class DataOfDayListVM:ListVM<DataOfDayVM>
    {
    }
}
