using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace DPatTool
{
    static class Program
    {
        /// <summary>
        /// STA, because the save dialogs and the clipboard need it. The culture is set here
        /// because frmMain's field initialisers build controls before its constructor body runs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            Application.Run(new frmMain());
        }
    }
}
