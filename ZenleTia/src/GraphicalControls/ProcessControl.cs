using System;
using NetworkLib;
using ZenleTia.Commands;

namespace ZenleTia.GraphicalControls
{
    /// <summary>
    /// The master's active and next power-line process, with a stop for the active one.
    /// </summary>
    public partial class ProcessControl : DeviceGraphicControlHack
    {
        public ProcessControl()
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
                SubscribeToRegister(R, currentDevice.ActiveProcess);
                SubscribeToRegister(R, currentDevice.NextProcess);
            }
            return ret;
        }

        public override void OnDataFetched(SavableObject sender)
        {
            lblActive.Text = currentDevice.ActiveProcess.ProcessString;
            lblNext.Text = currentDevice.NextProcess.ProcessString;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            CommandManager.Command.AddWorkerCommand(new ReadSYRITIAListCommand(currentDevice, currentDevice.ActiveProcess), true);
            CommandManager.Command.AddWorkerCommand(new ReadSYRITIAListCommand(currentDevice, currentDevice.NextProcess), true);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            ByteRegister Reg = new ByteRegister(SYRITIARegisterInfo.StopActiveProcessRegister);
            Reg.Value = 1;
            CommandManager.Command.AddWorkerCommand(new WriteSYRITIAListCommand(currentDevice, Reg), true);
        }
    }
}
