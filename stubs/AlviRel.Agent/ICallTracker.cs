// Stands in for AlviRel.Agent.ICallTracker.
namespace AlviRel.Agent
{
    public interface ICallTracker
    {
        void ReportCallEnded();

        void ReportCallEndedWithReturnValue(object returnValue);
    }
}
