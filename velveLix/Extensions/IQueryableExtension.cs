/*
 * Sorts and pages IQueryable sources by building a Dynamic LINQ ordering from a text sort field,
 * then loads the page asynchronously into a PagedVM. The sort field is first resolved by
 * reflection against the element type, so only existing property names reach the ordering string.
 * A field that cannot be resolved leaves the query unsorted. Paging writes the clamped values back
 * into the BaseFields it is given.
 */
using velveLix.Fields;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;

namespace velveLix.Extensions
{
    public static class IQueryableExtension
    {
        public static IQueryable<T> SortRecords<T>(this IQueryable<T> queryable, string sortField, string sortOrder)
        {
            if (!string.IsNullOrEmpty(sortField))
            {
                var sortPath = ToSortPath(typeof(T), sortField);
                if (sortPath == null) return queryable;
                var sortExpression = "";
                // Any order other than "d" sorts ascending. The suffix follows the whole joined
                // list, so "Name, Price" with "d" gives the text "Name, Price DESC".
                if (sortOrder == "d") sortExpression = " DESC";
                queryable = queryable.OrderBy(sortPath + sortExpression);
            }
            return queryable;
        }
        /// <summary>
        /// Walks each comma-separated path one segment at a time, preferring an exact property name
        /// and falling back to a case-insensitive match. It rewrites the path with the real names,
        /// so "category.name" on an element with Category.Name becomes "Category.Name".
        /// </summary>
        private static string ToSortPath(Type type, string sortField)
        {
            var fields = new List<string>();
            foreach (var field in sortField.Split(','))
            {
                var names = new List<string>();
                var current = type;
                foreach (var part in field.Split('.'))
                {
                    var name = part.Trim();
                    var properties = current.GetProperties();
                    var pi = properties.FirstOrDefault(p => p.Name == name)
                        ?? properties.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (pi == null) return null;
                    names.Add(pi.Name);
                    current = pi.PropertyType;
                }
                fields.Add(string.Join(".", names));
            }
            return string.Join(", ", fields);
        }
        public static async Task<PagedVM<T>> AllItemsAsync<T>(this IQueryable<T> queryable, BaseFields fields, int maxItems) where T : class
        {
            // Takes at most maxItems rows in the query's existing order, without sorting or
            // counting.
            queryable = queryable.Skip(0).Take(maxItems);
            return new PagedVM<T>
            {
                Results = await queryable.ToListAsync()
            };
        }

        public static async Task<PagedVM<T>> PagedItemsAsync<T>(this IQueryable<T> queryable, BaseFields fields, bool isExport) where T : class
        {
            queryable = queryable.SortRecords(fields.SortField, fields.SortOrder);
            if (!isExport)
            {
                //Waliduj i wyświetlaj
                fields.PageSize = Math.Min(Math.Max(5, fields.PageSize), 100);
                // Count runs synchronously as its own query before the page is fetched;
                // ToListAsync needs a source from an EF Core provider.
                fields.RowCount = queryable.Count();
                var pageCount = (double)fields.RowCount / fields.PageSize;
                fields.PageCount = (int)Math.Ceiling(pageCount);
                fields.CurrentPage = Math.Max(1, Math.Min(fields.CurrentPage, fields.PageCount));
                int excludedRows = (fields.CurrentPage - 1) * fields.PageSize;
                queryable = queryable.Skip(excludedRows).Take(fields.PageSize);
            }
            return new PagedVM<T>
            {
                Results = await queryable.ToListAsync()
            };
        }
    }
}
