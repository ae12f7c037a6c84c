using System;
using System.Collections.Generic;

namespace StModule.Core.FuncModule
{
    /// <summary>
    /// 数据改变事件参数
    /// </summary>
    public class DataChangedArgs : EventArgs
    {
        /// <summary>
        /// 变量名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 变量值
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// 交互类模块抽象类
    /// </summary>
    public abstract class InteractivityModule : Module<InteractivityModuleConfig>
    {
        /// <summary>
        /// 具体I/O的参数
        /// </summary>
        public InteractiveCollection parameter;

        public InteractivityModule(InteractivityModuleConfig config) : base(config)
        {
            // Set after the base constructor has run Initialize, so parameter is null if
            // Initialize reads it.
            this.parameter = config.Parameter;
        }

        /// <summary>
        /// 数据发生改变
        /// </summary>
        public event EventHandler<DataChangedArgs> DataChanged;
        /// <summary>
        /// 数据发生改变函数
        /// </summary>
        /// <param name="name">变量名称</param>
        /// <param name="value">变量值</param>
        protected virtual void OnDataChanged(string name, object value)
        {
            // Handlers run synchronously on the calling thread; with no subscribers nothing is
            // raised.
            DataChanged?.Invoke(this, new DataChangedArgs { Name = name, Value = value });
        }

        /// <summary>
        /// 读取应用变量
        /// </summary>
        /// <param name="name">变量名称</param>
        /// <returns></returns>
        public object ReadDefault(string name) => ReadData(parameter[name]);
        /// <summary>
        /// 写入应用变量
        /// </summary>
        /// <param name="name">变量名称</param>
        /// <param name="value">变量值</param>
        /// <returns></returns>
        public object WriteDefault(string name, object value) => WriteData(parameter[name], value);
        /// <summary>
        /// 读取I/O抽象接口
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public T Read<T>(string name) => (T)ReadData(parameter[name], typeof(T).Name);
        /// <summary>
        /// 写入I/O抽象接口
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="name">名称</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public bool Write<T>(string name, T value) => WriteData(parameter[name], value, typeof(T).Name);
        /// <summary>
        /// 读取交互控制器通过指定索引
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="index"></param>
        /// <param name="subIndex"></param>
        /// <returns></returns>
        public virtual T ReadByAddress<T>(int index, int subIndex) => (T)ReadData(parameter[index, subIndex], typeof(T).Name);
        /// <summary>
        /// 写入交互控制器通过指定索引
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="index"></param>
        /// <param name="subIndex"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual bool WriteByAddress<T>(int index, int subIndex, T value) => WriteData(parameter[index, subIndex], value, typeof(T).Name);

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="data">I/O参数</param>
        /// <returns></returns>
        protected abstract object ReadData(InteractiveData data,string type = null);
        /// <summary>
        /// 写入数据
        /// </summary>
        /// <param name="data">I/O参数</param>
        /// <param name="value">写入的值</param>
        /// <returns></returns>
        protected abstract bool WriteData(InteractiveData data, object value, string type = null);
    }

    /// <summary>
    /// 数据交入交出接口参数
    /// </summary>
    [Serializable]
    public class InteractiveData
    {
        /// <summary>
        /// 数据序号
        /// </summary>
        public int Index;
        /// <summary>
        /// 数据子序号
        /// </summary>
        public int SubIndex;

        /// <summary>
        /// 类型
        /// </summary>
        public string Type;
        /// <summary>
        /// 数据名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// 数据集合
    /// </summary>
    public class InteractiveCollection
    {
        /// <summary>
        /// 输入
        /// </summary>
        public List<InteractiveData> Inputs { get; set; } = new List<InteractiveData>();
        /// <summary>
        /// 输出
        /// </summary>
        public List<InteractiveData> Outputs { get; set; } = new List<InteractiveData>();
        /// <summary>
        /// 通过名称反回参数
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public InteractiveData this[string name]
        {
            get
            {
                // Names match ignoring case. Inputs are searched before Outputs, so an input hides
                // an output with the same name, and the first duplicate wins. A null name matches
                // an entry whose Name is null.
                var index = Inputs.FindIndex(data => name.EqualsIgnoreCase(data.Name));
                if (index >= 0)
                {
                    return Inputs[index];
                }
                else
                {
                    index = Outputs.FindIndex(data => name.EqualsIgnoreCase(data.Name));
                    if (index >= 0)
                    {
                        return Outputs[index];
                    }
                    else
                    {
                        // An unknown name throws, with the message text "Interactivity", instead
                        // of returning null.
                        throw new ModuleException("Interactivity");
                    }
                }
            }
        }
        /// <summary>
        /// 通过指定索引返回参数
        /// </summary>
        /// <param name="index"></param>
        /// <param name="subIndex"></param>
        /// <returns></returns>
        public InteractiveData this[int index, int subIndex]
        {
            get
            {
                // Matches the Index and SubIndex pair exactly, with Inputs searched before Outputs
                // as in the name lookup.
                var location = Inputs.FindIndex(data => data.Index == index && data.SubIndex == subIndex);
                if (location >= 0)
                {
                    return Inputs[location];
                }
                else
                {
                    location = Outputs.FindIndex(data => data.Index == index && data.SubIndex == subIndex);
                    if (location >= 0)
                    {
                        return Outputs[location];
                    }
                    else
                    {
                        // No match on either list throws instead of returning null.
                        throw new ModuleException("Interactivity");
                    }
                }
            }
        }
    }

    /// <summary>
    /// 交互控制器配置类
    /// </summary>
    [Serializable]
    public class InteractivityModuleConfig : FunctionModuleConfig<InteractiveCollection>
    {
    }
}
