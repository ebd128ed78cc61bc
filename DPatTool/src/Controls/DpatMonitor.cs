/*
 * Shows primitives received from a device's communication pattern as rows in a grid, and can also
 * write each row to a database table. LoadDevice subscribes to the device's primitive event. Each
 * matching event primitive becomes a MonitorPacket, which is appended to the bound list; the list
 * is then trimmed to the configured maximum and auto-scrolled. DBC is set only after the schema
 * creation command completes, so rows that arrive earlier are displayed but not stored. The custom
 * AL checkbox flips a static flag on DpatNL, not a per-control setting.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NetworkLib;
using ZenleTia;
using MySQLNetworkLibExtension;
using System.IO;

namespace DPatTool.Controls
{
    public partial class DpatMonitor : DeviceGraphicControlHack
    {
        /// <summary>
        /// The constructor binds this list to the grid in place of the designer's binding source.
        /// Index 0 holds the oldest row, which is the one trimmed first.
        /// </summary>
        BindingList<MonitorPacket> Primitives = new BindingList<MonitorPacket>();

        /// <summary>
        /// Stays null until cmd_OnCommandCompleted runs; while it is null, packets skip the
        /// database insert.
        /// </summary>
        DatabaseConnection DBC = null;
        BaseCommunicationPattern Com;

        public DpatMonitor()
        {
            InitializeComponent();

            dgvMonitor.DataSource = Primitives;
            // Applies the checkbox's designer default (checked) so that the static flag and the
            // column layout match it from the start.
            UpdateALCheck();
            databaseConnector1.InitDefault(false);
        }

        protected override void ControlValueChanged(object sender, EventArgs e)
        {

        }

        protected override bool LoadDevice(GenericDevice R)
        {
            ControlDevice = R;
            // Detaches from the previous pattern first, so that loading another device does not
            // leave two handlers adding duplicate rows.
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
            // Events that arrive before the control's handle exists are dropped, since BeginInvoke
            // below needs that handle.
            if (!Created)
                return;

            if (InvokeRequired)
            {
                // Re-enters this method asynchronously on the UI thread, because the bound list
                // and the grid are only touched there.
                BeginInvoke(new Action<object, PrimEventArgs>(Com_OnPrimitiveReceived), sender, e);
                return;
            }



            // Only event primitives of this type produce rows; all others are ignored.
            if (e.Prim is ZenleTia.RALDARENPrimitiveReceived && e.Prim.isEvent)
            {
                RALDARENPrimitiveReceived Received = e.Prim as RALDARENPrimitiveReceived;

                MonitorPacket Packet = new MonitorPacket();

                Packet.TimeStamp = string.Format("{0:u}",DateTime.UtcNow);
 
                Packet.DLL = Received.DLL.ToString();

                if (Received.DLL.NL != null)
                    Packet.NL = Received.DLL.NL.ToString();
                else
                    Packet.NL = "";

                if (Received.DLL.NL is DpatNL)
                {
                    var dnl = Received.DLL.NL as DpatNL;

                    StringBuilder sb = new StringBuilder();
                    var Data = dnl.ALData;
                    // A 33-byte payload is decoded field by field. Any other length is dumped as
                    // hex, for example bytes 0x0A 0xFF give "Data: 0A FF ".
                    if (Data.Count == 33)
                    {
                        //Current AL Format for Byte Data
                        //ADDR,FUNC(Function code)
                       
                        sb.Append("Address:");
                        sb.Append(Data[0].ToString());
                        sb.Append(", ");
                        Packet.Addr =Data[0];
                        sb.Append("Func:");
                        sb.Append(((ModbusC)(Data[1])).ToString());
                        sb.Append(", ");
                        // Each labelled field is a big-endian pair starting at an odd offset from
                        // 3 to 25; byte 2 is not read.
                        AppendText(sb, 3, "LvL:", Data);
                        AppendText(sb, 5, "CP1:", Data);
                        AppendText(sb, 7, "HiL:", Data);
                        AppendText(sb, 9, "Stal1:", Data);
                        AppendText(sb, 11, "Stol1:", Data);
                        AppendText(sb, 13, "ART1:", Data);
                        AppendText(sb, 15, "HRT1:", Data);
                        AppendText(sb, 17, "CP2:", Data);
                        AppendText(sb, 19, "Stal2:", Data);
                        AppendText(sb, 21, "Stol2:", Data);
                        AppendText(sb, 23, "ART2:", Data);
                        AppendText(sb, 25, "HRT2:", Data);
                       
                        sb.Append("Add412:");
                        // Bytes 27–28 and 29–30 are printed as 16-bit binary strings, high byte
                        // first.
                        sb.Append(ConvertToBinary((ushort)((Data[27] << 8) + Data[28])));
                        sb.Append(", ");
                       
                        sb.Append("Add413:");
                        sb.Append(ConvertToBinary((ushort)((Data[29] << 8) + Data[30])));

                        // Bit 2 of byte 30 sets DpatFgcHB and bit 7 of byte 29 sets DPATFGCTMO.
                        // Packets of other lengths keep "N/A".
                        if ((Data[30] & 4) == 4)
                            Packet.DpatFgcHB ="true";
                        else
                            Packet.DpatFgcHB ="false";

                        if ((Data[29] & 128) == 128)
                            Packet.DPATFGCTMO ="true";
                        else
                            Packet.DPATFGCTMO ="false";

                        // With Data[30]=0x35 and Data[29]=0x82, StartP1 is 3, StartP2 is 2, and
                        // both flags above are true.
                        Packet.StartP1 = (byte)((Data[30] & 0xF0) >> 4);
                        Packet.StartP2 = (byte)(Data[29] & 0x0F);

                
                    }
                    else
                    {
                        sb.Append("Data: ");
                        for (int i = 0; i < Data.Count; i++)
                        {
                            sb.Append(Data[i].ToString("X2"));
                            sb.Append(' ');
                        }
                    }
                    Packet.AL = sb.ToString();
        
                }

                Primitives.Add(Packet);

                if (DBC != null)
                {
                    InsertDatabaseItems IDI = new InsertDatabaseItems(DBC, Packet, false, false);
      
      
                    CommandManager.Run(IDI, true);
                }

                // Removes the oldest rows until the count is at most the spinner value; for
                // example, 101 rows with a maximum of 100 drops one. The Count != 0 guard stops
                // the loop once the list is empty when the maximum is 0.
                while (Primitives.Count != 0  && Primitives.Count > udMonitorMax.Value)
                {
                    Primitives.RemoveAt(0);
                }

                if (chkAutoScroll.Checked && Primitives.Count > 0)
                    dgvMonitor.FirstDisplayedScrollingRowIndex = Primitives.Count - 1;
            }
        }

        /// <summary>
        /// Combines Data[Pos] as the high byte with Data[Pos + 1] as the low byte; 0x01, 0x2C gives
        /// "Caption300, ".
        /// </summary>
        private void AppendText(StringBuilder sb, int Pos, string Caption, ReadOnlyCollection<byte> Data)
        {         
            ushort Val = (ushort)((Data[Pos] << 8) + Data[Pos + 1]);
            sb.Append(Caption);
            sb.Append(Val.ToString());
            sb.Append(", ");
        }

        /// <summary>
        /// Tests the top bit and then shifts left, sixteen times, so the result is always 16
        /// characters with the most significant bit first; for example, 5 gives "0000000000000101".
        /// </summary>
        private string ConvertToBinary(ushort Val)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < 16; i++)
            {
                if ((Val & 0x8000) > 1)
                {
                    sb.Append('1');
                }
                else
                {
                    sb.Append('0');
                }

                Val = (ushort)(Val << 1);
            }

            return sb.ToString();
        }


        public override void OnDataFetched(SavableObject sender)
        {

        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Primitives.Clear();
        }

        private void chkCustomAL_CheckedChanged(object sender, EventArgs e)
        {
            UpdateALCheck();
        }

        /// <summary>
        /// When checked, sets ShowALData false, shows the AL column and narrows NL to 250. When
        /// unchecked, hides AL and widens NL to 700.
        /// </summary>
        private void UpdateALCheck()
        {
            DpatNL.ShowALData = !chkCustomAL.Checked;

            clAL.Visible = chkCustomAL.Checked;

            if (chkCustomAL.Checked)
                clNL.Width = 250;
            else
                clNL.Width = 700;
        }

      

        /// <summary>
        /// Exports the grid's rows, which reflect only what the trimming loop has kept.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            FileInfo Path = ExportGridToCSV.ChooseFilePath();
            ExportGridToCSV ETC = new ExportGridToCSV(Path, dgvMonitor);
            CommandManager.Run(ETC, true);
        }

        /// <summary>
        /// Once the connector has fetched schemas, creates the DPAT_MONITOR_OUTPUT schema; the
        /// insert target is set only after that command completes.
        /// </summary>
        private void databaseConnector1_OnSchemasFetched(object sender, EventArgs e)
        {
            CreateSchemasCommand cmd = new CreateSchemasCommand(databaseConnector1.Connection, "DPAT_MONITOR_OUTPUT");

            cmd.OnCommandCompleted += new EventHandler<CommandEventArgs>(cmd_OnCommandCompleted);
            CommandManager.Run(cmd, true);
        }

        void cmd_OnCommandCompleted(object sender, CommandEventArgs e)
        {
            // Uses the connector's connection string pointed at the new schema, which enables
            // inserts for every later packet.
            DBC = new DatabaseConnection(databaseConnector1.Connection.ConnectionString,"DPAT_MONITOR_OUTPUT");

            databaseConnector1.SaveSettings();
        }
    }

    /// <summary>
    /// A row of monitor output. The names passed to the base are the properties it saves; they list
    /// each of the nine properties below.
    /// </summary>
    public class MonitorPacket : SavableObject
    {
        static String[] PropertiesToSave = new[]{"TimeStamp", "DLL", "NL", "AL",
        "Addr", "DpatFgcHB","DPATFGCTMO","StartP1","StartP2"};

        /// <summary>
        /// The defaults give packets without a 33-byte payload "N/A" flags and zero start values;
        /// Addr stays 0.
        /// </summary>
        public MonitorPacket() : base(PropertiesToSave) 
        {
            DpatFgcHB = "N/A";
            DPATFGCTMO = "N/A";
            StartP1 = 0;
            StartP2 = 0;
        }

        
        public String TimeStamp { get; set; }
        public String DLL { get; set; }
        public String NL { get; set; }
        public String AL { get; set; }

        public string DpatFgcHB { get; set; }
        public string DPATFGCTMO { get; set; }
        public byte StartP1 { get; set; }
        public byte StartP2 { get; set; }
        public int Addr { get; set; }
    
    }
}
