/*
 * Adds no members; it only fixes ListVM's item type to ExportCaseCommodityVM.
 */
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ExportCaseCommodityListVM : ListVM<ExportCaseCommodityVM>
    {
    }
}
