/*
 * Checks how InteractivityModule finds a data definition and calls the driver.
 * RecordingInteractivityModule keeps the data, type name and value of its last ReadData or
 * WriteData call, and ReadData always returns 7. Each test can therefore see which definition a
 * name or address resolved to and what type name was passed.
 */
using StModule.Core.FuncModule;
using Xunit;

namespace StModule.Core.Tests
{
    /// <summary>
    /// 记录驱动调用的交互模块
    /// </summary>
    public class RecordingInteractivityModule : InteractivityModule
    {
        public InteractiveData Data;
        public string Type;
        public object Value;

        public RecordingInteractivityModule(InteractivityModuleConfig config) : base(config)
        {
        }

        public override bool IsConnected => true;
        public override bool Connect() => true;
        public override void Disconnect()
        {
        }
        public override void Dispose()
        {
        }

        protected override object ReadData(InteractiveData data, string type = null)
        {
            Data = data;
            Type = type;
            return 7;
        }

        protected override bool WriteData(InteractiveData data, object value, string type = null)
        {
            Data = data;
            Type = type;
            Value = value;
            return true;
        }
    }

    public class InteractivityModuleTests
    {
        private readonly InteractiveData input = new InteractiveData { Name = "Sensor", Index = 1, SubIndex = 0 };
        private readonly InteractiveData output = new InteractiveData { Name = "Lamp", Index = 2, SubIndex = 3 };
        private readonly RecordingInteractivityModule module;

        /// <summary>
        /// xUnit builds a new instance per test, so every test starts with a fresh module and empty
        /// records.
        /// </summary>
        public InteractivityModuleTests()
        {
            var parameter = new InteractiveCollection();
            parameter.Inputs.Add(input);
            parameter.Outputs.Add(output);
            module = new RecordingInteractivityModule(new InteractivityModuleConfig { Parameter = parameter });
        }

        [Fact]
        public void ReadAndWriteByNameFindInputsAndOutputs()
        {
            // The upper-case lookup of Sensor shows that names match ignoring case, and Int32
            // shows that the type name is the short CLR name of T.
            Assert.Equal(7, module.Read<int>("SENSOR"));
            Assert.Same(input, module.Data);
            Assert.Equal("Int32", module.Type);

            Assert.True(module.Write("lamp", "on"));
            Assert.Same(output, module.Data);
            Assert.Equal("String", module.Type);
            Assert.Equal("on", module.Value);

            // ReadDefault passes no type name, leaving conversion to the driver.
            Assert.Equal(7, module.ReadDefault("lamp"));
            Assert.Null(module.Type);
        }

        [Fact]
        public void ReadAndWriteByAddressFindIndexAndSubIndex()
        {
            Assert.Equal(7, module.ReadByAddress<int>(1, 0));
            Assert.Same(input, module.Data);

            Assert.True(module.WriteByAddress(2, 3, true));
            Assert.Same(output, module.Data);
            Assert.Equal("Boolean", module.Type);
        }

        [Fact]
        public void UnknownNameOrAddressThrows()
        {
            Assert.Throws<ModuleException>(() => module.Read<int>("Motor"));
            // Index 2 exists, but only with SubIndex 3, so both numbers must match.
            Assert.Throws<ModuleException>(() => module.WriteByAddress(2, 0, 1));
        }
    }
}
