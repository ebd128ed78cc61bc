using System.Linq;
using System.Windows.Forms;
using NetworkLib;
using NetworkLib.GUIHelp;
using Xunit;
using ZenleTia;
using ZenleTia.Commands;
using ZenleTia.GraphicalControls;

namespace Tests.ZenleTia
{
    /// <summary>
    /// The ZenleTia jobs against the SYRITIA master stand-in. They run with the other window
    /// tests, on their thread: CommandManager posts to the UI context of the thread that first
    /// uses it.
    /// </summary>
    [Collection("Gui")]
    public class ZenleTiaMasterTests : ZenleTiaMasterTest
    {
        [Fact]
        public void RegistersAreReadAndWrittenOnTheMasterAndOnARemoteSlave()
        {
            var key = new UshortRegister(SYRITIARegisterInfo.NetworkKeyRegister);
            key.Value = 0x1234;
            Write(Master, key);
            Assert.Equal(0x1234, Read(Master, new UshortRegister(SYRITIARegisterInfo.NetworkKeyRegister)).Value);
            // A table read is split into requests of at most 120 bytes.
            var macs = Master.MacAddresses.Take(45).Cast<RegisterData>().ToList();
            Run(new ReadSYRITIAListCommand(Master, macs));
            Assert.All(macs, m => Assert.True(m.isEnd));

            var slave = AddSlave("001122334455");
            var group = new GroupID();
            group.Value = 5;
            Write(slave, group);
            Assert.Equal(5, Read(slave, new GroupID()).Value);
            // The remote answers were taken from the buffer, which is now empty.
            Assert.Equal(new byte[] { 0x21 }, Run(new ReadPLRXCommand(slave)).PLRXData);
        }

        static string Fails(BaseProgressCommand cmd)
        {
            string message = null;
            cmd.OnCommandError += (s, e) => message = message ?? e.Message;
            cmd.Do();
            Assert.NotNull(message);
            return message;
        }

        [Fact]
        public void RejectedRequestsEndInCommandErrors()
        {
            var mac = new SYRITIAChipMac(true);
            mac.MacAddress = "0A0B0C0D0E0F";
            Assert.Contains("password", Fails(new WriteSYRITIAListCommand(Master, mac)));
            var stranger = new SYRITIASlave(null, false, 1, Master.Phase);
            stranger.SetParent(Master);
            stranger.Mac.MacAddress = "AABBCCDDEEFF";
            Assert.Contains("Nack", Fails(new ReadSYRITIAListCommand(stranger, stranger.SoftwareVersion)));
            var slave = AddSlave("001122334455");
            // The slave answers a read past the register's end with a failure status.
            var group = new GroupID { index = 1 };
            group.Value = 5;
            Assert.StartsWith("14 ", Fails(new ReadSYRITIAListCommand(slave, group)));
            Assert.Equal(5, group.Value);
            Master.LegacyMode = true;
            Assert.Equal("Unsupported Operation", Fails(new ReadSYRITIAListCommand(slave, slave.SoftwareVersion)));
            Master.LegacyMode = false;
        }

        [Fact]
        public void MacControlSetsAndGetsTheChipMac()
        {
            var ctl = new MacControl();
            ctl.loadDevice(Master);
            Field<Control>(ctl, "txtMac").Text = "0A0B0C0D0E0F";
            Click(ctl, "btnSet_Click");
            WaitFor(() => Read(Master, new SYRITIAChipMac()).MacAddress == "0A 0B 0C 0D 0E 0F");
            Click(ctl, "btnGet_Click");
            WaitFor(() => Master.Mac.MacAddress == "0A 0B 0C 0D 0E 0F");
        }

        void Entry(NetworkListAddRemoveControl ctl, string mac, bool configure)
        {
            Field<Control>(ctl, "txtMac").Text = mac;
            Field<CheckBox>(ctl, "chkConfigure").Checked = configure;
            Click(ctl, "ControlValueChanged");
        }

        [Fact]
        public void SlavesAreAddedRemovedAndCleared()
        {
            var ctl = new NetworkListAddRemoveControl();
            ctl.loadDevice(Master);
            Entry(ctl, "001122334455", false);
            Click(ctl, "btnAdd_Click");
            WaitFor(() => Read(Master, new SYRITIADeviceMac(0)).MacAddress == "00 11 22 33 44 55");
            Entry(ctl, "001122334456", true);
            Click(ctl, "btnAdd_Click");
            WaitFor(() => Read(Master, new SYRITIADeviceMac(1)).isValid && Read(Master, new SlaveStatus { index = 1 }).Value == 1);
            Entry(ctl, "001122334455", false);
            Click(ctl, "btnRemove_Click");
            WaitFor(() => Read(Master, new SYRITIADeviceMac(0)).MacAddress == "00 11 22 33 44 56");
            Click(ctl, "button1_Click");
            WaitFor(() => !Read(Master, new SYRITIADeviceMac(0)).isValid);
        }

