// Stands in for Android.Runtime.JNIEnv: the JNI calls of the Java bindings. There is no Java VM here, so
// handles are zero, calls return nothing and references need no release.
using System;

namespace Android.Runtime
{
    /// <summary>
    /// No call reaches a Java VM: new handles come back as zero, strings and arrays as null, ints
    /// as 0, and void calls do nothing, where the real JNIEnv calls through JNI. NewGlobalRef
    /// returns its argument, and GetJniName only swaps dots for slashes, without mapping to Java
    /// names.
    /// </summary>
    public static class JNIEnv
    {
        public static IntPtr NewString(string text) => IntPtr.Zero;

        public static string GetString(IntPtr value, JniHandleOwnership transfer) => null;

        public static void DeleteLocalRef(IntPtr handle)
        {
        }

        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

        public static IntPtr GetObjectClass(IntPtr handle) => IntPtr.Zero;

        public static string GetClassNameFromInstance(IntPtr handle) => null;

        public static bool IsInstanceOf(IntPtr handle, IntPtr klass) => false;

        public static string GetJniName(Type type) => type?.FullName?.Replace('.', '/');

        public static IntPtr GetMethodID(IntPtr klass, string name, string signature) => IntPtr.Zero;

        public static IntPtr GetStaticMethodID(IntPtr klass, string name, string signature) => IntPtr.Zero;

        public static IntPtr StartCreateInstance(Type type, string signature, params JValue[] parameters) => IntPtr.Zero;

        public static IntPtr StartCreateInstance(IntPtr klass, IntPtr constructor, params JValue[] parameters) => IntPtr.Zero;

        public static void FinishCreateInstance(IntPtr handle, string signature, params JValue[] parameters)
        {
        }

        public static void FinishCreateInstance(IntPtr handle, IntPtr klass, IntPtr constructor, params JValue[] parameters)
        {
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr handle, IntPtr method) => IntPtr.Zero;

        public static unsafe IntPtr CallObjectMethod(IntPtr handle, IntPtr method, JValue* parameters) => IntPtr.Zero;

        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr handle, IntPtr klass, IntPtr method) => IntPtr.Zero;

        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr handle, IntPtr klass, IntPtr method, JValue* parameters) => IntPtr.Zero;

        public static unsafe IntPtr CallStaticObjectMethod(IntPtr klass, IntPtr method, JValue* parameters) => IntPtr.Zero;

        public static unsafe void CallVoidMethod(IntPtr handle, IntPtr method)
        {
        }

        public static unsafe void CallVoidMethod(IntPtr handle, IntPtr method, JValue* parameters)
        {
        }

        public static unsafe void CallNonvirtualVoidMethod(IntPtr handle, IntPtr klass, IntPtr method)
        {
        }

        public static unsafe void CallNonvirtualVoidMethod(IntPtr handle, IntPtr klass, IntPtr method, JValue* parameters)
        {
        }

        public static unsafe int CallIntMethod(IntPtr handle, IntPtr method) => 0;

        public static unsafe int CallIntMethod(IntPtr handle, IntPtr method, JValue* parameters) => 0;

        public static IntPtr NewArray<T>(T[] array) => IntPtr.Zero;

        public static void CopyArray<T>(IntPtr source, T[] destination)
        {
        }

        public static void CopyArray<T>(T[] source, IntPtr destination)
        {
        }

        public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type elementType) => null;
    }
}
