/*
 * Keeps one process-wide IContainer and registers classes marked with Autowired into a container
 * by reflection. SetContainer must run before Container is read, otherwise the getter throws;
 * AutoRegisterServices reads each public type's Autowired attribute and registers it under the
 * attribute's key and lifestyle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace StModule.Core
{
    /// <summary>
    /// 自动注入特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class Autowired : Attribute
    {
        /// <summary>
        /// 对应类型
        /// </summary>
        public string Key { get; set; } = null;
        /// <summary>
        /// 需要转换的接口类型
        /// </summary>
        public Type AutowiredType { get; set; } = null;
        /// <summary>
        /// 生命周期
        /// </summary>
        public LifeStyle LifeStyle { get; set; } = LifeStyle.Singleton;
    }

    /// <summary>
    /// 依赖注入 容器服务类
    /// </summary>
    public static class ContainerService
    {
        /// <summary>
        /// 接口
        /// </summary>
        private static IContainer container;
        /// <summary>
        /// 是否已设置
        /// </summary>
        public static bool IsContainerSet => container != null;
        /// <summary>
        /// 容器
        /// </summary>
        /// <exception cref="InvalidOperationException">未设置容器</exception>
        public static IContainer Container
        {
            get
            {
                // Passing null to SetContainer puts the service back into this unset state.
                if (!IsContainerSet)
                {
                    throw new InvalidOperationException("未设置容器");
                }
                return container;
            }
        }
        /// <summary>
        /// 设置容器
        /// </summary>
        /// <param name="container"></param>
        public static void SetContainer(IContainer container)
        {
            ContainerService.container = container;
        }

        /// <summary>
        /// 自动注入服务
        /// </summary>
        /// <param name="container"></param>
        /// <param name="assemblies"></param>
        public static void AutoRegisterServices(this IContainer container, IEnumerable<Assembly> assemblies)
        {
            // Only exported public types are scanned; since each type appears once, ToDictionary
            // cannot meet a duplicate key.
            var services = assemblies.SelectMany(a => a.GetExportedTypes())
                .Where(t => t.GetCustomAttribute<Autowired>() != null)
                .ToDictionary(t => t, t => t.GetCustomAttribute<Autowired>());
            foreach (var service in services)
            {
                // Without AutowiredType the class is registered as its own service type; with it,
                // AutowiredType is the service and the marked class its implementation. Instances
                // are never created immediately here.
                if (service.Value.AutowiredType == null)
                {
                    container.Register(service.Key, service.Value.Key, false, service.Value.LifeStyle);
                }
                else
                {
                    container.Register(service.Value.AutowiredType, service.Key, service.Value.Key, false, service.Value.LifeStyle);
                }
            }
        }
    }
}
