// Stands in for Android.Util.Log: the Android log, written to standard error.
using System;

namespace Android.Util
{
    /// <summary>
    /// Returns 0, where Android returns the number of bytes written.
    /// </summary>
    public static class Log
    {
        public static int Debug(string tag, string message) => Write("D", tag, message);

        public static int Info(string tag, string message) => Write("I", tag, message);

        public static int Warn(string tag, string message) => Write("W", tag, message);

        public static int Error(string tag, string message) => Write("E", tag, message);

        private static int Write(string level, string tag, string message)
        {
            Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {level}/{tag}: {message}");
            return 0;
        }
    }
}
