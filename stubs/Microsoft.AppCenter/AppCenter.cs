// Stands in for Microsoft.AppCenter.AppCenter: Start writes to the log (standard error) and starts
// each service named; no data leaves the machine.
using System;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            Console.Error.WriteLine($"[AppCenter] start {string.Join(", ", services.Select(service => service.Name))}");
            if (services.Contains(typeof(Crashes.Crashes)))
            {
                Crashes.Crashes.Start();
            }
        }
    }
}
