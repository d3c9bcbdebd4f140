/*
 * Wraps a single Przesylka instance in its TPrzesylka property.
 */
namespace velveLix.Areas.MCS.Classess
{
    public class DanePrzesylka
    {
        public Przesylka TPrzesylka { get; set; }
    }
}
