/*
 * Lets the user pick SYRITIA slaves of the loaded master by group, choose a register from a
 * register file, and send them a multicast write or passthrough primitive, or queue reads of each
 * slave's last written register. LoadDevice accepts only a SYRITIAMaster and fills the grid
 * through ApplyFilter, which keeps the slaves whose group bits meet the mask built from the
 * sixteen group check boxes. The register combo is bound to a list loaded from Registers.XML at
 * construction and again each time the control is shown. Choosing a register fills the element and
 * length choices. A write records the register name on each listed slave, and the read menu later
 * looks that name up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace ZenleTia.GraphicalControls
{
    public partial class MulticastRequestBuilderControl : NetworkLib.DeviceGraphicControlHack
    {
        /// <summary>
        /// Slaves now shown in the grid; ApplyFilter rebuilds it, and sending uses it as the target
        /// list.
        /// </summary>
        System.ComponentModel.BindingList<SYRITIASlave> GridList = new System.ComponentModel.BindingList<SYRITIASlave>();
        /// <summary>
        /// Registers read from the XML file; bound to cbxRegister, so clearing or filling it
        /// changes the combo's choices.
        /// </summary>
        NetworkLib.SmartBindingList<XMLADERegister> Registers;

        public MulticastRequestBuilderControl()
            : base()
        {
            InitializeComponent();
            List<string> commandNames = new List<string>();
            commandNames.Add("Multicast Write");
            commandNames.Add("Multicast Passthrough");
            cmbCommand.DataSource = commandNames;
            cmbCommand.SelectedIndex = 0;
            // Item i stands for bit i of the mask, and all start checked, so the first mask is
            // 0xFFFF.
            for (int i = 0; i < 16; i++)
            {
                chkATUFilter.Items.Add("Group " + i.ToString(), true);
            }
            // Rebinds the grid to GridList in place of the designer's binding source.
            dgvList.DataSource = GridList;
            Registers = new NetworkLib.SmartBindingList<XMLADERegister>();
            cbxRegister.DataSource = Registers;
            LoadFile("Registers.XML");

        }

        /// <summary>
        /// Sets bit i for each checked item i; groups 0 and 2 checked give 1 + 4 = 5, and sixteen
        /// items always fit a ushort.
        /// </summary>
        private ushort GetMask()
        {
            ushort mask = 0;
            for (int i = 0; i < chkATUFilter.Items.Count; i++)
            {
                if (chkATUFilter.GetItemChecked(i))
                {
                    mask += (ushort)Math.Pow(2, i);
                }
            }
            return mask;
        }

        private void ApplyFilter()
        {
            GridList.Clear();

            ushort mask = GetMask();
            for (int i = 0; i < currentDevice.DeviceList.Length; i++)
            {
                // Null slots are skipped, and a slave stays when any of its group bits overlap the
                // mask: group value 4 passes with mask 5 but not with mask 2.
                if (currentDevice.DeviceList[i] != null && (currentDevice.DeviceList[i].Group.Value & mask) > 0)
                {
                    GridList.Add(currentDevice.DeviceList[i]);
                }
            }
        }

        protected override void ControlValueChanged(object sender, EventArgs e)
        {
        }

        public SYRITIAMaster currentDevice
        {
            get { return ControlDevice as SYRITIAMaster; }
        }

        protected override bool LoadDevice(NetworkLib.GenericDevice R)
        {
            // Any other device type is rejected and leaves ControlDevice as it was.
            bool ret = R is SYRITIAMaster;
            if (ret)
            {
                ControlDevice = R;
                ApplyFilter();
            }
            return ret;
        }


        public override void OnDataFetched(NetworkLib.SavableObject sender)
        {
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so ApplyFilter is posted with
        /// BeginInvoke to run after GetMask can see the new state; Created keeps BeginInvoke from
        /// running before the window handle exists.
        /// </summary>
        private void chkATUFilter_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ControlDevice != null && this.Created)
            {
                BeginInvoke(new Action(ApplyFilter));
            }
        }

        private void MulticastRequestBuilderControl_VisibleChanged(object sender, EventArgs e)
        {
            // Each showing refreshes the grid and rereads the register file, so changes to the
            // file appear without a restart.
            if (Visible)
            {
                ApplyFilter();
                LoadFile("Registers.XML");
            }
        }

        private void LoadFile(string FileName)
        {
            FileStream fs = null;
            try
            {
                // OpenOrCreate makes an empty file when none exists; any error while reading
                // leaves the register list as far as it got and is ignored, and closes the file.
                fs = new FileStream(FileName, FileMode.OpenOrCreate);
                // Registers is cleared only after the file is open, so a file that can't be opened
                // leaves the old list in place.
                NetworkLib.SXMLSerializer serializer = new NetworkLib.SXMLSerializer(fs);
                Registers.Clear();
                List<object> items = serializer.Deserialize(typeof(XMLADERegister));
                for (int i = 0; i < items.Count; i++)
                {
                    Registers.Add((XMLADERegister)items[i]);
                }
                fs.Close();
                fs.Dispose();
                // Selecting the first entry raises cbxRegister_SelectedIndexChanged; on an empty
                // list this throws and is swallowed by the catch.
                cbxRegister.SelectedIndex = 0;
            }
            catch
            {
                if (fs != null)
                    fs.Close();
            }
        }

        private void cbxRegister_SelectedIndexChanged(object sender, EventArgs e)
        {
            XMLADERegister reg = cbxRegister.SelectedItem as XMLADERegister;
            // The list is filled before a device is loaded and cleared on each reload; the choices
            // wait for a register and a device.
            if (reg == null || ControlDevice == null)
                return;
            // Largest write payload in bytes the device's protocol allows; it caps the lengths
            // offered below.
            uint maxBytes = ControlDevice.Protocol.GetMaxRequestLength(NetworkLib.ProtocolBuilder.RequestType.Write);

            string[] elements = new string[reg.ElementCount];
            List<string> lenghts = new List<string>();

            cbxElement.Items.Clear();
            cbxLength.Items.Clear();

            // Every element index is offered, but lengths only as whole multiples of the register
            // size up to maxBytes; with size 4, 10 elements and maxBytes 16 the lengths are 4, 8,
            // 12 and 16.
            for (int i = 0; i < reg.ElementCount; i++)
            {
                elements[i] = i.ToString();
                if ((i + 1) * reg.Lenght <= maxBytes)
                {
                    lenghts.Add(((i + 1) * reg.Lenght).ToString());
                }
            }
            cbxElement.Items.AddRange(elements);
            cbxLength.Items.AddRange(lenghts.ToArray());

            // If even one element is larger than maxBytes, no length is listed and neither combo
            // gets a selection.
            if (cbxLength.Items.Count > 0)
            {
                cbxLength.SelectedIndex = 0;
                cbxElement.SelectedIndex = 0;
            }
        }

        private void btnCheckAll_Click(object sender, EventArgs e)
        {
          
            // Each SetItemChecked raises ItemCheck, so every item posts its own ApplyFilter.
            for (int i = 0; i < chkATUFilter.Items.Count; i++)
            {
                chkATUFilter.SetItemChecked(i, true);
            }
        }

        private void btnUnCheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chkATUFilter.Items.Count; i++)
            {
                chkATUFilter.SetItemChecked(i, false);
            }
        }

        private void btnSendRequest_Click(object sender, EventArgs e)
        {
            SYRITIAPrimitiveSent PrimSent = new SYRITIAPrimitiveSent();
            PrimSent.Address = currentDevice.SerialID;
            PrimSent.Data = htData.Value;
            // Targets are the slaves now in the grid, and TargetGroups is the same mask that
            // filtered them.
            PrimSent.SetTargets(GridList.ToList<NetworkLib.GenericDevice>());
            PrimSent.TargetGroups = GetMask();
            PrimSent.Caster = 0;
            PrimSent.BaudRate = 4;
            if (cmbCommand.SelectedIndex == 0)
            {
                PrimSent.Command = SYRITIACommands.Multicast_Write;
                XMLADERegister xmlReg = cbxRegister.SelectedItem as XMLADERegister;
                NetworkLib.RegisterParams regpar = null;

                // Searches every table of the register base for the protocol register whose number
                // matches the chosen XML entry, and keeps the first match.
                for(int i=0 ; xmlReg != null && i <SYRITIARegisterInfo.RegisterBase.registers.Count ; i++)
                {
                    bool found = false;
                    for (int j = 0; j < SYRITIARegisterInfo.RegisterBase.registers[i].Count; j++)
                    {
                        if (SYRITIARegisterInfo.RegisterBase.registers[i][j] != null &&
                            xmlReg.RegisterNumber == SYRITIARegisterInfo.RegisterBase.registers[i][j].Number)
                        {
                            regpar = SYRITIARegisterInfo.RegisterBase.registers[i][j];
                            found = true;
                            break;
                        }
                    }

                    if (found)
                        break;
                }

                // With no register selected, or one no table knows, there is nothing to write.
                if (regpar == null)
                    return;
                PrimSent.Register = regpar;
                // The stored name is what the read menu later matches on to find the register
                // again.
                for (int i = 0; i < GridList.Count; i++)
                    GridList[i].LastRegisterAccessed = regpar.RegisterName;
                
                // The chosen length is in bytes, so it is divided by the element size to get an
                // element count; a length of 8 with 4-byte elements sends 2 elements starting at
                // the chosen index, and no more than the register has from there.
                PrimSent.ElementCount = Math.Min(Convert.ToInt32(cbxLength.SelectedItem) / regpar.ElementLength, xmlReg.ElementCount - Convert.ToInt32(cbxElement.SelectedItem));
                // FirstElement is the chosen index itself, while ElementCount above is limited so
                // the write does not run past the register's last element.
                PrimSent.FirstElement = Convert.ToInt32(cbxElement.SelectedItem);
            }
            else
            {
                PrimSent.Command = SYRITIACommands.Multicast_Passthrough;
            }
            NetworkLib.SendPrimitiveCommand sendCommand =
                new NetworkLib.SendPrimitiveCommand(currentDevice, PrimSent);
            NetworkLib.CommandManager.Command.AddWorkerCommand(sendCommand, true);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Register choices apply only to a multicast write; a passthrough sends only the
            // htData bytes.
            grRegister.Enabled = cmbCommand.SelectedIndex == 0;
            if (cmbCommand.SelectedIndex == 0)
                lblData.Text = "Regiter Value";
            else
                lblData.Text = "Passthrough Data";
        }

        private void readSelectedRegistersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each selected grid row is expected to be a SYRITIASlave from GridList.
            var selected = GetSelection(dgvList);
            List<NetworkLib.BaseProgressCommand> cmdList = new List<NetworkLib.BaseProgressCommand>();
            for (int i = 0; i < selected.Count; i++)
            {
                SYRITIASlave dev = selected[i] as SYRITIASlave;
                NetworkLib.RegisterParams regpar = null;

                // Matches by name, because only the name is stored on the slave; a slave with no
                // prior write or no matching register gets no command.
                for (int j = 0; j < SYRITIARegisterInfo.RegisterBase.registers.Count; j++)
                {
                    bool found = false;
                    for (int k = 0; k < SYRITIARegisterInfo.RegisterBase.registers[j].Count; k++)
                    {
                        if (SYRITIARegisterInfo.RegisterBase.registers[j][k] != null &&
                            dev.LastRegisterAccessed == SYRITIARegisterInfo.RegisterBase.registers[j][k].RegisterName)
                        {
                            regpar = SYRITIARegisterInfo.RegisterBase.registers[j][k];
                            found = true;
                            break;
                        }
                    }

                    if (found)
                        break;
                }
                if (regpar != null)
                {
                    DynamicRegister dynReg = new DynamicRegister(regpar);
                    ZenleTia.Commands.ReadSYRITIAListCommand cmd =
                        new ZenleTia.Commands.ReadSYRITIAListCommand(dev, dynReg, NetworkLib.EndsOn.Nothing, null);
                    cmdList.Add(cmd);
                }
            }
            // All reads go to the command manager together as one queued batch.
            NetworkLib.CommandManager.Command.AddQueuedCommands(cmdList);
        }
    }
}
