namespace StModule.Core
{
    /// <summary>
    /// 日志接口
    /// </summary>
    public interface ILogSink
    {
        /// <summary>
        /// Called once per event; the event's text fields remain mutable.
        /// </summary>
        void Emit(LogEvent @event);
    }
}
