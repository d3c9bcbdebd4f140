/*
 * Configures dependency injection and the HTTP pipeline, then prepares the database before the
 * host starts serving. ConfigureServices reads AppSettings once and uses it to choose the SQL
 * Server command timeout, the Identity password rules and the cookie lifetime, falling back to
 * Consts defaults when the settings are absent. Configure builds the middleware chain, then blocks
 * while it runs migrations and the seed steps in a fixed order.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Classess;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.Services;
using velveLix.Classess;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.Job;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Routing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NetCore.AutoRegisterDi;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace velveLix
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.Configure<Microsoft.AspNetCore.Builder.CookiePolicyOptions>(options =>
            {
                // Every request is treated as needing consent, so non-essential cookies are held
                // back until the user consents; the SameSite minimum of None lets individual
                // cookies keep whatever SameSite mode they set.
                options.CheckConsentNeeded = context => true;
                options.MinimumSameSitePolicy = Microsoft.AspNetCore.Http.SameSiteMode.None;
            });

            // The binding makes AppSettings injectable as options, and the Get call reads a copy
            // now; Get can return null when configuration is empty, hence the ?. chains below.
            services.Configure<AppSettings>(Configuration);
            var appSettings = Configuration.Get<AppSettings>();

            // The timeout is bounded to 1..int.MaxValue with Consts.DBTimeOutDefaultSeconds as the
            // fallback, and that same default applies when no settings object exists.
            int timeOut = appSettings?.DBCommandTimeoutSeconds.InRange(1, int.MaxValue, Consts.DBTimeOutDefaultSeconds) ?? Consts.DBTimeOutDefaultSeconds;

            services.AddDbContext<ApplicationDbContext>(options =>
            {
                // The stored connection string is passed through DecryptConnectionString, so the
                // configuration holds it in encrypted form.
                options.UseSqlServer(Configuration.GetConnectionString("DefaultConnection").DecryptConnectionString(), opt =>
                {
                    opt.CommandTimeout(timeOut);
                });
            });

            // Each password rule is off or 0 when the PasswordPolicy section is missing, so an
            // empty configuration accepts any password.
            var requireDigit = appSettings?.PasswordPolicy?.RequireDigit ?? false;
            var requiredLength = appSettings?.PasswordPolicy?.RequiredLength.InRange(0, int.MaxValue, 0) ?? 0;
            var requiredUniqueChars = appSettings?.PasswordPolicy?.RequiredUniqueChars.InRange(0, int.MaxValue, 0) ?? 0;
            var requireLowercase = appSettings?.PasswordPolicy?.RequireLowercase ?? false;
            var requireNonAlphanumeric = appSettings?.PasswordPolicy?.RequireNonAlphanumeric ?? false;
            var requireUppercase = appSettings?.PasswordPolicy?.RequireUppercase ?? false;

            services.AddIdentity<ApplicationUser, ApplicationRole>(o =>
            {
                o.Password.RequireDigit = requireDigit;
                o.Password.RequiredLength = requiredLength;
                o.Password.RequiredUniqueChars = requiredUniqueChars;
                o.Password.RequireLowercase = requireLowercase;
                o.Password.RequireNonAlphanumeric = requireNonAlphanumeric;
                o.Password.RequireUppercase = requireUppercase;
            }).AddDefaultTokenProviders().AddDefaultUI()
            .AddEntityFrameworkStores<ApplicationDbContext>().AddErrorDescriber<PolishLocalizedIdentityErrorDescriber>();

            services.AddAutoMapper(typeof(Startup));
            services.AddMvc(options => options.EnableEndpointRouting = false);
            services.AddRazorPages();

            // Every public non-generic class in this assembly whose name ends in "Service" is
            // registered as transient under its public interfaces; renaming a class away from that
            // suffix removes its registration.
            services.RegisterAssemblyPublicNonGenericClasses(Assembly.GetAssembly(type: typeof(Startup)))
                .Where(x => x.Name.EndsWith("Service"))
                .AsPublicImplementedInterfaces(ServiceLifetime.Transient);

            // The lifetime is bounded by Consts.SessionTimeoutMinutesMax and falls back to
            // Consts.SessionTimeoutMinutesDefault.
            int sessionTimeoutMinutes = appSettings?.SessionTimeoutMinutes.InRange(1, Consts.SessionTimeoutMinutesMax, Consts.SessionTimeoutMinutesDefault) ?? Consts.SessionTimeoutMinutesDefault; // 1 min - 30 days
            services.ConfigureApplicationCookie(options => options.ExpireTimeSpan = TimeSpan.FromMinutes(sessionTimeoutMinutes));

            // Background jobs: the licence check and the sending of queued mails.
            services.AddHostedService<NetGuardJob>();
            services.AddHostedService<MailSenderJob>();
        }

        /// <summary>
        /// The context and ISeedService are resolved from the container built by ConfigureServices.
        /// </summary>
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, ApplicationDbContext context, ISeedService seedService)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Start/Home/Error");
                app.UseHsts();
            }

            // Error status codes redirect to the Start area, with the numeric code placed in the
            // query string.
            app.UseStatusCodePagesWithRedirects("/Start/Home/StatusCodePage?code={0}");

            app.UseHttpsRedirection();
            app.UseStaticFiles();
            app.UseCookiePolicy();
            // Static files sit before authentication, so they are served without running
            // authentication.
            app.UseAuthentication();

            // The only supported culture is pl-PL, so every request runs with pl-PL.
            var supportedCultures = new List<CultureInfo> { new CultureInfo("pl-PL") };

            var options = new RequestLocalizationOptions()
            {
                DefaultRequestCulture = new RequestCulture(supportedCultures[0]),
                SupportedCultures = supportedCultures,
                SupportedUICultures = supportedCultures
            };

            app.UseRequestLocalization(options);

            // Area defaults to Start, which matches the error and status-code paths above.
            app.UseMvc(routes =>
            {
                routes.MapRoute(
                    name: "default",
                    template: "{area=Start}/{controller=Home}/{action=Index}/{id?}");
            });

            var appSettings = this.Configuration.Get<AppSettings>();
            int migrationTimeOut = appSettings?.DBMigrationTimeoutSeconds.InRange(1, int.MaxValue, Consts.DBTimeOutDefaultSeconds) ?? Consts.DBTimeOutDefaultSeconds;

            // The migration is awaited synchronously with its own timeout, so each seed step below
            // runs against the migrated schema.
            context.RunMigrationAsync(migrationTimeOut).Wait();

            // The seed steps run strictly one after another, each finishing before the next
            // starts.
            seedService.SeedDatabaseInfoAsync().Wait();
            seedService.SeedRolesAsync().Wait();
            seedService.SeedGroupsAsync().Wait();
            seedService.SeedUsersAsync().Wait();
        }
    }
}
