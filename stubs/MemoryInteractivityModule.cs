// 替身（stub）：代替 I/O 控制器设备。
// 只供示例使用，I/O 值按数据名称保存在内存中。
using System;
using System.Collections.Generic;

namespace StModule.Core.FuncModule
{
    /// <summary>
    /// 内存I/O控制器
    /// </summary>
    public class MemoryInteractivityModule : InteractivityModule
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private bool isConnected;

        public MemoryInteractivityModule(InteractivityModuleConfig config) : base(config)
        {
        }

        public override bool IsConnected => isConnected;

        public override bool Connect() => isConnected = true;

        public override void Disconnect() => isConnected = false;

        public override void Dispose() => Disconnect();

        /// <summary>
        /// 读取数据，转换为请求的类型（未指定时为数据定义的类型），未写入时为该类型默认值
        /// </summary>
        protected override object ReadData(InteractiveData data, string type = null)
        {
            var target = Type.GetType("System." + (type ?? data.Type), false, true);
            if (!values.TryGetValue(data.Name, out var value))
            {
                return target != null && target.IsValueType ? Activator.CreateInstance(target) : null;
            }
            return target == null ? value : Convert.ChangeType(value, target);
        }

        /// <summary>
        /// 写入数据并触发数据改变事件
        /// </summary>
        protected override bool WriteData(InteractiveData data, object value, string type = null)
        {
            values[data.Name] = value;
            OnDataChanged(data.Name, value);
            return true;
        }
    }
}
