using System.Collections.Generic;
using System.Windows.Forms;
using NetworkLib.GUIHelp;
using Xunit;

namespace NetworkLib.Tests
{
    [Collection("Gui")]
    public class GuiRegisterBrowserTests
    {
        [Fact]
        public void NodesShowTheirPagesAndPagesGetTheDevice()
        {
            using (var form = new Form())
            {
                var browser = new RegisterBrowserControl { Dock = DockStyle.Fill, PreferedSubControlDock = DockStyle.Fill };
                form.Controls.Add(browser);
                form.Show();
                var device = new GenericDevice(true, 7);
                browser.loadDevice(device);

                var first = new RegisterGridGlue();
                var second = new RegisterGridGlue();
                var nodes = new List<TreeNode> { new TreeNode("First") { Tag = first }, new TreeNode("Second") { Tag = second } };
                browser.LoadNodes(nodes);
                browser.SelectNode(0);
                Application.DoEvents();
                Assert.True(first.Visible);
                Assert.False(second.Visible);
                Assert.Equal(DockStyle.Fill, second.Dock);

                browser.SelectNode(1);
                Application.DoEvents();
                Assert.False(first.Visible);
                Assert.True(second.Visible);

                browser.loadDevice(device);
                Assert.Same(device, first.ControlDevice);
                Assert.Same(device, second.ControlDevice);
            }
        }
    }
}
