/*
 * Checks the Mode state machine. A command allowed by CanExecute raises CommandExecuting and two
 * StatusChanged events, and IsSuccess decides whether the state ends at AfterState or returns to
 * BeforeState. It also checks that a StatusChanged handler can cancel SetState and that mode
 * switching follows Mode.State.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace StModule.Core.Tests
{
    /// <summary>
    /// 测试模式：不允许中止指令
    /// </summary>
    public class TestMode : Mode
    {
        public override string Name => Constants.Manual;
        public override int Value => 1;
        public override bool CanExecute(Command command) => command != Command.Abort;
    }

    /// <summary>
    /// Mode.State 为静态共享状态，这些测试只放在这一个类中
    /// </summary>
    public class ModeTests
    {
        private readonly TestMode mode = new TestMode();
        private readonly List<(Status Now, Status Next)> changes = new List<(Status, Status)>();
        private readonly List<CommandEventArgs> executing = new List<CommandEventArgs>();

        public ModeTests()
        {
            // Reset before every test, since xUnit makes a new instance per test and the static
            // state would otherwise carry over.
            Mode.State = Status.Stopped;
            mode.StatusChanged += (sender, args) => changes.Add((args.NowState, args.NextState));
            mode.CommandExecuting += (sender, args) => executing.Add(args);
        }

        [Fact]
        public void SuccessfulResetGoesFromStoppedToIdel()
        {
            // Added after the recording handler, this is the only place IsSuccess is set to true.
            mode.CommandExecuting += (sender, args) => args.IsSuccess = true;
            mode.Execute(Command.Reset);

            var args = Assert.Single(executing);
            Assert.Equal(Command.Reset, args.Command);
            Assert.Equal(Status.Stopped, args.BeforeState);
            Assert.Equal(Status.Restting, args.ExecutingState);
            Assert.Equal(Status.Idel, args.AfterState);
            Assert.Equal(Status.Idel, Mode.State);
            Assert.Equal(new[] { (Status.Stopped, Status.Restting), (Status.Restting, Status.Idel) }, changes);
        }

        [Fact]
        public void FailedCancelledOrRefusedCommandsKeepTheState()
        {
            // No handler sets IsSuccess here, so Reset fails and the state goes to Restting and
            // then back to Stopped.
            mode.Execute(Command.Reset);
            Assert.Equal(Status.Stopped, Mode.State);
            Assert.Equal((Status.Restting, Status.Stopped), changes[changes.Count - 1]);

            mode.StatusChanged += (sender, args) => args.IsCancel = true;
            Assert.False(mode.SetState(Status.Execute));
            Assert.Equal(Status.Stopped, Mode.State);

            changes.Clear();
            executing.Clear();
            // CanExecute refuses Abort, so no event is raised at all.
            mode.Execute(Command.Abort);
            Assert.Empty(changes);
            Assert.Empty(executing);
        }

        [Fact]
        public void ModeSwitchingIsAllowedOnlyInIdelAndStopped()
        {
            foreach (Status state in Enum.GetValues(typeof(Status)))
            {
                Mode.State = state;
                Assert.Equal(state == Status.Idel || state == Status.Stopped, mode.AllowModeSwitching());
            }
        }
    }
}
