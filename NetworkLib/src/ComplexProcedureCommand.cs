using System.Collections.Generic;
using System.ComponentModel;

namespace NetworkLib
{
    /// <summary>
    /// Base for commands that run child commands one after another inside their own OnDo, each
    /// child starting as soon as it is added through AddCommand.
    /// </summary>
    public abstract class ComplexProcedureCommand : BaseProgressCommand
    {
        public enum CParams
        {
            None = 0,
            /// <summary>
            /// Flags combine bitwise; AddCommand tests each with HasFlag, so any mix is allowed.
            /// </summary>
            Vital = 1 << 0, // Important to the procedure, Stop the whole procedure on failure
            UnAbortable = 1 << 1, // Cannot be aborted
            HiJackProgress = 1 << 2,
            HiJackCurrentStep = 1 << 3,
            RelayWarnings = 1 << 4
        }

        protected static object ComplexProcedureLock = new object();
        private List<BaseProgressCommand> Commands = new List<BaseProgressCommand>();
        protected bool PassthroughCurrentStep = false;
        private bool _Abortable = true;
        protected bool RelayWarnings = true;

        /// <summary>
        /// Add A Command to thsi Complex Procedure
        /// </summary>
        /// <param name="cmd">The Command to add and Initialize</param>
        /// <param name="P">The Parameters for the complex procedure</param>
        /// <returns>True of normal operation expected</returns>
        protected bool AddCommand(BaseProgressCommand cmd, CParams P = CParams.Vital)
        {
            // Default is Vital only, so a child that fails stops the procedure unless the caller
            // passes other flags.
            bool bUnabortable = P.HasFlag(CParams.UnAbortable);
            bool bVital = P.HasFlag(CParams.Vital);
            bool bRelaywarnings = P.HasFlag(CParams.RelayWarnings);
            bool bRelaySteps = P.HasFlag(CParams.HiJackCurrentStep);
            bool bHiJackProgress = P.HasFlag(CParams.HiJackProgress);

            if (cmd != null)
            {
                // Once an abort is requested only UnAbortable children are still started; others
                // are skipped and reported as false.
                if (!bAbort || bUnabortable)
                {
                    // Set from the most recently added child only, so adding an abortable child
                    // after an unabortable one makes the whole procedure abortable again.
                    _Abortable = !bUnabortable;
                    Commands.Add(cmd);

                    if (bVital) // Vital Commands stop complex procedures if they failed
                    {
                        cmd.OnCommandEvent += cmd_OnCommandEvent;
                    }

                    // The class-wide RelayWarnings field is true by default, so warnings are
                    // forwarded even without the RelayWarnings flag.
                    if (RelayWarnings || bRelaywarnings)
                    {
                        cmd.OnCommandWarning += cmd_OnCommandWarning;
                    }

                    if (PassthroughCurrentStep || bRelaySteps) // Passthrough Current step to Current Complex Task
                    {
                        cmd.PropertyChanged += cmd_CurrentStepChanged;
                    }

                    if (bHiJackProgress)
                    {
                        cmd.PropertyChanged += cmd_ProgressChanged;
                    }

                    // Do runs the child to completion here, so its state below is final.
                    cmd.Do();

                    // True only when the child finished without being aborted or failing; the
                    // caller decides whether to go on.
                    if (cmd.state.HasFlag(ProgressCommandState.Done) &&
                        !cmd.state.HasFlag(ProgressCommandState.Aborted) &&
                        !cmd.state.HasFlag(ProgressCommandState.Error))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Older bool form; maps to Vital and UnAbortable and never sets the relay or hijack flags.
        /// </summary>
        protected bool AddCommand(BaseProgressCommand cmd, bool Vital, bool abortable = true)
        {
            CParams P = CParams.None;

            if (Vital)
            {
                P |= CParams.Vital;
            }
            if (!abortable)
            {
                P |= CParams.UnAbortable;
            }

            return AddCommand(cmd, P);
        }

        /// <summary>
        /// Copies the child's step text onto this procedure; the property name must match the
        /// string raised by the base class.
        /// </summary>
        private void cmd_CurrentStepChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "currentStep")
            {
                var cmd = sender as BaseProgressCommand;
                this.currentStep = cmd.currentStep;
            }
        }

        private void cmd_ProgressChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "progress")
            {
                var cmd = sender as BaseProgressCommand;
                this.progress = cmd.progress;
            }
        }

        void cmd_OnCommandWarning(object sender, CommandEventArgs e)
        {
            RaiseCommandWarning(e.Message);
        }

        /// <summary>
        /// Only subscribed for Vital children, so a non-vital child's abort or error never reaches
        /// the parent.
        /// </summary>
        void cmd_OnCommandEvent(object sender, CommandEventArgs e)
        {
            // Forward Vital Command abortions and failures to the parent
            if (e.Event == CommandEvent.Aborted)
            {
                // An aborted vital child is reported as an error on the parent, not as an abort.
                RaiseCommandError(e);
                return;
            }

            if (e.Event == CommandEvent.Error)
            {
                // a command in the procedures listed as VITAL has been abort or resulted in an error
                // shut down the current operation
                RaiseCommandError(e);
            }
        }

        /// <summary>
        /// Children added here are owned by the procedure and disposed with it.
        /// </summary>
        public override void Dispose()
        {
            for (int i = 0; i < Commands.Count; i++)
            {
                Commands[i].Dispose();
            }

            Commands.Clear();

            base.Dispose();
        }

        /// <summary>
        /// When the last added child was unabortable the children are left running, but this
        /// procedure is still marked aborted by the base call.
        /// </summary>
        public override void Abort(object Aborter, string reason)
        {
            if (_Abortable) // skip this step if we cant abort this procedure
            {
                // abort in the reverse order of Do
                for (int i = Commands.Count - 1; i >= 0; i--) 
                {
                    Commands[i].Abort(Aborter, reason);
                }
            }
            base.Abort(Aborter, reason);
        }
    }
}
