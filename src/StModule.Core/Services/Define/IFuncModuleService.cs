using System.Collections.Generic;

namespace StModule.Core
{
    /// <summary>
    /// 功能模块服务接口
    /// </summary>
    public interface IFuncModuleService
    {
        /// <summary>
        /// 模块集合
        /// </summary>
        List<IModule> Modules { get; }
        /// <summary>
        /// 获取模块
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        T GetModule<T>(string name) where T : IModule;
    }
}
