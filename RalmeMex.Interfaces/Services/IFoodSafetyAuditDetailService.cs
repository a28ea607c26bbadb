using Bratero.MarketGuard365.Mobile.Models;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Defines the <see cref="IFoodSafetyAuditDetailService" />
    /// </summary>
    public interface IFoodSafetyAuditDetailService
    {
        /// <summary>
        /// The GetFoodSafetyAuditReport
        /// </summary>
        /// <param name="locationIdentifier">The locationIdentifier<see cref="string"/></param>
        /// <param name="currentMonth">The currentMonth<see cref="int"/></param>
        /// <returns>The <see cref="Task{FSAReport}"/></returns>
        Task<FSAReport> GetFoodSafetyAuditReport(string locationIdentifier, int currentMonth);
    }
}
