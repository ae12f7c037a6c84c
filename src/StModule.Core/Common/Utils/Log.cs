/*
 * Holds one log record and renders it as a single text line: timestamp, level, then optional
 * bracketed tags, then the message.
 */
using System;
using System.Text;

namespace StModule.Core
{
    /// <summary>
    /// 日志事件
    /// </summary>
    public class LogEvent
    {
        /// <summary>
        /// 初始化日志事件
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="logLevel"></param>
        /// <param name="type"></param>
        /// <param name="target"></param>
        /// <param name="user"></param>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        public LogEvent(DateTime timestamp, LogLevel logLevel, string type, string target, string user, string message, Exception exception)
        {
            this.Timestamp = timestamp;
            this.LogLevel = logLevel;
            this.Type = type;
            this.Target = target;
            this.User = user;
            this.Message = message;
            this.Exception = exception;
        }

        /// <summary>
        /// Timestamp and level are fixed at construction; the other fields can be changed
        /// afterwards.
        /// </summary>
        public DateTime Timestamp { get; }

        public LogLevel LogLevel { get; }

        public string Type { get; set; }


        public string Target { get; set; }

        public string User { get; set; }

        public string Message { get; set; }

        public Exception Exception { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();

            // Time is printed to the millisecond in 24-hour form, followed by the level name, e.g.
            // [Warn].
            sb.Append($"{this.Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{this.LogLevel}]");

            // Type, Target and User are each added only when not blank, so a missing value leaves
            // no empty brackets.
            if (!string.IsNullOrWhiteSpace(Type))
            {
                sb.Append($"[{Type}]");
            }

            if (!string.IsNullOrWhiteSpace(Target))
            {
                sb.Append($"[{Target}]");
            }

            if (!string.IsNullOrWhiteSpace(this.User))
            {
                sb.Append($"[{this.User}]");
            }

            if (this.Exception != null)
            {
                // Only the exception's type name is printed, not its message or stack trace; the
                // message is then appended with no separator, e.g. [Error][IOException]disk full.
                sb.Append($"[{this.Exception.GetType().Name}]");
            }

            sb.Append(this.Message);


            return sb.ToString();
        }
    }




}
