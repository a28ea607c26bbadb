// Stands in for Android.Runtime.AnnotationAttribute: names the Java annotation a binding type stands for.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class AnnotationAttribute : Attribute
    {
        public AnnotationAttribute(string javaName)
        {
            JavaName = javaName;
        }

        public string JavaName { get; }
    }
}
