using System.Diagnostics;

namespace NetworkLib
{
    /// <summary>
    /// Waits for the desired Amount.
    /// </summary>
    public class WaitCommand : BaseProgressCommand
    {
        /// <summary>
        /// Milliseconds.
        /// </summary>
        private int WaitTime;
        private Stopwatch S = new Stopwatch();

        /// <summary>
        /// Initialize a Wait Command.
        /// </summary>
        /// <param name="waitTime">Time in ms to wait</param>
        public WaitCommand(int waitTime)
        {
            WaitTime = waitTime;
            this.description = "Waiting: " + WaitTime.ToString() + " ms";
        }

        protected override void OnDo()
        {
            // The second argument is passed through to the base Sleep; progress is set to 100 only
            // after it returns.
            Sleep(WaitTime, true);
            progress = 100;
        }
    }
}
