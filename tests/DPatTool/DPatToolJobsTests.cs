using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DPatTool.Controls;
using DPatTool.Designer;
using MySqlConnector;
using MySQLNetworkLibExtension;
using NetworkLib;
using NetworkLib.GUIHelp;
using OfficeOpenXml;
using Xunit;
using static DPatTool.Tests.DPatSession;

namespace DPatTool.Tests
{
    /// The jobs of the DPatTool program, each through the main window against the DPat stand-in.
    [Collection("Gui")]
    public class DPatToolJobsTests
    {
        static ToolStripMenuItem Menu(frmMain f, string name)
        {
            return Get<ToolStripMenuItem>(f, name);
        }

        [Fact]
        public void Start_ShowsScreensReportsAndKeepsViewChoices()
        {
            using (var s = new DPatSession(connect: false))
            {
                Assert.Equal(new[] { "Routing", "Packet Builder", "Monitor", "Simulator", "Debug" },
                    All<TreeView>(s.Form).Single().Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Contains(All<ListView>(s.Page<AppMessageDisplay>()).Single().Items.Cast<ListViewItem>(),
                    i => i.SubItems[3].Text == "Application Started");

                bool log = Properties.Settings.Default.LogWindowState;
                Menu(s.Form, "logWindowToolStripMenuItem").PerformClick();
                Assert.Equal(!log, Properties.Settings.Default.LogWindowState);
                Assert.Equal(!log, Get<LogWindow>(s.Form, "logWindow1").Visible);
                Menu(s.Form, "logWindowToolStripMenuItem").PerformClick();

                bool advanced = Properties.Settings.Default.AdvancedMode;
                Menu(s.Form, "advancedModeToolStripMenuItem").PerformClick();
                Assert.Equal(!advanced, Properties.Settings.Default.AdvancedMode);
                Assert.Equal(!advanced, s.Pat.grAdvanced.Visible);
                Menu(s.Form, "advancedModeToolStripMenuItem").PerformClick();

                Menu(s.Form, "hexDisplayToolStripMenuItem").PerformClick();
                Assert.Equal("X2", Get<DataGridView>(s.Pat, "dgvRoutingTable").DefaultCellStyle.Format);
                Assert.True(Properties.Settings.Default.HexDisplay);

                // A new window starts with the saved choices, Hex Display among them.
                Menu(s.Form, "createNewInstanceToolStripMenuItem").PerformClick();
                Form second = Application.OpenForms.Cast<Form>().Single(f => f.Text.EndsWith(" Not Main Form"));
                Assert.Equal("X2", Get<DataGridView>(Get<DpatControl>(second, "PatControl"), "dgvRoutingTable").DefaultCellStyle.Format);
                second.Close();
                second.Dispose();
                Menu(s.Form, "hexDisplayToolStripMenuItem").PerformClick();

                // Leaving the Routing screen tells the control's VisibleChanged subscribers.
                bool hidden = false;
                s.Pat.VisibleChanged += (o, e) => hidden = !s.Pat.Visible;
                Get<RegisterBrowserControl>(s.Form, "registerBrowserControl1").SelectNode(2);
                Assert.True(hidden);
            }
        }

        [Fact]
        public void Options_OkSetsRetriesAndTimeoutOfTheCom()
        {
            using (var s = new DPatSession(connect: false))
            {
                int retries = Properties.Settings.Default.ComRetries, timeout = Properties.Settings.Default.ComTimeout;
                // The dialog is modal; a timer fills it in and presses OK from inside its loop.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (o, e) =>
                {
                    var options = Application.OpenForms.OfType<frmOptions>().FirstOrDefault();
                    if (options == null || !options.Visible) return;
                    timer.Stop();
                    Get<NumericUpDown>(options, "udRetries").Value = 3;
                    Get<NumericUpDown>(options, "udTimeout").Value = 2500;
                    Get<Button>(options, "btnOK").PerformClick();
                };
                timer.Start();
                try
                {
                    Menu(s.Form, "optionsToolStripMenuItem").PerformClick();
                    Assert.Equal(3, s.Strip.Com.Retries);
                    Assert.Equal(2500, s.Strip.Com.RequestTimeOut);
                }
                finally
                {
                    timer.Dispose();
                    Properties.Settings.Default.ComRetries = retries;
                    Properties.Settings.Default.ComTimeout = timeout;
                    Properties.Settings.Default.Save();
                }
            }
        }

        [Fact]
        public void Connection_FramesShowInLogWindowAndTextLog()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DPatLog" + Guid.NewGuid().ToString("N"));
            using (var s = new DPatSession())
            {
                Get<TextLogger>(s.Form, "textLogger1").FolderName = folder;
                Click(s.Pat, "fetchRoutingTableToolStripMenuItem_Click");
                var text = All<RichTextBox>(Get<LogWindow>(s.Form, "logWindow1")).Single();
                // Master 0, ModbusRoutingTable 0x45, [01][1F]; the reply carries the 31 routers.
                Assert.True(Until(() => text.Text.Contains("TX: 00 45 01 1F") && text.Text.Contains("RX: 00 45 00 00")));
                Assert.True(Until(() => Directory.Exists(folder) && File.ReadAllText(Directory.GetFiles(folder).Single()).Contains("RX\t00 45 00 00")));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Routing_FetchEditAndAnalyze()
        {
            using (var s = new DPatSession())
            {
                var list = s.Device.DeviceList;
                Click(s.Pat, "fetchRoutingTableToolStripMenuItem_Click");
                // The stand-in's table: slaves 1-8 on the master, 9-30 on the slave eight below, 31 no signal.
                Assert.True(Until(() => list[8].Router == 1 && list[30].Router == 255));
                Assert.Same(list[0], list[8].Router_Ref);

                // With slave 1 muted only the master answers; its reading lands in slave 1's slot, as no slave answered yet.
                list[0].Mute = true;
                Get<NumericUpDown>(s.Pat, "udEnd").Value = 1;
                Click(s.Pat, "btnAnalyze_Click");
                Assert.True(Until(() => s.Device.Signals[0].SignalStrength == 87));
                list[0].Mute = false;

                Get<NumericUpDown>(s.Pat, "udEnd").Value = 2;
                Click(s.Pat, "btnAnalyze_Click");
                // Slave 1 reports baud index 3 and slave 2 index 2: green and yellow rows.
                Assert.True(Until(() => list[0].Signals[0].BaudRate == 3 && list[1].Signals[0].BaudRate == 2));
                var grid = Get<DataGridView>(s.Pat, "dgvRoutingTable");
                grid.Refresh();
                Assert.Equal(Color.Green, grid.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal(Color.Yellow, grid.Rows[1].DefaultCellStyle.BackColor);

                // Editing a router sends the whole table; a fresh fetch reads the new router back.
                int sets = s.Replies(ModbusC.SetModbusRoutingTable);
                grid.Rows[1].Cells[1].Value = (byte)5;
                Assert.True(Until(() => s.Replies(ModbusC.SetModbusRoutingTable) > sets));
                list[1].Router = 0;
                Click(s.Pat, "fetchRoutingTableToolStripMenuItem_Click");
                Assert.True(Until(() => list[1].Router == 5 && list[1].Router_Ref == list[4]));
            }
        }

        [Fact]
        public void Routing_RowTracePollingCommitAndReset()
        {
            using (var s = new DPatSession())
            {
                var list = s.Device.DeviceList;
                var grid = Get<DataGridView>(s.Pat, "dgvRoutingTable");
                Action<int, string> onRow = (row, handler) => { grid.ClearSelection(); grid.Rows[row].Selected = true; Click(s.Pat, handler); };
                Click(s.Pat, "fetchRoutingTableToolStripMenuItem_Click");
                Assert.True(Until(() => list[10].Router_Ref == list[2]));

                // Slave 11's route 11 -> 3 -> master: each hop reports its link (strength 90 - 2 * index).
                onRow(10, "getRouteInfoToolStripMenuItem_Click");
                Assert.True(Until(() => list[10].Signals[0].SignalStrength == 68 && list[2].Signals[0].SignalStrength == 84), "trace");

                // Polling on slave 3 makes the stand-in poll the program as its pump; stopping ends the polls.
                onRow(2, "startPollingToolStripMenuItem_Click");
                Assert.True(Until(() => s.Replies((ModbusC)4) > 0), "polled");
                onRow(2, "stopPollingToolStripMenuItem_Click");
                Assert.True(Until(() => s.Replies(ModbusC.PresetSingleRegister) == 2));
                Until(() => false, 1500);
                int polls = s.Replies((ModbusC)4);
                Until(() => false, 2500);
                Assert.Equal(polls, s.Replies((ModbusC)4));

                // Commit goes to the row's slave; reset restores its router after an edit.
                var log = All<RichTextBox>(Get<LogWindow>(s.Form, "logWindow1")).Single();
                onRow(10, "commitToolStripMenuItem_Click");
                Assert.True(Until(() => log.Text.Contains("RX: 0B 64 01")), "commit");
                grid.Rows[10].Cells[1].Value = (byte)5;
                Assert.True(Until(() => s.Replies(ModbusC.SetModbusRoutingTable) == 1));
                onRow(10, "defaultToolStripMenuItem_Click");
                Assert.True(Until(() => s.Replies(ModbusC.ResetToDefault) == 1));
                Click(s.Pat, "fetchRoutingTableToolStripMenuItem_Click");
                Assert.True(Until(() => list[10].Router == 3 && list[10].Router_Ref == list[2]), "reset");
            }
        }

        [Fact]
        public void RoutingAdvanced_VersionSpeedAddressAndCommands()
        {
            using (var s = new DPatSession())
            {
                string unsupported = null;
                EventHandler<AppMessageEventArgs> watch = (o, e) => { if (e.Message.StartsWith("Unsupported")) unsupported = e.Message; };
                AppMessage.Reporter.OnMessage += watch;
                try
                {
                    Click(s.Pat, "btnGetVersion_Click");
                    Assert.True(Until(() => Get<TextBox>(s.Pat, "txtVersion").Text == "1.2b47"));

                    var speed = Get<ComboBox>(s.Pat, "cmbBaudRates");
                    speed.SelectedIndex = 1;
                    Click(s.Pat, "btnSetBaud_Click");
                    Assert.True(Until(() => s.Replies(ModbusC.RCTMaxBaudRate) == 1));
                    speed.SelectedIndex = 4;
                    Click(s.Pat, "btnGetBaudRate_Click");
                    Assert.True(Until(() => speed.SelectedIndex == 1));

                    Get<NumericUpDown>(s.Pat, "udSerial").Value = 6;
                    Click(s.Pat, "btnSetBootSerial_Click");
                    Assert.True(Until(() => s.Device.DeviceList[5].Mute && s.Device.DeviceList.Count(d => d.Mute) == 1));

                    foreach (string button in new[] { "btnFreeze_Click", "btnUnFreeze_Click", "btnCommit_Click", "btnDefault_Click" })
                    {
                        Click(s.Pat, button);
                    }
                    Assert.True(Until(() => s.Replies(ModbusC.FreezeDynamicRouting) == 2 && s.Replies(ModbusC.CommitToNvm) == 1 && s.Replies(ModbusC.ResetToDefault) == 1));
                    Application.DoEvents();
                    Assert.Null(unsupported);
                }
                finally
                {
                    AppMessage.Reporter.OnMessage -= watch;
                }
            }
        }

        [Fact]
        public void Report_WritesBothSheetsAndAppends()
        {
            string file = Path.Combine(Path.GetTempPath(), "DPatReport" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var s = new DPatSession())
            {
                Click(s.Pat, "fetchRoutingTableToolStripMenuItem_Click");
                Assert.True(Until(() => s.Device.DeviceList[30].Router == 255));
                new MakeReportCommand(s.Device, new FileInfo(file)).Do();
                new MakeReportCommand(s.Device, new FileInfo(file)).Do();
            }
            using (var pkg = new ExcelPackage(new FileInfo(file)))
            {
                var details = pkg.Workbook.Worksheets["RouteDetails"];
                // 30 routed slaves per run (31 has router 255), appended below the first run.
                Assert.Equal(61, details.Dimension.End.Row);
                Assert.Equal("Index", details.Cells["B1"].Value);
                Assert.Equal(9, Convert.ToInt32(details.Cells["B10"].Value));
                Assert.Equal(1, Convert.ToInt32(details.Cells["C10"].Value));
                // Slave 9's route: 9 ----> 1 ----> master (0).
                var visual = pkg.Workbook.Worksheets["VisualRoutes"];
                Assert.Equal(9, Convert.ToInt32(visual.Cells["C30"].Value));
                Assert.Equal(1, Convert.ToInt32(visual.Cells["E30"].Value));
                Assert.Equal(0, Convert.ToInt32(visual.Cells["G30"].Value));
            }
            File.Delete(file);

            // A slave whose router is not resolved is still reported, with the error in column J.
            var master = new DPat(true);
            master.DeviceList[0].Router_Ref = null;
            new MakeReportCommand(master, new FileInfo(file)).Do();
            using (var pkg = new ExcelPackage(new FileInfo(file)))
            {
                var details = pkg.Workbook.Worksheets["RouteDetails"];
                Assert.Equal("Router not Found Error", details.Cells["J2"].Value);
                Assert.Equal(32, details.Dimension.End.Row);
            }
            File.Delete(file);
        }

        [Fact]
        public void Monitor_EventsBecomeRowsWithinTheLimitAndClear()
        {
            using (var s = new DPatSession())
            {
                var browser = Get<RegisterBrowserControl>(s.Form, "registerBrowserControl1");
                browser.SelectNode(2);
                var monitor = s.Page<DpatMonitor>();
                var rows = Get<System.ComponentModel.BindingList<MonitorPacket>>(monitor, "Primitives");
                Get<NumericUpDown>(monitor, "udMonitorMax").Value = 2;
                Click(s.Pat, "btnEnableMonitor_Click");
                Assert.True(Until(() => rows.Count == 2 && rows.All(r => r.AL.StartsWith("Address:1, Func:4, LvL:"))));
                Assert.True(Until(() => rows.Count == 2 && rows[0].Addr == 1 && rows[1].StartP1 == 0 && rows[1].DPATFGCTMO == "false"));
                Click(monitor, "clearToolStripMenuItem_Click");
                Assert.Empty(rows);
                Click(s.Pat, "btnDisableMonitor_Click");
                Assert.True(Until(() => s.Replies(ModbusC.MonitorMode) == 2));
            }
        }

        [Fact]
        public void Monitor_ConnectedDatabaseStoresEachPacket()
        {
            const string server = "Server=localhost;Port=3306;User ID=dpat;Password=dpat";
            using (var sql = new MySqlConnection(server))
            using (var s = new DPatSession())
            {
                sql.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS DPAT_MONITOR_OUTPUT", sql).ExecuteNonQuery();
                Get<RegisterBrowserControl>(s.Form, "registerBrowserControl1").SelectNode(2);
                var monitor = s.Page<DpatMonitor>();
                var connector = Get<DatabaseConnector>(monitor, "databaseConnector1");
                var fields = new[] { "txtServer", "txtUser", "txtPassword" }.Select(n => connector.Controls[n]).ToArray();
                string[] saved = fields.Select(f => f.Text).ToArray();
                try
                {
                    fields[0].Text = "localhost";
                    fields[1].Text = fields[2].Text = "dpat";
                    Click(connector, "btnConnect_Click");
                    Assert.True(Until(() => Get<DatabaseConnection>(monitor, "DBC") != null), "schema created");
                    var rows = Get<System.ComponentModel.BindingList<MonitorPacket>>(monitor, "Primitives");
                    Click(s.Pat, "btnEnableMonitor_Click");
                    Assert.True(Until(() => rows.Count >= 2));
                    var stored = new System.Collections.Generic.List<string>();
                    Assert.True(Until(() =>
                    {
                        stored.Clear();
                        try
                        {
                            using (var r = new MySqlCommand("SELECT AL, Addr, DPATFGCTMO FROM DPAT_MONITOR_OUTPUT.MonitorPacket", sql).ExecuteReader())
                                while (r.Read()) stored.Add(r.GetString(0) + "|" + r.GetInt32(1) + "|" + r.GetString(2));
                        }
                        catch (MySqlException) { }
                        return rows.Take(2).All(p => stored.Contains(p.AL + "|1|false"));
                    }), "rows stored");
                }
                finally
                {
                    for (int i = 0; i < fields.Length; i++) fields[i].Text = saved[i];
                    connector.SaveSettings();
                    new MySqlCommand("DROP DATABASE IF EXISTS DPAT_MONITOR_OUTPUT", sql).ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void PacketBuilderSimulatorAndCommandManager()
        {
            using (var s = new DPatSession())
            {
                var builder = s.Page<ModbusPacketBuilder>();
                Get<ComboBox>(builder, "cmbCommand").SelectedItem = ModbusC.RCTMaxBaudRate;
                Get<HexTextBox>(builder, "htData").Text = "02";
                Click(builder, "btnSend_Click");
                var reply = Get<TextBox>(builder, "txtReply");
                Assert.True(Until(() => reply.Text.Contains("Modbus: Ack, Data: {02 }")), "reply");
                Assert.StartsWith("00 43 02", Get<TextBox>(builder, "txtSent").Text);
                Assert.True(Until(() => CommandManager.Command.Commands.OfType<SendPrimitiveCommand>().Any(c => c.isDone && c.progress == 100)), "command list");

                // The program as slave 3's pump: its LvL reaches the Monitor through the stand-in's events.
                var simulator = s.Page<PumpSimulator>();
                All<NumericUpDown>(simulator).Single(u => u.Name == "udLvL").Value = 1234;
                var grid = Get<DataGridView>(s.Pat, "dgvRoutingTable");
                grid.Rows[2].Selected = true;
                Click(s.Pat, "startPollingToolStripMenuItem_Click");
                Assert.True(Until(() => s.Replies(ModbusC.PresetSingleRegister) == 1), "polling on");
                Get<RegisterBrowserControl>(s.Form, "registerBrowserControl1").SelectNode(2);
                var rows = Get<System.ComponentModel.BindingList<MonitorPacket>>(s.Page<DpatMonitor>(), "Primitives");
                Click(s.Pat, "btnEnableMonitor_Click");
                Assert.True(Until(() => rows.Any(r => r.AL.Contains("LvL:1234,"))), "pump words in the Monitor");
            }
        }
    }
}
