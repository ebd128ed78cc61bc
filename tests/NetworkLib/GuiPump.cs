using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NetworkLib.Tests
{
    // The NetworkLib GUI tests share one collection, so their forms never run on two threads at once.
    [CollectionDefinition("Gui", DisableParallelization = true)]
    public class GuiCollection { }

    static class GuiPump
    {
        /// Pumps the UI messages until the condition holds or the time runs out.
        public static bool Until(Func<bool> condition, int timeoutMs = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
