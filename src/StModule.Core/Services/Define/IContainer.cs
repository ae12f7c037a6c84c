using System;

namespace StModule.Core
{
    /// <summary>
    /// 模块生命周期
    /// </summary>
    public enum LifeStyle
    {
        /// <summary>
        /// 单例模式
        /// </summary>
        Singleton,
        /// <summary>
        /// 瞬时模式
        /// </summary>
        Transient
    }
    /// <summary>
    /// 容器接口
    /// </summary>
    public interface IContainer
    {
        /// <summary>
        /// 注入服务，生成实体
        /// </summary>
        /// <param name="serviceType"></param>
        /// <param name="key"></param>
        /// <param name="createInstanceImmediately"></param>
        /// <param name="life"></param>
        void Register(Type serviceType, string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton);
        /// <summary>
        /// 注入服务，生成实体
        /// </summary>
        /// <param name="serviceType"></param>
        /// <param name="implementationType"></param>
        /// <param name="key"></param>
        /// <param name="createInstanceImmediately"></param>
        /// <param name="life"></param>
        void Register(Type serviceType, Type implementationType, string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton);
        /// <summary>
        /// 注入服务，生成实体
        /// </summary>
        /// <param name="key"></param>
        /// <param name="createInstanceImmediately"></param>
        /// <param name="life"></param>
        void Register<TService>(string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            where TService : class;
        /// <summary>
        /// 注入服务，生成实体
        /// </summary>
        /// <param name="factory"></param>
        /// <param name="key"></param>
        /// <param name="createInstanceImmediately"></param>
        /// <param name="life"></param>
        void Register<TService>(Func<TService> factory, string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            where TService : class;
        /// <summary>
        /// 注入服务，生成实体
        /// </summary>
        /// <param name="key"></param>
        /// <param name="createInstanceImmediately"></param>
        /// <param name="life"></param>
        void Register<TService, TImplementerConcrete>(string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            where TService : class
            where TImplementerConcrete : class, TService;
        /// <summary>
        /// 是否已经注册
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        bool IsRegistered(Type serviceType);
        /// <summary>
        /// 是否已经注册
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <returns></returns>
        bool IsRegistered<TService>();
        /// <summary>
        /// 获取注入实体
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        TService GetService<TService>(string key = null);
        /// <summary>
        /// 获取注入实体
        /// </summary>
        /// <param name="serviceType"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        object GetService(Type serviceType, string key = null);
    }
}
