using RalmeMex.Models;
using System.Threading.Tasks;
namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// GetAcceptTerms reads the acceptance details. AcceptTerms sends them and returns a bool, so a
    /// failed send can be detected.
    /// </summary>
    public interface IAcceptTermsOfUseService
    {
        /// <summary>
        /// Method for fetching the accepted terms of use details.
        /// </summary>        
        /// <returns>Model containing the terms of use acceptance details</returns>
        Task<AcceptTermsOfUseResponse> GetAcceptTerms();

        /// <summary>
        /// Method for sending all the accepted contract details to the target database.
        /// </summary>        
        /// <returns>bool</returns>
        Task<bool> AcceptTerms();
    }
}
