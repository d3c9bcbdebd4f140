using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using velveLix.Areas.Configuration.Models;
using velveLix.Tools;
using Xunit;

namespace velveLix.Tests
{
    /// <summary>
    /// Host, Start, sign-in, Tools and error pages.
    /// </summary>
    [Collection("app")]
    public class CoreTests
    {
        private readonly AppFixture _app;

        public CoreTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public async Task Start_creates_the_schema_and_seeds_roles_group_and_administrator()
        {
            await _app.WithContextAsync(async context =>
            {
                Assert.Equal(1, await context.DatabaseInfo.CountAsync());
                var roles = await context.Roles.Select(x => x.Name).ToListAsync();
                Assert.Equal(ApplicationRole.GetRoles().Select(x => x.Name).OrderBy(x => x), roles.OrderBy(x => x));

                var group = await context.Groups.Include(x => x.GroupRole).SingleAsync(x => x.Name == Group.AdministratorsGroup);
                Assert.Equal(roles.Count, group.GroupRole.Count);

                var admin = await context.ApplicationUsers.SingleAsync(x => x.UserName == ApplicationUser.AdministratorUserName);
                Assert.Equal(group.Id, admin.GroupId);
                Assert.Equal(roles.Count, await context.UserRoles.CountAsync(x => x.UserId == admin.Id));
                return 0;
            });
        }

        [Fact]
        public void Encrypt_command_prints_the_encrypted_text_and_exits()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Program.Main(new[] { "encrypt", "tajne hasło do bazy produktu" });
            }
            finally
            {
                Console.SetOut(console);
            }

