/*
 * Registers an empty hosting-startup hook through the assembly attribute; the host calls
 * Configure, which adds no services.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

[assembly: HostingStartup(typeof(velveLix.Areas.Identity.IdentityHostingStartup))]
namespace velveLix.Areas.Identity
{
    public class IdentityHostingStartup : IHostingStartup
    {
        public void Configure(IWebHostBuilder builder)
        {
            builder.ConfigureServices((context, services) => {
            });
        }
    }
}
