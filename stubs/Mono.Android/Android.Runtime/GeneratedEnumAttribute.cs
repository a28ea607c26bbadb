// Stands in for Android.Runtime.GeneratedEnumAttribute: marks a parameter whose enum was generated from Java constants.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
