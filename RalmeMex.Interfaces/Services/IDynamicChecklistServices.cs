using RalmeMex.Models;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// This class is used to create the interface methods of DynamicChecklistServices
    /// </summary>
    public interface IDynamicChecklistServices : IBaseDataService
    {
        /// <summary>
        /// Resets the cancellation token used by this service's requests.
        /// </summary>
        void ResetCancellationToken();
        /// <summary>
        /// Decides from the temperature question count and preferred range whether a corrective
        /// action is needed.
        /// </summary>
        Task<bool> GetIsCorrectiveActionRequired(int corporateAccountID, int? foodItemID, int tempQuestionsCount, int prefTempRange);

        /// <summary>
        /// tempDiff is the temperature difference; type selects the kind of corrective action.
        /// </summary>
        Task<DynamicChecklistCorrectiveAction> GetDynamicChecklistCorrectiveAction(int? foodItemID, int tempQuestionsCount, decimal tempDiff, string type);

    }
}
