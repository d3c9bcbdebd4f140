/*
 * One header cell of a list table: its title, an optional sortable field name, a CSS class and a
 * sort prefix, all tied to the list's view model.
 */
using velveLix.ViewModels;

namespace velveLix.Classess
{
    public class HeaderCell
    {
        public DefaultVM DefaultVM;

        public string Title;

        public string Name;

        public string CssClass;

        public string SortOrderPrefix;

        /// <summary>
        /// The optional arguments left out stay null.
        /// </summary>
        public HeaderCell(DefaultVM defaultVM, string title, string name = null, string cssClass = null, string sortOrderPrefix = null)
        {
            DefaultVM = defaultVM;
            Title = title;
            Name = name;
            CssClass = cssClass;
            SortOrderPrefix = sortOrderPrefix;
        }
    }
}
