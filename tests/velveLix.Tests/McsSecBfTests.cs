using System;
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
using static velveLix.Classess.Consts;

namespace velveLix.Tests
{
    /// <summary>
    /// MCS shipments (two databases), SEC guarantees and BF firms (one database through a SQL Server
    /// and a Firebird connection) on the stand-in product databases of stubs/products.
    /// </summary>
    [Collection("app")]
    public class McsSecBfTests
    {
        private readonly AppFixture _app;

        public McsSecBfTests(AppFixture app)
        {
            _app = app;
        }

        private async Task<Browser> SignedInAsync()
        {
            await _app.AddConnectionAsync("MCS-A", "velvelix_mcs", c => c.UseForMCS = true);
            await _app.AddConnectionAsync("MCS-B", "velvelix_mcs2", c => c.UseForMCS = true);
            await _app.AddConnectionAsync("SEC-A", "velvelix_sec", c => c.UseForSEC = true);
            await _app.AddConnectionAsync("BF-A", "velvelix_bf", c => c.UseForBF = true);
            await _app.AddConnectionAsync("BF-B", "velvelix_bf", c => c.UseForBF = true, DatabaseProvider.Firebird);
            return await _app.SignedInAsync();
        }

        private static string[] Lines(string text) => text.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(x => x.TrimEnd('\r')).ToArray();

        [Fact]
        public async Task Shipment_list_searches_every_MCS_database_narrows_and_sorts()
        {
            var browser = await SignedInAsync();

            var page = await browser.GetPageAsync("/MCS/Shipment?Search=odbiorca");
            Assert.Contains("href=\"/MCS/Shipment/Edit/101?", page);
            Assert.Matches("Edit/101\\?[^\"]*CurrentDBC=MCS-A\"", page);
            Assert.Matches("Edit/101\\?[^\"]*CurrentDBC=MCS-B\"", page);
            // The latest message is K10 (id 10), not K09 (id "9" in string order).
            Assert.Contains("data-original-title=\"K10\"", page);
            Assert.DoesNotContain("K09", page);

            page = await browser.GetPageAsync("/MCS/Shipment?SearchShipmentNo=hawb0");
            Assert.Contains("AWB12345678", page);
            Assert.DoesNotContain("AWB99990000", page);

            page = await browser.GetPageAsync("/MCS/Shipment?Search=odbiorca&SortField=NumerPrzesylki&SortOrder=d");
            Assert.True(page.IndexOf("AWB99990000") < page.IndexOf("AWB12345678"));
            page = await browser.GetPageAsync("/MCS/Shipment?Search=odbiorca&SortField=NumerPrzesylki&SortOrder=a");
            Assert.True(page.IndexOf("AWB12345678") < page.IndexOf("AWB99990000"));
        }

        [Fact]
        public async Task Shipment_card_reads_the_database_of_the_row_with_its_sub_tables()
        {
            var browser = await SignedInAsync();

            var page = await browser.GetPageAsync("/MCS/Shipment/Edit/101?CurrentDBC=MCS-B");
            Assert.Contains("AWB99990000", page);
            Assert.Contains("PWD/MCS2", page);
            Assert.DoesNotContain("AWB12345678", page);

            page = await browser.GetPageAsync("/MCS/Shipment/Edit/101?CurrentDBC=MCS-A");
            Assert.Contains("Odbiorca Polska Sp. z o.o.", page);
            Assert.Contains("Blokada celna", page);
            Assert.Contains("Notatka testowa", page);
            Assert.Contains("Zwolniono do procedury", page);
            Assert.Contains("UPO/2", page);
            Assert.Contains("SAD/1", page);
            Assert.Contains(">Typ operacji</a>", page);
            Assert.Single(Regex.Matches(page, ">Nr dokumentu</a>"));
            Assert.Matches("CSVIncDec/101\\?[^\"]*CurrentDBC=MCS-A\"", page);
        }

