using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.Threading;
using System.Threading.Tasks;
using velveLix.Areas.Configuration.Services;

namespace velveLix.Job
{
    /// <summary>
    /// Checks the licence with NetGuardService.AuthorizeAsync when the program starts and again after
    /// the number of minutes each check returns.
    /// </summary>
    public class NetGuardJob : BackgroundService
    {
        private readonly IServiceScopeFactory _scopeFactory;

        public NetGuardJob(IServiceScopeFactory scopeFactory)
        {
            _scopeFactory = scopeFactory;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                int minutes;
                // The service is transient over the scoped ApplicationDbContext: one scope per run.
                using (var scope = _scopeFactory.CreateScope())
                {
                    minutes = await scope.ServiceProvider.GetRequiredService<INetGuardService>().AuthorizeAsync();
                }
                await Task.Delay(TimeSpan.FromMinutes(minutes), stoppingToken);
            }
        }
    }
}
