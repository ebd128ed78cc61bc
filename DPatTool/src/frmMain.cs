/*
 * Builds the main window of a device tool. The constructor forces invariant culture, restores
 * saved settings, applies communication options, registers two parsers on the connection's Com
 * object, binds one shared DPat device to the connection and the register browser, and fills the
 * browser with five tool nodes. The View menu items flip their own check marks and then call
 * LoadGui, which turns those marks into panel visibility and writes them back to the settings. The
 * settings are saved to disk only when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetworkLib;
using DPatTool.Controls;
using DPatTool.Designer;
using System.Reflection;
using MySQLNetworkLibExtension;
using ZenleTia;


namespace DPatTool
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// These mirror DpatControl's limits so other code can reach them through frmMain.
        /// RoutingTable is the upper bound on router numbers in UpdateRoutingLinks.
        /// </summary>
        public const int RoutingTable = DpatControl.RoutingTable;
        public const int MaxRouting = DpatControl.MaxRouting;
        public const int MaxMessageLength = DpatControl.MaxMessageLength;
        private DpatControl PatControl = new DpatControl();
        /// <summary>
        /// Set by LoadGui to "X2" when Hex Display is checked, otherwise to the empty default
        /// format. For example, 26 formats as "1A" with X2 and as "26" without it.
        /// </summary>
        string Format = "";
        /// <summary>
        /// A single device instance is shared by every connection, the register browser and the
        /// routing links.
        /// </summary>
        DPat currentDevice = new DPat(true);

        public frmMain()
        {
            // Invariant culture keeps number parsing and formatting the same whatever the system
            // locale is.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
            InitializeComponent();
            Text = Text + " Version: " + System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            // Must follow InitializeComponent, because it reads connectionToolStrip1.Com.
            LoadOptions();
            connectionToolStrip1.Com.AddParser(typeof(ModBusParser));
            connectionToolStrip1.Com.AddParser(typeof(RALDARENParser));
            DLLData.DpatNL = true;
            // The check marks are restored before LoadGui runs. LoadGui copies them back into the
            // settings, so calling it first would overwrite the saved values with the designer
            // defaults.
            this.logWindowToolStripMenuItem.Checked = Properties.Settings.Default.LogWindowState;
            this.commandManagerToolStripMenuItem.Checked = Properties.Settings.Default.CommandmanagerState;
            this.advancedModeToolStripMenuItem.Checked = Properties.Settings.Default.AdvancedMode;
            this.hexDisplayToolStripMenuItem.Checked = Properties.Settings.Default.HexDisplay;
            // Advanced mode is not handled by LoadGui, so its visibility is applied here directly.
            PatControl.grAdvanced.Visible = this.advancedModeToolStripMenuItem.Checked;
            currentDevice.LoadCom(this.connectionToolStrip1.Com);
            LoadGui();
            ModbusInitializer.InitializeNetworkLib();
            SYRITIAInitializer.InitializeNetworkLib();
            InitBrowser();
            AppMessage.Reporter.Report("Application Started");

        }



        private void InitBrowser()
        {
            registerBrowserControl1.loadDevice(currentDevice);
            registerBrowserControl1.PreferedSubControlDock = DockStyle.Fill;
            List<TreeNode> BrowserNodes = new List<TreeNode>();
            // Each node carries its tool object in Tag. The Routing node reuses the PatControl
            // field, so the advanced group toggled from the menu is the same instance shown here.
            TreeNode tn = new TreeNode("Routing");
            tn.Tag = PatControl;
            BrowserNodes.Add(tn);
            
            tn = new TreeNode("Packet Builder");
            tn.Tag = new ModbusPacketBuilder();
            BrowserNodes.Add(tn);
            tn = new TreeNode("Monitor");
            tn.Tag = new DpatMonitor();
            BrowserNodes.Add(tn);
            tn = new TreeNode("Simulator");
            tn.Tag = new PumpSimulator();
            BrowserNodes.Add(tn);

            tn = new TreeNode("Debug");
            tn.Tag = new AppMessageDisplay();
            BrowserNodes.Add(tn);
            registerBrowserControl1.LoadNodes(BrowserNodes);
            // Index 0 is the Routing node, the first entry added.
            registerBrowserControl1.SelectNode(0);
            registerBrowserControl1.loadDevice(currentDevice);
        

          

        }

       

        private void commandManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TogleToolStripChecked(commandManagerToolStripMenuItem);
            LoadGui();
        }

        private void logWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TogleToolStripChecked(logWindowToolStripMenuItem);
            LoadGui();
        }
        /// <summary>
        /// Returns the new state, though the callers here ignore it.
        /// </summary>
        private bool TogleToolStripChecked(ToolStripMenuItem Item)
        {
            Item.Checked = !Item.Checked;
            return Item.Checked;
        }

        private void LoadGui()
        {
            this.logWindow1.Visible = logWindowToolStripMenuItem.Checked;
            this.commandManagerGUI1.Visible = commandManagerToolStripMenuItem.Checked;
            Properties.Settings.Default.LogWindowState = logWindowToolStripMenuItem.Checked;
            Properties.Settings.Default.CommandmanagerState = commandManagerToolStripMenuItem.Checked;
            Properties.Settings.Default.HexDisplay = hexDisplayToolStripMenuItem.Checked;
            // Collapsing a panel, rather than only hiding its control, lets the remaining panel
            // take the freed space.
            SplitCommandAndLogs.Panel2Collapsed = !logWindowToolStripMenuItem.Checked;
            SplitCommandAndLogs.Panel1Collapsed = !commandManagerToolStripMenuItem.Checked;
            PatControl.SetFormat(hexDisplayToolStripMenuItem.Checked);
            if (hexDisplayToolStripMenuItem.Checked)
            {
                Format = "X2";
            }
            else
            {
                Format = "";
            }
            // When both the log and the command manager are unchecked, the whole lower half
            // collapses and the register browser fills the form.
            bool Hide = (!logWindowToolStripMenuItem.Checked && !commandManagerToolStripMenuItem.Checked);
            SplitUIAndInfo.Panel2Collapsed = Hide;
           
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This is the only call that persists settings, so changes made during the session are
            // kept only through this close path.
            Properties.Settings.Default.Save();
        }

        private void connectionToolStrip1_OnConnectionCreated(object sender, NetworkLib.ConnectionCreatedEventArgs e)
        {
            // Every new connection is bound to the same currentDevice.
            e.Device = currentDevice;
        }
        /// <summary>
        /// Router is read as a 1-based index into DeviceList. A value of 0, or one above
        /// RoutingTable, links the entry to currentDevice instead. For example, Router = 3 links to
        /// DeviceList[2].
        /// </summary>
        public void UpdateRoutingLinks()
        {
            for (int i = 0; i < currentDevice.DeviceList.Count; i++)
            {
                if (currentDevice.DeviceList[i].Router != 0 && currentDevice.DeviceList[i].Router <= frmMain.RoutingTable)
                {
                    currentDevice.DeviceList[i].Router_Ref = currentDevice.DeviceList[currentDevice.DeviceList[i].Router - 1];
                }
                else
                {
                    currentDevice.DeviceList[i].Router_Ref = currentDevice;
                }
            }
        }
        private void hexDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TogleToolStripChecked(hexDisplayToolStripMenuItem);
            LoadGui();

        }

        private void LoadOptions()
        {
            this.connectionToolStrip1.Com.Retries = Properties.Settings.Default.ComRetries;
            this.connectionToolStrip1.Com.RequestTimeOut = Properties.Settings.Default.ComTimeout;
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Options reach the Com object only when the dialog returns OK. The dialog is disposed
            // either way.
            frmOptions f = new frmOptions();
            if (f.ShowDialog() == DialogResult.OK)
            {
                LoadOptions();
            }
            f.Dispose();
        }

        private void advancedModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TogleToolStripChecked(advancedModeToolStripMenuItem);
            // Advanced mode is written to the settings right away, not through LoadGui.
            Properties.Settings.Default.AdvancedMode = advancedModeToolStripMenuItem.Checked;
            PatControl.grAdvanced.Visible = advancedModeToolStripMenuItem.Checked;
         
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void createNewInstanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The full constructor runs again, so the new window gets its own device and
            // connection strip. It still shares Properties.Settings.Default, so whichever window
            // closes last saves its state over the others.
            frmMain f = new frmMain();
            f.Show();
            f.Text += " Not Main Form";
        }


    }
}
