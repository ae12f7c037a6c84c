/*
 * Checks that ModuleEnum lists concrete driver classes by class name and creates one from a
 * config. TestBarcodeReader, which does no I/O, is found without any registration.
 */
using System;
using System.Threading.Tasks;
using StModule.Core.FuncModule;
using Xunit;

namespace StModule.Core.Tests
{
    /// <summary>
    /// 测试用条码扫描枪驱动
    /// </summary>
    public class TestBarcodeReader : BarcodeReaderModule
    {
        public TestBarcodeReader(BarcodeReaderConfig config) : base(config)
        {
        }

        public override bool IsConnected => false;
        public override bool Connect() => true;
        public override void Disconnect()
        {
        }
        public override void Dispose()
        {
        }
        public override string ScanBarcode() => ERR;
        public override Task<string> ScanBarcodeAsync() => Task.FromResult(ERR);
    }

    public class ModuleEnumTests
    {
        [Fact]
        public void CreatesALoadedDriverByItsClassName()
        {
            var modules = new ModuleEnum<BarcodeReaderModule, BarcodeReaderConfig>();
            Assert.Contains(nameof(TestBarcodeReader), modules.Names);
            Assert.DoesNotContain(nameof(BarcodeReaderModule), modules.Names);

            var config = new BarcodeReaderConfig { Name = "Scanner1", Model = nameof(TestBarcodeReader), Parameter = "COM3" };
            var module = Assert.IsType<TestBarcodeReader>(modules.CreateModule(config.Model, config));
            Assert.Equal("Scanner1", module.Name);
            // The module exposes the config's Parameter string as Pameter.
            Assert.Equal("COM3", module.Pameter);

            // xUnit's Throws needs the exact type, so an unknown model must throw Exception
            // itself, not a subclass.
            Assert.Throws<Exception>(() => modules.CreateModule("Unknown", config));
        }
    }
}
