using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetworkLib;

namespace DPatTool.Designer
{
    /// <summary>
    /// "Simulator": the program plays the pump controller that a DPat polls once pump polling
    /// (PollingStatus, "Enable/Disable Pump Polling") is on. It holds the pump's input registers
    /// 400..413 under the names the Monitor decodes and answers every Modbus read of them that
    /// reaches the Com: [address][function][byte count][words, high byte first] crc. A read of all
    /// fourteen is the 33-byte block the Monitor decodes.
    /// </summary>
    public partial class PumpSimulator : DeviceGraphicControlHack
    {
        public static readonly string[] WordNames = { "LvL", "CP1", "HiL", "Stal1", "Stol1", "ART1", "HRT1", "CP2", "Stal2", "Stol2", "ART2", "HRT2", "Add412", "Add413" };
        public const int FirstRegister = 400;

        // Read from the receive thread, so the values are kept here rather than read off the
        // spinners.
        private readonly ushort[] Words = new ushort[WordNames.Length];
        private BaseCommunicationPattern Com;
        private int PollsAnswered;

        public PumpSimulator()
        {
            InitializeComponent();
            for (int i = 0; i < WordNames.Length; i++)
            {
                NumericUpDown ud = new NumericUpDown();
                ud.Name = "ud" + WordNames[i];
                ud.Maximum = ushort.MaxValue;
                // The two status words are bit fields, easier to edit in hex.
                ud.Hexadecimal = i >= 12;
                ud.Tag = i;
                ud.ValueChanged += ud_ValueChanged;
                tlpWords.Controls.Add(new Label() { Text = WordNames[i] + " (" + (FirstRegister + i) + ")", AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                tlpWords.Controls.Add(ud, 1, i);
            }
        }

        private void ud_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown ud = sender as NumericUpDown;
            lock (Words)
            {
                Words[(int)ud.Tag] = (ushort)ud.Value;
            }
        }

        protected override bool LoadDevice(GenericDevice R)
        {
            ControlDevice = R;
            // Unhook the previous Com first, or a reload would answer every poll twice.
            if (Com != null)
            {
                Com.OnPrimitiveReceived -= Com_OnPrimitiveReceived;
            }
            Com = R.GetCom();
            Com.OnPrimitiveReceived += Com_OnPrimitiveReceived;
            return true;
        }

        void Com_OnPrimitiveReceived(object sender, PrimEventArgs e)
        {
            // A read request is [address][03 | 04][first hi][first lo][count hi][count lo] crc.
            // A reply to a register read has an even byte count, so it is never 8 bytes long.
            // The bytes are copied at once: the parser reuses its buffer.
            byte[] Request = e.Prim.RawPrimitive.ToArray();
            if (!(e.Prim is ModBusPrimitiveReceived) || Request.Length != 8 || (Request[1] != 3 && Request[1] != 4))
            {
                return;
            }
            int First = ((Request[2] << 8) | Request[3]) - FirstRegister;
            int Count = (Request[4] << 8) | Request[5];
            List<byte> Answer = new List<byte>();
            Answer.Add(Request[0]);
            if (First < 0 || Count < 1 || First + Count > Words.Length)
            {
                // Exception 02, Illegal Data Address.
                Answer.Add((byte)(Request[1] | 0x80));
                Answer.Add(2);
            }
            else
            {
                Answer.Add(Request[1]);
                Answer.Add((byte)(Count * 2));
                lock (Words)
                {
                    for (int i = First; i < First + Count; i++)
                    {
                        Answer.Add((byte)(Words[i] >> 8));
                        Answer.Add((byte)Words[i]);
                    }
                }
            }
            ushort CRC = CRC16.ComputeCrc(Answer.ToArray());
            Answer.Add((byte)(CRC & 0xFF));
            Answer.Add((byte)(CRC >> 8));
            // Sent from a command, as this runs on the receive thread, which a request in
            // progress may be waiting on.
            CommandManager.Run(new SendBytesCommand(ControlDevice, Answer.ToArray(), false), RunParams.DontDisplayCommand);
            PollsAnswered++;
            if (Created)
            {
                BeginInvoke(new Action(() => lblPolls.Text = "Requests answered: " + PollsAnswered));
            }
        }
    }
}
