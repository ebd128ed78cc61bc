using System;
using NetworkLib;
using ZenleTia.Commands;

namespace ZenleTia.GraphicalControls
{
    /// <summary>
    /// Gets and sets one 16-bit register of the loaded device, named by the device property that
    /// holds it (for example "NetworkKey").
    /// </summary>
    public partial class UshortRegisterViewerControl : DeviceGraphicControlHack
    {
        private string RegisterProperty;
        private UshortRegister Register;

        public UshortRegisterViewerControl(string PropertyName)
        {
            InitializeComponent();
            RegisterProperty = PropertyName;
            groupBox1.Text = PropertyName;
        }

        /// <summary>
        /// A device without a UshortRegister property of that name is refused.
        /// </summary>
        protected override bool LoadDevice(GenericDevice R)
        {
            ClearRegisters();
            var property = R == null ? null : R.GetType().GetProperty(RegisterProperty);
            Register = property == null ? null : property.GetValue(R, null) as UshortRegister;
            if (Register != null)
            {
                ControlDevice = R;
                SubscribeToRegister(R, Register);
            }
            return Register != null;
        }

        public override void OnDataFetched(SavableObject sender)
        {
            udValue.Value = Register.Value;
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            CommandManager.Command.AddWorkerCommand(new ReadSYRITIAListCommand(ControlDevice, Register), true);
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            Register.Value = (ushort)udValue.Value;
            CommandManager.Command.AddWorkerCommand(new WriteSYRITIAListCommand(ControlDevice, Register), true);
        }
    }
}
