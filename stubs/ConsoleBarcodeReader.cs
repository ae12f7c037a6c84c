// 替身（stub）：代替条码扫描枪设备。
// 只供示例使用，像键盘式扫描枪一样，每次扫码从标准输入读取一行。
using System;
using System.Threading.Tasks;

namespace StModule.Core.FuncModule
{
    /// <summary>
    /// 标准输入条码扫描枪
    /// </summary>
    public class ConsoleBarcodeReader : BarcodeReaderModule
    {
        private bool isConnected;

        public ConsoleBarcodeReader(BarcodeReaderConfig config) : base(config)
        {
        }

        public override bool IsConnected => isConnected;

        public override bool Connect() => isConnected = true;

        public override void Disconnect() => isConnected = false;

        public override void Dispose() => Disconnect();

        /// <summary>
        /// 读取一行条码，空行或输入结束为ERR
        /// </summary>
        public override string ScanBarcode()
        {
            var line = Console.ReadLine();
            return string.IsNullOrEmpty(line) ? ERR : line;
        }

        public override Task<string> ScanBarcodeAsync() => Task.Run(() => ScanBarcode());
    }
}
