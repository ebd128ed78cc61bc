using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NetworkLib
{
    /// <summary>
    /// Lists CommandManager.Command.Commands with description, current step, progress and state,
    /// and lets the user abort, remove or clear them. The commands change on worker threads, so
    /// the rows are refreshed from the UI thread by a timer instead of by binding.
    /// </summary>
    public partial class CommandManagerGUI : UserControl
    {
        public CommandManagerGUI()
        {
            InitializeComponent();
            if (!DesignMode && System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                // Touching the manager here, after the control exists, lets it capture the UI
                // thread's context when this is the first use.
                Manager = CommandManager.Command;
                tmRefresh.Start();
            }
        }

        private CommandManager Manager;

        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            BaseProgressCommand[] Commands;
            lock (Manager.Commands)
            {
                Commands = Manager.Commands.ToArray();
            }
            for (int i = 0; i < Commands.Length; i++)
            {
                if (i == dgvCommands.Rows.Count) dgvCommands.Rows.Add();
                DataGridViewRow Row = dgvCommands.Rows[i];
                Row.Tag = Commands[i];
                Row.SetValues(Commands[i].description, Commands[i].currentStep, Commands[i].progress.ToString("0") + "%", Commands[i].state.ToString());
            }
            while (dgvCommands.Rows.Count > Commands.Length)
                dgvCommands.Rows.RemoveAt(dgvCommands.Rows.Count - 1);
        }

        private List<BaseProgressCommand> SelectedCommands()
        {
            return dgvCommands.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Tag as BaseProgressCommand).Where(c => c != null).ToList();
        }

        private void tlAbort_Click(object sender, EventArgs e)
        {
            foreach (BaseProgressCommand c in SelectedCommands())
                c.Abort(this, "Aborted by User");
        }

        private void tlAbortAll_Click(object sender, EventArgs e)
        {
            Manager.AbortCommands();
        }

        private void tlRemove_Click(object sender, EventArgs e)
        {
            foreach (BaseProgressCommand c in SelectedCommands())
                Manager.removeCommand(c);
        }

        private void tlClearCompleted_Click(object sender, EventArgs e)
        {
            Manager.ClearCompletedCommands();
        }
    }
}
