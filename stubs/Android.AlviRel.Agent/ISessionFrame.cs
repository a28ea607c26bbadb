// Stands in for AlviRel.Agent.Droid.Binding.ISessionFrame, the binding of the agent's Java SessionFrame,
// which part 001 names and does not hold.
using Android.Runtime;

namespace AlviRel.Agent.Droid.Binding
{
    [Register("com/alvirel/eumagent/runtime/SessionFrame", "", "")]
    public interface ISessionFrame : IJavaObject
    {
    }
}
