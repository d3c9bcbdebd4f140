// Stand-in for the NetGuard licence client library (namespaces NetGuardDll and NetGuardClient.Models).
// The licence server can't be had here: this client contacts no address and refuses every request.
using NetGuardClient.Models;
using System;

namespace NetGuardClient.Models
{
    public enum ResultOutcomeEnum
    {
        Success,
        NoConnection,
        Error,
    }

    public class ProgramInfo
    {
        public string DatabaseGuid { get; set; }
        public string LicenseNo { get; set; }
        public string LicenseKey { get; set; }
        public string ProductName { get; set; }
        public int ProductCode { get; set; }
        public int ProductVersion { get; set; }
        public int MaxTimeout { get; set; }
        public string ProxyIp { get; set; }
        public int? ProxyPort { get; set; }
    }

    public class ClientSettings
    {
        public int AuthIntervalMinutes { get; set; }
    }

    public class ResultAnswer
    {
        public ResultOutcomeEnum Outcome { get; set; }
        public int SecondsLeft { get; set; }
        public string Info { get; set; }
        public ClientSettings ClientSettings { get; set; }
    }
}

namespace NetGuardDll
{
    public interface INetGuardNET
    {
        void SetServersAddresses(string addresses);
        ResultAnswer IsRegistered(ProgramInfo programInfo);
        ResultAnswer Authorize(ProgramInfo programInfo, DateTime now);
        ResultAnswer RegisterLicense(ProgramInfo programInfo, DateTime now);
        ResultAnswer Unregister(ProgramInfo programInfo);
        ResultAnswer TestConnection(ProgramInfo programInfo);
        ResultAnswer GetRequestHistory(ProgramInfo programInfo);
    }

    public class NetGuard : INetGuardNET
    {
        private const string RefusalInfo = "Brak połączenia z serwerem NetGuard (atrapa): licencja nie może zostać potwierdzona.";

        public void SetServersAddresses(string addresses)
        {
        }

        public ResultAnswer IsRegistered(ProgramInfo programInfo) => Refuse();

        public ResultAnswer Authorize(ProgramInfo programInfo, DateTime now) => Refuse();

        public ResultAnswer RegisterLicense(ProgramInfo programInfo, DateTime now) => Refuse();

        public ResultAnswer Unregister(ProgramInfo programInfo) => Refuse();

        public ResultAnswer TestConnection(ProgramInfo programInfo) => Refuse();

        public ResultAnswer GetRequestHistory(ProgramInfo programInfo) =>
            new ResultAnswer { Outcome = ResultOutcomeEnum.Error, Info = "Brak historii zapytań (atrapa serwera NetGuard).", ClientSettings = new ClientSettings { AuthIntervalMinutes = 3 } };

        private static ResultAnswer Refuse() =>
            new ResultAnswer { Outcome = ResultOutcomeEnum.Error, SecondsLeft = 0, Info = RefusalInfo, ClientSettings = new ClientSettings { AuthIntervalMinutes = 3 } };
    }
}
