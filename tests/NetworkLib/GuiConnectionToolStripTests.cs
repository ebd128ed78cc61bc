using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace NetworkLib.Tests
{
    [Collection("Gui")]
    public class GuiConnectionToolStripTests
    {
        static ToolStripComboBox Box(ConnectionToolStrip strip, string name)
        {
            return (ToolStripComboBox)strip.Controls.OfType<ToolStrip>().Single().Items[name];
        }

        [Fact]
        public void TcpConnectDisconnectAndBadEntry()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string entry = "gui_127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                using (var form = new Form())
                {
                    var strip = new ConnectionToolStrip();
                    form.Controls.Add(strip);
                    form.Show();
                    bool created = false;
                    strip.OnConnectionCreated += (s, e) => created = true;
                    Box(strip, "cmbConnectionChoice").SelectedIndex = (int)ConnectionChoice.TCP;
                    var param = Box(strip, "cmbParam1");

                    // Connect is what the button calls; its error text is what the button would show.
                    param.Text = "gui_127.0.0.1";
                    Assert.Equal("Connection String", Assert.Throws<Exception>(() => strip.Connect()).Message);
                    Assert.False(created);

                    param.Text = entry;
                    strip.Connect();
                    var tcp = Assert.IsType<TCPConnection>(strip.Com.Connection);
                    Assert.True(tcp.isConnected);
                    Assert.Equal("127.0.0.1", tcp.HostName);
                    Assert.True(created);
                    Assert.False(param.Enabled);

                    strip.Disconect();
                    Assert.True(GuiPump.Until(() => param.Enabled));
                    Assert.False(tcp.isConnected);
                    form.Close();
                }
                using (var form = new Form())
                {
                    var strip = new ConnectionToolStrip();
                    form.Controls.Add(strip);
                    Assert.Contains(entry, Box(strip, "cmbParam1").Items.Cast<object>().Select(o => o.ToString()));
                    form.Close();
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void UnreadableConnectionsFileIsClosedForTheSave()
        {
            string path = Path.Combine(Directory.GetParent(Directory.GetParent(Application.UserAppDataPath).ToString()).ToString(), "Connections.xml");
            string saved = File.Exists(path) ? File.ReadAllText(path) : null;
            File.WriteAllText(path, "not xml");
            // The load error is shown in a modal box; a timer closes it from inside its loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Error loading Connections Configs").ToList())
                    box.Close();
            };
            timer.Start();
            try
            {
                using (var strip = new ConnectionToolStrip())
                {
                    // The file can be rewritten, as SaveXMLFiles does when the form closes.
                    using (new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read)) { }
                }
            }
            finally
            {
                timer.Dispose();
                if (saved != null) File.WriteAllText(path, saved); else File.Delete(path);
            }
        }
    }
}
