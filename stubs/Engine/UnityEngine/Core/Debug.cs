// Stand-in for the engine's Debug log: writes to standard output with a level prefix and raises Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message, null);
        public static void LogWarning(object message) => Write(LogType.Warning, message, null);
        public static void LogError(object message) => Write(LogType.Error, message, null);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, Format(format, args), null);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, Format(format, args), null);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, Format(format, args), null);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception.ToString(), exception.StackTrace);

        /// <summary>
        /// Empty bodies: nothing is drawn, where Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

        /// <summary>
        /// A bad format string logs the raw format here; in Unity the FormatException reaches the
        /// caller.
        /// </summary>
        static string Format(string format, object[] args)
        {
            try { return string.Format(format, args); } catch (FormatException) { return format; }
        }

        static readonly object s_lock = new object();
        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (s_lock) Console.Out.WriteLine("[" + type + "] " + text);
            try { Application.RaiseLog(text, stackTrace ?? "", type); }
            catch (Exception e) { lock (s_lock) Console.Out.WriteLine("[Exception] in log handler: " + e.Message); }
        }
    }
}
