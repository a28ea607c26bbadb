/*
 * Submits a checklist to an event hub and reports success as a boolean.
 */
using RalmeMex.Models;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    public interface IEventHubService
    {
        Task<bool> SubmitChecklistToEventHubAsync(Checklist checklist);
    }
}
