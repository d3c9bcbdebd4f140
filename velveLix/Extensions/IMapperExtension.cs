/*
 * Maps every entity in a page's Results to an item view model, stamps the same DatabaseIdentifier
 * on each one and appends them to destination.Items in page order, keeping any items already
 * there.
 */
using AutoMapper;
using velveLix.ViewModels;

namespace velveLix.Extensions
{
    public static class IMapperExtension
    {
        public static void MapListVM<T, K>(this IMapper mapper, PagedVM<T> source, ListVM<K> destination, string DatabaseIdentifier = null) where T : class where K : ItemVM, new()
        {
            foreach (var entity in source.Results)
            {
                var item = mapper.Map<K>(entity);
                item.DatabaseIdentifier = DatabaseIdentifier;
                destination.Items.Add(item);
            }
        }
    }
}
