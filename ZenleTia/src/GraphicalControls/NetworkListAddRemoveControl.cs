using System;
using System.Drawing;
using System.Windows.Forms;
using NetworkLib;

namespace ZenleTia.GraphicalControls
{
    public partial class NetworkListAddRemoveControl : DeviceGraphicControlHack
    {
        /// <summary>
        /// Background colour of txtMac when its text is a valid address; the add and remove buttons
        /// act only while the box shows this colour.
        /// </summary>
        private Color Default;

        public NetworkListAddRemoveControl()
        {
            InitializeComponent();
            Default = txtMac.BackColor;
            // Starts red because the box is empty, and an empty address is never 12 hex digits.
            txtMac.BackColor = Color.Tomato;
        }
        AddSlaveToNetwork Add = new AddSlaveToNetwork(false);
         RemoveSlaveFromNetwork Remove = new RemoveSlaveFromNetwork();

        #region Overrided Members

        /// <summary>
        /// Both request objects are kept in step with the inputs so that either button can be sent
        /// as-is. The one checkbox sets configure-on-add and unconfigure-on-remove together.
        /// </summary>
        protected override void ControlValueChanged(object sender, EventArgs e)
        {           
            Add.PrefRouter1 = (ushort) udPref1.Value;
            Add.PrefRouter2 = (ushort) udPref2.Value;
            Add.Mac = txtMac.Text;
            Remove.Mac = txtMac.Text;
            Add.ConfigureONAdd = chkConfigure.Checked;
            Remove.UnConfigureONRemove = chkConfigure.Checked;
        }

        protected override bool LoadDevice(GenericDevice R)
        {
            bool ret = R is SYRITIAMaster;
            if (ret)
                ControlDevice = R;

            return ret;
        }

        #endregion

        public override void OnDataFetched(SavableObject sender)
        {
            
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Background colour stands in for validation: an address that is not 12 digits sends
            // nothing.
            if (txtMac.BackColor == Default)
            {
                WriteListCommand Command = new WriteListCommand(ControlDevice, Add);
                CommandManager.Command.AddWorkerCommand(Command, true);
            }
        }
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (txtMac.BackColor == Default)
            {
                WriteListCommand Command = new WriteListCommand(ControlDevice, Remove);
                CommandManager.Command.AddWorkerCommand(Command, true);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ByteRegister Reg = new ByteRegister(SYRITIARegisterInfo.ClearNetworkList);
            // The clear-list register is written with 0xFF. Unlike add and remove, this button
            // does not depend on the address box.
            Reg.Value = 0xFF;
            WriteListCommand ClearList = new WriteListCommand(ControlDevice, Reg);
            CommandManager.Command.AddWorkerCommand(ClearList, true);
        }

        private void txtMac_TextChanged(object sender, EventArgs e)
        {
            // Spaces are ignored, so "0011 2233 4455" counts as 12 digits and is accepted.
            if (txtMac.Text.Replace(" ", "").Length == 12)
                txtMac.BackColor = Default;
            else
                txtMac.BackColor = Color.Tomato;
               
        }
    }
}
