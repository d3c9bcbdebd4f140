using System;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Classess
{
    /// <summary>
    /// Shared constants for the portal: ViewData and field keys, role and button names, area names,
    /// defaults and enums. Most string values are keys, so renaming one breaks every lookup that
    /// uses it.
    /// </summary>
    public static class Consts
    {
        #region Common

        /// <summary>
        /// Nazwa produktu.
        /// </summary>
        public const string ProductName = "velveLix";

        /// <summary>
        /// Wersja Delphi.
        /// </summary>
        public const int DelphiProductVersion = 100;

        #endregion Common

        #region Configuration

        /// <summary>
        /// Znacznik licencja.
        /// </summary>
        public const ushort ProductCode = 62062;

        /// <summary>
        /// A new GUID is generated each time the process starts, so this key is unique per run and
        /// never survives a restart. It is a static field, not a const, so other code can reassign
        /// it.
        /// </summary>
        public static string NetGuardResultKey = Guid.NewGuid().ToString();

        #endregion Configuration

        #region Default

        /// <summary>
        /// Adres NetGuard domyślny.
        /// </summary>
        public const string NetGuardServerAddressDefault = "https://203.0.113.10:10000";

        /// <summary>
        /// Timeout NetGuard w sekundach domyślny.
        /// </summary>
        public const int NetGuardTimeoutSecondsDefault = 10;

        /// <summary>
        /// Interwał autoryzacja NetGuard w minutach, domyślny.
        /// </summary>
        public const int NetGuardAuthorizationIntervalInMinutesDefault = 3;

        /// <summary>
        /// Interwał autoryzacja NetGuard w minutach, minimalny.
        /// </summary>
        public const int NetGuardAuthorizationIntervalInMinutesMin = 3;

        /// <summary>
        /// Interwał autoryzacja NetGuard w minutach, maksymalny.
        /// </summary>
        public const int NetGuardAuthorizationIntervalInMinutesMax = 1440;


        /// <summary>
        /// Čas. oczekiw. na zapytanie CommandTimeout domyślny
        /// </summary>
        public const int DBTimeOutDefaultSeconds = 2;

        /// <summary>
        /// Czas sesji w minutach, domyślny.
        /// </summary>
        public const int SessionTimeoutMinutesDefault = 20;

        /// <summary>
        /// Czas sesji w minutach, maksymalny.
        /// </summary>
        public const int SessionTimeoutMinutesMax = 43200;

        #endregion Default

        #region Roles

        /// <summary>
        /// Uprawnienia odczytu.
        /// </summary>
        public const string ViewRole = "ViewRole";

        /// <summary>
        /// Uprawnienia odczytu szczegółów.
        /// </summary>
        public const string ViewDetailsRole = "ViewDetailsRole";

        /// <summary>
        /// Uprawnienia modyfikacji.
        /// </summary>
        public const string ModifyRole = "ModifyRole";

        #endregion Roles

        #region Buttons

        /// <summary>
        /// Włączenie/Wyłączenie przycisku Utwórz.
        /// </summary>
        public const string DisplayCreateButton = "DisplayCreateButton";

        /// <summary>
        /// Włączenie/Wyłączenie przycisku Eksport Excel.
        /// </summary>
        public const string DisplayExportButton = "DisplayExportButton";

        /// <summary>
        /// Włączenie/Wyłączenie przycisku Usuń.
        /// </summary>
        public const string DisplayDeleteButton = "DisplayDeleteButton";

        /// <summary>
        /// Włączenie/Wyłączenie przycisku Edytuj.
        /// </summary>
        public const string DisplayEditButton = "DisplayEditButton";

        /// <summary>
        /// Włączenie/Wyłączenie przycisku Anuluj w górnej części edycji rekordu.
        /// </summary>
        public const string DisplayTopButtonsInEdit = "DisplayTopButtonsInEdit";

        /// <summary>
        /// Włączenie/Wyłączenie przycisku Anuluj/Zapisz w dolnej części edycji rekordu.
        /// </summary>
        public const string DisplayBottomButtonsInEdit = "DisplayBottomButtonsInEdit";

        #endregion Buttons

        #region Fields

        /// <summary>
        /// Nazwa pola przekazywania paramentrów tabeli.
        /// </summary>
        public const string FieldsName = "Fields";

        /// <summary>
        /// Nazwa pola sortowanego.
        /// </summary>
        public const string SortFieldName = "SortField";

        /// <summary>
        /// Nazwa pola kierunku sortowania.
        /// </summary>
        public const string SortOrderName = "SortOrder";

        /// <summary>
        /// Nazwa pola sortowanego niestandardowo.
        /// </summary>
        public const string CustomSortFieldName = "CSortField";

        /// <summary>
        /// Nazwa pola kierunku sortowania niestandardowe.
        /// </summary>
        public const string CustomSortOrderName = "CSortOrder";

        /// <summary>
        /// Nazwa pola aktualnej strony numeracji.
        /// </summary>
        public const string CurrentPageName = "CurrentPage";

        /// <summary>
        /// Domyślna wartość pola aktualnej strony numeracji.
        /// </summary>
        public const int CurrentPageDefaultValue = 1;

        /// <summary>
        /// Nazwa pola wielkości strony.
        /// </summary>
        public const string PageSizeName = "PageSize";

        /// <summary>
        /// Domyślna wartość pola wielkości strony.
        /// </summary>
        public const int PageSizeDefaultValue = 5;

        /// <summary>
        /// Nazwa pola wyszukiwania.
        /// </summary>
        public const string SearchName = "Search";

        /// <summary>
        /// Nazwa pola aktualnego połącznia do bazy firmowej.
        /// </summary>
        public const string CurrentDBCName = "CurrentDBC";

        /// <summary>
        /// Nazwa wywołania czyszczenia wyższukiwania zaawansowanego.
        /// </summary>
        public const string ClearAdvancedSearch = "ClearAdvancedSearch";

        /// <summary>
        /// Domyślna maksymalna długość stringu w wyszukiwaniu.
        /// </summary>
        public const int DefSearchMaxLength = 50;

        /// <summary>
        /// Nazwa przechowywania połączeń w sesji.
        /// </summary>
        public const string SessionDatabaseConnections = "SessionDatabaseConnections";

        #endregion Fields

        /// <summary>
        /// Same text as ProductName but kept as a separate constant, so changing one does not
        /// change the other.
        /// </summary>
        public const string ADeSeltero = "velveLix";

        /// <summary>
        /// ViewData key of the extra context-menu entries shown in a list row.
        /// </summary>
        public const string MoreOptions = "MoreOptions";

        /// <summary>
        /// Nazwa obszaru Konfiguracji.
        /// </summary>
        public const string AreaConfiguration = "Configuration";

        /// <summary>
        /// Nazwa obszaru Basn Firmowych.
        /// </summary>
        public const string AreaBF = "BF";

        /// <summary>
        /// Nazwa obszaru Monitoring Cieku.
        /// </summary>
        public const string AreaMCS = "MCS";

        /// <summary>
        /// Nazwa obszaru Spraw Administracyjnych.
        /// </summary>
        public const string AreaSAD = "SAD";

        /// <summary>
        /// Nazwa obszaru Składnic Depozytowych.
        /// </summary>
        public const string AreaSD = "SD";

        /// <summary>
        /// Nazwa obszaru Sprzedaży Zabezpieczanych.
        /// </summary>
        public const string AreaSEC = "SEC";

        /// <summary>
        /// Nazwa obszaru Składu Celnego.
        /// </summary>
        public const string AreaSKLAD = "SKLAD";

        /// <summary>
        /// Nazwa obszaru Urzędu Celnego.
        /// </summary>
        public const string AreaUCZ = "UCZ";

        /// <summary>
        /// Nazwa obszaru Start.
        /// </summary>
        public const string AreaStart = "Start";

        /// <summary>
        /// Nazwa obszaru Narzędzia.
        /// </summary>
        public const string AreaTools = "Tools";

        /// <summary>
        /// Typ bazy danych.
        /// </summary>
        public enum DatabaseProvider
        {
            /// <summary>
            /// Nie dotyczy.
            /// </summary>
            NA = 0,

            /// <summary>
            /// SQL Server.
            /// </summary>
            [Display(Name = "SQL Server")]
            SQLServer = 1,

            /// <summary>
            /// Firebird.
            /// </summary>
            [Display(Name = "Firebird")]
            Firebird = 2,

            /// <summary>
            /// SELTERO API.
            /// </summary>
            [Display(Name = "SELTERO API")]
            SelteroAPI = 3,
        }

        /// <summary>
        /// Typ poczty.
        /// </summary>
        public enum MailType
        {
            /// <summary>
            /// Wyjątek.
            /// </summary>
            [Display(Name = "Wyjątek")]
            Exception = 0,

            /// <summary>
            /// NetGuard.
            /// </summary>
            [Display(Name = "NetGuard")]
            NetGuard = 1,
        }

        /// <summary>
        /// Typ programu.
        /// </summary>
        public enum ProgramType
        {
            /// <summary>
            /// Nie dotyczy.
            /// </summary>
            None = 0,

            /// <summary>
            /// WinUCZ.
            /// </summary>
            WinUCZ = 1,

            /// <summary>
            /// WinSKLAD.
            /// </summary>
            WinSKLAD = 2,

            /// <summary>
            /// BF.
            /// </summary>
            BF = 3,

            /// <summary>
            /// MCS.
            /// </summary>
            MCS = 4,

            /// <summary>
            /// SEC
            /// </summary>
            SEC = 5,

            /// <summary>
            /// WinSD.
            /// </summary>
            SD = 6,

            /// <summary>
            /// WinSAD.
            /// </summary>
            SAD = 7,
        }

        /// <summary>
        /// Status użytkownika.
        /// </summary>
        public enum UserStatus
        {
            /// <summary>
            /// Aktywny.
            /// </summary>
            [Display(Name = "Aktywny")]
            Active = 0,

            /// <summary>
            /// Zablokowany.
            /// </summary>
            [Display(Name = "Zablokowany")]
            Blocked = 1,

            /// <summary>
            /// Usunięty.
            /// </summary>
            [Display(Name = "Usunięty")]
            Deleted = 2,
        }
    }
}
