/*
 * Reads and writes the MAC address of a SYRITIASlave device through queued worker commands. Get
 * queues a read of the device's Mac register, and OnDataFetched copies that register's MacAddress
 * into the hex text box. Set builds a SYRITIAChipMac from the text box and the hexadecimal
 * password spinner and queues a write. LoadDevice accepts only SYRITIASlave devices and subscribes
 * to their Mac register; otherwise currentDevice stays null.
 */
using System;
using System.Windows.Forms;
using NetworkLib;
using static NetworkLib.CommandManager;
using ZenleTia.Commands;
using NetworkLib.GUIHelp;

namespace ZenleTia.GraphicalControls
{
    public partial class MacControl : DeviceGraphicControlHack
    {

        private bool _Read_Only;
        public MacControl()
        {
            InitializeComponent();
            _Read_Only = false;
        }

        public bool Read_Only
        {
            get { return _Read_Only; }
            set
            {
                _Read_Only = value;
                // Hiding Set and the password inputs leaves only Get, making the control
                // read-only.
                btnSet.Visible = !value;
                udPass.Visible = !value;
                lblPass.Visible = !value;
            }
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            RegisterData mac = currentDevice.Mac;
            ReadSYRITIAListCommand r = new ReadSYRITIAListCommand(currentDevice, mac, EndsOn.ExplicitStop, null);
            Command.AddWorkerCommand(r, true);
        }
        private void btnSet_Click(object sender, EventArgs e)
        {
            SYRITIAChipMac m = new SYRITIAChipMac(true);

            m.MacAddress = txtMac.Text;
            // The spinner's designer maximum of 65535 keeps this cast within ushort range.
            m.Password = (ushort)udPass.Value;

            WriteSYRITIAListCommand w = new WriteSYRITIAListCommand(currentDevice, m, EndsOn.ExplicitStop, null);
            Command.AddWorkerCommand(w, true);
        }

        public SYRITIASlave currentDevice {get {return ControlDevice as SYRITIASlave;}}

        protected override bool LoadDevice(GenericDevice R)
        {
            bool valid = (R is SYRITIASlave);
            this.ClearRegisters();
            if (valid)
            {
                this.ControlDevice = R;
                this.SubscribeToRegister(R, currentDevice.Mac);
            }
            return valid;
            
        }

        public override void OnDataFetched(SavableObject sender)
        {
            txtMac.Text = currentDevice.Mac.MacAddress;   
        }
    }
}
