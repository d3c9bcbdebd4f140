/*
 * Holds a login, a date kept as text, Opis text and an active flag.
 */
namespace velveLix.Areas.MCS.Classess
{
    public class Blokada
    {
        public string Login { get; set; }

        public string Data { get; set; }

        public string Opis { get; set; }

        public bool Aktywna { get; set; }
    }
}
