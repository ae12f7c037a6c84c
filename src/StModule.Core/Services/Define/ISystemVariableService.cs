/*
 * Declares a disposable store of named Variable entries, offering lookup by name, typed and
 * untyped reads and writes, and saving or deleting single variables.
 */
using System;
using System.Collections.Generic;

namespace StModule.Core
{
    /// <summary>
    /// 系统变量服务接口
    /// </summary>
    public interface ISystemVariableService : IDisposable
    {
        List<Variable> Variables { get; }

        Variable this[string name] { get; }

        T ReadVariable<T>(string name);

        object ReadVariable(string name);

        void WriteVariable<T>(string name, T value);

        void WriteVariable(string name, object value);

        void SaveVariable(Variable variable);

        void DeleteVariable(string name);
    }

}
