using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;
using velveLix.Services;

namespace velveLix.Job
{
    /// <summary>
    /// Sends the queued mails with MailSenderService.SendMailsAsync every IntervalSeconds.
    /// </summary>
    public class MailSenderJob : BackgroundService
    {
        private const int IntervalSeconds = 10;

        private readonly IServiceScopeFactory _scopeFactory;
        private readonly ILogger<MailSenderJob> _logger;

        public MailSenderJob(IServiceScopeFactory scopeFactory, ILogger<MailSenderJob> logger)
        {
            _scopeFactory = scopeFactory;
            _logger = logger;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            using var timer = new PeriodicTimer(TimeSpan.FromSeconds(IntervalSeconds));
            while (await timer.WaitForNextTickAsync(stoppingToken))
            {
                try
                {
                    // The service is transient over the scoped ApplicationDbContext: one scope per run.
                    using var scope = _scopeFactory.CreateScope();
                    await scope.ServiceProvider.GetRequiredService<IMailSenderService>().SendMailsAsync();
                }
                catch (Exception ex)
                {
                    // A failed run (e.g. the database out of reach) leaves the queue to the next one.
                    _logger.LogError(ex, "Wystąpił błąd podczas wysyłania wiadomości e-mail z kolejki.");
                }
            }
        }
    }
}
