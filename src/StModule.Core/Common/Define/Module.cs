/*
 * Gives modules a common base built from a config object and lets callers create them by class
 * name. Module<T> keeps the config and reads its Id, Name and Description from it; ModuleEnum
 * scans the loaded assemblies once at construction for concrete subclasses of TModule, and
 * CreateModule instantiates one, passing the config to its constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace StModule.Core
{
    /// <summary>
    /// 触发模块定义
    /// </summary>
    public abstract class Module<T> : IModule where T : ModuleConfig
    {
        /// <summary>
        /// Assigned before Initialize runs, so overrides of Initialize can read it.
        /// </summary>
        protected readonly T config;
        public int Id => config.Id;

        public string Name => config.Name;

        public string Description => config.Description;
        public abstract bool IsConnected { get; }
        private bool isEnable;

        /// <param name="config"></param>
        public Module(T config)
        {
            this.config = config;
            // Initialize is virtual and called from the base constructor, so an override runs
            // before the derived constructor body and sees derived fields still at their defaults.
            Initialize();
        }
        /// <summary>
        /// 使能
        /// </summary>
        /// <param name="enable"></param>
        public void Enable(bool enable)
        {
            isEnable = enable;
        }

        /// <summary>
        /// 初始化设置
        /// </summary>
        public virtual void Initialize()
        {

        }
        /// <summary>
        /// 连接
        /// </summary>
        /// <returns></returns>
        public abstract bool Connect();
        /// <summary>
        /// 断开
        /// </summary>
        public abstract void Disconnect();
        /// <summary>
        /// 释放
        /// </summary>
        public abstract void Dispose();
    }

    /// <summary>
    /// 模块初始化配置类
    /// </summary>
    [Serializable]
    public class ModuleConfig
    {
        /// <summary>
        /// 模块编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 模块名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 模块型号
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// 模块地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// 功能模块初始化配置类
    /// </summary>
    public class FunctionModuleConfig<T> : ModuleConfig where T : class
    {
        /// <summary>
        /// 功能参数
        /// </summary>
        public T Parameter { get; set; }
    }

    /// <summary>
    /// 模块名称类型管理
    /// </summary>
    /// <typeparam name="TModule"></typeparam>
    /// <typeparam name="TConfig"></typeparam>
    public class ModuleEnum<TModule, TConfig> where TModule : Module<TConfig> where TConfig : ModuleConfig
    {
        private readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        /// <summary>
        /// 从当前程序域已加载的程序集中登记TModule的所有非抽象派生类，以类名为模块名称
        /// </summary>
        public ModuleEnum()
        {
            // Only assemblies already loaded into the app domain at this point are searched;
            // GetTypes throws ReflectionTypeLoadException if an assembly has types that cannot be
            // loaded.
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .Where(t => t.IsClass && !t.IsAbstract && typeof(TModule).IsAssignableFrom(t)))
            {
                // Keyed by the simple class name, so two matching classes with the same name in
                // different namespaces or assemblies collapse to the one found last.
                types[type.Name] = type;
            }
        }
        /// <summary>
        /// 模块名称列表
        /// </summary>
        public List<string> Names
        {
            get
            {
                // Returns a copy, so callers can change the list without affecting the registry.
                return new List<string>(types.Keys);
            }
        }
        /// <summary>
        /// 创建模块控制器
        /// </summary>
        /// <param name="name">模块名称</param>
        /// <param name="config">模块配置</param>
        /// <returns></returns>
        /// <exception cref="Exception">模块类型不存在</exception>
        public TModule CreateModule(string name, TConfig config)
        {
            if (types.TryGetValue(name, out var type))
            {
                // Activator needs a public constructor that accepts the config, otherwise it
                // throws MissingMethodException; the name lookup is case-sensitive.
                return Activator.CreateInstance(type, config) as TModule;
            }
            else
                throw new Exception($"Module Type '{name}' not found");
        }
    }


    /// <summary>
    /// 模块异常
    /// </summary>
    public class ModuleException : Exception
    {
        /// <summary>
        /// Builds the message from the module name and the operation, in the form
        /// 模块{name}.{mode}异常.
        /// </summary>
        public ModuleException(string name, string mode, Exception innerException = null) : base($"模块{name}.{mode}异常", innerException)
        {

        }
        public ModuleException(string message, Exception innerException = null) : base(message, innerException)
        {

        }
    }
}
