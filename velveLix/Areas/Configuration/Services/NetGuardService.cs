/*
 * Keeps the application's license state in step with an external NetGuard licensing server and
 * exposes that state to the rest of the program. Two lazily built members hold the client and a
 * ProgramInfo describing this installation, built from configuration and the stored database GUID;
 * every server call on the instance reuses them. AuthorizeAsync, RegisterAndAuthorize and
 * Unregister record their outcome in the memory cache under one key, from which IsRegistered and
 * IsAuthorized are read. Problems are queued as NetGuard-type e-mails. The methods that return a
 * view model finish through PrepareVM, which adds the cached flags, the license number and the
 * server's request history.
 */
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Classess;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using NetGuardClient.Models;
using NetGuardDll;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace velveLix.Areas.Configuration.Services
{

    public class NetGuardService : DefaultService, INetGuardService
    {
        private readonly IConfiguration _configuration;
        private readonly IMemoryCache _memoryCache;
        private readonly IMailQueueService _mailQueueService;
        /// <summary>
        /// Built once per service instance on first use. RegisterAndAuthorize and Unregister change
        /// its LicenseKey in place, so later calls on the same instance send that key.
        /// </summary>
        private ProgramInfo _programInfo = null;
        private INetGuardNET _netGuard = null;

        private INetGuardNET NetGuard
        {
            get
            {
                // The client is created and given its server address only on first access, then
                // reused by every later call on this instance.
                if (_netGuard == null)
                {
                    _netGuard = new NetGuard();
                    _netGuard.SetServersAddresses("https://203.0.113.10:10000");
                }
                return _netGuard;
            }
        }
        private ProgramInfo ProgramInfo
        {
            get
            {
                if (_programInfo == null)
                {
                    // Configuration is read only here. A missing NetGuard section gives a null
                    // license number and a 10-second timeout.
                    var netGuard = _configuration.Get<AppSettings>()?.NetGuard;
                    var proxy = _configuration.Get<AppSettings>()?.ServerProxy;

                    // DatabaseGuid comes from the DatabaseInfo row written by
                    // SeedDatabaseInfoAsync and is read synchronously through Result, since a
                    // property getter cannot await. It is null if no row exists. LicenseKey starts
                    // empty.
                    _programInfo = new ProgramInfo
                    {
                        DatabaseGuid = Context.DatabaseInfo.AsNoTracking().Take(1).FirstOrDefaultAsync().Result?.Guid,
                        LicenseNo = netGuard?.LicenseNo,
                        MaxTimeout = netGuard?.TimeoutSeconds ?? 10,
                        LicenseKey = string.Empty,
                        ProductName = "velveLix",
                        ProductCode = 62062,
                        ProductVersion = 100,
                        ProxyIp = proxy?.Ip,
                        ProxyPort = proxy?.Port
                    };
                }
                return _programInfo;
            }
        }

        #region Public
        public NetGuardService(
            IConfiguration configuration,
            IMemoryCache memoryCache,
            ApplicationDbContext context,
            IMailQueueService mailQueueService)
            : base(context)
        {
            _configuration = configuration;
            _memoryCache = memoryCache;
            _mailQueueService = mailQueueService;
        }
        public async Task<int> AuthorizeAsync()
        {
            try
            {
                var programInfo = ProgramInfo;
                var netGuard = NetGuard;
                //czy zarejestrowany
                var resultAnsewer = netGuard.IsRegistered(programInfo);

                // By operator precedence this is Success OR (NoConnection AND SecondsLeft > 0), so
                // an unreachable server still counts as registered while grace time remains.
                var isRegistered = resultAnsewer.Outcome == ResultOutcomeEnum.Success || resultAnsewer.Outcome == ResultOutcomeEnum.NoConnection && resultAnsewer.SecondsLeft > 0;
                if (!isRegistered)
                {
                    _memoryCache.Set(Consts.NetGuardResultKey, new NetGuardResult(false));
                    // Returns the same fallback interval as the end of the method, without trying
                    // to authorize.
                    return 3;
                }
                //autoryzacja
                resultAnsewer = netGuard.Authorize(ProgramInfo, DateTime.Now);
                if (resultAnsewer.Outcome == ResultOutcomeEnum.Success)
                {
                    _memoryCache.Set(Consts.NetGuardResultKey, new NetGuardResult(true, true));
                }
                else if (resultAnsewer.Outcome == ResultOutcomeEnum.NoConnection)
                {
                    var success = resultAnsewer.SecondsLeft > 0;
                    // Integer division rounds down, so 150 seconds left gives 2 minutes in the
                    // message. With no time left the cache records registered but not authorized.
                    var min = success ? resultAnsewer.SecondsLeft / 60 : 0;
                    var message = $"Brak połączenia z serwerem NetGuard. Pozostało {min} minut!";
                    _memoryCache.Set(Consts.NetGuardResultKey, new NetGuardResult(true, success));
                    await _mailQueueService.QueueMailAsync(new MailQueueVM(Consts.MailType.NetGuard, message));
                }
                else
                {
                    _memoryCache.Set(Consts.NetGuardResultKey, new NetGuardResult(true, false));
                    await _mailQueueService.QueueMailAsync(new MailQueueVM(Consts.MailType.NetGuard, "Brak autoryzacji NetGuard: " + resultAnsewer.Info));
                }
                // The caller receives the interval the server supplied, passed through InRange(3,
                // 1440, 3). The catch path falls back to 3 as well.
                return resultAnsewer.ClientSettings.AuthIntervalMinutes.InRange(3, 1440, 3);
            }
            catch (Exception e)
            {
                // Any exception, including one raised while building ProgramInfo, is reported by
                // e-mail; the catch itself does not touch the cache.
                await _mailQueueService.QueueMailAsync(new MailQueueVM(Consts.MailType.NetGuard, "Wystąpił błąd podczas komunikacji z NetGuard.", e));
            }
            return 3;
        }
        public NetGuardVM RegisterAndAuthorize(string licenseKey)
        {
            var programInfo = ProgramInfo;
            // Stores the key on the shared ProgramInfo, so later Authorize calls on this instance
            // send it too.
            programInfo.LicenseKey = licenseKey;
            var resultAnsewer = NetGuard.RegisterLicense(programInfo, DateTime.Now);
            var status = resultAnsewer.Outcome == ResultOutcomeEnum.Success;
            // The cache is first marked registered but not authorized. On success AuthorizeAsync
            // then overwrites the entry with its own result.
            _memoryCache.Set(Consts.NetGuardResultKey, new NetGuardResult(status));
            // Blocks on AuthorizeAsync because this method is synchronous. The interval it returns
            // is discarded.
            if (status)
                AuthorizeAsync().Wait(); //autoryzuje jednocześnie

            var vm = new NetGuardVM();
            // The message shown is the registration answer's Info, not the authorization result.
            vm.ResultVM.Status = status ? ResultVM.StatusEnum.OK : ResultVM.StatusEnum.Error;
            vm.ResultVM.Message = resultAnsewer.Info;
            return PrepareVM(vm);
        }
        public NetGuardVM Unregister()
        {
            var programInfo = ProgramInfo;
            programInfo.LicenseKey = string.Empty;
            var resultAnsewer = NetGuard.Unregister(programInfo);
            var status = resultAnsewer.Outcome == ResultOutcomeEnum.Success;
            // The cache is set to unregistered whatever the server answered, so IsRegistered reads
            // false afterwards even when Status is Error.
            _memoryCache.Set(Consts.NetGuardResultKey, new NetGuardResult(false));

            var vm = new NetGuardVM();
            vm.ResultVM.Status = status ? ResultVM.StatusEnum.OK : ResultVM.StatusEnum.Error;
            vm.ResultVM.Message = resultAnsewer.Info;

            return PrepareVM(vm);
        }
        public NetGuardVM TestConnection()
        {
            var programInfo = ProgramInfo;
            // Only checks that the server can be reached. The cache and the license key are left
            // unchanged.
            var resultAnswer = NetGuard.TestConnection(programInfo);
            var success = resultAnswer.Outcome == ResultOutcomeEnum.Success;

            var vm = new NetGuardVM();
            vm.ResultVM.Status = success ? ResultVM.StatusEnum.OK : ResultVM.StatusEnum.Error;
            if (success)
                vm.ResultVM.Message = $"Poprawnie połączono z serwerem NetGuard ({resultAnswer.Info}).";
            else
                vm.ResultVM.Message = resultAnswer.Info;

            return PrepareVM(vm);
        }

        public bool IsRegistered
        {
            get
            {
                // Both flags read false while the cache entry is missing, for example before any
                // of the methods above has run.
                return _memoryCache.TryGetValue<NetGuardResult>(Consts.NetGuardResultKey, out var value) && value.IsRegistered;
            }
        }

        public bool IsAuthorized
        {
            get
            {
                return _memoryCache.TryGetValue<NetGuardResult>(Consts.NetGuardResultKey, out var value) && value.IsAuthorized;
            }
        }

        public string LicenseNo
        {
            get
            {
                // Reading this builds ProgramInfo if needed, which reads configuration and the
                // database.
                return ProgramInfo.LicenseNo;
            }
        }

        public NetGuardVM PrepareVM(NetGuardVM vm)
        {
            vm.IsRegistered = this.IsRegistered;
            vm.IsAuthorized = this.IsAuthorized;
            vm.LicenseNo = this.LicenseNo;
            // Each PrepareVM makes another server call, so every returned view model carries the
            // history as the server reports it at that moment.
            var result = NetGuard.GetRequestHistory(ProgramInfo);
            vm.NetGuardHistory = result.Info;
            return vm;
        }
        #endregion

        /// <summary>
        /// Cached value behind IsRegistered and IsAuthorized. The one-argument constructor always
        /// sets IsAuthorized to false.
        /// </summary>
        private class NetGuardResult
        {
            public bool IsRegistered { get; set; }
            public bool IsAuthorized { get; set; }
            public NetGuardResult(bool isRegistered)
            {
                this.IsRegistered = isRegistered;
                this.IsAuthorized = false;
            }
            public NetGuardResult(bool isRegistered, bool isAuthorized)
            {
                this.IsRegistered = isRegistered;
                this.IsAuthorized = isAuthorized;
            }
        }
    }
}
