// Stands in for Java.Util.IMap: a Java map.
using Android.Runtime;

namespace Java.Util
{
    public interface IMap : IJavaObject
    {
    }
}
