/*
 * A timer activity with an interval of 2. Each scheduled run raises
 * ChecklistEvents.PerformChecklistsRefresh with the activity itself as the argument, so the
 * refresh work is done by whatever handles that event. The registration and stop hooks only return
 * true.
 */
using System.Threading.Tasks;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Common;

namespace RalmeMex.DataServices
{
    public class TimerActivityPerformChecklistsRefresh : ITimerActivityPerformChecklistsRefresh
    {
        private readonly IChecklistDataService _checklistDataService;

        public TimerActivityPerformChecklistsRefresh(IChecklistDataService checklistDataService)
        {
            _checklistDataService = checklistDataService;
        }

        public int DesiredTimerInterval => 2;

        public string TimerActivityName => "TimerActivityPerformChecklistsRefresh";

        public async Task<bool> OnRegistration(int index)
        {
            return true;
        }

        public async Task<bool> OnScheduleAsync()
        {
            // Nothing is awaited here, so the method returns true as soon as this call returns.
            ChecklistEvents.PerformChecklistsRefresh(this);
            return true;
        }

        public bool OnStopOrCompletion()
        {
            return true;
        }
    }
}
