using System;
using NetworkLib;
using ZenleTia.Commands;

namespace ZenleTia.GraphicalControls
{
    /// <summary>
    /// The master's network counters: devices in the network, configured devices and devices with
    /// an error status.
    /// </summary>
    public partial class StatsControl : DeviceGraphicControlHack
    {
        public StatsControl()
        {
            InitializeComponent();
        }

        public SYRITIAMaster currentDevice { get { return ControlDevice as SYRITIAMaster; } }

        protected override bool LoadDevice(GenericDevice R)
        {
            bool ret = R is SYRITIAMaster;
            ClearRegisters();
            if (ret)
            {
                ControlDevice = R;
                SubscribeToRegister(R, currentDevice.NbDevicesInNetwork);
                SubscribeToRegister(R, currentDevice.NbConfiguredDevices);
                SubscribeToRegister(R, currentDevice.NbCommErrors);
            }
            return ret;
        }

        public override void OnDataFetched(SavableObject sender)
        {
            lblDevices.Text = currentDevice.NbDevicesInNetwork.Value.ToString();
            lblConfigured.Text = currentDevice.NbConfiguredDevices.Value.ToString();
            lblErrors.Text = currentDevice.NbCommErrors.Value.ToString();
        }

        /// <summary>
        /// Each counter is its own register, so each is read by its own command.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            CommandManager.Command.AddWorkerCommand(new ReadSYRITIAListCommand(currentDevice, currentDevice.NbDevicesInNetwork), true);
            CommandManager.Command.AddWorkerCommand(new ReadSYRITIAListCommand(currentDevice, currentDevice.NbConfiguredDevices), true);
            CommandManager.Command.AddWorkerCommand(new ReadSYRITIAListCommand(currentDevice, currentDevice.NbCommErrors), true);
        }
    }
}
