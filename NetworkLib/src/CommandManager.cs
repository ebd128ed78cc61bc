/*
 * Runs progress commands away from the calling thread while keeping a bindable list of them for
 * display. Callers go through the static Run, RunQueue and RunCommandQ helpers on the singleton.
 * Each command is posted to the Commands list through the synchronization context captured at
 * construction, then executed on a thread-pool work item or by the CommandRunner thread draining a
 * locked FIFO queue. List additions, removals and purges of finished commands all happen inside
 * those posted callbacks. AbortContext records a single abort request and raises OnAbort for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

namespace NetworkLib
{
    /// <summary>
    /// Carries the CommandEvent and an optional text; cmd_OnCommandError forwards only Message to
    /// the reporter.
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        public CommandEvent Event { get; private set; }
        public string Message { get; private set; }

        public CommandEventArgs(CommandEvent e, string message = null )
        {
            Event = e;
            Message = message;
        }
    }


    public class AbortContext
    {
        public event EventHandler OnAbort;

        public bool bAbort { get; private set; }
        public string Reason { get; private set; }
        public object Aborter { get; private set; }

        public AbortContext()
        {
            bAbort = false;
        }

        /// <summary>
        /// Only the first call records aborter and reason and raises OnAbort, returning true; later
        /// calls return false and leave the first reason in place. bAbort is set before the event
        /// fires, so handlers already see the aborted state.
        /// </summary>
        public bool Abort( object aborter, string reason)
        {
            if (!bAbort)
            {
                Aborter = aborter;
                Reason = reason;
                bAbort = true;
                if (OnAbort != null)
                {
                    OnAbort( this, EventArgs.Empty );
                }
                return true;
            }
            return false;
        }
    }


    /// <summary>
    /// Wraps collection-change details so they can travel through an EventHandler-style event.
    /// </summary>
    public class SubCommandsChangedEventArgs : System.EventArgs
    {
        public System.Collections.Specialized.NotifyCollectionChangedEventArgs e { get; private set; }

        public SubCommandsChangedEventArgs( System.Collections.Specialized.NotifyCollectionChangedEventArgs E )
        {
            e = E;
        }
    }


    //*************************************************************************************

    public class CommandManager
    {
        /// <summary>
        /// Read when a command is added to the list, so only commands added while this is true get
        /// the error handler attached.
        /// </summary>
        public static bool ReportErrors = false;

        /// <summary>
        /// Created at type initialisation, so the constructor captures the synchronization context
        /// of whichever thread first touches CommandManager.
        /// </summary>
        private static CommandManager _CommandManager = new CommandManager();
        public static CommandManager Command
        {
            get { return _CommandManager; }
        }

        public BindingList<BaseProgressCommand> Commands { get; private set; }

        private Thread CommandRunner;
        /// <summary>
        /// Purge threshold: adding the 401st entry removes finished commands, but unfinished ones
        /// stay, so the list can remain above this count.
        /// </summary>
        public static ushort MaxCommands = 400;

        /// <summary>
        /// Staging list that callers fill; RunCommandQ submits its contents as one batch and
        /// empties it.
        /// </summary>
        public static readonly BindingList<BaseProgressCommand> CommandQ = new BindingList<BaseProgressCommand>();

        /// <summary>
        /// Drained by CommandRunner; Enqueue and Dequeue are both done under ThreadCommandsLock.
        /// </summary>
        private Queue<BaseProgressCommand> CommandQueue;
        /// <summary>
        /// Static loop condition for the runner thread; setting it false ends the loop after the
        /// current pass.
        /// </summary>
        public static bool CommandThreadBool = true;
        object ThreadCommandsLock = new object();
        private System.Threading.SynchronizationContext SynContext;
        

        public CommandManager()
        {
            SynContext = AsyncOperationManager.SynchronizationContext;

            Commands = new BindingList<BaseProgressCommand>();

            // On Windows-family platforms with a major version above 5 the pool gets 40 to 50
            // worker and 30 to 40 completion threads; older versions get 20 to 30 workers and one
            // completion thread; other platforms keep the defaults.
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32S:
                case PlatformID.Win32Windows:
                case PlatformID.Win32NT:
                case PlatformID.WinCE:
                case PlatformID.Xbox:
                    if (Environment.OSVersion.Version.Major > 5)
                    {
                        System.Threading.ThreadPool.SetMaxThreads(50, 40);
                        System.Threading.ThreadPool.SetMinThreads(40, 30);
                    }
                    else
                    {  // 5.1
                        System.Threading.ThreadPool.SetMaxThreads(30, 1);
                        System.Threading.ThreadPool.SetMinThreads(20, 1);
                    }
                    break;
                case PlatformID.MacOSX:
                    break;
            }

            CommandQueue = new Queue<BaseProgressCommand>();
            CommandRunner = new Thread(ExecuteCommands);
            // Background, so this thread does not keep the process alive on exit.
            CommandRunner.IsBackground = true;
            CommandRunner.Name = "CommandRunner";
            CommandRunner.Start();
        }

        /// <summary>
        /// Runs on the caller's thread rather than through SynContext, and only signals abort;
        /// commands stay in the list.
        /// </summary>
        public void AbortCommands()
        {
            for ( int i = 0; i < Commands.Count; i++)
            {
                Commands[i].Abort(this, "All Commands Aborted by System" );
            }
        }

        private void AddCommandToList( BaseProgressCommand c )
        {
            // Post is asynchronous, so a command may already be executing before it shows up in
            // Commands.
            SynContext.Post(new System.Threading.SendOrPostCallback(SynchronizedAddCommandToList), c);
        }

        private void SynchronizedAddCommandToList(object Command)
        {
            try
            {
                this.Commands.Add(Command as BaseProgressCommand);
                if (ReportErrors)
                {
                    ( Command as BaseProgressCommand ).OnCommandError += new EventHandler<CommandEventArgs>(cmd_OnCommandError);
                }
                // For example, with MaxCommands at 400, the add that brings Count to 401 triggers
                // a purge of every finished command.
                if ( Commands.Count > MaxCommands )
                {
                    SynchronizedClearCompletedCommands( null );
                }
            }
            catch (Exception ex)
            {
                // A failed add is only reported; the command's execution is scheduled separately
                // and still goes ahead.
                AppMessage.Reporter.Report(ex, "CommandMannagerError", MessageType.InternalError);
            }
        }  


        void cmd_OnCommandError(object sender, CommandEventArgs e)
        {
            AppMessage.Reporter.Report(e.Message, "Command Error", MessageType.InternalError);
        }


        public static void RunQueue(List<BaseProgressCommand> Items)
        {
            Command.AddQueuedCommands(Items);
        }

        public static void RunCommandQ()
        {
            // ToList takes a snapshot first, so clearing CommandQ afterwards does not empty the
            // batch being run.
            RunQueue(CommandQ.ToList());
            CommandQ.Clear();
        }

        public void AddQueuedCommands(List<BaseProgressCommand> Items)
        {
         
            // An empty list adds nothing and queues no work item.
            if (Items.Count > 0)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    AddCommandToList( Items[i] );
                }
                // The whole batch goes to one pool thread, which runs the commands one after
                // another in list order; a copy is passed so later changes to the caller's list do
                // not affect it.
                System.Threading.ThreadPool.QueueUserWorkItem( QueuedCommandExecutor,
                    new List<BaseProgressCommand>(Items));
            }
        }

        private void QueuedCommandExecutor( object Batch )
        {
            List<BaseProgressCommand> items = Batch as List<BaseProgressCommand>;
            // Invariant culture keeps number and date formatting inside commands independent of
            // the user's locale.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Do();
            }
        }

        public static void Run( BaseProgressCommand c, RunParams P )
        {
            Command.AddWorkerCommand(c, P);
        }

        public static void Run(BaseProgressCommand c, bool UseThreadPool = true )
        {
            Command.AddWorkerCommand( c, UseThreadPool);
        }

        /// <summary>
        /// True sends the command to the thread pool; false sends it to the single CommandRunner
        /// queue. Either way it is listed.
        /// </summary>
        public void AddWorkerCommand(BaseProgressCommand c, bool UseThreadPool = true)
        {
            AddCommandToList( c );
            if (UseThreadPool)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(ThreadPoolExecutor, c);
            }
            else
            {
                lock (ThreadCommandsLock)
                {
                    CommandQueue.Enqueue(c);
                }
            }
        }

        /// <summary>
        /// DontDisplayCommand keeps the command out of Commands (so it is never purged or disposed
        /// by this class), and UseCommandQueue selects the runner queue over the pool.
        /// </summary>
        public void AddWorkerCommand(BaseProgressCommand c, RunParams P)
        {
            if (!P.HasFlag(RunParams.DontDisplayCommand))
            {
                AddCommandToList(c);
            }
            if (!P.HasFlag(RunParams.UseCommandQueue))
            {
                System.Threading.ThreadPool.QueueUserWorkItem(ThreadPoolExecutor, c);
            }
            else
            {
                lock (ThreadCommandsLock)
                {
                    CommandQueue.Enqueue(c);
                }
            }
        }

        private void ThreadPoolExecutor( object Command )
        {
            // Only CurrentCulture is set here; the UI culture of the pool thread is left as it
            // was.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            BaseProgressCommand c = Command as BaseProgressCommand;
            c.Do();
        }

        private void CommandWorker( BaseProgressCommand c )
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            c.Do();
        }


        private void ExecuteCommands()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            BaseProgressCommand c;
            // Polls every 10 ms and runs queued commands one at a time in FIFO order, so a long
            // command delays every command queued behind it.
            while (CommandThreadBool)
            {
                System.Threading.Thread.Sleep(10);
                while (CommandQueue.Count > 0)
                {
                    lock(ThreadCommandsLock)
                    {
                        c = CommandQueue.Dequeue();
                    }
                    c.Do();
                }
            }
        }


        /// <summary>
        /// Removal is posted, so the command is aborted, removed and disposed later on the captured
        /// context, not during this call.
        /// </summary>
        public void removeCommand(BaseProgressCommand c)
        {
            SynContext.Post(new System.Threading.SendOrPostCallback(SynchronizedRemoveCommand), c);
        }

        private void SynchronizedRemoveCommand(object Command)
        {
            BaseProgressCommand cmd = Command as BaseProgressCommand;
            if (cmd != null)
            {
                // Abort comes before Dispose so a still-running command can observe the abort
                // request.
                cmd.Abort(this, "Command Removed From CommandManager");
                lock (Commands)
                {
                    Commands.Remove(cmd);
                    cmd.Dispose();
                }
            }
        }

        public void ClearCompletedCommands()
        {
            SynContext.Post(new System.Threading.SendOrPostCallback(SynchronizedClearCompletedCommands), null);
        }

        private void SynchronizedClearCompletedCommands(object State)
        {
            // Walks backwards so RemoveAt does not shift the indices still to be visited; each
            // removed command is disposed.
            for (int i = Commands.Count - 1; i >= 0; i--)
            {
                if (Commands[i].isDone)
                {
                    BaseProgressCommand c = Commands[i];
                    Commands.RemoveAt(i);
                    c.Dispose();
                }
            }
        }
    }
}
