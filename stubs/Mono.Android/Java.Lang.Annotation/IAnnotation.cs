// Stands in for Java.Lang.Annotation.IAnnotation: a Java annotation.
using Android.Runtime;

namespace Java.Lang.Annotation
{
    public interface IAnnotation : IJavaObject
    {
    }
}
