/*
 * A view model that extends ItemVM with a list of strings, created empty rather than null.
 */
namespace velveLix.Areas.MCS.ViewModels
{
    using System.Collections.Generic;
    using velveLix.ViewModels;

    public class AggregateCellVM : ItemVM
    {
        public List<string> Items { get; set; }

        public AggregateCellVM()
        {
            this.Items = new List<string>();
        }
    }
}