            var encrypted = output.ToString().Trim();
            Assert.NotEqual("tajne hasło do bazy produktu", encrypted);
            Assert.Equal("tajne hasło do bazy produktu", encrypted.Decrypt());
        }

        [Fact]
        public async Task Administrator_signs_in_by_user_name_and_sees_the_screens_of_his_roles()
        {
            var browser = await _app.SignedInAsync();
            var page = await browser.GetPageAsync("/");

            Assert.Contains("id=\"signed-in-user\">Administrator<", page);
            Assert.Contains("href=\"/UCZ/ImportCase\">Objęcie procedury<", page);
            Assert.Contains("href=\"/Configuration/User\">Lista użytkowników<", page);
            Assert.Contains("href=\"/SEC/Security\">Lista zabezpieczeń<", page);
        }

        [Fact]
        public async Task Sign_out_ends_the_session()
        {
            var browser = await _app.SignedInAsync();

            var response = await browser.PostFormAsync("/Identity/Account/Logout?returnUrl=%2F", new Dictionary<string, string>(), tokenFrom: "/");

            Assert.DoesNotContain("signed-in-user", await Browser.TextAsync(response));
            Assert.Equal(HttpStatusCode.Redirect, (await browser.NoRedirect.GetAsync("/Configuration/User")).StatusCode);
        }

        [Fact]
        public async Task Anonymous_start_page_offers_sign_in_and_no_screens()
        {
            var page = await _app.Browser().GetPageAsync("/");

            Assert.Contains("<p>Aby korzystać z programu, <a href=\"/Identity/Account/Login\">zaloguj się</a>.</p>", page);
            Assert.DoesNotContain("/Configuration/User", page);
        }

        [Fact]
        public async Task Sign_in_refuses_a_wrong_password_a_blocked_user_and_a_domain_account()
        {
            await AddUserAsync("zablokowany", Classess.Consts.UserStatus.Blocked, false);
            await AddUserAsync("domenowy", Classess.Consts.UserStatus.Active, true);

            async Task<string> SignInAsync(string user, string password)
            {
                var response = await _app.Browser().PostFormAsync("/Identity/Account/Login", new Dictionary<string, string>
                {
                    ["Input.UserName"] = user,
                    ["Input.Password"] = password,
                });
                return await Browser.TextAsync(response);
            }

            Assert.Contains("Nieprawidłowy identyfikator lub hasło.", await SignInAsync("Administrator", "Zle12345"));
            Assert.Contains("Konto użytkownika jest zablokowane.", await SignInAsync("zablokowany", "Haslo123"));
            Assert.Contains("Domena nie potwierdziła identyfikatora i hasła.", await SignInAsync("domenowy", "Haslo123"));
            Assert.Contains("Konto użytkownika nie istnieje lub zostało usunięte.", await SignInAsync("nieznany", "Haslo123"));
        }

        [Fact]
        public async Task Unknown_address_ends_on_the_status_code_page_with_404()
        {
            var browser = _app.Browser();
            var response = await browser.NoRedirect.GetAsync("/Start/Home/NoSuchAction");
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.Equal("/Start/Home/StatusCodePage?code=404", response.Headers.Location.OriginalString);

            var page = await browser.GetPageAsync("/Start/Home/NoSuchAction");
            Assert.Contains("Nie znaleziono strony.", page);
        }

        [Fact]
        public async Task Cookies_page_describes_the_cookies()
        {
            var page = await _app.Browser().GetPageAsync("/Start/Home/Cookies");

            Assert.Contains("Pliki cookie", page);
        }

        [Fact]
        public async Task Password_tool_encrypts_and_refuses_an_empty_or_unconfirmed_password()
        {
            var browser = _app.Browser();

            var response = await browser.PostFormAsync("/Tools/Password/Encrypt", new Dictionary<string, string> { ["Password"] = "Tajne123", ["ConfirmPassword"] = "Tajne123" });
            var page = await Browser.TextAsync(response);
            var encrypted = System.Text.RegularExpressions.Regex.Match(page, "id=\"PasswordEncrypted\" name=\"PasswordEncrypted\" value=\"([^\"]+)\"").Groups[1].Value;
            Assert.Equal("Tajne123", encrypted.Decrypt());

            page = await Browser.TextAsync(await browser.PostFormAsync("/Tools/Password/Encrypt", new Dictionary<string, string> { ["Password"] = "Tajne123", ["ConfirmPassword"] = "Inne1234" }));
            Assert.Contains("Pole hasło i ponowne hasło są różne.", page);
            Assert.DoesNotContain("PasswordEncrypted", page);

            page = await Browser.TextAsync(await browser.PostFormAsync("/Tools/Password/Encrypt", new Dictionary<string, string> { ["Password"] = "", ["ConfirmPassword"] = "" }));
            Assert.DoesNotContain("PasswordEncrypted", page);
        }

        [Fact]
        public void Declaration_text_becomes_valid_json_with_words_holding_end_file_paths_and_empty_lines()
        {
            // As the SAD card and the MCS shipment card read it: strict JSON, no trailing comma.
            static System.Text.Json.JsonElement Read(string dane) => System.Text.Json.JsonDocument.Parse(Classess.DaneReader.DaneToJson(dane)).RootElement.GetProperty("TSADUE");

            var sadue = Read("object TSADUE\r\nobject P20WarDostawy\r\nKod='EXW'\r\nMiejsce='Bendorf'\r\nend\r\nobject P54MiejsceData\r\nStanowisko='Agent'\r\nend\r\nend");
            Assert.Equal("Bendorf", sadue.GetProperty("P20WarDostawy").GetProperty("Miejsce").GetString());
            Assert.Equal("Agent", sadue.GetProperty("P54MiejsceData").GetProperty("Stanowisko").GetString());

            sadue = Read("object TSADUE\r\nobject P20WarDostawy\r\nKod='EXW'\r\n\r\nMiejsce='Berlin'\r\nend\r\nend\r\n");
            Assert.Equal("Berlin", sadue.GetProperty("P20WarDostawy").GetProperty("Miejsce").GetString());

            sadue = Read("object TSADUE\r\nobject P31ZnakiINumery\r\nOpisTowaru='C:\\Skany\\FV001.pdf'\r\nend\r\nend");
            Assert.Equal(@"C:\Skany\FV001.pdf", sadue.GetProperty("P31ZnakiINumery").GetProperty("OpisTowaru").GetString());
        }

        [Fact]
        public async Task Identity_pages_of_the_program_answer_instead_of_the_library()
        {
            var browser = _app.Browser();

            var response = await browser.NoRedirect.GetAsync("/Identity/Account/ConfirmEmail?userId=1&code=2");
            Assert.Equal("/Start/Home/StatusCodePage?code=400", response.Headers.Location.OriginalString);
            response = await browser.PostFormAsync("/Identity/Account/ForgotPassword", new Dictionary<string, string> { ["Email"] = "a@b.pl" }, follow: false);
            Assert.Equal("/Start/Home/StatusCodePage?code=400", response.Headers.Location.OriginalString);
            Assert.Contains("Hasło ustawia administrator", await browser.GetPageAsync("/Identity/Account/ForgotPassword"));
        }

        private async Task AddUserAsync(string userName, Classess.Consts.UserStatus status, bool activeDirectory)
        {
            using var scope = _app.Services.CreateScope();
            var users = scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>();
            if (await users.FindByNameAsync(userName) != null)
            {
                return;
            }
            var context = scope.ServiceProvider.GetRequiredService<Data.ApplicationDbContext>();
            var group = await context.Groups.SingleAsync(x => x.Name == Group.AdministratorsGroup);
            var result = await users.CreateAsync(new ApplicationUser { UserName = userName, Email = userName + "@example.pl", GroupId = group.Id, Status = status, ActiveDirectoryLogin = activeDirectory }, "Haslo123");
            Assert.True(result.Succeeded);
        }
    }
}