        [Fact]
        public void NetworkGridFetchesCommitsConfiguresPingsAndRemoves()
        {
            AddSlave("001122334455");
            var ctl = new DeviceGridControl();
            var form = new Form();
            form.Controls.Add(ctl);
            // Shown, as in a program: with no open form the grid's list queues its own filling
            // and replays it into the bound grid later, which moves the selection.
            form.Show();
            ctl.loadDevice(Master);
            var grid = Field<DataGridView>(ctl, "dgvGrid");
            System.Action<string> select = column =>
            {
                grid.ClearSelection();
                grid.Rows[0].Cells[Field<DataGridViewColumn>(ctl, column).Index].Selected = true;
            };
            select("macValueDataGridViewTextBoxColumn");
            Click(ctl, "fetchSelectedToolStripMenuItem_Click");
            WaitFor(() => Master.MacAddresses[0].MacAddress == "00 11 22 33 44 55");

            Master.DListGrid[0].UserRouter1Value = 7;
            select("userRouter1ValueDataGridViewTextBoxColumn");
            Click(ctl, "commitSelectedToolStripMenuItem_Click");
            WaitFor(() => Read(Master, new UserPreferedRouter1()).Value == 7);

            Click(ctl, "configureSelectedMacsToolStripMenuItem_Click");
            WaitFor(() => Read(Master, new SlaveStatus()).Value == 1);

            bool pinged = false;
            Master.GetCom().OnPrimitiveReceived += (s, e) => pinged |= e.Prim.Command == 0x82 && e.Prim.isAck;
            Click(ctl, "pingSelectedToolStripMenuItem_Click");
            WaitFor(() => pinged);

            Click(ctl, "removeSelectedMacsToolStripMenuItem_Click");
            WaitFor(() => !Read(Master, new SYRITIADeviceMac(0)).isValid);
            form.Dispose();
        }

        [Theory]
        [InlineData(false, "btnStartDiscovery_Click")]
        [InlineData(false, "btnResume_Click")]
        [InlineData(false, "btnStartFromBeginning_Click")]
        [InlineData(true, "btnStartDiscovery_Click")]
        [InlineData(true, "btnResume_Click")]
        [InlineData(true, "btnStartRecovery_Click")]
        public void DiscoveryAndRecoveryTasksRunToIdle(bool legacy, string button)
        {
            Master.LegacyMode = legacy;
            var ctl = new NetworkTaskControl();
            ctl.loadDevice(Master);
            Field<NumericUpDown>(ctl, "udDiscoPass").Value = 1;
            Field<NumericUpDown>(ctl, "udRecoveryPasses").Value = 1;
            bool idle = false;
            Master.GetCom().OnPrimitiveReceived += (s, e) =>
            {
                var m = ((RALDARENPrimitiveReceived)e.Prim).DLL as DLLMaster;
                idle |= m != null && m.Event.HasFlag(DLLMaster.RALDARENEvent.ActiveProcessIdle);
            };
            Click(ctl, button);
            WaitFor(() => idle);
            Master.LegacyMode = false;
        }

        [Fact]
        public void OperationsPageShowsProcessStatsAndEditsPreambleAndKey()
        {
            AddSlave("001122334455");
            AddSlave("001122334456");
            var ops = new NetworkOperationsControl();
            ops.loadDevice(Master);
            var viewers = Field<Panel>(ops, "pnUshortRegisters").Controls.OfType<UshortRegisterViewerControl>().ToList();

            viewers[1].udValue.Value = 0x1234;
            Click(viewers[1], "btnSet_Click");
            WaitFor(() => Read(Master, new UshortRegister(SYRITIARegisterInfo.NetworkKeyRegister)).Value == 0x1234);
            var preamble = new UshortRegister(SYRITIARegisterInfo.ProtectedPreambleRegister);
            preamble.Value = 0x0ABC;
            Write(Master, preamble);
            Click(viewers[0], "btnGet_Click");
            WaitFor(() => Master.ProtectedPreamble.Value == 0x0ABC);

            Click(Field<StatsControl>(ops, "statsControl1"), "btnRefresh_Click");
            WaitFor(() => Master.NbDevicesInNetwork.Value == 2);

            var process = Field<ProcessControl>(ops, "processControl1");
            Write(Master, new FindMeters());
            Click(process, "btnRefresh_Click");
            WaitFor(() => Master.ActiveProcess.Value == Process.Processes.Discovery);
            Click(process, "btnStop_Click");
            WaitFor(() => Read(Master, new Process(SYRITIARegisterInfo.ActivePLProcessRegister)).Value != Process.Processes.Discovery);
        }

