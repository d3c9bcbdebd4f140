/*
 * Runs HTTP tests against the UCZ screens of the shared application over velvelix_ucz, through two
 * connections: UCZ1 and UCZZLE, the same database reached with a wrong password. Url adds
 * CurrentDBC to every request, choosing the connection. Flat turns HTML into single-spaced text,
 * and Rows yields each body row of the list table as such text. That lets tests compare whole rows
 * exactly, including one-row messages such as "Brak danych" or validation errors. CsvAsync returns
 * the CSV lines without carriage returns or empty lines. The tests cover paging, filters, sorting,
 * whole-day upper date bounds, quoting of semicolons in CSV, redirects and messages for unknown
 * IDs, a user limited to one role, and the connection error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using velveLix.Areas.Configuration.Models;
using velveLix.Data;
using Xunit;

namespace velveLix.Tests
{
    /// <summary>
    /// The UCZ screens over the stand-in product database velvelix_ucz (stubs/products/ucz.sql).
    /// </summary>
    [Collection("app")]
    public class UczTests
    {
        /// <summary>
        /// The collection fixture shared by all tests in the "app" collection; connections, users
        /// and groups added to it stay for later tests.
        /// </summary>
        private readonly AppFixture _app;

        public UczTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Signed in, with the UCZ connections: UCZ1 to the sample database and UCZZLE to the same
        /// database with a wrong password.
        /// </summary>
        private async Task<Browser> SignedInAsync()
        {
            await _app.AddConnectionAsync("UCZ1", "velvelix_ucz", c => c.UseForWinUCZ = true);
            // Only the password differs from UCZ1. UCZZLE is requested only in the
            // connection-error test.
            await _app.AddConnectionAsync("UCZZLE", "velvelix_ucz", c => c.UseForWinUCZ = true, password: "zle-haslo");
            return await _app.SignedInAsync();
        }

        /// <summary>
        /// Appends with &amp; when a query string already exists and with ? otherwise. For example,
        /// "/UCZ/Order?Search=wyw" becomes "/UCZ/Order?Search=wyw&amp;CurrentDBC=UCZ1" and
        /// "/UCZ/DataOfDay" becomes "/UCZ/DataOfDay?CurrentDBC=UCZ1".
        /// </summary>
        private static string Url(string path, string dbc = "UCZ1") => path + (path.Contains('?') ? "&" : "?") + "CurrentDBC=" + dbc;

        /// <summary>
        /// Tags become a space rather than nothing, so neighbouring cells stay apart. The
        /// whitespace runs are then collapsed, for example
        /// "&lt;td&gt;1&lt;/td&gt;&lt;td&gt;Podgląd&lt;/td&gt;" turns into "1 Podgląd".
        /// </summary>
        private static string Flat(string html) => Regex.Replace(Regex.Replace(html, "<[^>]+>", " "), @"\s+", " ").Trim();

        /// <summary>
        /// The rows of a list: the text of each row of the list table's body.
        /// </summary>
        private static List<string> Rows(string page) =>
            Regex.Matches(Regex.Match(page, "(?s)<tbody>(.*?)</tbody>").Groups[1].Value, "(?s)<tr[^>]*>(.*?)</tr>")
                .Select(m => Flat(m.Groups[1].Value)).ToList();

        /// <summary>
        /// The lines of a CSV export.
        /// </summary>
        private static async Task<string[]> CsvAsync(Browser browser, string path)
        {
            // The path is passed through Url, so every export goes to UCZ1.
            var response = await browser.Client.GetAsync(Url(path));
            Assert.Equal("text/csv", response.Content.Headers.ContentType.MediaType);
            // RemoveEmptyEntries drops the empty entry after the final newline; an empty body
            // therefore gives an empty array. TrimEnd('\r') makes CRLF and LF bodies compare
            // alike.
            return (await response.Content.ReadAsStringAsync()).Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(x => x.TrimEnd('\r')).ToArray();
        }

        private static async Task AssertRedirectedToListAsync(Browser browser, string path, string list)
        {
            // NoRedirect keeps the 302, so the target can be checked as the list path followed by
            // its query string.
            var response = await browser.NoRedirect.GetAsync(Url(path));
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.StartsWith(list + "?", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task Import_cases_list_filters_pages_sorts_and_exports()
        {
            var browser = await SignedInAsync();

            // Six cases at 5 per page give two pages; page 2 holds only IMP/6.
            var page = await browser.GetPageAsync(Url("/UCZ/ImportCase"));
            Assert.Equal(5, Rows(page).Count);
            Assert.Contains("Strona 1 z 2", page);
            Assert.Contains("IMP/6", Rows(await browser.GetPageAsync(Url("/UCZ/ImportCase?CurrentPage=2"))).Single());

            // Status 5 combined with SearchOtwarte=1 leaves IMP/3 alone. The expected text is the
            // whole flattened row.
            var rows = Rows(await browser.GetPageAsync(Url("/UCZ/ImportCase?SearchImpStatus=5&SearchOtwarte=1")));
            Assert.Contains("IMP/3 OGL3/2024 SAD3 2024-06-03 XYZ NAD2 P3 1 towar USD 4 400,00 2,00 PL-UCZ-002 2024-12-31", Assert.Single(rows));
            Assert.Contains("IMP/1", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/ImportCase?Search=sad1")))));
            Assert.Contains("opróżniona", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/ImportCase?SearchOproznione=1")))));
            // Descending by registration date puts IMP/6 (2024-09-02) first.
            rows = Rows(await browser.GetPageAsync(Url("/UCZ/ImportCase?SortField=DATA_EWID_ZGLOSZENIA_UC&SortOrder=d")));
            Assert.Contains("IMP/6", rows[0]);

            // Owner "xyz" leaves cases 3, 4 and 6, listed in ID order. Skip(1) drops the header.
            var csv = await CsvAsync(browser, "/UCZ/ImportCase/CSV?SearchWlasc_Skrot=xyz&SortField=ID_PREAM_PRZYWOZOWEJ");
            Assert.Equal(new[] { "3;IMP/3;OGL3/2024;XYZ;1 towar;USD;4;400;2;GB;EXW;2024-06-03;", "4;IMP/4;OGL4/2024;XYZ;1 towar;EUR;4,3;300;15;GB;EXW;2024-07-01;",
                "6;IMP/6;OGL6/2024;XYZ;2 towary;EUR;4,3;130;4,5;GB;EXW;2024-09-02;" }, csv.Skip(1));
        }

        [Fact]
        public async Task Import_cases_up_to_a_day_take_the_whole_day_and_export_text_with_a_semicolon_in_one_column()
        {
            var browser = await SignedInAsync();

            // IMP/5 was registered at 09:15 on 2024-08-01; its delivery terms hold a semicolon.
            Assert.Equal(new[] { "IMP/1", "IMP/2", "IMP/3", "IMP/4", "IMP/5" },
                Rows(await browser.GetPageAsync(Url("/UCZ/ImportCase?SearchImpDataEwidZglDo=2024-08-01"))).Select(x => Regex.Match(x, "IMP/\\d").Value));
            // With Od and Do on the same day, a case registered at 09:15 is still found: the Do
            // bound covers that whole day.
            Assert.Contains("IMP/5", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/ImportCase?SearchImpDataEwidZglOd=2024-08-01&SearchImpDataEwidZglDo=2024-08-01")))));
            // "FCA; Gdańsk" is written in double quotes so its semicolon stays inside one column.
            Assert.Equal("5;IMP/5;OGL5/2024;ABC;1 towar;EUR;4,3;100;5;DE;\"FCA; Gdańsk\";2024-08-01;",
                (await CsvAsync(browser, "/UCZ/ImportCase/CSV?Search=ogl5")).Skip(1).Single());
        }

        [Fact]
        public async Task Import_case_card_and_its_by_sad_and_by_commodity_screens_show_the_figures_of_its_goods()
        {
            var browser = await SignedInAsync();

            // Card of case 1. Flat lets labels and values be matched as one spaced sentence.
            var card = Flat(await browser.GetPageAsync(Url("/UCZ/ImportCase/Edit/1")));
            Assert.Contains("Status Do Rozliczenia", card);
            Assert.Contains("Wartość pocz. 1200,00 Masa netto pocz. 60,00", card);
            // The case lists two end deadlines, shown joined by a comma.
            Assert.Contains("Termin zakończenia 2024-06-30,2099-12-31", card);
            Assert.Contains("S-200 Nakrętka 1 73181610 P2 PL-UCZ-001 50,00000 40,00000", card);

            // Both goods of case 1 are on SAD position 1: one position summing them, with both exports.
            var bySad = Flat(await browser.GetPageAsync(Url("/UCZ/ImportCase/ImportCaseBySAD/1")));
            Assert.Contains("Nr Ewidencji OGL1/2024 Data 2024-03-15 Waluta EUR", bySad);
            // Position 1 sums S-100 (100) and S-200 (50) to 150, with net mass 60 and value 1200.
            Assert.Contains("1 100 150,00 60,0000 1200,00 100,00", bySad);
            // The two export lines sum to 50 = 40 + 10 in quantity and 22 = 20 + 2 in net mass.
            Assert.Contains("EXP/1 WYW1/2024 2024-04-01 40,00 20,00000 EXP/2 WYW2/2024 2024-04-15 10,00 2,00000 50,00 22,00000", bySad);

            var byCommodity = Flat(await browser.GetPageAsync(Url("/UCZ/ImportCase/ImportCaseByCommodity/6")));
            Assert.Contains("S-600 Nit 73182300 szt EXW 1 5,00 0,50000 50,00 4,00 4,00", byCommodity);
            Assert.Contains("EXP/6 WYW6/2024 2024-09-25 1,00 0,10000 1,00 0,10000", byCommodity);
            // S-700 of case 6 has no export yet, so its issued figures are 0,00 and 0,00000.
            Assert.Contains("S-700 Zawias 83021000 szt EXW 2 8,00 4,00000 80,00 8,00 8,00 0,00 0,00000", byCommodity);
        }

        [Fact]
        public async Task Import_cases_refuse_a_bad_date_an_unknown_status_and_unknown_ids()
        {
            var browser = await SignedInAsync();

            // A bad date replaces the rows with one message row, and the CSV shrinks to its header
            // alone.
            var page = await browser.GetPageAsync(Url("/UCZ/ImportCase?SearchImpDataEwidZglOd=2024-13-45"));
            Assert.Equal("Proszę podać poprawną wartość daty w polu: Data ewidencji zgłoszenia od", Assert.Single(Rows(page)));
            Assert.Equal(new[] { "ID;Nr;Nr ewidencji zgłoszenia;Właściciel;Do realizacji;Waluta;Kurs;Wartość początkowa;Masa netto początkowa;Kraj wysyłki;Warunki dostawy;Data zgłoszenia;" },
                await CsvAsync(browser, "/UCZ/ImportCase/CSV?SearchImpDataEwidZglOd=2024-13-45"));
            page = await browser.GetPageAsync(Url("/UCZ/ImportCase?SearchImpStatus=9"));
            Assert.Equal("Nieznana wartośc pola Status", Assert.Single(Rows(page)));

            // An unknown card ID shows the message above the first page of five cases.
            page = await browser.GetPageAsync(Url("/UCZ/ImportCase/Edit/999"));
            Assert.Contains("Wpis o identyfikatorze 999 nie istnieje.", page);
            Assert.Equal(5, Rows(page).Count);
            await AssertRedirectedToListAsync(browser, "/UCZ/ImportCase/ImportCaseBySAD/999", "/UCZ/ImportCase");
            await AssertRedirectedToListAsync(browser, "/UCZ/ImportCase/ImportCaseByCommodity/999", "/UCZ/ImportCase");
        }

        [Fact]
        public async Task Commodities_list_with_page_totals_card_exports_and_csv()
        {
            var browser = await SignedInAsync();

            // Five goods plus the "Suma na stronie" row, which is the sixth row of the table body.
            var rows = Rows(await browser.GetPageAsync(Url("/UCZ/Commodity")));
            Assert.Equal(6, rows.Count);
            Assert.Equal("Suma na stronie 210,00000 145,00000 145,00000 1950,00 78,00000 87,00000 352,50", rows[5]);
            Assert.Contains("S-700", Rows(await browser.GetPageAsync(Url("/UCZ/Commodity?CurrentPage=2")))[2]);

            // The secured amount: 60 of 100 left of 250 duties is 150, 8 of 10 left of 25 is 20.
            rows = Rows(await browser.GetPageAsync(Url("/UCZ/Commodity?Search=s-100&SortField=AKTUALNY_STAN&SortOrder=a")));
            // The leading row number is removed before comparing. Ascending by current stock puts
            // 8 before 60. The totals are 110 = 100 + 10, 68 = 60 + 8 and 170 = 150 + 20.
            Assert.Equal(new[] { "Podgląd S-100 Śruba OGL5/2024 P5 10,00000 8,00000 8,00000 100,00 5,00000 5,50000 20,00 Wydania",
                "Podgląd S-100 Śruba OGL1/2024 P1 100,00000 60,00000 60,00000 1000,00 50,00000 55,00000 150,00 Wydania",
                "Suma na stronie 110,00000 68,00000 68,00000 1100,00 55,00000 60,50000 170,00" }, rows.Select(x => Regex.Replace(x, "^\\d+ ", "")));
            // Position 2, the date bounds from and to, and the name filter each find S-700.
            Assert.Contains("S-700", Rows(await browser.GetPageAsync(Url("/UCZ/Commodity?SearchNrPozycjiObj=2")))[0]);
            Assert.Contains("S-700", Rows(await browser.GetPageAsync(Url("/UCZ/Commodity?SearchNAZWA_TOWARU=zawias&SearchDataEwidZglOd=2024-09-01")))[0]);
            Assert.Contains("S-700", Rows(await browser.GetPageAsync(Url("/UCZ/Commodity?SearchNAZWA_TOWARU=zawias&SearchDataEwidZglDo=2024-09-02")))[0]);

            // The CSV holds no page-total line: only the header and the two S-100 goods. The due
            // amount keeps two decimals.
            var csv = await CsvAsync(browser, "/UCZ/Commodity/CSV?Search=s-100");
            Assert.Equal(new[] { "Id towaru;Symbol;Nazwa towaru;Nr ewidencji zgłoszenia;Właściciel;Partia;Ilość początkowa;Aktualny stan;Wolne;Wartość;Masa netto;Masa brutto;Należność;",
                "10;S-100;Śruba;OGL1/2024;ABC;P1;100;60;60;1000;50;55;150,00;", "15;S-100;Śruba;OGL5/2024;ABC;P5;10;8;8;100;5;5,5;20,00;" }, csv);

            var card = Flat(await browser.GetPageAsync(Url("/UCZ/Commodity/Edit/10")));
            Assert.Contains("Towar", card);
            Assert.Contains("Nr pozwolenia PL-UCZ-001 Skrót ABC", card);
            // Good 10: a value of 1000 over a quantity of 100 gives a unit value of 10,00.
            Assert.Contains("Wartość jednostkowa 10,00", card);

            var exports = Flat(await browser.GetPageAsync(Url("/UCZ/Commodity/CommodityByExportCase/10")));
            // Of good 10's 100, export EXP/1 took 40, carrying 20 net mass.
            Assert.Contains("Ilość początkowa 100,00 Masa netto 50,00000 Ilość wydana 40,00 Masa netto wydana 20,00000", exports);
            Assert.Contains("EXP/1 WYW1/2024 2024-04-01 40,00 20,00000", exports);

            Assert.Equal("Proszę podać poprawną wartość daty w polu: Data ewidencji zgłoszenia do",
                Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Commodity?SearchDataEwidZglDo=2024-02-30")))));
            Assert.Contains("Wpis o identyfikatorze 999 nie istnieje.", await browser.GetPageAsync(Url("/UCZ/Commodity/Edit/999")));
            await AssertRedirectedToListAsync(browser, "/UCZ/Commodity/CommodityByExportCase/999", "/UCZ/Commodity");
        }

        [Fact]
        public async Task Orders_need_a_criterion_and_then_list_show_and_export_closings_with_their_products()
        {
            var browser = await SignedInAsync();

            // With no criterion the list shows only the prompt, and the CSV is completely empty,
            // without even a header.
            Assert.Equal("Proszę poprawnie określić kryteria wyszukiwania i wcisnąć przycisk \"Szukaj\"", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Order")))));
            Assert.Empty(await CsvAsync(browser, "/UCZ/Order/CSV"));

            // "wyw" matches more than five orders, so they span two pages.
            var page = await browser.GetPageAsync(Url("/UCZ/Order?Search=wyw"));
            Assert.Equal(5, Rows(page).Count);
            Assert.Contains("Strona 1 z 2", page);
            // Symbol s-100 appears in two orders. Descending by ID puts order 104, Z/5, first.
            var rows = Rows(await browser.GetPageAsync(Url("/UCZ/Order?SearchOrdSymbol=s-100&SortField=ID_ZLECENIA&SortOrder=d")));
            Assert.Equal(2, rows.Count);
            Assert.Contains("104 Z/5 WYW5/2024 2024-08-20 Nie Wysłany do SAD ABC ODB", rows[0]);
            Assert.Contains("Z/4", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Order?SearchOrdStatus=3")))));
            Assert.Equal("Proszę podać poprawną wartość daty w polu: Data ewidencji zgłoszenia do",
                Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Order?SearchOrdDataEwidZglDo=2024-02-30")))));

            // Batch p1 gives orders 100 and 102 in ID order. The Zamknięte column is written as 0
            // or 1.
            var csv = await CsvAsync(browser, "/UCZ/Order/CSV?SearchOrdNrPartii=p1&SortField=ID_ZLECENIA");
            Assert.Equal(new[] { "Id;Nr zlecenia;Nr ewidencji zgłoszenia;Data ewidencji zgłoszenia;Zamknięte;Właściciel;Odbiorca;Kod kraju wys.;Waluta;Kurs;Procedura;Nr faktury zewn.;Nr potwierdzenia;Data potwierdzenia;",
                "100;Z/1;WYW1/2024;2024-04-01;0;ABC;ODB;PL;EUR;4,3;3151;FV/1;PW1;2024-04-05;", "102;Z/3;WYW3/2024;2024-06-01;1;ABC;ODB2;PL;EUR;4,3;3151;FV/3;PW3;2024-06-04;" }, csv);

            var card = Flat(await browser.GetPageAsync(Url("/UCZ/Order/Edit/100")));
            Assert.Contains("Procedura 3151 Procedura 31", card);
            Assert.Contains("EXP/1 S-100 Śruba 73181590 P1 40,00 szt 20,00000 22,00000 400,00", card);
            Assert.Contains("S-100 Śruba 73181590 FV/P/1 DE 40,00000 20,00000 400,00 szt P1", card);
            Assert.Contains("Wpis o identyfikatorze 999 nie istnieje.", await browser.GetPageAsync(Url("/UCZ/Order/Edit/999")));

            // Each product line fills one part of the shared header. The first line carries the
            // export line in the leading columns and leaves the rest empty; the second leaves
            // those leading columns empty and fills the rest.
            var products = await CsvAsync(browser, "/UCZ/Order/CSVProdukty/100");
            Assert.Equal("200;EXP/1;S-100;Śruba;73181590;DE;40;szt;400;20;22;P1;;;;;;;;;;;;", products[1]);
            Assert.Equal(";;;;;;;;;;;;;S-100;Śruba;73181590;FV/P/1;DE;40;400;szt;;P1;", products[2]);
            // An unknown order exports just the same header line.
            Assert.Equal(products.Take(1), await CsvAsync(browser, "/UCZ/Order/CSVProdukty/999"));
        }

        [Fact]
        public async Task Orders_up_to_a_day_take_the_whole_day_and_export_text_with_a_semicolon_in_one_column()
        {
            var browser = await SignedInAsync();

            // Z/6 was registered at 13:00 on 2024-09-25; it names two invoices, and its product a grade.
            Assert.Contains("Z/6", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Order?Search=wyw6&SearchOrdDataEwidZglDo=2024-09-25")))));
            Assert.Contains("Z/6", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Order?Search=wyw&SearchOrdDataEwidZglOd=2024-09-25&SearchOrdDataEwidZglDo=2024-09-25")))));
            // The two invoices are quoted together as "FV/6; FV/7", and the product name "Nit;
            // stal" is quoted the same way.
            Assert.Equal("105;Z/6;WYW6/2024;2024-09-25;0;XYZ;ODB;PL;EUR;4,3;3151;\"FV/6; FV/7\";;;",
                (await CsvAsync(browser, "/UCZ/Order/CSV?Search=wyw6")).Skip(1).Single());
            Assert.Equal(new[] { "205;EXP/6;S-600;\"Nit; stal\";73182300;GB;1;szt;10;0,1;0,12;P6;;;;;;;;;;;;", ";;;;;;;;;;;;;S-600;\"Nit; stal\";73182300;FV/P/6;GB;1;10;szt;;P6;" },
                (await CsvAsync(browser, "/UCZ/Order/CSVProdukty/105")).Skip(1));
        }

        [Fact]
        public async Task A_user_with_only_the_closings_role_may_open_the_closing_cards()
        {
            // Runs first so UCZ1 exists; SingleAsync below throws unless exactly one connection
            // has that identifier.
            await SignedInAsync();
            using (var scope = _app.Services.CreateScope())
            {
                var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
                // The group is given UCZ1 alone, and its user gets only UCZOrderViewRole.
                var group = new Areas.Configuration.Models.Group { Name = "UCZ zamknięcia" };
                context.Groups.Add(group);
                context.Add(new GroupDatabaseConnection { Group = group, DatabaseConnection = await context.DatabaseConnections.SingleAsync(x => x.Identifier == "UCZ1") });
                await context.SaveChangesAsync();
                var users = scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>();
                var user = new ApplicationUser { UserName = "ucz-zamkniecia", Email = "ucz-zamkniecia@example.test", GroupId = group.Id };
                // CreateAsync fails on a password the configured rules reject, so the result is
                // asserted.
                Assert.True((await users.CreateAsync(user, "Zamk12#a")).Succeeded);
                Assert.True((await users.AddToRoleAsync(user, "UCZOrderViewRole")).Succeeded);
            }
            var browser = await _app.SignedInAsync("ucz-zamkniecia", "Zamk12#a");

            // The row starts with its number, the Podgląd link and order ID 100, showing this role
            // alone reaches the order list and its card link.
            Assert.StartsWith("1 Podgląd 100 Z/1", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Order?SearchOrdNRZLECENIA=Z/1")))));
        }

        [Fact]
        public async Task Settlements_need_a_criterion_and_then_list_newest_first_show_and_export()
        {
            var browser = await SignedInAsync();

            // A date bound alone does not count as a criterion, so only the prompt is shown.
            Assert.Equal("Proszę poprawnie określić kryteria wyszukiwania i wcisnąć przycisk \"Szukaj\"", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Settlement?SearchRozlDataOd=2024-01-01")))));

            var rows = Rows(await browser.GetPageAsync(Url("/UCZ/Settlement?SearchRozlNrDok=ROZ")));
            Assert.Equal(5, rows.Count);
            // Six ROZ settlements listed newest first: ROZ/6 leads page 1 and ROZ/1 is alone on
            // page 2.
            Assert.Equal("1 Podgląd 6 ROZ/6 2024-10-20 Nie Rozliczenie 6", rows[0]);
            Assert.Contains("ROZ/1", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Settlement?SearchRozlNrDok=ROZ&CurrentPage=2")))));
            Assert.Contains("ROZ/2", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Settlement?SearchRozlNrEwidObj=OGL1")))));
            // "12A" within the July 1 to August 20 range, ascending by date, gives ROZ/3 and then
            // ROZ/4.
            rows = Rows(await browser.GetPageAsync(Url("/UCZ/Settlement?Search=12A&SearchRozlDataOd=2024-07-01&SearchRozlDataDo=2024-08-20&SortField=DATAROZLICZ&SortOrder=a")));
            Assert.Equal(new[] { "ROZ/3", "ROZ/4" }, rows.Select(x => Regex.Match(x, "ROZ/\\d").Value));
            Assert.Equal("Proszę podać poprawną wartość daty w polu: Data od",
                Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Settlement?Search=12A&SearchRozlDataOd=15.13.2024")))));

            Assert.Equal(new[] { "Nr rozliczenia;Nr dokumentu;Data;Potwierdzenie UC;Opis dokumentu;", "3;ROZ/3;2024-07-20;Tak;Rozliczenie 3;" },
                await CsvAsync(browser, "/UCZ/Settlement/CSV?Search=3"));

            var card = await browser.GetPageAsync(Url("/UCZ/Settlement/Edit/1"));
            Assert.Contains("Potwierdzenie UC Tak", Flat(card));
            Assert.Contains("IMP/2 OGL2/2024 2024-05-10 ABC Rozliczone", Flat(card));
            // The import case link on the card keeps CurrentDBC=UCZ1.
            Assert.Contains("href=\"/UCZ/ImportCase/Edit/2?CurrentDBC=UCZ1\"", card);
            Assert.Contains("Wpis o identyfikatorze 999 nie istnieje.", await browser.GetPageAsync(Url("/UCZ/Settlement/Edit/999")));
        }

        [Fact]
        public async Task Settlements_up_to_a_day_take_the_whole_day_and_export_without_a_confirmation_and_with_a_semicolon()
        {
            var browser = await SignedInAsync();

            // KOR/7 was made at 14:30 on 2024-11-05, has no confirmation value and a semicolon in its description.
            Assert.Contains("KOR/7", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Settlement?SearchRozlNrDok=KOR&SearchRozlDataDo=2024-11-05")))));
            Assert.Contains("KOR/7", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/Settlement?SearchRozlNrDok=KOR&SearchRozlDataOd=2024-11-05&SearchRozlDataDo=2024-11-05")))));
            // The missing confirmation exports as an empty column, and the description with a
            // semicolon is quoted.
            Assert.Equal(new[] { "Nr rozliczenia;Nr dokumentu;Data;Potwierdzenie UC;Opis dokumentu;", "7;KOR/7;2024-11-05;;\"Korekta; część 2\";" },
                await CsvAsync(browser, "/UCZ/Settlement/CSV?SearchRozlNrDok=KOR"));
        }

        [Fact]
        public async Task Stock_by_date_lists_goods_or_groups_shows_a_card_and_exports()
        {
            var browser = await SignedInAsync();

            var page = await browser.GetPageAsync(Url("/UCZ/DataOfDay"));
            // S-100 of case 1: 100 less the 40 issued leaves 60, worth 600 at 10,00 each.
            Assert.Equal("1 Podgląd S-100 Śruba OGL1/2024 ABC EUR 100,00 40,00 60,00 10,00 600,00", Rows(page)[0]);
            Assert.Contains("Strona 1 z 2", page);
            Assert.Equal(3, Rows(await browser.GetPageAsync(Url("/UCZ/DataOfDay?SearchDODData=2024-06-30"))).Count);
            // Firm "nad2" finds three goods under mode 2 and nothing under mode 1.
            Assert.Equal(new[] { "S-400", "S-500", "S-600" }, Rows(await browser.GetPageAsync(Url("/UCZ/DataOfDay?SearchDODWgFirmy=2&SearchDODSkrotFirmy=nad2")))
                .Select(x => Regex.Match(x, "S-\\d+").Value));
            Assert.Equal("Brak danych", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/DataOfDay?SearchDODWgFirmy=1&SearchDODSkrotFirmy=nad2")))));

            // Grouped by symbol: goods 10 and 15 (both S-100) make one row.
            var rows = Rows(await browser.GetPageAsync(Url("/UCZ/DataOfDay?SearchDODGrupowanie=1&SearchDODSymbol=S-1")));
            // S-100 sums to 110 = 100 + 10, 42 = 40 + 2 and 68 = 60 + 8, worth 680 at 10,00.
            Assert.Equal("1 S-100 Śruba 110,00 42,00 68,00 10,00 680,00", Assert.Single(rows));
            Assert.Equal(new[] { "Symbol;Nazwa towaru;Ilość początkowa;Wydano;Aktualny stan;Wartość jednostkowa;Aktualna wartość;", "S-100;Śruba;110;42;68;10,00;680,00;" },
                await CsvAsync(browser, "/UCZ/DataOfDay/CSV?SearchDODGrupowanie=1&SearchDODSymbol=S-1"));

            // Good 14: 25 left at 10,00 gives 250,00.
            Assert.Contains("Wydano 5,00 Aktualny stan 25,00 Wartość jednostkowa 10,00 Aktualna wartość 250,00", Flat(await browser.GetPageAsync(Url("/UCZ/DataOfDay/Edit/14"))));

            Assert.Equal("Nieznana wartośc pola Grupowanie", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/DataOfDay?SearchDODGrupowanie=7")))));
            Assert.Equal("Proszę podać poprawną wartość daty w polu: Stan na dzień", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/DataOfDay?SearchDODData=2024-02-30")))));
            Assert.Contains("Wpis o identyfikatorze 999 nie istnieje.", await browser.GetPageAsync(Url("/UCZ/DataOfDay/Edit/999")));
        }

        [Fact]
        public async Task Overdue_export_lists_goods_left_past_their_deadline_and_exports_them()
        {
            var browser = await SignedInAsync();

            // Six overdue goods: five on page 1 in this order, and S-400 alone on page 2.
            var page = await browser.GetPageAsync(Url("/UCZ/ExceededDateExport"));
            Assert.Equal(new[] { "S-100", "S-700", "S-600", "S-500", "S-100" }, Rows(page).Select(x => Regex.Match(x, "S-\\d+").Value));
            // S-100 of OGL1/2024 was due by 2024-06-30 and still holds 60, worth 600 with 150
            // owed.
            Assert.Equal("1 Podgląd OGL1/2024 2024-03-15 S-100 Śruba P1 2024-06-30 100,00000 60,00000 600,00 30,00000 150,00 ABC", Rows(page)[0]);
            Assert.Contains("S-400", Assert.Single(Rows(await browser.GetPageAsync(Url("/UCZ/ExceededDateExport?CurrentPage=2")))));
            Assert.Equal(2, Rows(await browser.GetPageAsync(Url("/UCZ/ExceededDateExport?Search=ogl6"))).Count);

            // Case 6 has two overdue goods: S-700 due 2024-08-31 comes before S-600 due
            // 2024-09-30.
            Assert.Equal(new[] { "Nr ewidencji zgłoszenia;Data ewiencji zgłoszenia;Symbol;Nazwa towaru;Partia;Termin wywozu;Ilość początkowa;Aktualny stan;Wartość aktualna;Masa netto aktualna;Należność;Właściciel;", "OGL6/2024;2024-09-02;S-700;Zawias;P6;2024-08-31;8;8;80,00;4,00000;20,00;XYZ;", "OGL6/2024;2024-09-02;S-600;Nit;P6;2024-09-30;5;4;40,00;0,40000;10,00;XYZ;" },
                await CsvAsync(browser, "/UCZ/ExceededDateExport/CSV?Search=ogl6"));
        }

        [Fact]
        public async Task A_database_that_cannot_be_reached_gives_the_connection_error()
        {
            var browser = await SignedInAsync();

            // The wrong password produces an error message on the page and a single "Brak danych"
            // row instead of a failure.
            var page = await browser.GetPageAsync(Url("/UCZ/ExceededDateExport", "UCZZLE"));
            Assert.Contains("Błąd podczas łączenia z bazą danych UCZZLE!", page);
            Assert.Equal("Brak danych", Assert.Single(Rows(page)));
        }
    }
}
