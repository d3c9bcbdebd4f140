using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Mvc.Testing.Handlers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using velveLix.Areas.Configuration.Models;
using velveLix.Data;
using velveLix.Tools;
using Xunit;
using static velveLix.Classess.Consts;

namespace velveLix.Tests
{
    /// <summary>
    /// The program as its start joins it, in Production, on a main database of its own on this
    /// machine's PostgreSQL (started by stubs/postgres.sh), dropped at the end.
    /// </summary>
    public class AppFixture : WebApplicationFactory<Program>, IAsyncLifetime
    {
        public static string PgPassword => Environment.GetEnvironmentVariable("VELVELIX_PG_PASSWORD") ?? "velveLix#PG";

        public string DatabaseName { get; } = "velvelix_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// A free port on 127.0.0.1 for the SMTP sink that the mail tests start (ConfigurationTests).
        /// </summary>
        public static int SmtpPort { get; } = FreePort();

        /// <summary>
        /// Settings laid over appsettings.json; a test class may add its own before the first client.
        /// </summary>
        public Dictionary<string, string> Settings { get; } = new Dictionary<string, string>();

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseEnvironment("Production");
            builder.ConfigureAppConfiguration((context, config) =>
            {
                Settings["ConnectionStrings:DefaultConnection"] = $"Server=localhost;Database={DatabaseName};User Id=postgres;Password={PgPassword.Encrypt()}";
                Settings["SmtpServer:Server"] = "127.0.0.1";
                Settings["SmtpServer:Port"] = SmtpPort.ToString();
                config.AddInMemoryCollection(Settings);
            });
        }

        public Task InitializeAsync()
        {
            _ = Server;
            return Task.CompletedTask;
        }

        async Task IAsyncLifetime.DisposeAsync()
        {
            using (var scope = Services.CreateScope())
            {
                await scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database.EnsureDeletedAsync();
            }
            await base.DisposeAsync();
        }

        public async Task<T> WithContextAsync<T>(Func<ApplicationDbContext, Task<T>> action)
        {
            using var scope = Services.CreateScope();
            return await action(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
        }

        /// <summary>
        /// A browser: cookies kept (consent given), redirects followed by Client and not by NoRedirect.
        /// </summary>
        public Browser Browser()
        {
            var cookies = new CookieContainer();
            cookies.Add(new Uri("http://localhost"), new Cookie(".AspNet.Consent", "yes"));
            return new Browser(
                CreateDefaultClient(new Uri("http://localhost"), new RedirectHandler(), new CookieContainerHandler(cookies)),
                CreateDefaultClient(new Uri("http://localhost"), new CookieContainerHandler(cookies)));
        }

        public async Task<Browser> SignedInAsync(string userName = ApplicationUser.AdministratorUserName, string password = ApplicationUser.AdministratorPassword)
        {
            var browser = Browser();
            var response = await browser.PostFormAsync("/Identity/Account/Login", new Dictionary<string, string>
            {
                ["Input.UserName"] = userName,
                ["Input.Password"] = password,
            }, follow: false);
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            return browser;
        }

        /// <summary>
        /// A product database connection (password encrypted, as the program stores it), granted to
        /// the administrators' group; useFor sets its UseFor* flags. Added once: a later call with the
        /// same identifier returns the stored connection.
        /// </summary>
        public async Task<DatabaseConnection> AddConnectionAsync(string identifier, string database, Action<DatabaseConnection> useFor,
            DatabaseProvider provider = DatabaseProvider.SQLServer, string password = null)
        {
            return await WithContextAsync(async context =>
            {
                var stored = await context.DatabaseConnections.FirstOrDefaultAsync(x => x.Identifier == identifier);
                if (stored != null)
                {
                    return stored;
                }
                var connection = new DatabaseConnection
                {
                    Identifier = identifier,
                    Server = "localhost",
                    Name = database,
                    Username = "postgres",
                    Password = (password ?? PgPassword).Encrypt(),
                    CommandTimeOut = 30,
                    DatabaseProvider = provider,
                };
                useFor(connection);
                var group = await context.Groups.SingleAsync(x => x.Name == Group.AdministratorsGroup);
                context.DatabaseConnections.Add(connection);
                context.Add(new GroupDatabaseConnection { Group = group, DatabaseConnection = connection });
                await context.SaveChangesAsync();
                return connection;
            });
        }

        private static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
