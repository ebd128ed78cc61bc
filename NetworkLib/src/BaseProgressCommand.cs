using System;
using System.ComponentModel;
using System.Diagnostics;

namespace NetworkLib
{
    [Flags]
    public enum ProgressCommandState
    {
        None = 0,
        Running = 1 << 0,
        Done = 1 << 1,
        Aborted = 1 << 2,
        Error = 1 << 3,
        Warning = 1 << 4
    }

    public enum CommandEvent
    {
        Started,
        Completed,
        Aborted,
        Error,
        ErrorOccurred = Error,
        Warning
    }

    [Flags]
    public enum RunParams
    {
        None = 0,
        DontDisplayCommand = 1 << 0,
        UseCommandQueue = 1 << 1
    }

    /// <summary>
    /// How a list command ends: after the given list, at the first end marker (all 0xFF), or
    /// restarting from the beginning until it is aborted.
    /// </summary>
    public enum EndsOn
    {
        Nothing,
        NoMoreElements,
        CollectionEnd = NoMoreElements,
        ExplicitStop,
        EndElementFound,
        SequenceEnd = EndElementFound,
        Abort,
        EndLess = Abort
    }

    /// <summary>
    /// A unit of work with a description, a current step and a progress, run synchronously by Do
    /// on whatever thread calls it. Errors are recorded without stopping the command; an abort
    /// sets bAbort, which OnDo is expected to check.
    /// </summary>
    public abstract class BaseProgressCommand : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<CommandEventArgs> OnCommandEvent;
        public event EventHandler<CommandEventArgs> OnCommandCompleted;
        public event EventHandler<CommandEventArgs> OnCommandError;
        public event EventHandler<CommandEventArgs> OnCommandWarning;

        private string _description = "";
        private string _currentStep = "";
        private float _progress;
        private ProgressCommandState _state = ProgressCommandState.None;

        protected BaseProgressCommand()
        {
            AbortState = new AbortContext();
            AbortState.OnAbort += AbortState_OnAbort;
        }

        public string description
        {
            get { return _description; }
            protected set { _description = value; RaisePropertyChanged("description"); }
        }

        public string currentStep
        {
            get { return _currentStep; }
            protected set { _currentStep = value; RaisePropertyChanged("currentStep"); }
        }

        public float progress
        {
            get { return _progress; }
            protected set { _progress = value; RaisePropertyChanged("progress"); }
        }

        public ProgressCommandState state
        {
            get { return _state; }
            private set { _state = value; RaisePropertyChanged("state"); }
        }

        public bool isDone { get { return state.HasFlag(ProgressCommandState.Done); } }
        public bool isRunning { get { return state.HasFlag(ProgressCommandState.Running); } }
        public object Tag { get; set; }
        public AbortContext AbortState { get; private set; }
        public bool bAbort { get { return AbortState.bAbort; } }

        protected abstract void OnDo();

        /// <summary>
        /// Runs OnDo to completion on the calling thread, unless the command was aborted before it
        /// started. An exception from OnDo is reported as a command error. The state is final when
        /// Do returns, and OnCommandCompleted fires on every finish, error or abort included.
        /// </summary>
        public void Do()
        {
            if (!bAbort)
            {
                state |= ProgressCommandState.Running;
                Raise(OnCommandEvent, new CommandEventArgs(CommandEvent.Started, description));
                try
                {
                    OnDo();
                }
                catch (Exception ex)
                {
                    RaiseCommandError(ex);
                }
            }
            state = (state & ~ProgressCommandState.Running) | ProgressCommandState.Done;
            var e = new CommandEventArgs(CommandEvent.Completed, description);
            Raise(OnCommandEvent, e);
            Raise(OnCommandCompleted, e);
        }

        public virtual void Abort(object Aborter, string reason)
        {
            AbortState.Abort(Aborter, reason);
        }

        /// <summary>
        /// Aborts reach the command through its AbortContext, also from the communication pattern
        /// when the link drops.
        /// </summary>
        void AbortState_OnAbort(object sender, EventArgs e)
        {
            state |= ProgressCommandState.Aborted;
            Raise(OnCommandEvent, new CommandEventArgs(CommandEvent.Aborted, AbortState.Reason));
        }

        protected void RaiseCommandError(CommandEventArgs e)
        {
            state |= ProgressCommandState.Error;
            Raise(OnCommandError, e);
            Raise(OnCommandEvent, e);
        }

        protected void RaiseCommandError(Exception ex)
        {
            RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
        }

        protected void RaiseCommandWarning(string message)
        {
            state |= ProgressCommandState.Warning;
            var e = new CommandEventArgs(CommandEvent.Warning, message);
            Raise(OnCommandWarning, e);
            Raise(OnCommandEvent, e);
        }

        /// <summary>
        /// Waits about the given time, waking early on abort. With reportProgress the elapsed share
        /// of the wait is shown as progress.
        /// </summary>
        protected void Sleep(int milliseconds, bool reportProgress)
        {
            var watch = Stopwatch.StartNew();
            while (!bAbort && watch.ElapsedMilliseconds < milliseconds)
            {
                System.Threading.Thread.Sleep((int)Math.Min(10, milliseconds - watch.ElapsedMilliseconds));
                if (reportProgress)
                    progress = Math.Min(100f, watch.ElapsedMilliseconds * 100f / milliseconds);
            }
        }

        protected void RaisePropertyChanged(string PropertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(PropertyName));
        }

        void Raise(EventHandler<CommandEventArgs> handler, CommandEventArgs e)
        {
            if (handler != null)
                handler(this, e);
        }

        public virtual void Dispose()
        {
            PropertyChanged = null;
            OnCommandEvent = null;
            OnCommandCompleted = null;
            OnCommandError = null;
            OnCommandWarning = null;
            Tag = null;
        }
    }
}
