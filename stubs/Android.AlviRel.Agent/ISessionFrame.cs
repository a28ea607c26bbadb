// Stands in for AlviRel.Agent.Droid.Binding.ISessionFrame, the binding of the agent's Java SessionFrame,
// which the agent's binding (AlviRel.Agent.Droid.Binding) names and does not hold.
using Android.Runtime;

namespace AlviRel.Agent.Droid.Binding
{
    [Register("com/alvirel/eumagent/runtime/SessionFrame", "", "")]
    public interface ISessionFrame : IJavaObject
    {
    }
}
