using System;
using System.Windows.Forms;

namespace NetworkLib
{
    /// <summary>
    /// Lists the AppMessage reports with their time, type, comment and text. Reports come from any
    /// thread and are posted to the UI thread once the handle exists.
    /// </summary>
    public partial class AppMessageDisplay : UserControl
    {
        public AppMessageDisplay()
        {
            InitializeComponent();
            AppMessage.Reporter.OnMessage += Reporter_OnMessage;
        }

        void Reporter_OnMessage(object sender, AppMessageEventArgs e)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<AppMessageEventArgs>(Reporter_OnMessage), sender, e);
                return;
            }
            ListViewItem Item = new ListViewItem(new string[] { e.Time.ToString("HH:mm:ss.fff"), e.Type.ToString(), e.Comment ?? "", e.Message ?? "" });
            Item.Tag = e;
            lvMessages.Items.Add(Item);
            Item.EnsureVisible();
        }

        private void tlClear_Click(object sender, EventArgs e)
        {
            lvMessages.Items.Clear();
        }
    }
}
