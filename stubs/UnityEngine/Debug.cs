// Stand-in for UnityEngine.Debug (not Unity itself): logs go to the console (errors and warnings to stderr).
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {

        /// <summary>
        /// The context object is ignored in this stub; Unity uses it to point the log entry at that
        /// object.
        /// </summary>
        static void Write(LogType type, object message, Object context = null)
        {
            string text = message == null ? "Null" : message.ToString();
            if (type == LogType.Log) Console.Out.WriteLine(text);
            else Console.Error.WriteLine(type + ": " + text);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message, context); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, context); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, context); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception, context); }
    }
}
