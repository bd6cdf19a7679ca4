/*
 * Holds one captured log message together with its stack trace and Unity log type, as readonly
 * fields set only by the constructor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Logging
{
    internal struct LogEntry
    {
        public readonly string Message;
        public readonly string StackTrace;
        public readonly LogType Type;

        public LogEntry(string message, string stackTrace, LogType type)
        {
            Message = message;
            StackTrace = stackTrace;
            Type = type;
        }
    }
}
