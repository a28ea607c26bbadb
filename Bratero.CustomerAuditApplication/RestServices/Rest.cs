using System;
using System.Net.Http;

namespace Bratero.CustomerAuditApplication.RestServices
{
    /// <summary>
    /// Starts a REST call: Rest.Get/Post/Put/Delete give a builder to set up with the With...
    /// calls and to run with ExecuteAsync. TResult is what the reply is read as, TRequest what is
    /// sent; the one-type forms use the same type for both.
    /// </summary>
    public static class Rest
    {
        public static RestBuilder<T, T> Get<T>(string address)
        {
            return Get<T, T>(new Uri(address));
        }

        public static RestBuilder<T, T> Get<T>(Uri address)
        {
            return Get<T, T>(address);
        }

        public static RestBuilder<TResult, TRequest> Get<TResult, TRequest>(string address)
        {
            return Get<TResult, TRequest>(new Uri(address));
        }

        public static RestBuilder<TResult, TRequest> Get<TResult, TRequest>(Uri address)
        {
            return new RestBuilder<TResult, TRequest>(HttpMethod.Get, address, default(TRequest), false);
        }

        public static RestBuilder<T, T> Post<T>(string address, T requestObject)
        {
            return Post<T, T>(new Uri(address), requestObject);
        }

        public static RestBuilder<T, T> Post<T>(Uri address, T requestObject)
        {
            return Post<T, T>(address, requestObject);
        }

        public static RestBuilder<TResult, TRequest> Post<TResult, TRequest>(string address, TRequest requestObject)
        {
            return Post<TResult, TRequest>(new Uri(address), requestObject);
        }

        /// <summary>
        /// Also callable on the address itself: new Uri(...).Post&lt;TResult, TRequest&gt;(body).
        /// </summary>
        public static RestBuilder<TResult, TRequest> Post<TResult, TRequest>(this Uri address, TRequest requestObject)
        {
            return new RestBuilder<TResult, TRequest>(HttpMethod.Post, address, requestObject, true);
        }

        public static RestBuilder<TResult, TRequest> Put<TResult, TRequest>(string address, TRequest requestObject)
        {
            return Put<TResult, TRequest>(new Uri(address), requestObject);
        }

        public static RestBuilder<TResult, TRequest> Put<TResult, TRequest>(Uri address, TRequest requestObject)
        {
            return new RestBuilder<TResult, TRequest>(HttpMethod.Put, address, requestObject, true);
        }

        public static RestBuilder<string, string> Delete(string address)
        {
            return Delete(new Uri(address));
        }

        public static RestBuilder<string, string> Delete(Uri address)
        {
            return new RestBuilder<string, string>(HttpMethod.Delete, address, null, false);
        }
    }
}
