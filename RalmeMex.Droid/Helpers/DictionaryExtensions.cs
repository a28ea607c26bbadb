using System.Collections.Generic;

namespace RalmeMex.Droid.Helpers
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Returns the value stored under the key, or defaultValue when the key is missing.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }
    }
}
