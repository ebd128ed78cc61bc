using System;
using System.Windows.Forms;
using NetworkLib;

namespace DPatTool.Designer
{
    /// <summary>
    /// "Packet Builder": sends one DPat command with a hex payload to the loaded DPat. The command
    /// travels as a primitive whose AditionalParams is the ModbusC, so DPatProtocolBuilder's
    /// command path frames it; the reply's bytes and comment are shown.
    /// </summary>
    public partial class ModbusPacketBuilder : DeviceGraphicControlHack
    {
        public ModbusPacketBuilder()
        {
            InitializeComponent();
            cmbCommand.DataSource = Enum.GetValues(typeof(ModbusC));
        }

        public DPat currentDevice
        {
            get { return ControlDevice as DPat; }
        }

        protected override bool LoadDevice(GenericDevice R)
        {
            bool ToReturn = (R as DPat) != null;
            if (ToReturn)
            {
                ControlDevice = R;
            }
            return ToReturn;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            BasePrimitiveSent Prim = new BasePrimitiveSent();
            Prim.AditionalParams = (ModbusC)cmbCommand.SelectedItem;
            Prim.Data = htData.Value;
            SendPrimitiveCommand command = new SendPrimitiveCommand(currentDevice, Prim);
            // The frame is on the primitive once the protocol has built it.
            command.Tag = Prim;
            command.OnCommandCompleted += command_OnCommandCompleted;
            txtSent.Text = "";
            txtReply.Text = "";
            CommandManager.Run(command, true);
        }

        private void command_OnCommandCompleted(object sender, CommandEventArgs e)
        {
            // Completion arrives on the command's thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, CommandEventArgs>(command_OnCommandCompleted), sender, e);
                return;
            }
            SendPrimitiveCommand Cmd = sender as SendPrimitiveCommand;
            txtSent.Text = Converter.ByteArrayToString(((BasePrimitiveSent)Cmd.Tag).FullPrimitive);
            if (Cmd.Prim == null)
            {
                txtReply.Text = "No reply";
            }
            else
            {
                txtReply.Text = Cmd.Prim.RawPrimitiveString + Environment.NewLine + Cmd.Prim.BuildComment();
            }
        }
    }
}
