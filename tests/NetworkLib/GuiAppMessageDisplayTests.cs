using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NetworkLib.Tests
{
    [Collection("Gui")]
    public class GuiAppMessageDisplayTests
    {
        [Fact]
        public void ReportFromWorkerThreadIsListed()
        {
            using (var form = new Form())
            {
                var display = new AppMessageDisplay { Dock = DockStyle.Fill };
                form.Controls.Add(display);
                form.Show();
                var list = display.Controls.OfType<ListView>().Single();

                var worker = new Thread(() => AppMessage.Reporter.Report("worker report", "GuiTest", MessageType.Error));
                worker.Start();
                worker.Join();

                Assert.True(GuiPump.Until(() => list.Items.Cast<ListViewItem>().Any(i => i.SubItems[3].Text == "worker report")));
                var item = list.Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == "worker report");
                Assert.Equal("Error", item.SubItems[1].Text);
                Assert.Equal("GuiTest", item.SubItems[2].Text);
            }
        }
    }
}
