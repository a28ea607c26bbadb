// Stands in for AlviRel.Droid.Agent, the APM agent's Android entry point: the agent is not on this
// machine, so starting it is written to the log (standard error).
using System;
using Android.App;
using Android.OS;

namespace AlviRel.Droid
{
    public static class Agent
    {
        public static void Init(Activity activity, Bundle bundle)
        {
            Console.Error.WriteLine($"[apm] agent started for {activity?.GetType().Name}");
        }
    }
}
