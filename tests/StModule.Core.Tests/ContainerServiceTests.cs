/*
 * Checks ContainerService in two ways. AutoRegisterServices must turn each Autowired class into
 * one Register call with the attribute's service type, key and lifestyle, and the static Container
 * must throw until a container is set. RecordingContainer only stores the arguments of the two
 * Type-based Register overloads, so the test can compare them as tuples.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace StModule.Core.Tests
{
    [Autowired(AutowiredType = typeof(ILogSink), Key = "console")]
    public class AutowiredSink : ILogSink
    {
        public void Emit(LogEvent @event)
        {
        }
    }

    /// <summary>
    /// Without AutowiredType the class is registered as itself, which reaches the one-type overload
    /// and records a null implementation.
    /// </summary>
    [Autowired(Key = "k", LifeStyle = LifeStyle.Transient)]
    public class AutowiredService
    {
    }

    /// <summary>
    /// 记录注册调用的容器
    /// </summary>
    public class RecordingContainer : IContainer
    {
        public List<(Type Service, Type Implementation, string Key, LifeStyle Life)> Registrations = new List<(Type, Type, string, LifeStyle)>();

        public void Register(Type serviceType, string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            => Registrations.Add((serviceType, null, key, life));
        public void Register(Type serviceType, Type implementationType, string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton)
            => Registrations.Add((serviceType, implementationType, key, life));
        /// <summary>
        /// The remaining members throw, so a test fails if the code under test uses them.
        /// </summary>
        public void Register<TService>(string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton) where TService : class
            => throw new NotSupportedException();
        public void Register<TService>(Func<TService> factory, string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton) where TService : class
            => throw new NotSupportedException();
        public void Register<TService, TImplementerConcrete>(string key = null, bool createInstanceImmediately = false, LifeStyle life = LifeStyle.Singleton) where TService : class where TImplementerConcrete : class, TService
            => throw new NotSupportedException();
        public bool IsRegistered(Type serviceType) => throw new NotSupportedException();
        public bool IsRegistered<TService>() => throw new NotSupportedException();
        public TService GetService<TService>(string key = null) => throw new NotSupportedException();
        public object GetService(Type serviceType, string key = null) => throw new NotSupportedException();
    }

    public class ContainerServiceTests
    {
        [Fact]
        public void AutoRegisterServicesRegistersEachMarkedClass()
        {
            var container = new RecordingContainer();
            container.AutoRegisterServices(new[] { typeof(ContainerServiceTests).Assembly });
            // Counts every Autowired class in this test assembly, so marking another class here
            // changes this number.
            Assert.Equal(2, container.Registrations.Count);
            // AutowiredSink sets no LifeStyle, so Singleton is expected as the default.
            Assert.Contains((typeof(ILogSink), typeof(AutowiredSink), "console", LifeStyle.Singleton), container.Registrations);
            Assert.Contains((typeof(AutowiredService), null, "k", LifeStyle.Transient), container.Registrations);
        }

        [Fact]
        public void ContainerThrowsUntilOneIsSet()
        {
            // Container is static; setting null clears it, so the throwing case is seen even after
            // another test has set a container.
            ContainerService.SetContainer(null);
            Assert.Throws<InvalidOperationException>(() => ContainerService.Container);
            var container = new RecordingContainer();
            ContainerService.SetContainer(container);
            Assert.Same(container, ContainerService.Container);
        }
    }
}
