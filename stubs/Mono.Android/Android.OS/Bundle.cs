// Stands in for Android.OS.Bundle: named values handed between components.
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void PutString(string key, string value) => _values[key] = value;

        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value as string : null;

        public void PutParcelable(string key, Java.Lang.Object value) => _values[key] = value;

        public Java.Lang.Object GetParcelable(string key) => _values.TryGetValue(key, out var value) ? value as Java.Lang.Object : null;

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public ICollection<string> KeySet() => _values.Keys;
    }
}