        [Fact]
        public async Task Shipment_CSV_exports_the_rows_of_the_search()
        {
            var browser = await SignedInAsync();

            var response = await browser.Client.GetAsync("/MCS/Shipment/CSV?Search=odbiorca");
            var lines = Lines(await response.Content.ReadAsStringAsync());

            Assert.Equal("CzasoweSkładowanie_ListaPrzesyłek.csv", response.Content.Headers.ContentDisposition.FileNameStar);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("Baza;Przeznaczenie;Numer przesyłki;", lines[0]);
            Assert.Contains(lines, x => x.StartsWith("MCS-A;Przywóz;AWB12345678;HAWB001;MAG1;PL1;Na MCS;3;3;") && x.EndsWith(";K10;Nadawca Test GmbH;Odbiorca Polska Sp. z o.o.;"));
            Assert.Contains(lines, x => x.StartsWith("MCS-B;Przywóz;AWB99990000;"));
        }

        [Fact]
        public async Task Shipment_movements_CSV_exports_one_shipment_and_nothing_without_an_id()
        {
            var browser = await SignedInAsync();

            var lines = Lines(await browser.Client.GetStringAsync("/MCS/Shipment/CSVIncDec/101?CurrentDBC=MCS-A"));
            Assert.Equal("Typ operacji;Nr dokumentu;Operacja na MO;Operacja na MC;Ilość;Waga;", lines[0]);
            Assert.Equal(new[] { "Przyjęcie;PWD/1", "Wydanie;SAD/1" }, lines.Skip(1).Select(x => string.Join(";", x.Split(';').Take(2))));

            // The receipt PWD/BEZ belongs to no shipment.
            lines = Lines(await browser.Client.GetStringAsync("/MCS/Shipment/CSVIncDec?CurrentDBC=MCS-A"));
            Assert.Single(lines);
        }

        [Fact]
        public async Task A_user_with_only_the_shipment_list_role_may_not_export_the_movements_of_a_shipment()
        {
            await SignedInAsync();
            using (var scope = _app.Services.CreateScope())
            {
                var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
                var group = new Areas.Configuration.Models.Group { Name = "MCS lista przesyłek" };
                context.Groups.Add(group);
                context.Add(new GroupDatabaseConnection { Group = group, DatabaseConnection = await context.DatabaseConnections.SingleAsync(x => x.Identifier == "MCS-A") });
                await context.SaveChangesAsync();
                var users = scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>();
                var user = new ApplicationUser { UserName = "mcs-lista", Email = "mcs-lista@example.test", GroupId = group.Id };
                Assert.True((await users.CreateAsync(user, "Lista12#a")).Succeeded);
                Assert.True((await users.AddToRoleAsync(user, "MCSShipmentViewRole")).Succeeded);
            }
            var browser = await _app.SignedInAsync("mcs-lista", "Lista12#a");

            Assert.Contains("AWB12345678", await browser.GetPageAsync("/MCS/Shipment?Search=odbiorca"));
            foreach (var url in new[] { "/MCS/Shipment/Edit/101?CurrentDBC=MCS-A", "/MCS/Shipment/CSVIncDec/101?CurrentDBC=MCS-A" })
            {
                var response = await browser.NoRedirect.GetAsync(url);
                Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
                Assert.Contains("/Identity/Account/AccessDenied", response.Headers.Location.OriginalString);
            }
        }

        [Fact]
        public async Task Shipment_status_icons_come_from_the_newest_movement_that_carries_a_declaration()
        {
            var browser = await SignedInAsync();

            // Shipment 102: the newest issue has no SAD and the newest acceptance has an empty DSK
            // and no PWD; the older ones carry the declarations.
            var page = await browser.GetPageAsync("/MCS/Shipment?SearchShipmentNo=AWB8765");
            Assert.Contains("AWB87654321", page);
            Assert.Contains("src=\"/images/StatusZgloszenia/imgstNCTSPrzybyl.png\"", page);
            Assert.Contains("src=\"/images/StatusZgloszenia/imgNieLaduj.png\"", page);
        }

