/*
 * Extensions over sequences that turn entities with Name and Id properties into ordered
 * select-list options, fold Identity errors into one exception, and sort and page an in-memory
 * sequence into a PagedVM. Paging both reads and writes the BaseFields it is given. After the
 * call, the caller's fields hold the clamped page size, the row count, the page count and the
 * current page that the pager uses.
 */
using velveLix.Fields;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace velveLix.Extensions
{
    public static class IEnumerableExtension
    {
        /// <summary>
        /// Name and Id are read by reflection and compared as strings, so the ordering is textual
        /// ("10" sorts before "9") and this overload matches the selection by its decimal text.
        /// </summary>
        public static IEnumerable<SelectListItem> ToSelectListItem<T>(this IEnumerable<T> items, int selectedValue)
        {
            return
                from item in items.OrderBy(item => item.GetPropertyValue("Name"))
                select new SelectListItem
                {
                    Text = item.GetPropertyValue("Name"),
                    Value = item.GetPropertyValue("Id"),
                    Selected = item.GetPropertyValue("Id").Equals(selectedValue.ToString())
                };
        }
        public static IEnumerable<SelectListItem> ToSelectListItem<T>(this IEnumerable<T> items, string selectedValue)
        {
            return
                from item in items.OrderBy(item => item.GetPropertyValue("Name"))
                select new SelectListItem
                {
                    Text = item.GetPropertyValue("Name"),
                    Value = item.GetPropertyValue("Id"),
                    Selected = item.GetPropertyValue("Id").Equals(selectedValue)
                };
        }
        /// <summary>
        /// Each error becomes one line of the form "Code=..., Description=..."; an empty sequence
        /// gives an exception with an empty message.
        /// </summary>
        public static Exception GetException(this IEnumerable<IdentityError> items)
        {
            var sb = new StringBuilder();
            foreach (var item in items)
                sb.AppendLine("Code=" + item.Code + ", Description=" + item.Description);
            return new Exception(sb.ToString());
        }
        public static PagedVM<T> PagedItems<T>(this IEnumerable<T> enumerable, BaseFields fields, bool isExport) where T : class
        {
            enumerable = enumerable.AsQueryable().SortRecords(fields.SortField, fields.SortOrder).AsEnumerable();
            if(!isExport) { 
                // Trace: a PageSize of 0 becomes 5. At size 10, 23 rows give 3 pages, so a
                // CurrentPage of 7 becomes 3, which skips 20 rows and takes the last 3. With 0
                // rows, PageCount is 0 and CurrentPage still ends at 1.
                fields.PageSize = Math.Min(Math.Max(5, fields.PageSize), 100);
                fields.RowCount = enumerable.Count();
                var pageCount = (double)fields.RowCount / fields.PageSize;
                fields.PageCount = (int)Math.Ceiling(pageCount);
                fields.CurrentPage = Math.Max(1, Math.Min(fields.CurrentPage, fields.PageCount));
                int excludedRows = (fields.CurrentPage - 1) * fields.PageSize;
                enumerable = enumerable.Skip(excludedRows).Take(fields.PageSize);
            }
            return new PagedVM<T>
            {
                Results = enumerable.ToList()
            };
        }
    }
}
