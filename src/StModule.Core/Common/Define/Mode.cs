/*
 * Drives a command and state machine shared by all operating modes. Execute asks the subclass
 * through CanExecute, then OnCommandExecuting moves State to the command's in-progress status,
 * raises CommandExecuting so handlers do the work and set IsSuccess, and finally settles on the
 * finished status or rolls back. Every state change passes through SetState, where StatusChanged
 * handlers may veto it. State is static, so all Mode instances share one value, and both event
 * paths block the caller until handlers finish.
 */
using System;
using System.Threading.Tasks;

namespace StModule.Core
{
    /// <summary>
    /// 控制类型
    /// </summary>
    public abstract class Mode
    {
        /// <summary>
        /// 模式名称
        /// </summary>
        public abstract string Name { get; }
        /// <summary>
        /// 模式值
        /// </summary>
        public abstract int Value { get; }

        /// <summary>
        /// 是否切换Mode
        /// </summary>
        /// <returns></returns>
        public virtual bool AllowModeSwitching()
        {
            // Switching is allowed only from the two resting states Idel and Stopped; every
            // transitional or running status, and Aborted, returns false.
            switch (State)
            {
                case Status.Idel:
                case Status.Stopped:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 执行命令前事件
        /// </summary>
        public event EventHandler<CommandEventArgs> CommandExecuting;
        /// <summary>
        /// 状态发生改变事件
        /// </summary>
        public event EventHandler<StatusEventArgs> StatusChanged;



        /// <summary>
        /// 是否允许执行命令
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public abstract bool CanExecute(Command command);

        /// <summary>
        /// 执行指令
        /// </summary>
        /// <param name="command"></param>
        public virtual void Execute(Command command)
        {
            // A command that CanExecute rejects is dropped silently, with no state change or
            // event.
            if (CanExecute(command))
            {
                OnCommandExecuting(command);
            }

        }
        /// <summary>
        ///  状态
        /// </summary>
        public static Status State { get; set; } = Status.Stopped;
        /// <summary>
        /// 命令执行事件
        /// </summary>
        /// <param name="command"></param>
        protected virtual void OnCommandExecuting(Command command)
        {
            //执行前状态
            var args = new CommandEventArgs()
            {
                BeforeState = State,
                ExecutingState = GetExecutingState(command),
                AfterState = GetExecutedState(command),
                Command = command
            };
            // Wait blocks until the task and its continuation finish, so Execute returns only
            // after State has settled; an exception from a handler surfaces here as an
            // AggregateException.
            Task.Factory.StartNew(() =>
            {
                //切换状态
                if (SetState(args.ExecutingState))
                {
                    // Handlers must set IsSuccess to true, since its default false rolls back to
                    // BeforeState. Example: Start from Stopped goes to Starting, then to Execute
                    // on success or back to Stopped.
                    CommandExecuting?.Invoke(this, args);
                    return args.IsSuccess;
                }
                // A vetoed switch skips the handlers and makes the continuation restore
                // BeforeState.
                return false;
            }).ContinueWith(task =>
            {
                //复位状态
                return SetState(task.Result ? args.AfterState : args.BeforeState);
            }).Wait();
        }
        /// <summary>
        ///  状态发生改变事件
        /// </summary>
        /// <param name="args"></param>
        internal virtual void OnStatusChanged(StatusEventArgs args)
        {
            //状态等待执行
            Task.Factory.StartNew(() =>
            {
                // With no subscriber IsCancel stays false, so the switch always goes through.
                StatusChanged?.Invoke(this, args);
                return args.IsCancel;
            }).ContinueWith(task =>
            {
                // On veto State is written back to NowState, the value read when SetState built
                // the args.
                var state = task.Result ? args.NowState : args.NextState;
                State = state;
                return state;
            }).Wait();
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="nextState">目标状态</param>
        /// <returns></returns>
        public bool SetState(Status nextState)
        {
            // OnStatusChanged waits for its handlers, so IsCancel here holds their final decision;
            // true means the switch was applied.
            StatusEventArgs args = new StatusEventArgs(State, nextState);
            OnStatusChanged(args);
            //状态被阻止 返回False
            return !args.IsCancel;
        }

        /// <summary>
        /// 指令执行时状态
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static Status ExecutingState(Command command)
        {
            // In-progress status per command, e.g. Stop to Stopping and Reset to Restting.
            switch (command)
            {
                case Command.Start:
                    return Status.Starting;
                case Command.Suspend:
                    return Status.Suspending;
                case Command.Unsuspend:
                    return Status.Unsuspending;
                case Command.Held:
                    return Status.Holding;
                case Command.Unhold:
                    return Status.Unholding;
                case Command.Stop:
                    return Status.Stopping;
                case Command.Abort:
                    return Status.Aborting;
                case Command.Clear:
                    return Status.Clearing;
                case Command.Complete:
                    return Status.Completing;
                case Command.Reset:
                    return Status.Restting;
                default:
                    // Reached only by a value outside the Command enum, such as a cast integer.
                    throw new StModuleException("不可能出现");
            }
        }
        /// <summary>
        ///指令执行后状态
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static Status ExecutedState(Command command)
        {
            // Resting status after a successful command: Start, Unsuspend and Unhold end in
            // Execute; Stop, Clear and Complete end in Stopped; Reset ends in Idel; Suspend, Held
            // and Abort end in Suspend, Hold and Aborted.
            switch (command)
            {
                case Command.Start:
                    return Status.Execute;
                case Command.Suspend:
                    return Status.Suspend;
                case Command.Unsuspend:
                    return Status.Execute;
                case Command.Held:
                    return Status.Hold;
                case Command.Unhold:
                    return Status.Execute;
                case Command.Stop:
                    return Status.Stopped;
                case Command.Abort:
                    return Status.Aborted;
                case Command.Clear:
                    return Status.Stopped;
                case Command.Complete:
                    return Status.Stopped;
                case Command.Reset:
                    return Status.Idel;
                default:
                    throw new StModuleException("不可能出现");
            }
        }

        /// <summary>
        /// 指令执行时状态
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        protected virtual Status GetExecutingState(Command command)
        {
            // Subclasses can override this pair to remap states for one mode; the default uses the
            // static tables.
            return ExecutingState(command);
        }

        /// <summary>
        /// 指令执行后状态
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        protected virtual Status GetExecutedState(Command command)
        {
            return ExecutedState(command);
        }
    }
    /// <summary>
    /// 状态发送事件参数事件
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(Status nowState, Status nextState)
        {
            NowState = nowState;
            NextState = nextState;
            IsCancel = false;
        }
        /// <summary>
        /// 当前状态
        /// </summary>
        public Status NowState { get; set; }
        /// <summary>
        /// 目标状态
        /// </summary>
        public Status NextState { get; set; }
        /// <summary>
        /// 阻止状态切换
        /// </summary>
        public bool IsCancel { get; set; }
    }

}
