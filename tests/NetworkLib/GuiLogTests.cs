using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace NetworkLib.Tests
{
    [Collection("Gui")]
    public class GuiLogTests
    {
        [Fact]
        public void FrameAndReplyAreLoggedInWindowAndFile()
        {
            byte[] frame = { 0x01, 0x06, 0x00, 0x01, 0x00, 0x03, 0x98, 0x0B };
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The peer echoes whatever it gets, which is a valid Modbus reply to a write.
            var echo = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var buffer = new byte[64];
                    int n = client.GetStream().Read(buffer, 0, buffer.Length);
                    client.GetStream().Write(buffer, 0, n);
                    Task.Delay(3000).Wait();
                }
            });
            string folder = Path.Combine(Path.GetTempPath(), "GuiLogTests" + System.Guid.NewGuid().ToString("N"));
            try
            {
                using (var form = new Form())
                using (var logger = new TextLogger { FolderName = folder })
                {
                    var strip = new ConnectionToolStrip { Dock = DockStyle.Top };
                    var window = new LogWindow { Dock = DockStyle.Fill };
                    form.Controls.Add(window);
                    form.Controls.Add(strip);
                    strip.LogWindow = window;
                    strip.TextFileLogger = logger;
                    form.Show();
                    var items = strip.Controls.OfType<ToolStrip>().Single().Items;
                    ((ToolStripComboBox)items["cmbConnectionChoice"]).SelectedIndex = (int)ConnectionChoice.TCP;
                    items["cmbParam1"].Text = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
                    strip.Connect();
                    strip.Com.AddParser(typeof(ModBusParser));

                    var request = new RequestParameters(frame, new AbortContext(), false) { Retries = 0, Timeout = 3000 };
                    var reply = Task.Run(() => strip.Com.MakeRequest(request));
                    var text = window.Controls.OfType<RichTextBox>().Single();
                    Assert.True(GuiPump.Until(() => reply.IsCompleted && text.Text.Contains("RX: 01 06 00 01 00 03 98 0B")));
                    Assert.Contains("TX: 01 06 00 01 00 03 98 0B", text.Text);
                    text.Select(text.Text.IndexOf("TX: 01"), 2);
                    Assert.Equal(window.TXColor.ToArgb(), text.SelectionColor.ToArgb());
                    text.Select(text.Text.IndexOf("RX: 01"), 2);
                    Assert.Equal(window.RXColor.ToArgb(), text.SelectionColor.ToArgb());

                    string log = File.ReadAllText(Directory.GetFiles(folder).Single());
                    Assert.Contains("\tTX\t01 06 00 01 00 03 98 0B", log);
                    Assert.Contains("\tRX\t01 06 00 01 00 03 98 0B", log);
                    form.Close();
                }
            }
            finally
            {
                listener.Stop();
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
