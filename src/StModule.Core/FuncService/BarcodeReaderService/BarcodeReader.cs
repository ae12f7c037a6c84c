using System.Threading.Tasks;

namespace StModule.Core.FuncModule
{
    /// <summary>
    /// 条码扫描枪配置类
    /// </summary>
    [System.Serializable]
    public class BarcodeReaderConfig : FunctionModuleConfig<object>
    {
    }

    /// <summary>
    /// 条码扫描枪模块
    /// </summary>
    public abstract class BarcodeReaderModule : Module<BarcodeReaderConfig>
    {
        /// <summary>
        /// 扫码异常
        /// </summary>
        public const string ERR = "ERR";

        /// <summary>
        /// 功能参数
        /// </summary>
        public object Pameter { get; private set; }


        public BarcodeReaderModule(BarcodeReaderConfig config) : base(config)
        {
            // Assigned after the base constructor has already run Initialize, so Pameter is still
            // null inside Initialize.
            Pameter = config.Parameter;
        }
        /// <summary>
        /// 扫描条码
        /// </summary>
        /// <returns></returns>
        public abstract string ScanBarcode();
        /// <summary>
        /// 扫描条码 异步
        /// </summary>
        /// <returns></returns>
        public abstract Task<string> ScanBarcodeAsync();
    }


}
