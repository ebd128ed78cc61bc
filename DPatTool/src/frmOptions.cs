using System;
using System.Windows.Forms;

namespace DPatTool
{
    /// <summary>
    /// Edits the retries and the request timeout (ms) that the Com uses. OK stores and saves them;
    /// Cancel leaves the settings as they were.
    /// </summary>
    public partial class frmOptions : Form
    {
        public frmOptions()
        {
            InitializeComponent();
            udRetries.Value = Properties.Settings.Default.ComRetries;
            udTimeout.Value = Properties.Settings.Default.ComTimeout;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.ComRetries = (int)udRetries.Value;
            Properties.Settings.Default.ComTimeout = (int)udTimeout.Value;
            Properties.Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
