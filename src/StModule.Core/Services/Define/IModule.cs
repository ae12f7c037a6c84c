using System;

namespace StModule.Core
{
    /// <summary>
    /// 模块接口
    /// </summary>
    public interface IModule : IDisposable
    {
        /// <summary>
        /// 模块编号
        /// </summary>
        int Id { get; }
        /// <summary>
        /// 模块名称
        /// </summary>
        string Name { get; }
        /// <summary>
        /// 模块描述
        /// </summary>
        string Description { get; }
        /// <summary>
        /// 是否连接
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// 初始化
        /// </summary>
        void Initialize();
        /// <summary>
        /// 连接
        /// </summary>
        /// <returns></returns>
        bool Connect();
        /// <summary>
        /// 断开连接
        /// </summary>
        void Disconnect();
        /// <summary>
        /// 使能
        /// </summary>
        /// <param name="enable"></param>
        void Enable(bool enable);
    }
}
