// 替身（stub）：代替应用程序的依赖注入容器。
// 只供示例使用，注册与解析交由 Microsoft.Extensions.DependencyInjection 完成。
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace StModule.Core
{
    /// <summary>
    /// 基于 Microsoft.Extensions.DependencyInjection 的容器
    /// </summary>
    public class ServiceCollectionContainer : IContainer
    {
        private readonly IServiceCollection services = new ServiceCollection();
        private ServiceProvider provider;

        public void Register(Type serviceType, string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            => Register(serviceType, serviceType, key, createInstanceImmediately, life);

        public void Register(Type serviceType, Type implementationType, string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            => Add(new ServiceDescriptor(serviceType, key, implementationType, Lifetime(life)), key, createInstanceImmediately);

        public void Register<TService>(string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            where TService : class
            => Register(typeof(TService), key, createInstanceImmediately, life);

        public void Register<TService>(Func<TService> factory, string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            where TService : class
            => Add(new ServiceDescriptor(typeof(TService), key, (serviceProvider, serviceKey) => factory(), Lifetime(life)), key, createInstanceImmediately);

        public void Register<TService, TImplementerConcrete>(string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            where TService : class
            where TImplementerConcrete : class, TService
            => Register(typeof(TService), typeof(TImplementerConcrete), key, createInstanceImmediately, life);

        public bool IsRegistered(Type serviceType) => services.Any(descriptor => descriptor.ServiceType == serviceType);

        public bool IsRegistered<TService>() => IsRegistered(typeof(TService));

        public TService GetService<TService>(string key = null) => (TService)GetService(typeof(TService), key);

        public object GetService(Type serviceType, string key = null)
        {
            provider = provider ?? services.BuildServiceProvider();
            return key == null ? provider.GetService(serviceType) : provider.GetKeyedService(serviceType, key);
        }

        /// <summary>
        /// 添加服务描述，注册后重建服务提供者
        /// </summary>
        private void Add(ServiceDescriptor descriptor, string key, bool createInstanceImmediately)
        {
            services.Add(descriptor);
            provider = null;
            if (createInstanceImmediately)
            {
                GetService(descriptor.ServiceType, key);
            }
        }

        private static ServiceLifetime Lifetime(LifeStyle life) => life == LifeStyle.Transient ? ServiceLifetime.Transient : ServiceLifetime.Singleton;
    }
}
