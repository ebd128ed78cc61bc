using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace NetworkLib.GUIHelp
{
    /// <summary>
    /// A tree of nodes on the left and, on the right, the control held in the selected node's
    /// Tag, docked as PreferedSubControlDock. Every page is placed when the nodes are loaded, so
    /// each gets its handle with the browser; only the selected one is visible.
    /// </summary>
    public partial class RegisterBrowserControl : UserControl, IDeviceGraphicControl
    {
        private Control CurrentPage;

        public RegisterBrowserControl()
        {
            InitializeComponent();
            PreferedSubControlDock = DockStyle.Fill;
            ilIcons.Images.Add(Properties.Resources.GreennX);
        }

        [Category("Custom")]
        public DockStyle PreferedSubControlDock { get; set; }

        [Category("Custom")]
        public bool UseIconList
        {
            get { return tvNodes.ImageList != null; }
            set { tvNodes.ImageList = value ? ilIcons : null; }
        }

        public void LoadNodes(List<TreeNode> nodes)
        {
            tvNodes.Nodes.AddRange(nodes.ToArray());
            foreach (TreeNode Node in nodes)
                AddPages(Node);
        }

        private void AddPages(TreeNode Node)
        {
            Control Page = Node.Tag as Control;
            if (Page != null)
            {
                Page.Dock = PreferedSubControlDock;
                Page.Visible = false;
                pnContent.Controls.Add(Page);
            }
            foreach (TreeNode Child in Node.Nodes)
                AddPages(Child);
        }

        public void SelectNode(int index)
        {
            tvNodes.SelectedNode = tvNodes.Nodes[index];
            // Selecting a node before the tree has a handle raises no AfterSelect, so the page
            // is shown here as well.
            ShowPage(tvNodes.SelectedNode);
        }

        private void tvNodes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowPage(e.Node);
        }

        private void ShowPage(TreeNode Node)
        {
            Control Page = Node == null ? null : Node.Tag as Control;
            if (Page == null || Page == CurrentPage) return;
            if (CurrentPage != null) SetPageVisible(CurrentPage, false);
            CurrentPage = Page;
            SetPageVisible(CurrentPage, true);
        }

        private void SetPageVisible(Control Page, bool Visible)
        {
            Page.Visible = Visible;
            if (Page is DeviceGraphicControl) ((DeviceGraphicControl)Page).OnControlVisibleChanged(Visible);
            else if (Page is VisitorControl) ((VisitorControl)Page).OnControlVisibleChanged(Visible);
        }

        public GenericDevice ControlDevice { get; private set; }

        /// <summary>
        /// Hands the device to every page that takes one.
        /// </summary>
        public bool loadDevice(GenericDevice R)
        {
            ControlDevice = R;
            DeviceControlLoader.Load(pnContent, R);
            return true;
        }
    }
}
