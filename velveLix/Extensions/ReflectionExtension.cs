/*
 * Reads a named public property by reflection and returns the ToString text of its value.
 */
namespace velveLix.Extensions
{
    public static class ReflectionExtension
    {
        public static string GetPropertyValue<T>(this T item, string propertyName) => item.GetType().GetProperty(propertyName).GetValue(item, null).ToString();
    }
}
