/*
 * Starts checklist workflows, including an associate variant, and validates batch names. It also
 * sends offline batch child templates to the server and auto-submits or ends batch workflows.
 */
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    public interface IWorkflowService
    {
        Task StartWorkflow(Checklist checklist);

        Task<bool> ValidateBatchName(BatchChecklistTrigger workflow);

        Task StartAssociateWorkflow(Checklist checklist);

        Task SendOfflineBatchChildTemplateToServerAsync();

        Task AutoSubmitChecklistToStartWorkflow();

        Task EndBatchWorkflow();
    }
}
