using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SAD.Classess
{
    /// <summary>
    /// Search key names and enums for customs declarations.
    /// </summary>
    public static class SADConsts
    {
        /// <summary>
        /// Each constant is a key for reading or writing a search field. The value must stay equal
        /// to the key the views use.
        /// </summary>
        public const string SearchDataEwidZglOd = "SearchDataEwidZglOd";
        public const string SearchDataEwidZglDo = "SearchDataEwidZglDo";
        public const string SearchNadawcaSkrotNipEori = "SearchNadawcaSkrotNipEori";
        public const string SearchOdbiorcaSkrotNipEori = "SearchOdbiorcaSkrotNipEori";
        public const string SearchZleceniodawcaSkrot = "SearchZleceniodawcaSkrot";
        public const string SearchKodCN = "SearchKodCN";
        public const string SearchNrSAD = "SearchNrSAD";

        /// <summary>
        /// Typ zgłoszenia celnego (SAD).
        /// </summary>
        public enum SADKind
        {
            /// <summary>
            /// Nie określono, bo wartość pole jest nini wartość L_RODZ_BUT.RODZAJ_SAD.
            /// </summary>
            [Display(Name = "???")]
            Nieznany = -1,

            /// <summary>
            /// Zgłoszenie zwykłe.
            /// </summary>
            [Display(Name = "zwykły")]
            Zwykly = 0,

            /// <summary>
            /// Uproszczone zgłoszenie przed wpisem do RPU.
            /// </summary>
            [Display(Name = "przed wpisem do RPU")]
            Uproszczony = 1,

            /// <summary>
            /// Zgłoszenie wpisaneo do RPU. (Zgłoszenie uppraszczone.)
            /// </summary>
            [Display(Name = "wpisany do RPU")]
            WRejestrze = 2,

            /// <summary>
            /// Zgłoszenie uzupełniające do uproszczonego.
            /// </summary>
            [Display(Name = "uzupełniający")]
            Uzupelniajacy = 3,

            /// <summary>
            /// Zgłoszenie do korekty.
            /// </summary>
            [Display(Name = "do korekty")]
            DoKorekty = 4
        }

        /// <summary>
        /// Informacja, czy zgłoszenie jest zwolnione. Obliczana na podstawie 
        /// wartości z pozycji zgłoszeń (zwolniony/niezwolniony).
        /// </summary>
        public enum SADReleaseState
        {
            /// <summary>
            /// Not specified, because value of pole is not value of L_RODZ_NOT.RODZAJ_SAD.
            /// </summary>
            [Display(Name = "Nieznany stan zwolnienia")]
            Nieznany = -1,

            /// <summary>
            /// 0 is the default of the enum, so an unset value reads as not released.
            /// </summary>
            [Display(Name = "Niezwolniony")]
            Niezwolniony = 0,

            [Display(Name = "Zwolniony")]
            Zwolniony = 1,

            /// <summary>
            /// Used when the declaration items are partly released and partly not.
            /// </summary>
            [Display(Name = "Częściowo zwolniony")]
            CzesciowoZwolniony = 2,
        }

        /// <summary>
        /// Status zgłoszenia w systemie ECS. Wartość wyliczana na podstawie ostatniego statusu zdarzenia 
        /// dla zgłoszenia na P_DOK_ECS w module UCZ (wg tabeli P_DOK_ECS_K_STATUS).
        /// </summary>
        public enum StatusECS
        {
            /// <summary>
            /// The display name is empty, so this state shows as blank text.
            /// </summary>
            [Display(Name = "")]
            stECSCzesciowo = -1,
            /// <summary>
            /// Brak statusu.              
            /// </summary>
            [Display(Name = "Brak statusu")]
            stECSBrakDanych = 0,

            /// <summary>
            /// Status powstaje podczas generowania pliku wysyłkowego (IE 515).
            /// </summary>
            [Display(Name = "Wysłano do pliku")]
            stECSWysPlik = -2,

            /// <summary>
            /// Wysłany komunikat IE515 – zgłoszenie celne.
            /// </summary>
            [Display(Name = "Zgłoszono IE515 (SAD)")]
            stECSZgloszony = 1,

            /// <summary>
            /// Wysłany komunikat IE322 – powiadomienie o przedstawieniu towaru.
            /// </summary>
            [Display(Name = "Wysłano IE5PT")]
            stECSWysPrzedstTow = 5,

            /// <summary>
            /// Otrzymany komunikat IE 325 – termin przedstawienia towaru dla zgłoszenia.
            /// eDeklaracja. Termin przedstawienia towaru wybrany przez organ celny.
            /// </summary>
            [Display(Name = "Odebrano IE5TR")]
            stECSTerminPrzedstTow = 7,

            /// <summary>
            /// Otrzymany komunikat IE 320 – zgłoszenie z nadanym MRN. 
            /// Zgłoszenie zostało zaakceptowane w systemie celnym i zostało przydzielone przeznaczenie celne.
            /// </summary>
            [Display(Name = "Nadany MRN")]
            stECSNadanyMRN = 10,

            /// <summary>
            /// Wysłano komunikat IE323 – odpowiedź na kontrolę zgłoszenia.
            /// </summary>
            [Display(Name = "Wysłano IE5PCK")]
            stECSWysOdpNaKontrol = 12,

            /// <summary>
            /// Po wysłaniu komunikatu IE323–odpowiedź na kontrolę zgłoszenia zgłoszenie zostało zaakceptowane.
            /// </summary>
            [Display(Name = "Akceptacja sprostowania")]
            stECSAkceptSprost = 15,

            /// <summary>
            /// Zgłoszenie zostało zaakceptowane w systemie celnym i zostało przydzielone przeznaczenie celne 
            /// (procedura – celnie zgłoszony do procedury).
            /// </summary>
            [Display(Name = "Zwolniony do procedury")]
            stECSZwolniony = 20,

            /// <summary>
            /// Wysłany komunikat IE 514 - Wniosek o unieważnienie zgłoszenia.
            /// </summary>
            [Display(Name = "Wysłany wniosek o uniew. (IE514)")]
            stECSDoUniewazn = 25,

            /// <summary>
            /// Zgłoszenie zostało unieważnione przez organ celny.
            /// </summary>
            [Display(Name = "Unieważniono")]
            stECSUniewazn = 30,

            /// <summary>
            /// Wysłany komunikat IE 507 - Meldunek o faktycznym przybyciu środka transportu.
            /// </summary>
            [Display(Name = "Wysłano IE507")]
            stECSPrzybyl = 40,

            /// <summary>
            /// Zapis zawiera informację otrzymaną z celu: Zgoda wydana na przekroczenie granicy (w celu przeprowadzenia poszczególnych czynności rewizyjnych).
            /// </summary>
            [Display(Name = "Zgoda na przekr. gr.")]
            stECSZgodaNaPrzekrGr = 45,

            /// <summary>
            /// Wysłany komunikat IE547 - Zgłoszenie zbiorcze
            /// </summary>
            [Display(Name = "Zgłoszono IE547")]
            stECSZglManifest = 50,

            /// <summary>
            /// Właśnie nadano MRX (przed IE515).
            /// </summary>
            [Display(Name = "Nadany MRX")]
            stECSNadanoMRX = 55,

            /// <summary>
            /// Opuszczenie terytorium Unii Euroepejskiej - sposób zakończenia eksportu.
            /// </summary>
            [Display(Name = "Eksport zamknięty")]
            stECSZamkniety = 70,

            /// <summary>
            /// Jeżeli zgłoszenie ma ten status, oznacza to, że partia surowca zaznaczona do
            /// zgłoszenia, została przyjęta, wprowadzona do obrotu na składzie.
            /// </summary>
            [Display(Name = "Przyjęto zgłoszenie")]
            stPWK1 = 99
        }
    }
}