        [Fact]
        public async Task Security_list_pages_filters_and_sorts_the_selected_database()
        {
            var browser = await SignedInAsync();

            var page = await browser.GetPageAsync("/SEC/Security?PageSize=5");
            Assert.Contains("Strona 1 z 2", page);
            Assert.Contains("GW/2024/001", page);
            Assert.DoesNotContain("GW/2024/006", page);
            Assert.Matches("Edit/1\\?[^\"]*CurrentDBC=SEC-A\"", page);

            page = await browser.GetPageAsync("/SEC/Security?searchWaluta=eur");
            Assert.Contains("GW/2024/002", page);
            Assert.DoesNotContain("GW/2024/001", page);

            page = await browser.GetPageAsync("/SEC/Security?PageSize=5&SortField=Numer&SortOrder=d");
            Assert.Contains("GW/2024/006", page);
            Assert.DoesNotContain("GW/2024/001", page);
        }

        [Fact]
        public async Task Security_card_shows_the_free_amount_and_the_operations()
        {
            var browser = await SignedInAsync();

            var page = await browser.GetPageAsync("/SEC/Security/Edit/1?CurrentDBC=SEC-A");

            Assert.Contains("Gwarancja generalna", page);
            Assert.Contains("150000", page);
            Assert.Contains("Obciążenie", page);
            Assert.Contains("Zwolnienie", page);
            Assert.Contains("OP2", page);
        }

        [Fact]
        public async Task Security_CSV_exports_the_filtered_guarantees()
        {
            var browser = await SignedInAsync();

            var response = await browser.Client.GetAsync("/SEC/Security/CSV?searchWaluta=eur");

            Assert.Equal("Zabezpieczenia_ListaGwarancji.csv", response.Content.Headers.ContentDisposition.FileNameStar);
            Assert.Equal(new[] { "ID;Numer;", "2;GW/2024/002;" }, Lines(await response.Content.ReadAsStringAsync()));
        }

        [Fact]
        public async Task Firm_list_searches_every_BF_database_including_a_Firebird_connection()
        {
            var browser = await SignedInAsync();

            var page = await browser.GetPageAsync("/BF/Firm?Search=odbiorca&SortField=DatabaseIdentifier&SortOrder=d");
            var b = Regex.Match(page, "Edit/1\\?[^\"]*CurrentDBC=BF-B\"").Index;
            var a = Regex.Match(page, "Edit/1\\?[^\"]*CurrentDBC=BF-A\"").Index;
            Assert.True(0 < b && b < a);
            Assert.Contains(">P/cza</span>", page);
            Assert.Contains("PL, 00-001 Warszawa, Prosta 1", page);

            page = await browser.GetPageAsync("/BF/Firm?SearchAuthorizationNo=upo/2023");
            Assert.Contains("Odbiorca Polska Sp. z o.o.", page);
            Assert.DoesNotContain("Foreign Trading Ltd", page);

            page = await browser.GetPageAsync("/BF/Firm?Search=trading&searchKRAJ=pl");
            Assert.DoesNotContain("Foreign Trading Ltd", page);
            page = await browser.GetPageAsync("/BF/Firm?Search=trading&searchKRAJ=de");
            Assert.Contains("Foreign Trading Ltd", page);
        }

        [Fact]
        public async Task Firm_list_finds_every_firm_whose_authorisation_or_permit_number_matches()
        {
            var browser = await SignedInAsync();

            var page = await browser.GetPageAsync("/BF/Firm?SearchAuthorizationNo=upo/2024");
            Assert.Contains("Odbiorca Polska Sp. z o.o.", page);
            Assert.Contains("Skład \"Trzeci\"; Łódź", page);

            page = await browser.GetPageAsync("/BF/Firm?SearchProcedurePermissionNo=pzw/2024");
            Assert.Contains("Odbiorca Polska Sp. z o.o.", page);
            Assert.Contains("Skład \"Trzeci\"; Łódź", page);
        }

