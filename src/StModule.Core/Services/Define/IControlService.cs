using System.Collections.Generic;
using System.Threading.Tasks;

namespace StModule.Core
{
    /// <summary>
    /// 控制指令
    /// </summary>
    public enum Command
    {
        /// <summary>
        /// 启动指令
        /// </summary>
        Start,
        /// <summary>
        /// 暂停指令
        /// </summary>
        Held,
        /// <summary>
        /// 解除暂停指令
        /// </summary>
        Unhold,
        /// <summary>
        /// 挂起指令
        /// </summary>
        Suspend,
        /// <summary>
        /// 解除挂起指令
        /// </summary>
        Unsuspend,
        /// <summary>
        /// 完成指令
        /// </summary>
        Complete,
        /// <summary>
        /// 中止指令
        /// </summary>
        Abort,
        /// <summary>
        /// 清除指令
        /// </summary>
        Clear,
        /// <summary>
        /// 停止指令
        /// </summary>
        Stop,
        /// <summary>
        /// 复位指令
        /// </summary>
        Reset
    }
    /// <summary>
    /// 状态机
    /// </summary>
    public enum Status
    {
        /// <summary>
        ///  空闲状态
        /// </summary>
        Idel,
        /// <summary>
        /// 启动中
        /// </summary>
        Starting,
        /// <summary>
        /// 运行中
        /// </summary>
        Execute,
        /// <summary>
        /// 等待中断开始
        /// </summary>
        Holding,
        /// <summary>
        /// 等待中断保持
        /// </summary>
        Hold,
        /// <summary>
        ///等待中断解除
        /// </summary>
        Unholding,
        /// <summary>
        /// 挂起开始
        /// </summary>
        Suspending,
        /// <summary>
        /// 挂起保持
        /// </summary>
        Suspend,
        /// <summary>
        /// 挂起结束
        /// </summary>
        Unsuspending,
        /// <summary>
        /// 完成中
        /// </summary>
        Completing,
        /// <summary>
        /// 完成
        /// </summary>
        Complete,
        /// <summary>
        /// 复位中
        /// </summary>
        Restting,
        /// <summary>
        /// 中止中
        /// </summary>
        Aborting,
        /// <summary>
        /// 已中止
        /// </summary>
        Aborted,
        /// <summary>
        /// 清空中
        /// </summary>
        Clearing,
        /// <summary>
        /// 停止中
        /// </summary>
        Stopping,
        /// <summary>
        /// 已停止
        /// </summary>
        Stopped
    }

    /// <summary>
    /// 触发控制接口
    /// </summary>
    public interface IControlService
    {
        List<Mode> Modes { get; }
        Mode CurrectMode { get; }

        /// <summary>
        /// Status declares no explicit numbers, so reordering its members changes each state's
        /// integer value, and the same holds for Command.
        /// </summary>
        Status State { get; }

        /// <summary>
        /// Lookup by mode name; Constants holds the mode name strings.
        /// </summary>
        Mode this[string name] { get; }
        /// <summary>
        /// 执行指令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        Task Execute(Command cmd);
        /// <summary>
        /// 是否可以执行该指令
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        bool CanExecute(Command command);
        /// <summary>
        /// 切换系统工作模式
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool CanSwitchMode(string name);
        /// <summary>
        /// 切换指定的工作模式
        /// </summary>
        /// <param name="name"></param>
        void SwitchMode(string name);
    }
}
