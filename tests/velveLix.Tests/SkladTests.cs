/*
 * Runs HTTP tests against the SKLAD screens of the application shared through the "app" collection
 * fixture. Every test first registers the SKLAD1 connection and signs in. It then fetches list,
 * card, grouped or CSV pages and checks the returned text against known rows of velvelix_sklad.
 * List checks rest on the "Wiersze a–b z n" page summary, on row counts from Rows, and on values
 * rendered with a decimal comma. CsvAsync also requires each download to be text/csv and hands
 * back its file name for comparison. Because the fixture is shared, the connections and the data
 * persist across every test in the collection.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace velveLix.Tests
{
    /// <summary>
    /// SKLAD screens on the stand-in product database velvelix_sklad (stubs/products/sklad.sql).
    /// </summary>
    [Collection("app")]
    public class SkladTests
    {
        /// <summary>
        /// The collection fixture, injected by xUnit and shared by all tests in the "app"
        /// collection, so whatever is added to it stays for later tests.
        /// </summary>
        private readonly AppFixture _app;

        public SkladTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Marks the connection with UseForWinSKLAD before signing in. Every test calls this first,
        /// so the same connection is added once per test against one fixture.
        /// </summary>
        private async Task<Browser> SignedInAsync()
        {
            await _app.AddConnectionAsync("SKLAD1", "velvelix_sklad", c => c.UseForWinSKLAD = true);
            return await _app.SignedInAsync();
        }

        /// <summary>
        /// Counts list rows by the "&gt;Podgląd&lt;" link text, which holds only while each row
        /// carries exactly one such link. A page with two found goods gives 2.
        /// </summary>
        private static int Rows(string page) => Regex.Matches(page, ">Podgląd<").Count;

        /// <summary>
        /// Fails the test unless the body is text/csv. It returns the filename* parameter
        /// (FileNameStar) rather than FileName, because the expected names contain Polish letters.
        /// </summary>
        private static async Task<(string Name, string Text)> CsvAsync(Browser browser, string url)
        {
            var response = await browser.Client.GetAsync(url);
            Assert.Equal("text/csv", response.Content.Headers.ContentType.MediaType);
            return (response.Content.Headers.ContentDisposition.FileNameStar, await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task Commodity_list_searches_pages_and_sorts()
        {
            var browser = await SignedInAsync();

            // Descending by ID with 5 per page, page 2 holds rows 6–9 of the 9 goods. These are
            // the lowest IDs, so Próbka (ID 18 in the CSV) sits on page 1 and must be absent here.
            var page = await browser.GetPageAsync("/SKLAD/Commodity?PageSize=5&CurrentPage=2&SortField=ID_TOWARU&SortOrder=d");
            Assert.Contains("Wiersze 6–9 z 9", page);
            Assert.Contains("Wkręty", page);
            Assert.DoesNotContain("Próbka", page);

            // SKLAD sets no minimum length: one letter is searched.
            page = await browser.GetPageAsync("/SKLAD/Commodity?Search=a");
            // "a" alone finds two goods, one of them "Śruby, M10".
            Assert.Equal(2, Rows(page));
            Assert.Contains("Śruby, M10", page);

            // The column filter is matched case-insensitively: lower-case "nakr" finds "Nakrętki".
            page = await browser.GetPageAsync("/SKLAD/Commodity?searchNAZWA_TOWARU=nakr");
            Assert.Equal(1, Rows(page));
            Assert.Contains("Nakrętki", page);
        }

        [Fact]
        public async Task Commodity_card_shows_the_good_with_owner_permit_and_unit_value()
        {
            // Card of good 10. The ">…<" forms pin the owner ABC and the unit value 2,50 to whole
            // cell contents.
            var page = await (await SignedInAsync()).GetPageAsync("/SKLAD/Commodity/Edit/10");

            Assert.Contains("Śruby, M8", page);
            Assert.Contains("PL/123/2020", page);
            Assert.Contains(">ABC<", page);
            Assert.Contains(">2,50<", page);
        }

        [Fact]
        public async Task Commodity_csv_lists_the_found_goods_also_one_without_import_case()
        {
            // "SYM-" matches all nine symbols. Próbka has empty case columns (";;;") and still
            // appears, so goods without an import case are exported.
            var (name, text) = await CsvAsync(await SignedInAsync(), "/SKLAD/Commodity/CSV?Search=SYM-");

            Assert.Equal("WinSKLAD_ListaTowarów.csv", name);
            Assert.Contains("10;SYM-A;Śruby, M8;20PL0001;ABC;400;120;100;", text);
            Assert.Contains("18;SYM-H;Próbka;;;5;5;5;", text);
            // Trim drops the final newline so the split counts exactly the header plus 9 goods.
            Assert.Equal(10, text.Trim().Split('\n').Length);
        }

        [Fact]
        public async Task ImportCase_list_narrows_on_search_status_open_and_dates()
        {
            var browser = await SignedInAsync();

            // Six import cases at 5 per page put rows 1–5 on the first page.
            Assert.Contains("Wiersze 1–5 z 6", await browser.GetPageAsync("/SKLAD/ImportCase?PageSize=5"));

            // The free-text search matches "sadu1" against SADU1 regardless of case.
            var page = await browser.GetPageAsync("/SKLAD/ImportCase?Search=sadu1");
            Assert.Equal(1, Rows(page));
            Assert.Contains("SP/1/2020", page);

            page = await browser.GetPageAsync("/SKLAD/ImportCase?SearchImpStatus=4");
            Assert.Equal(1, Rows(page));
            Assert.Contains("SP/3/2020", page);

            // SearchOtwarte=0 leaves two cases, SP/6 among them.
            page = await browser.GetPageAsync("/SKLAD/ImportCase?SearchOtwarte=0");
            Assert.Equal(2, Rows(page));
            Assert.Contains("SP/6/2020", page);

            // The registration-date range from 2020-05-01 to 2020-07-01 takes three cases.
            Assert.Equal(3, Rows(await browser.GetPageAsync("/SKLAD/ImportCase?SearchImpDataEwidZglOd=2020-05-01&SearchImpDataEwidZglDo=2020-07-01")));
        }

        [Fact]
        public async Task ImportCase_card_shows_the_case_its_goods_and_links_to_the_grouped_screens()
        {
            // The commodity link carries CurrentDBC=SKLAD1, so following it stays on the same
            // connection; the grouped-screen links only need to start their query string.
            var page = await (await SignedInAsync()).GetPageAsync("/SKLAD/ImportCase/Edit/1");

            Assert.Contains("Do Rozliczenia", page);
            Assert.Contains("XYZ GmbH", page);
            Assert.Contains(">1380,00<", page);
            Assert.Contains("href=\"/SKLAD/ImportCase/ImportCaseBySAD/1?", page);
            Assert.Contains("href=\"/SKLAD/ImportCase/ImportCaseByCommodity/1?", page);
            Assert.Contains("href=\"/SKLAD/Commodity/Edit/12?CurrentDBC=SKLAD1\"", page);
        }

        [Fact]
        public async Task ImportCase_csv_holds_the_filtered_cases()
        {
            // Owner filter "abc" gives the header plus three cases; numbers use the decimal comma
            // ("4,3") and dates are ISO.
            var (name, text) = await CsvAsync(await SignedInAsync(), "/SKLAD/ImportCase/CSV?SearchWlasc_Skrot=abc");

            Assert.Equal("WinSKLAD_ListaSprawImportowych.csv", name);
            Assert.Contains("SP/1/2020;P1;20PL0001;SADU1;ABC;XYZ;2;2;EUR;4,3;1380;255;DE;FCA;2020-03-15", text);
            Assert.Equal(4, text.Trim().Split('\n').Length);
        }

        [Fact]
        public async Task ImportCase_by_SAD_sums_each_position_and_the_lines_released_from_it()
        {
            var page = await (await SignedInAsync()).GetPageAsync("/SKLAD/ImportCase/ImportCaseBySAD/1");

            // Position 1 holds goods 10 and 11 (400 + 100); releases 200 + 80 from good 10 and 10
            // from good 11, whose release 20PL0105 also takes 20 from position 2.
            Assert.Contains(">500,00<", page);
            // 290 = 200 + 80 from good 10 plus 10 from good 11, all on position 1. The 20 comes
            // from position 2, and the total is 310 = 290 + 20. The position itself holds 500 =
            // 400 + 100.
            Assert.Contains(">290,00<", page);
            Assert.Contains(">20,00<", page);
            Assert.Contains(">310,00<", page);
            // 20PL0105 takes goods from both positions, so it is listed once under each, two times
            // in all.
            Assert.Equal(2, Regex.Matches(page, "20PL0105").Count);
        }

        [Fact]
        public async Task ImportCase_by_commodity_gives_each_good_its_releases()
        {
            var page = await (await SignedInAsync()).GetPageAsync("/SKLAD/ImportCase/ImportCaseByCommodity/1");

            Assert.Contains("Śruby, M8", page);
            // Per good: 280 = 200 + 80 for good 10 and 10 for good 11. The case total stays 310 as
            // on the by-SAD screen.
            Assert.Contains(">280,00<", page);
            Assert.Contains(">10,00<", page);
            Assert.Contains(">310,00<", page);
            Assert.Equal(2, Regex.Matches(page, "20PL0105").Count);
        }

        [Fact]
        public async Task ExportCase_list_narrows_on_recipient_status_and_search()
        {
            var browser = await SignedInAsync();

            Assert.Contains("Wiersze 1–5 z 6", await browser.GetPageAsync("/SKLAD/ExportCase?PageSize=5"));

            // XYZ is only the sender of SW/5; the recipient filter must not find it.
            Assert.Contains("Brak danych", await browser.GetPageAsync("/SKLAD/ExportCase?SearchOdbio_Skrot=xyz"));
            // "hurt" matches the recipient of two cases, one of them SW/5.
            var page = await browser.GetPageAsync("/SKLAD/ExportCase?SearchOdbio_Skrot=hurt");
            Assert.Equal(2, Rows(page));
            Assert.Contains("SW/5", page);

            // Status 2 holds two export cases; "sadw5" finds one by its SAD number.
            Assert.Equal(2, Rows(await browser.GetPageAsync("/SKLAD/ExportCase?SearchStatus=2")));
            Assert.Equal(1, Rows(await browser.GetPageAsync("/SKLAD/ExportCase?Search=sadw5")));
            // 'Do' takes the whole day: SW/3 was registered at 11:00 on 1 June.
            Assert.Equal(3, Rows(await browser.GetPageAsync("/SKLAD/ExportCase?SearchExpDataEwidZglDo=2020-06-01")));
        }

        [Fact]
        public async Task ExportCase_card_shows_the_case_and_its_goods_lines()
        {
            var page = await (await SignedInAsync()).GetPageAsync("/SKLAD/ExportCase/Edit/105");

            Assert.Contains("KLIENT", page);
            Assert.Contains(">1005<", page);
            Assert.Contains(">1006<", page);
            Assert.Contains(">380,00<", page);
        }

        [Fact]
        public async Task ExportCase_csv_holds_the_filtered_cases()
        {
            // Recipient "klient" gives the header plus three cases; the pinned line is SW/6.
            var (name, text) = await CsvAsync(await SignedInAsync(), "/SKLAD/ExportCase/CSV?SearchOdbio_Skrot=klient");

            Assert.Equal("WinSKLAD_ListaSprawEksportowych.csv", name);
            Assert.Contains("SW/6;P1;20PL0105;SADW6;ABC;KLIENT;5;3;EUR;4,5;380;55;DE;DAP;2020-11-01", text);
            Assert.Equal(4, text.Trim().Split('\n').Length);
        }

        [Fact]
        public async Task DataOfDay_list_narrows_on_date_and_firm_and_sums_per_symbol()
        {
            var browser = await SignedInAsync();

            // Eight goods in stock on the default day; page 2 at size 5 shows rows 6–8.
            Assert.Contains("Wiersze 6–8 z 8", await browser.GetPageAsync("/SKLAD/DataOfDay?PageSize=5&CurrentPage=2"));
            Assert.Equal(4, Rows(await browser.GetPageAsync("/SKLAD/DataOfDay?SearchDODData=2020-04-30")));
            // A good registered at 10:30 on the chosen day counts.
            Assert.Equal(4, Rows(await browser.GetPageAsync("/SKLAD/DataOfDay?SearchDODData=2020-04-20")));
            // The same firm "qrs" finds two rows with SearchDODWgFirmy=2 and none with 1, so that
            // field chooses which firm of a row is matched.
            Assert.Equal(2, Rows(await browser.GetPageAsync("/SKLAD/DataOfDay?SearchDODWgFirmy=2&SearchDODSkrotFirmy=qrs")));
            Assert.Contains("Brak danych", await browser.GetPageAsync("/SKLAD/DataOfDay?SearchDODWgFirmy=1&SearchDODSkrotFirmy=qrs"));

            // Grouping by symbol folds SYM-A into one row. Its sums sit inside quoted attribute
            // values, hence the quotes in the expected strings.
            var page = await browser.GetPageAsync("/SKLAD/DataOfDay?SearchDODGrupowanie=1&SearchDODSymbol=sym-a");
            Assert.Contains("Wiersze 1–1 z 1", page);
            Assert.Contains("\"600,00\"", page);
            Assert.Contains("\"720,00\"", page);

            // Grouped rows follow the chosen sort across pages: Wydano descending is 330, 30, 20, 10, 10, 0, 0.
            page = await browser.GetPageAsync("/SKLAD/DataOfDay?SearchDODGrupowanie=1&SortField=WYDANO&SortOrder=d&PageSize=5&CurrentPage=2");
            // Seven groups at 5 per page leave the two zero rows for page 2: SYM-E and SYM-F.
            // SYM-G ranks higher and stays on page 1.
            Assert.Contains("SYM-E", page);
            Assert.Contains("SYM-F", page);
            Assert.DoesNotContain("SYM-G", page);
        }

        [Fact]
        public async Task DataOfDay_card_shows_the_stock_and_value_of_the_good()
        {
            // Good 10 holds 120 in stock; at the unit value of 2,50 shown on its commodity card
            // that gives 300,00.
            var page = await (await SignedInAsync()).GetPageAsync("/SKLAD/DataOfDay/Edit/10");

            Assert.Contains("Śruby, M8", page);
            Assert.Contains(">120,00<", page);
            Assert.Contains(">300,00<", page);
        }

        [Fact]
        public async Task DataOfDay_csv_holds_the_rows_as_grouped_on_screen()
        {
            var (name, text) = await CsvAsync(await SignedInAsync(), "/SKLAD/DataOfDay/CSV?SearchDODGrupowanie=1");

            Assert.Equal("WinSKLAD_ListaStanNaDzien.csv", name);
            // (?m) lets ^ match at any line start. The leading ";" is the empty first column of a
            // grouped row, followed by initial 600, issued 330 and stock 270.
            Assert.Matches("(?m)^;SYM-A;;600;330;270;2,67;720,00", text);
            // Header plus the seven symbol groups, the same rows as on screen.
            Assert.Equal(8, text.Trim().Split('\n').Length);
        }

        [Fact]
        public async Task Mistakes_give_the_messages_of_the_code()
        {
            var browser = await SignedInAsync();

            Assert.Contains("Proszę podać poprawną wartość daty w polu: Data ewidencji zgłoszenia od", await browser.GetPageAsync("/SKLAD/ImportCase?SearchImpDataEwidZglOd=2020-13-45"));
            Assert.Contains("Proszę podać poprawną wartość daty w polu: Stan na dzień", await browser.GetPageAsync("/SKLAD/DataOfDay?SearchDODData=2020-02-30"));
            // An unreadable date in the CSV filter yields only the header line, not an error text.
            var (_, text) = await CsvAsync(browser, "/SKLAD/ExportCase/CSV?SearchExpDataEwidZglDo=31.02.2020");
            Assert.Single(text.Trim().Split('\n'));
            Assert.Contains("Nieznana wartośc pola Status", await browser.GetPageAsync("/SKLAD/ImportCase?SearchImpStatus=9"));
            Assert.Contains("Nieznana wartośc pola Grupowanie", await browser.GetPageAsync("/SKLAD/DataOfDay?SearchDODGrupowanie=7"));

            foreach (var url in new[] { "/SKLAD/Commodity/Edit/9999", "/SKLAD/ImportCase/Edit/9999", "/SKLAD/ExportCase/Edit/9999", "/SKLAD/DataOfDay/Edit/9999" })
            {
                // NoRedirect exposes the 302. The message appears only on the page named by
                // Location, which is then fetched.
                var response = await browser.NoRedirect.GetAsync(url);
                Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
                Assert.Contains("Wpis o identyfikatorze 9999 nie istnieje.", await browser.GetPageAsync(response.Headers.Location.OriginalString));
            }
            foreach (var action in new[] { "ImportCaseBySAD", "ImportCaseByCommodity" })
            {
                // An unknown case on the grouped screens sends the browser back to the import case
                // list.
                var response = await browser.NoRedirect.GetAsync("/SKLAD/ImportCase/" + action + "/9999");
                Assert.StartsWith("/SKLAD/ImportCase?", response.Headers.Location.OriginalString);
            }
        }
    }
}
