/*
 * Drains the mail queue by sending queued notifications over SMTP. SendMailsAsync first loads the
 * two recipient lists into fields and then takes a batch of queued rows. For each row, CreateMail
 * builds a message, choosing recipients through GetReceivers from those fields, and SendMail
 * delivers it. The receiver fields hold data only after SendMailsAsync has loaded them, so
 * CreateMail and GetReceivers rely on being called from it.
 */
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Classess;
using static velveLix.Classess.Consts;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using MailAddress = velveLix.Areas.Configuration.Models.MailAddress;

namespace velveLix.Services
{
    public class MailSenderService : IMailSenderService
    {
        /// <summary>
        /// Upper bound on the queue rows handled per SendMailsAsync call; the remaining rows wait
        /// for later calls.
        /// </summary>
        private const int NumberOfMessagesToSend = 50;

        private readonly ApplicationDbContext _context;
        private readonly ILogger<MailSenderService> _logger;
        private readonly SmtpServerSettings _smtpServer;
        private IList<MailAddress> _exceptionReceivers;
        private IList<MailAddress> _netGuardReceivers;

        public MailSenderService(ApplicationDbContext context, IConfiguration configuration, ILogger<MailSenderService> logger)
        {
            _context = context;
            _logger = logger;
            // Null when the configuration has no SMTP section; SendMailsAsync checks this before
            // anything else reads it.
            _smtpServer = configuration.Get<AppSettings>()?.SmtpServer;
        }

        public async Task SendMailsAsync()
        {
            if (string.IsNullOrEmpty(_smtpServer?.Server))
            {
                _logger.LogInformation("Brak konfiguracji serwera SMTP!");
                return;
            }

            _exceptionReceivers = await _context.MailAddresses.Where(x => x.ExceptionsNotify).ToListAsync();
            _netGuardReceivers = await _context.MailAddresses.Where(x => x.NetGuardNotify).ToListAsync();
            // Newest rows are taken first: with ids 1 to 120 queued, ids 120 down to 71 are
            // handled in this call.
            var mails = await _context.MailQueues.OrderByDescending(x => x.Id).Take(NumberOfMessagesToSend).ToListAsync();

            foreach (var mail in mails)
            {
                var mailMessage = CreateMail(mail);

                if (mailMessage.Bcc.Count == 0)
                {
                    _logger.LogInformation("Brak odbiorców do wysyłki wiaodmości e-mail.");
                }
                else
                {
                    SendMail(mailMessage);
                }

                // The row is removed whether it was sent, skipped for lack of recipients, or
                // failed in SendMail. Each removal is saved on its own, so rows already finished
                // stay deleted if a later one throws.
                _context.MailQueues.Remove(mail);
                await _context.SaveChangesAsync();
            }
        }

        private IList<MailAddress> GetReceivers(MailType mailType)
        {
            switch (mailType)
            {
                case MailType.Exception: return _exceptionReceivers;
                case MailType.NetGuard: return _netGuardReceivers;
                // Other mail types get no recipients, which makes SendMailsAsync skip sending the
                // message.
                default: return new List<MailAddress>();
            }
        }

        private MailMessage CreateMail(MailQueue mail)
        {
            MailMessage mailMessage = new MailMessage
            {
                From = new System.Net.Mail.MailAddress(_smtpServer.FromEMail, _smtpServer.FromDisplay, Encoding.UTF8),
                Subject = "velveLix - powiadomienie " + mail.MailType.GetDisplayName(),
                SubjectEncoding = Encoding.UTF8,
                Body = mail.Content,
                BodyEncoding = Encoding.UTF8,
                IsBodyHtml = false
            };


            var receivers = GetReceivers(mail.MailType);
            foreach (var receiver in receivers)
            {
                // Recipients go only into Bcc, so none sees the others, and Bcc.Count is what
                // SendMailsAsync checks for an empty recipient list.
                mailMessage.Bcc.Add(receiver.EMail);
            }

            return mailMessage;
        }

        private bool SendMail(MailMessage mailMessage)
        {
            try
            {
                using SmtpClient smtpClient = new SmtpClient(_smtpServer.Server, _smtpServer.Port)
                {
                    UseDefaultCredentials = true,
                    Credentials = new NetworkCredential(_smtpServer.UserName, _smtpServer.PasswordDecrypted),
                    EnableSsl = _smtpServer.UseSSL
                };

                // Send is synchronous and blocks the calling thread; a new client is created and
                // disposed for each message.
                smtpClient.Send(mailMessage);
                return true;
            }
            catch (System.Exception ex)
            {
                // Failures are logged and turned into false instead of propagating to
                // SendMailsAsync.
                _logger.LogCritical(ex, "Wystąpił błąd podczas wysyłania wiadomości e-mail.");
                return false;
            }
        }
    }
}
