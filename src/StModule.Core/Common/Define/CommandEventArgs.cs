using System;

namespace StModule.Core
{
    /// <summary>
    /// Command事件参数
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        /// <summary>
        /// 命令
        /// </summary>
        public Command Command { get; set; }
        /// <summary>
        /// 执行前状态
        /// </summary>
        public Status BeforeState { get; set; }
        /// <summary>
        /// 执行过程状态
        /// </summary>
        public Status ExecutingState { get; set; }
        /// <summary>
        /// 执行后状态
        /// </summary>
        public Status AfterState { get; set; }
        /// <summary>
        /// 是否执行成功
        /// </summary>
        public bool IsSuccess { get; set; }
    }

    /// <summary>
    /// 控制相关异常
    /// </summary>
    public class ControlException : Exception
    {
        /// <summary>
        /// Message-only exception; innerException defaults to null, so callers with no underlying
        /// cause can omit it.
        /// </summary>
        public ControlException(string message, Exception innerException = null) : base(message, innerException)
        {

        }
    }
}
