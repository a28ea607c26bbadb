// Stands in for AlviRel.Agent.Droid.Binding.AgentConfiguration, the binding of the agent's Java
// AgentConfiguration, which the agent's binding (AlviRel.Agent.Droid.Binding) names and does not hold.
using System;
using Android.Runtime;

namespace AlviRel.Agent.Droid.Binding
{
    [Register("com/alvirel/eumagent/runtime/AgentConfiguration", DoNotGenerateAcw = true)]
    public class AgentConfiguration : Java.Lang.Object
    {
        protected AgentConfiguration(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
