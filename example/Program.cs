/*
 * Demonstrates the module library end to end. It installs a dependency-injection container,
 * resolves the Autowired log sink, builds and connects the I/O and barcode modules named in
 * modules.json, and runs Reset, Start and Stop in manual mode. The work happens in the
 * CommandExecuting handler: on Start it scans a barcode and writes it to the I/O module, which is
 * then read back by name and by address.
 */
using System;
using System.IO;
using StModule.Core.FuncModule;

namespace StModule.Core
{
    /// <summary>
    /// 控制台日志输出
    /// </summary>
    [Autowired(AutowiredType = typeof(ILogSink))]
    public class ConsoleLogSink : ILogSink
    {
        public void Emit(LogEvent @event) => Console.WriteLine(@event);
    }

    /// <summary>
    /// 手动模式，允许所有指令
    /// </summary>
    public class ManualMode : Mode
    {
        public override string Name => Constants.Manual;
        public override int Value => 0;
        public override bool CanExecute(Command command) => true;
    }

    /// <summary>
    /// 示例的模块配置文件
    /// </summary>
    public class ModulesConfig
    {
        public InteractivityModuleConfig Interactivity { get; set; }
        public BarcodeReaderConfig BarcodeReader { get; set; }
    }

    public static class Program
    {
        /// <summary>
        /// Null until Main resolves it, so Log cannot run before that point.
        /// </summary>
        private static ILogSink sink;

        private static void Log(string target, string message, LogLevel logLevel = LogLevel.Info)
            => sink.Emit(new LogEvent(DateTime.Now, logLevel, "Example", target, null, message, null));

        public static void Main()
        {
            // 1. 设置容器，自动注入，取回日志输出
            ContainerService.SetContainer(new ServiceCollectionContainer());
            ContainerService.Container.AutoRegisterServices(new[] { typeof(Program).Assembly });
            sink = ContainerService.Container.GetService<ILogSink>();
            Log("Container", $"ILogSink: {sink.GetType().Name}");

            // 2. 读取配置，按型号创建模块并连接
            var config = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "modules.json")).FromJson<ModulesConfig>();
            // Model must name a loaded driver class, or CreateModule throws. If modules.json is
            // not JSON, FromJson gives null and this line throws.
            var io = new ModuleEnum<InteractivityModule, InteractivityModuleConfig>().CreateModule(config.Interactivity.Model, config.Interactivity);
            var reader = new ModuleEnum<BarcodeReaderModule, BarcodeReaderConfig>().CreateModule(config.BarcodeReader.Model, config.BarcodeReader);
            io.DataChanged += (sender, args) => Log(io.Name, $"{args.Name} = {args.Value}");
            foreach (IModule module in new IModule[] { io, reader })
            {
                module.Connect();
                Log(module.Name, $"{module.GetType().Name} connected: {module.IsConnected}");
            }

            // 3. 手动模式执行 Reset、Start、Stop
            var mode = new ManualMode();
            mode.CommandExecuting += (sender, args) =>
            {
                Log(mode.Name, $"{args.Command}: {args.BeforeState} -> {args.ExecutingState} -> {args.AfterState}");
                // Commands succeed by default; in ModeTests, a command whose IsSuccess stays false
                // leaves Mode.State unchanged.
                args.IsSuccess = true;
                if (args.Command == Command.Start)
                {
                    // With ConsoleBarcodeReader this waits for a line on standard input, and an
                    // empty line or end of input gives ERR.
                    var code = reader.ScanBarcode();
                    args.IsSuccess = code != BarcodeReaderModule.ERR;
                    if (args.IsSuccess)
                    {
                        io.Write("Barcode", code);
                    }
                    else
                    {
                        Log(reader.Name, $"scan: {code}", LogLevel.Warn);
                    }
                }
            };
            Log(mode.Name, $"State: {Mode.State}");
            foreach (var command in new[] { Command.Reset, Command.Start, Command.Stop })
            {
                mode.Execute(command);
                Log(mode.Name, $"{command} -> State: {Mode.State}");
                if (command == Command.Start)
                {
                    // The address read returns whatever data has Index 1 and SubIndex 1, which
                    // matches the name read only if modules.json gives Barcode that address.
                    Log(io.Name, $"Barcode by name: {io.Read<string>("Barcode")}, by address 1.1: {io.ReadByAddress<string>(1, 1)}");
                }
            }
        }
    }
}
