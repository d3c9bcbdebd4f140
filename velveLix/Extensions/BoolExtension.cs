/*
 * Renders a bool for display as "Tak" when true and "Nie" otherwise.
 */
namespace velveLix.Extensions
{
    public static class BoolExtension
    {

        public static string ToYesNoText(this bool b)
        {
            return b ? "Tak" : "Nie";
        }
    }
}
