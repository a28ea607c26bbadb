using System.Threading.Tasks;

namespace RalmeMex.Interfaces
{
    /// <summary>
    /// Returns embedding data as one string; its format is set by the implementation, not by this
    /// contract.
    /// </summary>
    public interface IPowerBIReportService
    {
        /// <summary>
        /// Gets the embedded power bi data for a report id.
        /// </summary>
        /// <param name="reportId">The report identifier.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns>
        /// embedding token info
        /// </returns>
        Task<string> GetEmbededPowerBIDataV2(string reportId, string userName, string languageCode);
    }
}
