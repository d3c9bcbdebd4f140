/*
 * Carries a login, a date kept as a string, and Tresc text.
 */
namespace velveLix.Areas.MCS.Classess
{
    public class Notatka
    {
        public string Login { get; set; }

        public string Data { get; set; }

        public string Tresc { get; set; }
    }
}
