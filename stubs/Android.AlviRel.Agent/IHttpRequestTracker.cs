// Stands in for AlviRel.Agent.Droid.Binding.IHttpRequestTracker, the binding of the agent's Java
// HttpRequestTracker, which the agent's binding (AlviRel.Agent.Droid.Binding) names and does not hold;
// its members are those its invoker there implements.
using System.Collections.Generic;
using Android.Runtime;

namespace AlviRel.Agent.Droid.Binding
{
    [Register("com/alvirel/eumagent/runtime/HttpRequestTracker", "", "AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker")]
    public interface IHttpRequestTracker : IJavaObject
    {
        string Error { get; }

        Java.Lang.Exception Exception { get; }

        string InstrumentationSource { get; }

        Java.Lang.Long RequestContentLength { get; }

        IDictionary<string, IList<string>> RequestHeaderFields { get; }

        int ResponseCode { get; }

        Java.Lang.Long ResponseContentLength { get; }

        IDictionary<string, IList<string>> ResponseHeaderFields { get; }

        Java.Lang.Throwable Throwable { get; }

        Java.Net.URL URL { get; }

        void ReportDone();

        IHttpRequestTracker WithError(string p0);

        IHttpRequestTracker WithInstrumentationSource(string p0);

        IHttpRequestTracker WithRequestContentLength(Java.Lang.Long p0);

        IHttpRequestTracker WithRequestHeaderFields(Java.Util.IMap p0);

        IHttpRequestTracker WithResponseCode(int p0);

        IHttpRequestTracker WithResponseContentLength(Java.Lang.Long p0);

        IHttpRequestTracker WithResponseHeaderFields(Java.Util.IMap p0);

        IHttpRequestTracker WithStatusLine(string p0);

        IHttpRequestTracker WithThrowable(Java.Lang.Throwable p0);

        IHttpRequestTracker WithURL(Java.Net.URL p0);

        IHttpRequestTracker WithUserData(string p0, string p1);
    }
}
