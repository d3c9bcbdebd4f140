/*
 * Returns the value when it lies between min and max inclusive, and defaultValue otherwise.
 */
namespace velveLix.Extensions
{
    public static class IntExtension
    {
        public static int InRange(this int value, int min, int max, int defaultValue)
        {
            return value >= min && value <= max ? value : defaultValue;
        }

    }
}
