/*
 * Stores outgoing e-mail notifications as rows in a database queue table and does not send them.
 * QueueMailAsync turns a view model into a MailQueue row using a database context that is created
 * lazily from the configured connection string. It returns the new row's key, or -1 on failure.
 */
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Data;
using velveLix.Models;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace velveLix.Services
{
    public class MailQueueService : IMailQueueService
    {
        private ApplicationDbContext _context;
        private readonly string _connectionString;
        private readonly ILogger<MailQueueVM> _logger;

        public MailQueueService(IConfiguration configuration, ILogger<MailQueueVM> logger)
        {
            _connectionString = configuration.GetConnectionString("DefaultConnection");
            _logger = logger;
        }

        /// <summary>
        /// Creates the context on first use and reuses it for the rest of this service instance's
        /// lifetime.
        /// </summary>
        private ApplicationDbContext Context
        {
            get
            {
                if (_context is null)
                {
                    _context = new ApplicationDbContext(_connectionString);
                }
                return _context;
            }
        }

        public async Task<int> QueueMailAsync(MailQueueVM vm)
        {
            try
            {
                // Lines are joined with the platform newline, so ContentLines ["a", "b"] become
                // one Content string of two lines.
                var model = new MailQueue
                {
                    MailType = vm.MailType,
                    Content = string.Join(Environment.NewLine, vm.ContentLines)
                };

                await Context.MailQueues.AddAsync(model);
                await Context.SaveChangesAsync();

                // The key is filled in by SaveChangesAsync, so it can only be read after saving.
                return model.Id;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as -1, so callers check for a negative result
                // rather than catching.
                _logger.LogCritical(ex, "Wystąpił błąd podczas zapisywania wiadomości e-mail do kolejki.");
                return -1;
            }
        }
    }
}
