/*
 * Declares five string constants, each equal to its own identifier text, for comparing against
 * fixed names.
 */
namespace StModule.Core
{
    /// <summary>
    /// 常量定义
    /// </summary>
    public static class Constants
    {
        public const string Invaild = "Invaild";
        public const string Production = "Production";
        public const string Maintenance = "Maintenance";
        public const string Manual = "Manual";
        public const string SystemInit = "SystemInit";
    }
}
