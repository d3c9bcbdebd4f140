/*
 * Drives the configuration area end to end through the shared AppFixture: each test signs in a
 * Browser, scrapes a rendered card into form fields with Fields, changes some of them, posts them
 * back and checks the answer's HTML, redirects, CSV text or the rows read through
 * WithContextAsync. Groups and users are mostly seeded straight through the database context and
 * UserManager by AddGroupAsync and AddUserAsync, which skip the cards, so no Identity roles are
 * copied from the group. The fixture, its database and the mail sink started by MailSinkAsync
 * outlive each test, so every test names its data with a cfg- prefix to keep it out of the other
 * tests' searches and lists.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.Services;
using Group = velveLix.Areas.Configuration.Models.Group;
using velveLix.Classess;
using velveLix.Tools;
using Xunit;

namespace velveLix.Tests
{
    /// <summary>
    /// Configuration: users, groups, database connections, mail addresses, customer filters, licence
    /// status, and the mail and licence jobs.
    /// </summary>
    [Collection("app")]
    public class ConfigurationTests
    {
        /// <summary>
        /// Shared by every test class in the "app" collection: data written here stays in the
        /// database for later tests, which is why names and identifiers are unique per test.
        /// </summary>
        private readonly AppFixture _app;

        public ConfigurationTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The create card is posted several times on one field set: with mismatched passwords,
        /// with a too short one, then valid. Each failure re-renders the card, where the "Minimum 8
        /// znaków" hint stays next to the password.
        /// </summary>
        [Fact]
        public async Task New_user_from_the_card_signs_in_with_the_roles_of_its_group()
        {
            var browser = await _app.SignedInAsync();
            // The group holds only the customer filter view role, so the user created through the
            // card should get exactly that role and see only that part of the configuration menu.
            var groupId = await AddGroupAsync("cfg-Podgląd filtrów", ApplicationRole.CustomerFilterViewRole);
            // Starting from the scraped fields keeps the hidden and preset inputs the card
            // renders; only the typed values are overridden below.
            var fields = Fields(await browser.GetPageAsync("/Configuration/User/Create"));
            fields["UserName"] = "cfg-jnowak";
            fields["Name"] = "Jan Nowak";
            fields["Email"] = "jnowak@example.pl";
            fields["GroupId"] = groupId;
            fields["Status"] = "0";

            fields["Password"] = "Haslo123";
            fields["ConfirmPassword"] = "Inne1234";
            var page = await PostAsync(browser, "/Configuration/User/Create", fields);
            Assert.Contains("Pole hasło i ponowne hasło są różne.", page);
            Assert.Contains("Minimum 8 znaków", page);

            fields["Password"] = fields["ConfirmPassword"] = "abc";
            page = await PostAsync(browser, "/Configuration/User/Create", fields);
            Assert.Contains("Hasło musi składać się z co najmniej 8 znaków.", page);
            Assert.Contains("Minimum 8 znaków", page);

            fields["Password"] = fields["ConfirmPassword"] = "Haslo123";
            // With follow: false the redirect that a successful create answers with is seen
            // itself; posting the same fields again then fails on the taken user name, which also
            // proves the first post stored the user.
            var response = await browser.PostFormAsync("/Configuration/User/Create", fields, follow: false);
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.Contains("Nazwa 'cfg-jnowak' jest już zajęta.", await PostAsync(browser, "/Configuration/User/Create", fields));

            // Signing in with the card's password proves the account works. Its menu links to the
            // customer filters but not to the users, and a direct request for the user list is
            // redirected to AccessDenied, read from the Location header of the client that does
            // not follow redirects.
            var user = await _app.SignedInAsync("cfg-jnowak", "Haslo123");
            page = await user.GetPageAsync("/");
            Assert.Contains("href=\"/Configuration/CustomerFilter\"", page);
            Assert.DoesNotContain("href=\"/Configuration/User\"", page);
            Assert.Contains("Lista zleceniodawców", await user.GetPageAsync("/Configuration/CustomerFilter"));
            response = await user.NoRedirect.GetAsync("/Configuration/User");
            Assert.Contains("/Identity/Account/AccessDenied", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task User_list_filters_and_exports_and_the_password_change_and_delete_work()
        {
            var browser = await _app.SignedInAsync();
            // Both users share one group so the group filter finds them; the second name holds a
            // semicolon to check the CSV quoting below.
            var groupId = await AddGroupAsync("cfg-Usuwani");
            var id = await AddUserAsync("cfg-usuwany", "Do usunięcia", groupId);
            var otherId = await AddUserAsync("cfg-usu-inny", "Inny; drugi", groupId);

            // The status and Active Directory filters combine with the group filter: 0 and 0 keep
            // the user, status 1 drops it.
            Assert.Contains("Do usunięcia", await browser.GetPageAsync($"/Configuration/User?searchGroupId={groupId}&searchStatus=0&searchActiveDirectoryLogin=0"));
            Assert.DoesNotContain("Do usunięcia", await browser.GetPageAsync($"/Configuration/User?searchGroupId={groupId}&searchStatus=1"));
            var csv = await browser.Client.GetStringAsync("/Configuration/User/CSV?searchUserName=cfg-usu");
            // The \r is stripped so either line ending matches, and the leading and trailing \n
            // pin a whole row. Each value is followed by a semicolon, and a value containing the
            // separator, such as "Inny; drugi", is written in double quotes.
            Assert.Contains($"\n{id};cfg-usuwany;cfg-Usuwani;Do usunięcia;cfg-usuwany@example.pl;\n", csv.Replace("\r", ""));
            Assert.Contains($"\n{otherId};cfg-usu-inny;cfg-Usuwani;\"Inny; drugi\";cfg-usu-inny@example.pl;\n", csv.Replace("\r", ""));

            var url = "/Configuration/User/ChangePassword/" + id;
            var fields = Fields(await browser.GetPageAsync(url));
            fields["Password"] = fields["ConfirmPassword"] = "abc";
            // Each policy message once: in the card's error summary, not again in the layout's banner.
            Assert.Single(Regex.Matches(await PostAsync(browser, url, fields), "Hasło musi składać się z co najmniej 8 znaków."));
            // The sign-in with Haslo123 before the post and with Nowe1234 after it bracket the
            // change; the post answers with a redirect when it succeeds.
            await _app.SignedInAsync("cfg-usuwany", "Haslo123");
            fields["Password"] = fields["ConfirmPassword"] = "Nowe1234";
            Assert.Equal(HttpStatusCode.Redirect, (await browser.PostFormAsync(url, fields, follow: false)).StatusCode);
            await _app.SignedInAsync("cfg-usuwany", "Nowe1234");
            // With the Id field emptied the same form is refused with the invalid identifier
            // message, although the URL still carries the id, so the posted Id field is checked
            // too.
            fields["Id"] = "";
            Assert.Contains("Nieprawidłowy identyfikator.", await PostAsync(browser, url, fields));

            // A GET of DeleteMany renders the confirmation, listing each user as "user name -
            // name"; the POST of the ids field deletes.
            Assert.Contains("cfg-usuwany - Do usunięcia", await browser.GetPageAsync("/Configuration/User/DeleteMany?ids=" + id));
            await browser.PostFormAsync("/Configuration/User/DeleteMany", new Dictionary<string, string> { ["ids"] = id });
            Assert.DoesNotContain("cfg-usuwany", await browser.GetPageAsync("/Configuration/User?searchUserName=cfg-usu"));
        }

        [Fact]
        public async Task Group_card_saves_the_checked_roles_and_connections_and_members_follow_the_roles()
        {
            var browser = await _app.SignedInAsync();
            // The empty configure action keeps the defaults of AddConnectionAsync; the id is
            // turned to text to compare it with the hidden field values of the card.
            var connectionId = (await _app.AddConnectionAsync("CFG_GRP", _app.DatabaseName, c => { })).Id.ToString();
            var fields = Fields(await browser.GetPageAsync("/Configuration/Group/Create"));
            // Sets the Checked field of the role row whose Name field holds this role, e.g.
            // GroupRoles[2].Name leads to GroupRoles[2].Checked = true.
            Check(fields, "GroupRoles", "Name", ApplicationRole.CustomerFilterViewRole);
            // Connection rows are found by the value of their .Id hidden field; swapping .Id for
            // .Checked gives the name of that row's check box. Single throws if no row or more
            // than one carries the id.
            var connection = fields.Single(x => x.Key.StartsWith("GroupDatabaseConnections") && x.Value == connectionId).Key.Replace(".Id", ".Checked");
            fields[connection] = "true";

            // The failed post must rebuild the connection list: the card shows the row again as
            // "identifier (server / database)".
            fields["Name"] = "";
            var page = await PostAsync(browser, "/Configuration/Group/Create", fields);
            Assert.Contains("Pole Nazwa jest wymagane.", page);
            Assert.Contains("CFG_GRP (localhost / " + _app.DatabaseName + ")", page);

            fields["Name"] = "cfg-Grupa";
            Assert.Equal(HttpStatusCode.Redirect, (await browser.PostFormAsync("/Configuration/Group/Create", fields, follow: false)).StatusCode);
            // Reading the group back with both link tables loaded proves that exactly the checked
            // role and connection were stored.
            var group = await _app.WithContextAsync(context => context.Groups.Include(x => x.GroupRole).ThenInclude(x => x.ApplicationRole)
                .Include(x => x.GroupDatabaseConnection).ThenInclude(x => x.DatabaseConnection).SingleAsync(x => x.Name == "cfg-Grupa"));
            Assert.Equal(new[] { ApplicationRole.CustomerFilterViewRole }, group.GroupRole.Select(x => x.ApplicationRole.Name));
            Assert.Equal(new[] { "CFG_GRP" }, group.GroupDatabaseConnection.Select(x => x.DatabaseConnection.Identifier));

            // The member is added before the edit so the edit's effect on an existing user's
            // Identity roles can be checked.
            var memberId = await AddUserAsync("cfg-czlonek", "Członek", group.Id);
            // A group name with the separator is quoted in the group CSV, as user names are.
            var otherId = await AddGroupAsync("cfg-Grupa; druga");
            Assert.Contains($"\n{otherId};\"cfg-Grupa; druga\";\n", (await browser.Client.GetStringAsync("/Configuration/Group/CSV")).Replace("\r", ""));

            // Saved with no connection rows at all.
            var url = "/Configuration/Group/Edit/" + group.Id;
            fields = Fields(await browser.GetPageAsync(url));
            Check(fields, "GroupRoles", "Name", ApplicationRole.MailAddressViewRole);
            // The keys are copied with ToList first, because removing entries while enumerating
            // the dictionary's own Keys throws InvalidOperationException.
            foreach (var key in fields.Keys.Where(x => x.StartsWith("GroupDatabaseConnections")).ToList())
            {
                fields.Remove(key);
            }
            Assert.Equal(HttpStatusCode.Redirect, (await browser.PostFormAsync(url, fields, follow: false)).StatusCode);

            // After the edit the member holds both roles, so saving the group card gives the
            // group's roles to its users; the expected array must follow the order OrderBy gives
            // the role names. No connection link remains, so a card posted without connection rows
            // stores none.
            await _app.WithContextAsync(async context =>
            {
                var roles = await context.UserRoles.Where(x => x.UserId == memberId).Join(context.Roles, x => x.RoleId, x => x.Id, (ur, r) => r.Name).OrderBy(x => x).ToListAsync();
                Assert.Equal(new[] { ApplicationRole.CustomerFilterViewRole, ApplicationRole.MailAddressViewRole }, roles);
                Assert.False(await context.Set<GroupDatabaseConnection>().AnyAsync(x => x.GroupId == group.Id));
                return 0;
            });
        }

        [Fact]
        public async Task Database_connection_card_keeps_the_password_encrypted_and_the_connection_tests_answer()
        {
            var browser = await _app.SignedInAsync();
            var fields = Fields(await browser.GetPageAsync("/Configuration/DatabaseConnection/Create"));
            fields["Identifier"] = "CFG_NEW";
            fields["Description"] = "Nowa baza";
            fields["DatabaseProvider"] = "1";
            fields["Server"] = "localhost";
            fields["Name"] = _app.DatabaseName;
            fields["Username"] = "postgres";
            fields["Password"] = AppFixture.PgPassword;
            // 0 lies below the allowed range of 1 to 2147483647 (int.MaxValue), so the create
            // fails with the range message; 30 then passes.
            fields["CommandTimeOut"] = "0";
            Assert.Contains("Dozwolona wartość pola Limit czasu połączenia [sek.] z zakresu 1 do 2147483647.", await PostAsync(browser, "/Configuration/DatabaseConnection/Create", fields));
            fields["CommandTimeOut"] = "30";
            Assert.Equal(HttpStatusCode.Redirect, (await browser.PostFormAsync("/Configuration/DatabaseConnection/Create", fields, follow: false)).StatusCode);

            // A web API connection: its address goes with the card in Url (and, by its script, Server and Name).
            var api = new Dictionary<string, string>(fields) { ["Identifier"] = "CFG_API", ["DatabaseProvider"] = "3", ["Url"] = "https://api.example.invalid/cfg" };
            // Server and Name get the URL as the card's script fills them; the stored row has
            // Server emptied, Name holding the URL and no password, as checked below.
            api["Server"] = api["Name"] = api["Url"];
            await browser.PostFormAsync("/Configuration/DatabaseConnection/Create", api);

            // Keyed by identifier for the checks; ToDictionaryAsync throws if two CFG_ rows share
            // one.
            var rows = await _app.WithContextAsync(context => context.DatabaseConnections.Where(x => x.Identifier.StartsWith("CFG_")).ToDictionaryAsync(x => x.Identifier));
            // The stored password differs from the plain text yet Decrypt returns it, so the card
            // stores it encrypted and reversibly.
            Assert.NotEqual(AppFixture.PgPassword, rows["CFG_NEW"].Password);
            Assert.Equal(AppFixture.PgPassword, rows["CFG_NEW"].Password.Decrypt());
            // Value tuples compare element by element; the (string)null cast gives the third
            // element a type.
            Assert.Equal(("", "https://api.example.invalid/cfg", (string)null), (rows["CFG_API"].Server, rows["CFG_API"].Name, rows["CFG_API"].Password));

            // Both filters apply together: CFG_API, which copied the description "Nowa baza",
            // matches provider 3 and the text, while CFG_NEW has the same text but provider 1.
            var page = await browser.GetPageAsync("/Configuration/DatabaseConnection?searchDatabaseProvider=3&Search=Nowa");
            Assert.Contains("CFG_API", page);
            Assert.DoesNotContain("CFG_NEW", page);

            // The card tests with the stored password when none is typed, else with the string it builds.
            var card = await browser.GetPageAsync("/Configuration/DatabaseConnection/Edit/" + rows["CFG_NEW"].Id);
            // The edit card writes the stored, encrypted password into its
            // TestDatabaseConnection('...') call; the regex takes it up to the next quote and
            // gives an empty string if the call is not found.
            var stored = Regex.Match(card, @"TestDatabaseConnection\('([^']+)'\)").Groups[1].Value;
            // The typed password is empty and encpassword carries the stored one, so a true item1
            // shows the endpoint decrypts and uses the stored password; item2 holds the message
            // and is shown by the assertion when item1 is false.
            var ext = new Dictionary<string, string>
            {
                ["server"] = "localhost", ["name"] = _app.DatabaseName, ["windowsAuth"] = "false", ["username"] = "postgres", ["password"] = "",
                ["encpassword"] = stored, ["extraProperties"] = "", ["databaseProvider"] = "1", ["timeOut"] = "5",
            };
            var answer = await JsonAsync(browser, "/Configuration/DatabaseConnection/TestDatabaseConnectionExt", ext);
            Assert.True(answer.GetProperty("item1").GetBoolean(), answer.GetProperty("item2").GetString());
            // A hand-built string with a wrong password and timeOut 0 is refused, and item2
            // carries PostgreSQL's own "password authentication failed" text.
            answer = await JsonAsync(browser, "/Configuration/DatabaseConnection/TestDatabaseConnection", new Dictionary<string, string>
            {
                ["databaseProvider"] = "1", ["timeOut"] = "0", ["connectionString"] = $"Server=localhost;Database={_app.DatabaseName};User Id=postgres;password=zle-haslo;",
            });
            Assert.False(answer.GetProperty("item1").GetBoolean());
            Assert.Contains("password authentication failed", answer.GetProperty("item2").GetString());
            // Not by a user who may only view the connections.
            await AddUserAsync("cfg-podglad-baz", "Podgląd baz", await AddGroupAsync("cfg-Podgląd baz", ApplicationRole.DatabaseConnectionViewRole));
            // The token is read from the list page, which this view-only user may open; the test
            // endpoint still redirects it to AccessDenied.
            var response = await (await _app.SignedInAsync("cfg-podglad-baz", "Haslo123")).PostFormAsync("/Configuration/DatabaseConnection/TestDatabaseConnectionExt", ext, follow: false, tokenFrom: "/Configuration/DatabaseConnection");
            Assert.Contains("/Identity/Account/AccessDenied", response.Headers.Location.OriginalString);

            // An ids value of "abc" is no number; the post answers with a page carrying the
            // deletion error message.
            page = await Browser.TextAsync(await browser.PostFormAsync("/Configuration/DatabaseConnection/DeleteMany", new Dictionary<string, string> { ["ids"] = "abc" }));
            Assert.Contains("Wystąpił błąd podczas usuwania.", page);
            await browser.PostFormAsync("/Configuration/DatabaseConnection/DeleteMany", new Dictionary<string, string> { ["ids"] = rows["CFG_API"].Id.ToString() });
            Assert.DoesNotContain("CFG_API", await browser.GetPageAsync("/Configuration/DatabaseConnection?Search=Nowa"));
        }

        /// <summary>
        /// Each list's DeleteMany is posted without the antiforgery token by the client that does
        /// not follow redirects; the list name is put in front of both sides so a failure names the
        /// list.
        /// </summary>
        [Fact]
        public async Task The_deletes_of_the_configuration_lists_take_only_a_post_with_the_forms_token()
        {
            var browser = await _app.SignedInAsync();
            foreach (var list in new[] { "User", "Group", "DatabaseConnection", "MailAddress", "CustomerFilter" })
            {
                var response = await browser.NoRedirect.PostAsync($"/Configuration/{list}/DeleteMany", new FormUrlEncodedContent(new Dictionary<string, string> { ["ids"] = "0" }));
                // The refusal (400) is shown by the status code page.
                Assert.Equal($"{list}: /Start/Home/StatusCodePage?code=400", $"{list}: {response.Headers.Location}");
            }
        }

        /// <summary>
        /// Renames the section of an existing role, then reruns the seeding in a scope of its own:
        /// the role must keep its Id and its user links while its section is set back. The last
        /// check needs some user to hold this role before the test starts.
        /// </summary>
        [Fact]
        public async Task Seeding_keeps_a_role_whose_section_changed_with_its_users()
        {
            var roleId = await _app.WithContextAsync(async context =>
            {
                var role = await context.Roles.SingleAsync(x => x.Name == ApplicationRole.SADDocumentSADViewDetailsRole);
                role.Section = "Dawna sekcja";
                await context.SaveChangesAsync();
                return role.Id;
            });
            using (var scope = _app.Services.CreateScope())
            {
                await scope.ServiceProvider.GetRequiredService<ISeedService>().SeedRolesAsync();
            }
            await _app.WithContextAsync(async context =>
            {
                var role = await context.Roles.SingleAsync(x => x.Name == ApplicationRole.SADDocumentSADViewDetailsRole);
                Assert.Equal(roleId, role.Id);
                Assert.NotEqual("Dawna sekcja", role.Section);
                Assert.True(await context.UserRoles.AnyAsync(x => x.RoleId == roleId));
                return 0;
            });
        }

        [Fact]
        public async Task Mail_address_card_list_CSV_and_delete()
        {
            var browser = await _app.SignedInAsync();
            var fields = Fields(await browser.GetPageAsync("/Configuration/MailAddress/Create"));
            fields["Description"] = "Licencje";
            // Posting the card with no EMail gives the required message; the other fields stay as
            // scraped.
            Assert.Contains("Pole E-Mail jest wymagane.", await PostAsync(browser, "/Configuration/MailAddress/Create", fields));
            fields["EMail"] = "cfg-nowy@example.pl";
            fields["NetGuardNotify"] = "true";
            await browser.PostFormAsync("/Configuration/MailAddress/Create", fields);

            var page = await browser.GetPageAsync("/Configuration/MailAddress?Search=CFG-NOWY&searchNetGuardNotify=1");
            Assert.Contains("for=\"searchNetGuardNotify\">Powiadamiaj o NetGuard<", page);
            Assert.Contains("cfg-nowy@example.pl", page);
            Assert.DoesNotContain("cfg-nowy@example.pl", await browser.GetPageAsync("/Configuration/MailAddress?Search=cfg-nowy&searchNetGuardNotify=0"));
            // The id comes from the first edit link on the filtered page.
            var id = Regex.Match(page, @"/Configuration/MailAddress/Edit/(\d+)").Groups[1].Value;
            var csv = await browser.Client.GetStringAsync("/Configuration/MailAddress/CSV?Search=cfg-nowy");
            // The whole export is compared: a header and one row, both ending with a semicolon.
            // The two notify flags are written as Nie or Tak, here ExceptionsNotify left unset and
            // NetGuardNotify set.
            Assert.Equal($"ID;E-Mail;Opis;Powiadamiaj o błędach;Powiadamiaj o NetGuard;\n{id};cfg-nowy@example.pl;Licencje;Nie;Tak;\n", csv.Replace("\r", ""));

            await browser.PostFormAsync("/Configuration/MailAddress/DeleteMany", new Dictionary<string, string> { ["ids"] = id });
            Assert.DoesNotContain("cfg-nowy@example.pl", await browser.GetPageAsync("/Configuration/MailAddress?Search=cfg-nowy"));
        }

        [Fact]
        public async Task Customer_filter_card_list_sort_and_CSV()
        {
            var browser = await _app.SignedInAsync();
            // Groups of their own: a filter of the administrators' group would restrict their product lists.
            var first = await AddGroupAsync("cfg-Filtry 1");
            var second = await AddGroupAsync("cfg-Filtry 2");
            var fields = Fields(await browser.GetPageAsync("/Configuration/CustomerFilter/Create"));
            // Posting the untouched card shows the Name and Group required messages.
            var page = await PostAsync(browser, "/Configuration/CustomerFilter/Create", fields);
            Assert.Contains("Pole Nazwa jest wymagane.", page);
            Assert.Contains("Pole Grupa jest wymagane.", page);
            // Each filter gets its own group, so sorting by group name can be checked.
            foreach (var (name, group) in new[] { ("CFG-ALFA", first), ("CFG-BETA", second) })
            {
                fields["Name"] = name;
                fields["Description"] = "Opis " + name;
                fields["GroupId"] = group;
                await browser.PostFormAsync("/Configuration/CustomerFilter/Create", fields);
            }

            // Sorted by Group.Name descending, "cfg-Filtry 2" comes first, so CFG-BETA must come
            // before CFG-ALFA; the second condition makes sure CFG-ALFA is on the page at all,
            // since a missing one gives IndexOf -1.
            page = await browser.GetPageAsync("/Configuration/CustomerFilter?Search=cfg-&SortField=Group.Name&SortOrder=d");
            Assert.True(page.IndexOf("CFG-BETA") < page.IndexOf("CFG-ALFA") && page.IndexOf("CFG-ALFA") > 0);
            Assert.Contains("cfg-Filtry 1", page);
            // Filtering by the second group leaves out CFG-ALFA; the edit link left on the page
            // gives CFG-BETA's id.
            page = await browser.GetPageAsync("/Configuration/CustomerFilter?Search=cfg-&searchGroupId=" + second);
            Assert.DoesNotContain("CFG-ALFA", page);
            var id = Regex.Match(page, @"/Configuration/CustomerFilter/Edit/(\d+)").Groups[1].Value;
            var csv = await browser.Client.GetStringAsync("/Configuration/CustomerFilter/CSV?Search=cfg-beta");
            // Here the header ends without a semicolon while the row ends with one.
            Assert.Equal($"ID;Nazwa;Opis;Grupa\n{id};CFG-BETA;Opis CFG-BETA;cfg-Filtry 2;\n", csv.Replace("\r", ""));
        }

        [Fact]
        public async Task Customer_filters_of_the_users_group_restrict_the_product_lists()
        {
            var groupId = await AddGroupAsync("cfg-Zleceniodawca ABC", ApplicationRole.UCZImportCaseViewRole);
            // The connection to the velvelix_ucz database is marked UseForWinUCZ and linked to the
            // group, and the group gets one customer filter; the password is stored encrypted, as
            // the card stores it.
            await _app.WithContextAsync(async context =>
            {
                var connection = new DatabaseConnection
                {
                    Identifier = "CFGUCZ", Server = "localhost", Name = "velvelix_ucz", Username = "postgres", Password = AppFixture.PgPassword.Encrypt(),
                    CommandTimeOut = 30, DatabaseProvider = Consts.DatabaseProvider.SQLServer, UseForWinUCZ = true,
                };
                context.Add(new GroupDatabaseConnection { GroupId = groupId, DatabaseConnection = connection });
                context.CustomerFilters.Add(new CustomerFilter { Name = "ABC Sp. z o.o.", GroupId = groupId });
                return await context.SaveChangesAsync();
            });
            var userId = await AddUserAsync("cfg-abc", "Zleceniodawca ABC", groupId);
            // AddUserAsync only sets GroupId and AddGroupAsync writes the group without the card,
            // so the group's role is given to the user directly.
            using (var scope = _app.Services.CreateScope())
            {
                var users = scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>();
                await users.AddToRoleAsync(await users.FindByIdAsync(userId), ApplicationRole.UCZImportCaseViewRole);
            }

            // The test expects the group's filter to keep IMP/1 and hide IMP/3 in the import case
            // list; PageSize=100 keeps the rows on one page.
            var page = await (await _app.SignedInAsync("cfg-abc", "Haslo123")).GetPageAsync("/UCZ/ImportCase?PageSize=100");

            Assert.Contains("IMP/1", page);
            Assert.DoesNotContain("IMP/3", page);
        }

        [Fact]
        public async Task Licence_job_runs_from_the_start_and_the_licence_screens_show_the_refusal()
        {
            var cache = _app.Services.GetRequiredService<IMemoryCache>();
            // The licence job stores its result under Consts.NetGuardResultKey once it has run;
            // the loop waits up to 100 × 100 ms, about 10 seconds, and the assertion fails if it
            // never comes.
            for (int i = 0; i < 100 && !cache.TryGetValue(Consts.NetGuardResultKey, out _); i++)
            {
                await Task.Delay(100);
            }
            Assert.True(cache.TryGetValue(Consts.NetGuardResultKey, out _));

            var browser = await _app.SignedInAsync();
            Assert.Contains("href=\"/Configuration/NetGuard/Status\"", await browser.GetPageAsync("/"));
            var page = await browser.GetPageAsync("/Configuration/NetGuard/Status");
            // The status screen shows licence TEST-0001 and Nie for registered, as IsRegistered
            // answers with an Error outcome in the NetGuard client.
            Assert.Contains("id=\"licenseNo\">TEST-0001<", page);
            Assert.Contains("id=\"isRegistered\">Nie<", page);

            // The start of the Info text the NetGuard client returns for every call; the screens
            // show it for the connection test, the register and the unregister posts.
            const string refusal = "Brak połączenia z serwerem NetGuard (atrapa)";
            Assert.Contains(refusal, await browser.GetPageAsync("/Configuration/NetGuard/TestConnection"));
            // Register and Unregister take their token from the Status page, and a refused
            // registration leaves the licence shown as unregistered.
            page = await PostAsync(browser, "/Configuration/NetGuard/Register", new Dictionary<string, string> { ["LicenseKey"] = "KLUCZ-1" }, "/Configuration/NetGuard/Status");
            Assert.Contains(refusal, page);
            Assert.Contains("id=\"isRegistered\">Nie<", page);
            Assert.Contains(refusal, await PostAsync(browser, "/Configuration/NetGuard/Unregister", new Dictionary<string, string>(), "/Configuration/NetGuard/Status"));
        }

        [Fact]
        public async Task An_exception_mail_reaches_the_sink_for_the_addresses_marked_for_exceptions()
        {
            var folder = await MailSinkAsync(_app);
            var browser = await _app.SignedInAsync();

            // A GET of DeleteMany with an id that is not a number fails with 500 and the generic
            // error page, and the exception is mailed.
            var response = await browser.Client.GetAsync("/Configuration/MailAddress/DeleteMany?ids=cfgmail1");
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("Wystąpił błąd podczas przetwarzania żądania.", await Browser.TextAsync(response));

            // The body holds .NET's FormatException text for the bad id; only the address marked
            // for exceptions is in the envelope, not the one marked for licence notices.
            var mail = await ReceivedAsync(folder, "The input string 'cfgmail1'");
            Assert.NotNull(mail);
            Assert.Contains("X-Envelope-To: cfg-bledy@example.pl", mail);
            Assert.DoesNotContain("cfg-licencje@example.pl", mail);
            Assert.Contains("From: \"velveLix\" <velvelix@localhost>", mail);
        }

        /// <summary>
        /// Static, so one sink serves all test instances (xUnit builds a new class instance per
        /// test) and other classes calling MailSinkAsync; the lock makes the check-and-start of ??=
        /// atomic for tests running at once.
        /// </summary>
        private static readonly object SinkLock = new object();
        private static Task<string> _sink;

        /// <summary>
        /// The SMTP sink on the port the fixture's SmtpServer settings name, started once, with one
        /// address marked for exception notices and one for licence notices; gives its folder.
        /// </summary>
        internal static Task<string> MailSinkAsync(AppFixture app)
        {
            lock (SinkLock)
            {
                // Every caller gets the same task, so later callers await the first start; a start
                // that failed stays cached and fails each caller the same way.
                return _sink ??= StartMailSinkAsync(app);
            }
        }

        private static async Task<string> StartMailSinkAsync(AppFixture app)
        {
            // A fresh temporary folder, named with the velvelix-mail- prefix, receives the .eml
            // files.
            var folder = Directory.CreateTempSubdirectory("velvelix-mail-").FullName;
            // With CancellationToken.None the sink keeps running and its task is not awaited to
            // the end; only a task already faulted when RunAsync returns is awaited, to rethrow
            // its exception.
            var running = SmtpSink.Sink.RunAsync(AppFixture.SmtpPort, folder, CancellationToken.None);
            if (running.IsFaulted)
            {
                await running;
            }
            // The two addresses are added once with the sink, so every mail test sees the same
            // recipients: one for exception notices, one for licence notices.
            await app.WithContextAsync(context =>
            {
                context.MailAddresses.Add(new MailAddress { EMail = "cfg-bledy@example.pl", ExceptionsNotify = true });
                context.MailAddresses.Add(new MailAddress { EMail = "cfg-licencje@example.pl", NetGuardNotify = true });
                return context.SaveChangesAsync();
            });
            return folder;
        }

        /// <summary>
        /// The first message in the sink's folder whose text (body decoded) contains text, waiting for
        /// the mail job's next runs; null if none comes.
        /// </summary>
        internal static async Task<string> ReceivedAsync(string folder, string text)
        {
            // Polls up to 300 times with 100 ms pauses, about 30 seconds, rereading every file
            // each round, since the mail job sends on its later runs.
            for (int i = 0; i < 300; i++)
            {
                foreach (var file in Directory.GetFiles(folder, "*.eml"))
                {
                    var raw = File.ReadAllText(file);
                    // Headers end at the first blank line; a file without one gives -1 here and
                    // Substring throws.
                    int split = raw.IndexOf("\r\n\r\n");
                    var head = raw.Substring(0, split);
                    var body = raw.Substring(split + 4);
                    // A base64 body is decoded after removing the line breaks that wrap it, so the
                    // text can be searched; other bodies are searched as they are.
                    if (head.Contains("Content-Transfer-Encoding: base64"))
                    {
                        body = Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(body, @"\s", "")));
                    }
                    if (body.Contains(text))
                    {
                        // Gives the headers with the decoded body so callers can check headers
                        // such as X-Envelope-To and the text together.
                        return head + "\r\n\r\n" + body;
                    }
                }
                await Task.Delay(100);
            }
            return null;
        }

        /// <summary>
        /// Writes the group directly with a new GUID id; role names not found are skipped, and with
        /// no names the group has no roles. Existing users of the group get no Identity roles from
        /// this.
        /// </summary>
        private Task<string> AddGroupAsync(string name, params string[] roles) => _app.WithContextAsync(async context =>
        {
            var group = new Group { Id = Guid.NewGuid().ToString(), Name = name, GroupRole = new List<GroupRole>() };
            foreach (var role in await context.Roles.Where(x => roles.Contains(x.Name)).ToListAsync())
            {
                group.GroupRole.Add(new GroupRole { ApplicationRole = role });
            }
            context.Groups.Add(group);
            await context.SaveChangesAsync();
            return group.Id;
        });

        private async Task<string> AddUserAsync(string userName, string name, string groupId)
        {
            using var scope = _app.Services.CreateScope();
            var user = new ApplicationUser { UserName = userName, Name = name, Email = userName + "@example.pl", GroupId = groupId };
            Assert.True((await scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>().CreateAsync(user, "Haslo123")).Succeeded);
            return user.Id;
        }

        /// <summary>
        /// The fields the page's form posts as a browser would: inputs by name, check boxes only when
        /// checked, selects with their selected option.
        /// </summary>
        private static Dictionary<string, string> Fields(string page)
        {
            var fields = new Dictionary<string, string>();
            // Inputs are scanned in page order; the antiforgery token and nameless inputs are
            // skipped, and a missing value attribute gives an empty string.
            foreach (Match tag in Regex.Matches(page, "<input [^>]*>"))
            {
                var name = Regex.Match(tag.Value, "name=\"([^\"]+)\"").Groups[1].Value;
                var value = Regex.Match(tag.Value, "value=\"([^\"]*)\"").Groups[1].Value;
                if (name == "" || name == "__RequestVerificationToken")
                {
                    continue;
                }
                // A checked check box overwrites, while other inputs keep the first value seen:
                // for a check box with a later hidden false input of the same name, a checked box
                // gives "true" that TryAdd keeps, while an unchecked one leaves just the hidden
                // false.
                if (tag.Value.Contains("type=\"checkbox\""))
                {
                    if (tag.Value.Contains("checked"))
                    {
                        fields[name] = value;
                    }
                }
                else
                {
                    fields.TryAdd(name, value);
                }
            }
            // Singleline lets .*? span the option lines, and the lazy match stops at the first
            // closing tag. Only an option written as selected="selected" followed by value counts;
            // with none, the select is posted as an empty string.
            foreach (Match select in Regex.Matches(page, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                fields[select.Groups[1].Value] = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
            }
            return fields;
        }

        /// <summary>
        /// Checks the row of list whose hidden field (e.g. Name) has the value.
        /// </summary>
        private static void Check(Dictionary<string, string> fields, string list, string field, string value)
        {
            // For the key GroupRoles[3].Name, cutting the field name leaves GroupRoles[3]. and
            // Checked is appended; Single throws when no row or several rows match.
            var key = fields.Single(x => x.Key.StartsWith(list + "[") && x.Key.EndsWith("]." + field) && x.Value == value).Key;
            fields[key.Substring(0, key.Length - field.Length) + "Checked"] = "true";
        }

        /// <summary>
        /// Returns the text of the page the post answers with, used to read the validation messages
        /// on the re-rendered cards.
        /// </summary>
        private static async Task<string> PostAsync(Browser browser, string url, IDictionary<string, string> fields, string tokenFrom = null) =>
            await Browser.TextAsync(await browser.PostFormAsync(url, fields, tokenFrom: tokenFrom));

        /// <summary>
        /// The connection test endpoints are posted with the token of the create card, and the
        /// answer is parsed as JSON whose item1 and item2 the callers check.
        /// </summary>
        private static async Task<JsonElement> JsonAsync(Browser browser, string url, IDictionary<string, string> fields) =>
            JsonDocument.Parse(await (await browser.PostFormAsync(url, fields, tokenFrom: "/Configuration/DatabaseConnection/Create")).Content.ReadAsStringAsync()).RootElement;
    }
}
