/*
 * Sorts a sequence by a property named at runtime. GetPropertyInfo finds the property by
 * reflection, and GetOrderExpression builds the lambda x => x.Property over it. Each OrderBy
 * overload then looks up the generic OrderBy or OrderByDescending method on Enumerable or
 * Queryable, closes it over T and the property's type, and invokes it on the sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace velveLix.Extensions
{
    public static class LinqExtension
    {
        //https://stackoverflow.com/questions/8117024/reflection-with-linq-orderby-string
        private static PropertyInfo GetPropertyInfo(Type objType, string name)
        {
            var properties = objType.GetProperties();
            // The match is case-sensitive, unlike SortRecords.
            var matchedProperty = properties.FirstOrDefault(p => p.Name == name);
            // An unknown name throws an ArgumentException whose message is the literal text
            // "name", not the name that was looked up.
            if (matchedProperty == null)
                throw new ArgumentException("name");

            return matchedProperty;
        }

        private static LambdaExpression GetOrderExpression(Type objType, PropertyInfo pi)
        {
            var paramExpr = Expression.Parameter(objType);
            // The body's type is the property's type, so the lambda is Func<T, TKey>, with TKey
            // the same type passed to MakeGenericMethod below.
            var propAccess = Expression.PropertyOrField(paramExpr, pi.Name);
            return Expression.Lambda(propAccess, paramExpr);
        }

        public static IEnumerable<T> OrderBy<T>(this IEnumerable<T> query, string name, bool ascending)
        {
            // Only the IEnumerable overload accepts an empty name; the IQueryable one throws.
            if (string.IsNullOrEmpty(name)) return query;
            var pi = GetPropertyInfo(typeof(T), name);
            var expr = GetOrderExpression(typeof(T), pi);
            var func = ascending ? "OrderBy" : "OrderByDescending";
            // Chooses the two-parameter overload, the one without a comparer.
            var method = typeof(Enumerable).GetMethods().FirstOrDefault(m => m.Name == func && m.GetParameters().Length == 2);
            // For a string Name property this closes the method as OrderBy<T, string>, matching
            // the lambda's delegate type.
            var genericMethod = method.MakeGenericMethod(typeof(T), pi.PropertyType);
            // The lambda is compiled because Enumerable takes a delegate, while Queryable below
            // takes the expression tree.
            return (IEnumerable<T>)genericMethod.Invoke(null, new object[] { query, expr.Compile() });
        }

        public static IQueryable<T> OrderBy<T>(this IQueryable<T> query, string name, bool ascending)
        {
            var pi = GetPropertyInfo(typeof(T), name);
            var expr = GetOrderExpression(typeof(T), pi);
            var func = ascending ? "OrderBy" : "OrderByDescending";
            var method = typeof(Queryable).GetMethods().FirstOrDefault(m => m.Name == func && m.GetParameters().Length == 2);
            var genericMethod = method.MakeGenericMethod(typeof(T), pi.PropertyType);
            // The result stays a query, so a query provider can still translate the sort.
            return (IQueryable<T>)genericMethod.Invoke(null, new object[] { query, expr });
        }
    }
}
