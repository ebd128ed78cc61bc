using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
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

#pragma warning disable 612
        [Fact]
        public void SmartBindingListViewsFollowTheirSourceAndSortByItemProperty()
        {
            using (var root = new SmartBindingList<string>(new[] { "ccc", "a", "bb" }))
            using (var view = new SmartBindingList<string>(root))
            {
                root.Sort("Length", ListSortDirection.Ascending);
                Assert.Equal(new[] { "a", "bb", "ccc" }, root);

                // A batch removal resets the source, which refills every view from it.
                root.RemoveBatch(new[] { "a", "ccc" });
                Assert.Equal(new[] { "bb" }, root);
                Assert.Equal(new[] { "bb" }, view);

                // A deletion of an item a view does not hold leaves the view as it is.
                root.OriginalList.RaiseListChangedEvents = false;
                root.OriginalList.Add("x");
                root.OriginalList.RaiseListChangedEvents = true;
                root.OriginalList.Remove("x");
                Assert.Equal(new[] { "bb" }, view);

                // A disposed view no longer follows the source.
                view.Dispose();
                root.Add("dddd");
                Assert.Equal(new[] { "bb", "dddd" }, root);
                Assert.Equal(new[] { "bb" }, view);
            }
        }
#pragma warning restore 612

        [Fact]
        public void DisposedControlsReleaseTheirRegistersAndSettings()
        {
            var register = new SavableObject();
            var control = new DeviceGraphicControlHack();
            control.SubscribeToRegister(null, register, GSubParams.SubscribeDataFetch | GSubParams.SubscribePropertyChanged);
            control.Dispose();
            Assert.Null(typeof(SavableObject).GetField("OnDataFetched", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(register));
            Assert.Null(typeof(SavableObject).GetField("PropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(register));

            // A grid with no Name has no settings file; disposing it still disposes it.
            var grid = new RegisterGridView();
            grid.Dispose();
            Assert.True(grid.IsDisposed);
        }
    }
}
