// Stand-in for the SMTP mail server that the settings SmtpServer:Server/Port name, to which
// MailSenderService sends the queued notices: no mail server can be had here. It listens on
// 127.0.0.1 only (the SMTP work is done by the SmtpServer package) and keeps every message it
// receives as a readable .eml file in a folder; the envelope sender and recipients (the Bcc
// addresses, which the message itself does not carry) come first as X-Envelope-From/-To lines.
// Start from the repository root: dotnet run --project stubs/SmtpSink -- [port, default 2525] [folder,
// default stubs/SmtpSink/mail]
using SmtpServer;
using SmtpServer.ComponentModel;
using SmtpServer.Mail;
using SmtpServer.Protocol;
using SmtpServer.Storage;
using System;
using System.Buffers;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace SmtpSink
{
    public static class Sink
    {
        public static async Task Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 2525;
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "stubs/SmtpSink/mail");
            Console.WriteLine($"SMTP sink on 127.0.0.1:{port}, messages in {folder}");
            await RunAsync(port, folder, CancellationToken.None);
        }

        /// <summary>
        /// Listens from the moment it returns; the task ends when the token is cancelled.
        /// </summary>
        public static Task RunAsync(int port, string folder, CancellationToken cancellationToken)
        {
            Directory.CreateDirectory(folder);
            var options = new SmtpServerOptionsBuilder()
                .ServerName("localhost")
                .Endpoint(endpoint => endpoint.Endpoint(new IPEndPoint(IPAddress.Loopback, port)))
                .Build();
            var services = new ServiceProvider();
            services.Add(new FolderMessageStore(folder));
            return new SmtpServer.SmtpServer(options, services).StartAsync(cancellationToken);
        }

        private class FolderMessageStore : MessageStore
        {
            private readonly string _folder;

            public FolderMessageStore(string folder)
            {
                _folder = folder;
            }

            public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
            {
                var name = $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Guid.NewGuid():N}";
                var part = Path.Combine(_folder, name + ".part");
                using (var file = File.Create(part))
                {
                    var envelope = $"X-Envelope-From: {transaction.From.AsAddress()}\r\n"
                        + string.Concat(transaction.To.Select(x => $"X-Envelope-To: {x.AsAddress()}\r\n"));
                    await file.WriteAsync(System.Text.Encoding.UTF8.GetBytes(envelope), cancellationToken);
                    foreach (var segment in buffer)
                    {
                        await file.WriteAsync(segment, cancellationToken);
                    }
                }
                // Renamed when complete, so a reader never sees half a message.
                File.Move(part, Path.Combine(_folder, name + ".eml"));
                return SmtpResponse.Ok;
            }
        }
    }
}
