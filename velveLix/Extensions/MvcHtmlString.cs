/*
 * Declares an empty class with no members or behaviour.
 */
namespace velveLix.Extensions
{
    public class MvcHtmlString
    {
    }
}
