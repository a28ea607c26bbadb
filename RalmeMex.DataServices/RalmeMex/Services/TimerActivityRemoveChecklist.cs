/*
 * Timer activity that, each time its 30-tick counter runs out, removes submitted checklists of the
 * assigned store that are long past expiry from the local repository.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using Prism.Ioc;

namespace RalmeMex.Services
{
    public class TimerActivityRemoveChecklist : ITimerActivityRemoveChecklist
    {
        public int DesiredTimerInterval => 30;

        public string TimerActivityName => nameof(TimerActivityRemoveChecklist);

        public async Task<bool> OnRegistration(int index)
        {
            return true;
        }

        public Task<bool> OnScheduleAsync()
        {
            try
            {
                var repo = Settings.Container.Resolve<IChecklistRepository>();
                var checklists = repo.FindAll(Settings.AssignedStoreIdentifier);
                if (checklists != null)
                {

                    // A checklist qualifies when at least 24 hours have passed since its
                    // ExpirationDateTime and its SubmissionStatus is non-empty. For example, one
                    // that expired yesterday at 09:00 is picked from 09:00 today, while one with
                    // an empty status is kept.
                    var deleteChecklist = checklists.Where(chkList => (DateTime.Now - chkList.ExpirationDateTime).TotalHours >= 24 && !string.IsNullOrEmpty(chkList.SubmissionStatus)).ToList();
                    foreach (var chkListEntity in deleteChecklist)
                    {
                        // Each entity is re-read by InstanceIdentifier into the form that Delete
                        // takes; a null result is skipped.
                        var checklist = repo.FindAndTranslate(chkListEntity.InstanceIdentifier, false);
                        if (checklist != null)
                        {
                            repo.Delete(checklist);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while resolving, querying or deleting is logged, and the method
                // still reports true.
                ex.Log(GetType().FullName);
            }
            return Task.FromResult(true);
        }

        public bool OnStopOrCompletion() => true;
    }
}
