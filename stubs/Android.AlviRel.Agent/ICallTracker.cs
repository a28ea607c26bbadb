// Stands in for AlviRel.Agent.Droid.Binding.ICallTracker, the binding of the agent's Java CallTracker,
// which the agent's binding (AlviRel.Agent.Droid.Binding) names and does not hold.
using Android.Runtime;

namespace AlviRel.Agent.Droid.Binding
{
    [Register("com/alvirel/eumagent/runtime/CallTracker", "", "")]
    public interface ICallTracker : IJavaObject
    {
    }
}