        [Fact]
        public async Task Firm_card_shows_the_firm_its_authorisations_and_permits()
        {
            var browser = await SignedInAsync();

            var page = await browser.GetPageAsync("/BF/Firm/Edit/1?CurrentDBC=BF-B");

            Assert.Contains("Odbiorca Polska Sp. z o.o.", page);
            Assert.Contains("Firma (osoba krajowa, posiadająca REGON)", page);
            Assert.Contains("Pozytywna", page);
            Assert.Contains("UPO/2024/1", page);
            Assert.Contains("PZW/2024/1", page);
        }

        [Fact]
        public async Task Firm_card_shows_an_authorisation_without_a_kind()
        {
            var browser = await SignedInAsync();

            var response = await browser.Client.GetAsync("/BF/Firm/Edit/3?CurrentDBC=BF-A");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var page = await Browser.TextAsync(response);
            Assert.Contains("Skład \"Trzeci\"; Łódź", page);
            Assert.Contains("UPO/2024/3", page);
        }

        [Fact]
        public async Task Firm_CSV_exports_the_firms_of_every_database()
        {
            var browser = await SignedInAsync();

            var response = await browser.Client.GetAsync("/BF/Firm/CSV?Search=odbiorca");
            var lines = Lines(await response.Content.ReadAsStringAsync());

            Assert.Equal("ListaFirm.csv", response.Content.Headers.ContentDisposition.FileNameStar);
            Assert.Equal("Baza;Nazwa;Upoważnienie(typ/rodzaj);PDR;Rodzaj kontrahenta;Tin/Nip;Adres;EORI", lines[0]);
            var row = "Odbiorca Polska Sp. z o.o.;Aktualne (Pośrednie, Terminowe);Tak;Firma (osoba krajowa, posiadająca REGON);5250000000;PL, 00-001 Warszawa, Prosta 1;PL5250000000;";
            Assert.Equal(new[] { "BF-A;" + row, "BF-B;" + row }, lines.Skip(1).OrderBy(x => x));
        }

        [Fact]
        public async Task Firm_CSV_quotes_a_name_holding_the_separator_and_a_quote()
        {
            var browser = await SignedInAsync();

            var lines = Lines(await browser.Client.GetStringAsync("/BF/Firm/CSV?Search=trzeci&searchKRAJ=pl"));

            var row = "\"Skład \"\"Trzeci\"\"; Łódź\";Nieaktualne (Pośrednie);;;7250000000;PL, 90-001 Łódź, Piotrkowska 3;;";
            Assert.Equal(new[] { "BF-A;" + row, "BF-B;" + row }, lines.Skip(1).OrderBy(x => x));
        }

        [Fact]
        public async Task A_search_shorter_than_its_minimum_asks_for_criteria_and_exports_only_the_header()
        {
            var browser = await SignedInAsync();
            const string message = "Proszę poprawnie określić kryteria wyszukiwania i wcisnąć przycisk \"Szukaj\"";

            Assert.Contains(message, await browser.GetPageAsync("/MCS/Shipment?Search=Odb"));
            Assert.Single(Lines(await browser.Client.GetStringAsync("/MCS/Shipment/CSV?Search=Odb")));
            Assert.Contains(message, await browser.GetPageAsync("/BF/Firm?SearchAuthorizationNo=UP"));
            Assert.Single(Lines(await browser.Client.GetStringAsync("/BF/Firm/CSV?Search=Odb")));
        }

        [Theory]
        [InlineData("/MCS/Shipment", "MCS-A")]
        [InlineData("/SEC/Security", "SEC-A")]
        [InlineData("/BF/Firm", "BF-A")]
        public async Task An_unknown_id_returns_to_the_list_with_the_not_found_message(string list, string database)
        {
            var browser = await SignedInAsync();

            var response = await browser.NoRedirect.GetAsync($"{list}/Edit/99999?CurrentDBC={database}");
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.StartsWith(list + "?", response.Headers.Location.OriginalString);

            var page = await browser.GetPageAsync(response.Headers.Location.OriginalString);
            Assert.Contains("Wpis o identyfikatorze 99999 nie istnieje.", page);
        }
    }
}
