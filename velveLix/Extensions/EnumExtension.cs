/*
 * Returns the name that GetName gives from the DisplayAttribute on an enum value's member, which
 * is found by reflection through the value's name.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace velveLix.Extensions
{
    public static class EnumExtension
    {
        public static string GetDisplayName(this System.Enum enumValue)
        {
            return enumValue.GetType().GetMember(enumValue.ToString()).First()
              .GetCustomAttribute<DisplayAttribute>()
              .GetName();
        }
    }
}
