/*
 * Exception thrown by Mode's command-to-state lookups for a command outside the mapped set.
 */
using System;

/// <summary>
/// 模块系统异常
/// </summary>
public class StModuleException : Exception
{
    public StModuleException(string message, Exception innerException = null) : base(message, innerException)
    {

    }
}
