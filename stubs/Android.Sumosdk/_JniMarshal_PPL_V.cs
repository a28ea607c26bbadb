// Stands in for the JNI marshalling delegate _JniMarshal_PPL_V that the binding generator adds to a binding
// assembly (the Sumo SDK's binding, Com.Jalvavia.Platform.Mobile.Push, names it and does not hold it):
// a Java callback into managed code.
using System;

public delegate void _JniMarshal_PPL_V(IntPtr jnienv, IntPtr klass, IntPtr p0);