        [Fact]
        public void MulticastWritesToTheFilteredSlavesAndPassesDataThrough()
        {
            var slave = AddSlave("001122334455");
            Read(Master, Master.MacAddresses[0]);
            Read(Master, Master.ATUNumbers[0]);
            var ctl = new MulticastRequestBuilderControl();
            var form = new Form();
            form.Controls.Add(ctl);
            ctl.loadDevice(Master);
            // Shown, the control reloads Registers.XML and filters the slaves.
            form.Show();
            Application.DoEvents();
            Assert.Equal(1, Field<DataGridView>(ctl, "dgvList").Rows.Count);
            var registers = Field<SmartBindingList<XMLADERegister>>(ctl, "Registers");

            // A cut-off register file leaves the list empty and the file closed; send then does
            // nothing, nor with a register no table knows.
            string cut = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(cut, "<Root>");
            ctl.GetType().GetMethod("LoadFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(ctl, new object[] { cut });
            Assert.Empty(registers);
            new System.IO.FileStream(cut, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None).Dispose();
            System.IO.File.Delete(cut);
            Click(ctl, "btnSendRequest_Click");
            registers.Add(new XMLADERegister { Name = "Unknown", RegisterNumber = 250, ElementCount = 1, Lenght = 1 });
            Click(ctl, "btnSendRequest_Click");
            Click(ctl, "MulticastRequestBuilderControl_VisibleChanged");

            Field<ComboBox>(ctl, "cbxRegister").SelectedIndex = 0;
            Click(ctl, "cbxRegister_SelectedIndexChanged");
            Field<Control>(ctl, "htData").Text = "00 03";
            Click(ctl, "btnSendRequest_Click");
            WaitFor(() => Read(slave, new GroupID()).Value == 3);

            bool passed = false;
            Master.GetCom().OnPrimitiveReceived += (s, e) => passed |= e.Prim.Command == 0x88 && e.Prim.isAck;
            Field<ComboBox>(ctl, "cmbCommand").SelectedIndex = 1;
            Click(ctl, "btnSendRequest_Click");
            WaitFor(() => passed);
            form.Dispose();
        }

        [Fact]
        public void RegisterGridViewCommitsAndFetchesMasterTableRows()
        {
            var grid = new RegisterGridView();
            new Form().Controls.Add(grid);
            grid.DataSource = Master.UserPreferedRouters2;
            grid.loadDevice(Master);
            Master.UserPreferedRouters2[0].Value = 0x0102;
            Master.UserPreferedRouters2[1].Value = 0x0304;
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            grid.Rows[1].Selected = true;
            Click(grid, "Commit_Selected");
            WaitFor(() => Read(Master, new UserPreferedRouter2 { index = 1 }).Value == 0x0304);
            Master.UserPreferedRouters2[0].Value = 0;
            Master.UserPreferedRouters2[1].Value = 0;
            Click(grid, "Fetch_Selected");
            WaitFor(() => Master.UserPreferedRouters2[0].Value == 0x0102 && Master.UserPreferedRouters2[1].Value == 0x0304);
        }

        [Fact]
        public void RegisterGridGlueGivesTheRegistersOfAColumn()
        {
            var grid = new RegisterGridGlue();
            new Form().Controls.Add(grid);
            grid.DataSource = Master.DListGrid;
            int column = grid.Columns["ATUValue"].Index;
            grid.ClearSelection();
            grid.Rows[0].Cells[column].Selected = true;
            grid.Rows[2].Cells[column].Selected = true;
            var selection = grid.GetSelection(column);
            Assert.Equal(2, selection.Count);
            Assert.Same(Master.ATUNumbers[0], selection[0]);
            Assert.Same(Master.ATUNumbers[2], selection[1]);
            Assert.Same(Master.ATUNumbers[1], grid.GetAll(column)[1]);
        }
    }
}
