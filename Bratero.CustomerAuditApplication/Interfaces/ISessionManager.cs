using System;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace Bratero.CustomerAuditApplication.Interfaces
{
    /// <summary>
    /// Holds the signed-in session: the bearer tokens, their expiry and the session's end, and
    /// renews or clears them.
    /// </summary>
    public interface ISessionManager
    {
        DateTime BearerTokenExpiration { get; set; }

        DateTime SessionExpirationTime { get; set; }

        /// <summary>
        /// The bearer token for a service call, renewed first when it has expired; null when
        /// there is none.
        /// </summary>
        Task<string> GetToken();

        Task<string> ServiceBearerTokenv2();

        Task<string> RefreshedBearerToken();

        Task<string> JalvaviaAccessToken();

        Task InitializeBearerTokens(AuthorizeResponse tokenData);

        void ClearSession();

        Task UpdatePowerBIDataV2(string ReportID, string ReportDetails);

        Task<string> FetchPowerbiManagerreportdataV2(string ReportID);
    }
}
