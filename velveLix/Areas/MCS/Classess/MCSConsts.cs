/*
 * Holds shared sort codes and search length limits, several int-backed enums whose Display
 * attributes give Polish UI labels, and one lookup from a pair of status codes to an image path.
 * ObrazekStatZglosz switches first on typStatusu, which selects one of four code tables (9, 1, 2
 * or 3). It then switches on status within that table to pick an image name. A non-empty name
 * becomes a .png path under /images/StatusZgloszenia, and an empty name is returned as is, meaning
 * no image. Nothing is stored between calls.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace velveLix.Areas.MCS.Classess
{
    /// <summary>
    /// Static and stateless, so the constants and nested enums are reached through the class name,
    /// e.g. MCSConsts.AuthorizationType.Direct, and no instance or call order is involved.
    /// </summary>
    public static class MCSConsts
    {
        // parametry dla sortowania, filtrowania i stornicowania
        public const string IncreaseDecreasesSortOrder = "ID";
        /// <summary>
        /// Sort code paired with IncreaseDecreasesSortOrder; both are const, so their values are
        /// compiled into any code that reads them, and a change needs that code rebuilt.
        /// </summary>
        public const string AuthorizationsSortOrder = "AU";
        /// <summary>
        /// Search text length limits, 4 and 50 characters; as constants they only supply numbers
        /// and check nothing by themselves.
        /// </summary>
        public const int SearchMinLength = 4;
        public const int SearchMaxLength = 50;
        /// <summary>
        /// Key whose value is its own name, so nameof(SearchShipmentNo) yields the same string.
        /// </summary>
        public const string SearchShipmentNo = "SearchShipmentNo";
        
        /// <summary>
        /// Every member has an explicit value, so numbers that are stored or exchanged keep their
        /// meaning if members are reordered; the Display names give the label shown for each.
        /// </summary>
        public enum AuthorizationType : int
        {
            [Display( Name = "Bezpośrednie" )]Direct = 0,
            [Display( Name = "Pośrednie" )]Indirect = 1,
            [Display( Name = "SENT" )]SENT = 2,
            /// <summary>
            /// 255 stands apart from the 0 to 2 run; a cast from any other int, such as 3, still
            /// compiles and gives an unnamed value that no Display attribute labels.
            /// </summary>
            [Display( Name = "---" )]Unimportant = 255
        };
        /// <summary>
        /// default(AuthorizationKind) is 0, Permament, so an uninitialised field reads as that
        /// kind; renaming the member would change ToString output and name-based parsing.
        /// </summary>
        public enum AuthorizationKind : int
        {
            [Display( Name = "Stałe" )]Permament = 0,
            [Display( Name = "Terminowe" )]Temporary = 1,
            [Display( Name = "Jednorazowe" )]OneTime = 2
        };
        /// <summary>
        /// Values 0 to 2, with Active as the default 0.
        /// </summary>
        public enum AuthorizationTimeStatus : int
        {
            [Display( Name = "Aktualne" )]Active = 0,
            [Display( Name = "Nieaktualne" )]Inactive = 1,
            [Display( Name = "Bezterminowe" )]Unlimited = 2
        };
        /// <summary>
        /// Message, 0, is the default value of a StatementType field.
        /// </summary>
        public enum StatementType : int
        {
            //np - blokada na odprawę, notatka
            [Display( Name = "Komunikat" )]Message = 0,
            [Display( Name = "Blokada" )]Lock = 1,
            [Display( Name = "Notatka" )]Note = 2
        };
        /// <summary>
        /// Eight stages numbered 0 to 7 in list order, and a zero-initialised value is Awizowane;
        /// comparisons such as stage &gt;= Odprawione hold only while that numbering is kept.
        /// </summary>
        public enum EtapPrzesylki : int
        {
            [Display( Name = "Awizowane" )]Awizowane = 0,
            [Display( Name = "Tylko na MO" )]TylkoNaMO = 1,
            /// <summary>
            /// The Display label differs from the member name, so UI text has to come from the
            /// attribute, not from ToString.
            /// </summary>
            [Display( Name = "Na MCS" )]NaMagazynie = 2,
            [Display( Name = "Odprawione" )]Odprawione = 3,
            [Display( Name = "Do wydania" )]DoWydania = 4,
            [Display( Name = "Wydane" )]Wydane = 5,
            [Display( Name = "Dostarczone" )]Dostarczone = 6,
            [Display( Name = "Nieokreślony" )]Nieokreslony = 7
        };
        /// <summary>
        /// Two values; Increase is 0 and so is the default.
        /// </summary>
        public enum IncDecType : int
        {
            [Display( Name = "Przyjęcie" )]Increase = 0,
            [Display( Name = "Wydanie" )]Decrease = 1
        };

        /// <summary>
        /// Maps a table selector and a status code to an image path, or to an empty string when no
        /// image applies; it reads no state and has no side effects.
        /// </summary>
        public static string ObrazekStatZglosz( short typStatusu, short status )
        {
            // Starts empty and stays empty when typStatusu is not 9, 1, 2 or 3, since the outer
            // switch has no default.
            string obr = "";
            switch ( typStatusu )
            {
                // In this table every unlisted status, for example 0, reaches the default and
                // gives imgBlad.
                case 9: //SUW
                switch ( status )
                    {
                        case -5: //Blad || BladPWW*
                            obr = "imgBlad";
                            break;
                        case -2: //DyskietkaZap*
                            obr = "imgDyskietka";
                            break;
                        case 1: //Zgłoszony
                            obr = "imgstNCTSZgloszony";
                            break;
                        case 15: //Przyjęte DSKº*
                            obr = "imgstNCTSNadanyMRN";
                            break;
                        // Shares the image of status 1.
                        case 20: //PrzyjZWarunkŚrodków + Przyjęte DSK* + //NieLaduj*
                            obr = "imgstNCTSZgloszony";
                            break;
                        case 25: //NieLaduj*
                            obr = "imgNieLaduj";
                            break;
                        case 99: //PWK potwierdzone*
                            obr = "imgPWK1";
                            break;
                        case 30: //WysłaneŻądaniaZmianyTrasy*
                            obr = "imgWyslanoZmTrasy";
                            break;
                        case 35: //ZaakceptowanoZmianęTrasy*
                            obr = "imgZaakceptowanoTrase";
                            break;
                        //Przybycie
                        case 38: //PrzesyłkaAwizowana*
                        // 38 and 39 fall through to 40, so all three give one image.
                        case 39: //PrzesyłkaTymczasowo*
                        case 40: //ZaawizowanoPrzybycie*
                            obr = "imgWyslanoPrzybycie";
                            break;
                        case 45: //PrzybycieCzęściowe*
                            obr = "imgZaakceptowanoPrzybycie";
                            break;
                        // Same image as 45; 60 and 65 below also share one.
                        case 50: //ZaakceptowanePrzybycie*
                            obr = "imgZaakceptowanoPrzybycie";
                            break;
                        case 55: //Kontrola*
                            obr = "imgKontrola";
                            break;
                        case 60: //ZwolnionyZRozzaładunkiem*
                            obr = "imgstNCTSZwolniony";
                            break;
                        case 65: //ZwolnionyBezRozładunku*
                            obr = "imgstNCTSZwolniony";
                            break;
                        case 70: //OdrzuconoS
                            obr = "imgOdrzuconoBezp";
                            break;
                        // Codes 46 to 49 map to the same three images as in the table for
                        // typStatusu 3.
                        case 46: //DokumentyDoBrak
                            obr = "imgDokumBrak";
                            break;
                        case 47: //DokumentyDoPobieranie
                            obr = "imgDokumPobieranie";
                            break;
                        case 48: //DokumentyDoPobraneNoPrint
                        case 49: //DokumentyDoPobrane
                            obr = "imgDokumPobrane";
                            break;
                        default:
                            obr = "imgBlad";
                             break;

                    }
                    break;
                // Only this table leaves unknown codes without an image: -100 and 0 skip the inner
                // switch, and any code not listed finds no case because there is no default, so
                // obr stays empty; e.g. status 4 returns an empty string.
                case 1: // AWB
                    if ( status != -100 && status != 0 )
                    {
                        switch ( status )
                        {
                            case -1:
                                obr = "imgBlad";
                                break;
                            case 1:
                                obr = "imgCzekaj";
                                break;
                            case 2:
                                obr = "imgKontrola";
                                break;
                            case 3:
                                obr = "imgCzerwony";
                                break;
                            // 256 fits in a short, so this case is reachable even though it lies
                            // far from the other codes.
                            case 256:
                                obr = "imgZielony";
                                break;
                            case 20:
                                obr = "imgKorekta";
                                break;
                            case 15:
                                obr = "imgZaakceptWOU";
                                break;
                        }
                    }
                    break;
                // Status 0 is listed on its own to give no image, while any code not listed, such
                // as 14, gives imgBlad.
                case 2: // IMP
                    switch ( status )
                    {
                        case 0:
                            obr = "";
                            break;
                        case 99:
                            obr = "imgPWK1";
                            break;
                        case -2:
                            obr = "imgDyskietka";
                            break;
                        case -3:
                            obr = "imgPrzyjetoBezpZBledami";
                            break;
                        case 1:
                            obr = "imgstNCTSZgloszony";
                            break;
                        case 2:
                            obr = "imgstNCTSNadanyMRN";
                            break;
                        case 3:
                            obr = "imgstNCTSZwolniony";
                            break;
                        case 4:
                            obr = "imgstNCTSDoZwoln";
                            break;
                        case 5:
                            obr = "imgstNCTSDoUniewazn";
                            break;
                        case 6:
                            obr = "imgstNCTSUniewazn";
                            break;
                        case 7:
                            obr = "imgstNCTSZamkniety";
                            break;
                        case 8:
                            obr = "imgstNCTSPrzybyl";
                            break;
                        case 9:
                            obr = "imgstNCTSDoRozladunku";
                            break;
                        case 10:
                            obr = "imgstNCTSWyslUwagiRozl";
                            break;
                        case 11:
                            obr = "imgstNCTSZwolnZTranz";
                            break;
                        case 12:
                            obr = "imgWykrzyknik";
                            break;
                        case 13:
                            obr = "imgstNCTSPrzybylCzesc";
                            break;
                        default:
                            obr = "imgBlad";
                            break;
                    }
                    break;
                // Same pattern as the table for 2: status 0 gives no image, and unlisted codes,
                // such as 2, give imgBlad.
                case 3: // WUM
                    switch ( status )
                    {
                        case 0:
                            obr = "";
                            break;
                        case 99:
                            obr = "imgPWK1";
                            break;
                        case -2:
                            obr = "imgDyskietka";
                            break;
                        case -1:
                            obr = "imgBlad";
                            break;
                        // Five codes share one image.
                        case 1:
                        case 12:
                        case 15:
                        case 40:
                        case 50:
                            obr = "imgstNCTSZgloszony";
                            break;
                        case 10:
                            obr = "imgstNCTSNadanyMRN";
                            break;
                        case 55:
                            obr = "imgstNCTSNadanyMRX";
                            break;
                        case 5:
                            obr = "imgstNCTSDoRozladunku";
                            break;
                        case 7:
                            obr = "imgCzekaj";
                            break;
                        case 20:
                            obr = "imgstNCTSZwolniony";
                            break;
                        case 25:
                            obr = "imgstNCTSDoUniewazn";
                            break;
                        case 30:
                            obr = "imgstNCTSUniewazn";
                            break;
                        case 45:
                            obr = "imgstNCTSWyslUwagiRozl";
                            break;
                        case 70:
                            obr = "imgstNCTSZamkniety";
                            break;
                        case 46: //DokumentyDoBrak
                            obr = "imgDokumBrak";
                            break;
                        case 47: //DokumentyDoPobieranie
                            obr = "imgDokumPobieranie";
                            break;
                        case 48: //DokumentyDoPobraneNoPrint
                        case 49: //DokumentyDoPobrane
                            obr = "imgDokumPobrane";
                            break;
                        default:
                            obr = "imgBlad";
                            break;
                    }
                    break;
            }
            // Only a non-empty name gets the folder prefix and .png suffix; e.g. typStatusu 1 with
            // status 256 gives imgZielony and returns /images/StatusZgloszenia/imgZielony.png,
            // while typStatusu 1 with status 0 returns an empty string.
            if ( obr != "" )
                obr = "/images/StatusZgloszenia/" + obr + ".png";
            return obr;
        }

    }
}
