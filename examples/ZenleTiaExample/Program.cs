using System;
using System.Windows.Forms;
using NetworkLib;
using ZenleTia;
using ZenleTia.GraphicalControls;

namespace ZenleTiaExample
{
    /// <summary>
    /// Example host for ZenleTia's controls: a window with a connection strip; each connection
    /// puts a SYRITIA master on the strip's Com and loads four controls with it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            SYRITIAInitializer.InitializeNetworkLib();
            Form form = new Form();
            form.Text = "ZenleTia Example";
            form.Size = new System.Drawing.Size(1100, 800);
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            ConnectionToolStrip strip = new ConnectionToolStrip();
            strip.Dock = DockStyle.Top;
            form.Controls.Add(tabs);
            form.Controls.Add(strip);
            strip.Com.AddParser(typeof(RALDARENParser));
            strip.OnConnectionCreated += delegate(object sender, ConnectionCreatedEventArgs e)
            {
                SYRITIAMaster master = new SYRITIAMaster(strip.Com);
                e.Device = master;
                tabs.TabPages.Clear();
                AddPage(tabs, "Network Operations", new NetworkOperationsControl(), master);
                AddPage(tabs, "Network List", new DeviceGridControl(), master);
                AddPage(tabs, "Mac", new MacControl(), master);
                AddPage(tabs, "Multicast", new MulticastRequestBuilderControl(), master);
            };
            Application.Run(form);
        }

        static void AddPage(TabControl tabs, string title, DeviceGraphicControl control, GenericDevice device)
        {
            control.Dock = DockStyle.Fill;
            TabPage page = new TabPage(title);
            page.Controls.Add(control);
            // Loaded in its page, so the grid lays out its scroll bars there under Mono, and
            // before the page is shown, so the control's Load still shows the loaded values.
            control.loadDevice(device);
            tabs.TabPages.Add(page);
        }
    }
}
