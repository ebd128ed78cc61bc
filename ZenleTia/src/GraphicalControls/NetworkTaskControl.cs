using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetworkLib;

namespace ZenleTia.GraphicalControls
{
    public partial class NetworkTaskControl : DeviceGraphicControlHack
    {
        public NetworkTaskControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Null when no SYRITIAMaster is loaded, so the button handlers below need a device loaded
        /// first.
        /// </summary>
        public SYRITIAMaster currentDevice { get { return ControlDevice as SYRITIAMaster; } }
        protected override void ControlValueChanged(object sender, EventArgs e)
        {

        }

        protected override bool LoadDevice(GenericDevice R)
        {
            bool ret = R is SYRITIAMaster;
            // Registers are cleared even when the device is rejected.
            ClearRegisters();
            if (ret)
            {
                ControlDevice = R;
                // Each load subscribes once. The ModeChanged handler unsubscribes before it
                // reloads, so handlers never stack up.
                currentDevice.ModeChanged += new EventHandler(currentDevice_ModeChanged);
                grPreamble.Visible = currentDevice.LegacyMode;
                btnStartFromBeginning.Visible = !currentDevice.LegacyMode;
                grRecovery.Visible = currentDevice.LegacyMode;
                // In legacy mode udDiscoPass holds a pass count. Otherwise the same box holds the
                // preamble, and udPreamble is hidden.
                if (currentDevice.LegacyMode)
                    lblParam.Text = "Passes";
                else lblParam.Text = "Preamble";
            }
            
            return ret;
        }

        void currentDevice_ModeChanged(object sender, EventArgs e)
        {
            currentDevice.ModeChanged -= new EventHandler(currentDevice_ModeChanged);
            LoadDevice(currentDevice);
        }

        public override void OnDataFetched(SavableObject sender)
        {
            
        }

        private void btnStartDiscovery_Click(object sender, EventArgs e)
        {
            // Legacy mode packs passes into Value0 and preamble into Value1 of one ushort
            // register. Both boxes are capped at 255, so each fits in a byte.
            if (currentDevice.LegacyMode)
            {
                UshortRegister Reg = new UshortRegister(SYRITIARegisterInfo.StartDiscoveryRegister);
                Reg.Value0 = (byte)udDiscoPass.Value;
                Reg.Value1 = (byte)udPreamble.Value;
                Commands.WriteSYRITIAListCommand Command = new ZenleTia.Commands.WriteSYRITIAListCommand(currentDevice, Reg);
                CommandManager.Command.AddWorkerCommand(Command, true);
            }
            else
            {
                FindMeters FindInit = new FindMeters();
                // A fresh start clears the network list and restarts the search. Resume below sets
                // no Init flags, and "Resume From Begining" sets only RestartResearch.
                FindInit.Init = FindMeters.InitParams.ClearNT | FindMeters.InitParams.RestartResearch;
                FindInit.ToFind = FindMeters.MetersToFind.FindWithErrors | FindMeters.MetersToFind.FindUnconfigured;
                FindInit.NTPreamble = (byte)udDiscoPass.Value;
                Commands.WriteSYRITIAListCommand Command = new ZenleTia.Commands.WriteSYRITIAListCommand(currentDevice, FindInit);
                CommandManager.Command.AddWorkerCommand(Command, true);
            }
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            if (currentDevice.LegacyMode)
            {
                ByteRegister Reg = new ByteRegister(SYRITIARegisterInfo.ResumeDiscoveryRegister);
                // Only the pass count is sent. udPreamble is not used by resume.
                Reg.Value = (byte)udDiscoPass.Value;
                Commands.WriteSYRITIAListCommand Command = new ZenleTia.Commands.WriteSYRITIAListCommand(currentDevice, Reg);
                CommandManager.Command.AddWorkerCommand(Command, true);
            }
            else
            {
                FindMeters FindInit = new FindMeters();
                FindInit.ToFind = FindMeters.MetersToFind.FindWithErrors | FindMeters.MetersToFind.FindUnconfigured;
               
                FindInit.NTPreamble = (byte)udDiscoPass.Value;
                Commands.WriteSYRITIAListCommand Command = new ZenleTia.Commands.WriteSYRITIAListCommand(currentDevice, FindInit);
                CommandManager.Command.AddWorkerCommand(Command, true);
            }
        }

        private void btnStartRecovery_Click(object sender, EventArgs e)
        {
            // Recovery runs only in legacy mode. In other modes the Recovery group is hidden and a
            // click does nothing.
            if (currentDevice.LegacyMode)
            {
                List<BaseProgressCommand> Commands = new List<BaseProgressCommand>();
                // Queues a read of the configured-device count alongside the recovery start.
                ReadListCommand rNumDevices = new ReadListCommand(currentDevice, currentDevice.NbConfiguredDevices);
                Commands.Add(rNumDevices);
                CommandManager.Command.AddQueuedCommands(Commands);

                ByteRegister Reg = new ByteRegister(SYRITIARegisterInfo.StartRecoveryRegister);
                Reg.Value = (byte)udRecoveryPasses.Value;
                ZenleTia.Commands.WriteSYRITIAListCommand Command = new ZenleTia.Commands.WriteSYRITIAListCommand(currentDevice, Reg);
                CommandManager.Command.AddWorkerCommand(Command, true);
            }
        }

        private void btnStartFromBeginning_Click(object sender, EventArgs e)
        {
            FindMeters FindInit = new FindMeters();            
            FindInit.Init =  FindMeters.InitParams.RestartResearch;
            FindInit.ToFind = FindMeters.MetersToFind.FindWithErrors | FindMeters.MetersToFind.FindUnconfigured;
            FindInit.NTPreamble = (byte)udDiscoPass.Value;
            Commands.WriteSYRITIAListCommand Command = new ZenleTia.Commands.WriteSYRITIAListCommand(currentDevice, FindInit);
            CommandManager.Command.AddWorkerCommand(Command, true);
        }
    }
}
