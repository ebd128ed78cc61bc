using System;
using System.Collections.Generic;
using System.Threading;
using NetworkLib;
using Xunit;

namespace NetworkLibTests
{
    public class CommandEngineTests
    {
        class StepCommand : BaseProgressCommand
        {
            readonly bool Fail;
            readonly bool Loop;

            public StepCommand(string name, bool fail = false, bool loop = false)
            {
                description = name;
                Fail = fail;
                Loop = loop;
            }

            protected override void OnDo()
            {
                currentStep = "working";
                if (Fail) throw new InvalidOperationException("boom");
                while (Loop && !bAbort) Sleep(10, false);
                progress = 100;
            }
        }

        class Procedure : ComplexProcedureCommand
        {
            public readonly StepCommand Second = new StepCommand("second");
            public bool FirstOk = true;

            protected override void OnDo()
            {
                FirstOk = AddCommand(new StepCommand("first", fail: true));
                if (FirstOk) AddCommand(Second);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Run_OnPoolAndOnQueue_CompletesWithProgressAndStep(bool useThreadPool)
        {
            var command = new StepCommand("ok");
            var completed = new ManualResetEventSlim();
            var changed = new List<string>();
            command.PropertyChanged += (s, e) => { lock (changed) changed.Add(e.PropertyName); };
            command.OnCommandCompleted += (s, e) => completed.Set();

            CommandManager.Run(command, useThreadPool);

            Assert.True(completed.Wait(5000));
            Assert.Equal(ProgressCommandState.Done, command.state);
            Assert.Equal(100f, command.progress);
            Assert.Contains("progress", changed);
            Assert.Contains("currentStep", changed);
        }

        [Fact]
        public void Do_TurnsAnExceptionIntoAnError_AndAbortStopsARunningCommand()
        {
            var failing = new StepCommand("fail", fail: true);
            string error = null;
            bool completed = false;
            failing.OnCommandError += (s, e) => error = e.Message;
            failing.OnCommandCompleted += (s, e) => completed = true;
            failing.Do();
            Assert.Equal("boom", error);
            Assert.True(completed);
            Assert.True(failing.state.HasFlag(ProgressCommandState.Done | ProgressCommandState.Error));

            var looping = new StepCommand("loop", loop: true);
            CommandManager.Run(looping);
            Assert.True(SpinWait.SpinUntil(() => looping.isRunning, 5000));
            looping.Abort(this, "test");
            Assert.True(SpinWait.SpinUntil(() => looping.isDone, 5000));
            Assert.True(looping.state.HasFlag(ProgressCommandState.Aborted));
        }

        [Fact]
        public void ComplexProcedure_StopsAfterAVitalChildFails()
        {
            var procedure = new Procedure();
            procedure.Do();
            Assert.False(procedure.FirstOk);
            Assert.False(procedure.Second.isDone);
            Assert.True(procedure.state.HasFlag(ProgressCommandState.Error));
        }
    }
}
