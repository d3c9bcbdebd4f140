/*
 * Commodity list view model; every member comes from the generic ListVM<CommodityVM>.
 */
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class CommodityListVM : ListVM<CommodityVM>
    {
    }

}
