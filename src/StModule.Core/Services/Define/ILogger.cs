using System;
using System.Runtime.CompilerServices;

namespace StModule.Core
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// 调试
        /// </summary>
        Debug,
        /// <summary>
        /// 信息
        /// </summary>
        Info,
        /// <summary>
        /// 报警
        /// </summary>
        Warn,
        /// <summary>
        /// 错误
        /// </summary>
        Error
    }

    /// <summary>
    /// 日志接口
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// 日志记录
        /// </summary>
        /// <param name="message">日志信息</param>
        /// <param name="type">日志数据集</param>
        /// <param name="logLevel">日志级别</param>
        /// <param name="exception">异常</param>
        /// <param name="propertyName">成员名称</param>
        void WriteLog(string message,
            LogLevel logLevel = LogLevel.Info,
            [CallerMemberName] String propertyName = null,
            string type = null,
            Exception exception = null);

        /// <summary>
        /// 当前操作人员
        /// </summary>
        string User { get; set; }
    }
}
