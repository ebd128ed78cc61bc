using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using NetworkLib;
using System.Collections.ObjectModel;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing.Imaging;
using DPatTool;
using DPatTool.Properties;

namespace DPatTool
{
    public partial class DpatControl : DeviceGraphicControlHack
    {
        public DpatControl()
        {
            InitializeComponent();

            // update the start and end args for connecting to dpat nodes
            udEnd.Value     = Settings.Default.EndAnalyze;
            // Saved values are loaded before the maxima are set. Setting Maximum to 31 then pulls
            // a larger stored value, or the designer's 32, down to 31.
            udStart.Value   = Settings.Default.StartAnalyze;
            udStart.Maximum = RoutingTable;
            udEnd.Maximum   = RoutingTable;

            // make sure we clamp the datagrid for routing history
            dgvRoutingTable.CellParsing += DatagridViewControlHelper.UniversalCellParsing;

            // default baud rate is most bytes
            cmbBaudRates.SelectedIndex = cmbBaudRates.Items.Count - 1;
        }
        /// <summary>
        /// Thirty-one is the number of routing entries and the highest slave index. It is also sent
        /// as the table size in routing-table frames and used as the spinner maximum.
        /// </summary>
        public const int RoutingTable = 0x1F;
        /// <summary>
        /// Ten is the hop limit in traceRoute, the first box's x offset and the arrowhead length in
        /// pixels.
        /// </summary>
        public const int MaxRouting   = 0xA;

        // number of chars that can be send over one wireless command
        public const int MaxMessageLength = 57;

        // size of the images to make
        const int ImageDimensionX = 1600;
        const int ImageDimensionY = 300;

        // postition of the y axis of the first box
        const int YPos = 50;

        // Size of the boxes to draw
        const int BoxSizeX = 115;
        const int BoxSizeY = 75;

        // displacement between each box
        const int XPosInc = 200;

        // hexadecimal or decimal numbers are used to display device serial ids
        private string Format = "";

        // update the existent and current control members with default data
        public void SetFormat(Boolean Hexadecimal)
        {
            // "X2" prints at least two uppercase hex digits, and the empty format prints plain
            // decimal. The grid, the drawing labels and the trace error message all use this
            // format.
            if (Hexadecimal)
            {
                Format = "X2";   
            }
            else
            {
                Format = "";
            }
            udStart.Hexadecimal                 = Hexadecimal;
            udEnd.Hexadecimal                   = Hexadecimal;
            udSerial.Hexadecimal                = Hexadecimal;
            dgvRoutingTable.DefaultCellStyle.Format  = Format;
            pnRoutingPanel.Refresh();
        }

        protected override void ControlValueChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Specific device attached to control
        /// </summary>
        public DPat currentDevice
        {
            get
            {
                // Null when the loaded device is not a DPat.
                return ControlDevice as DPat;
            }
        }

        /// <summary>
        /// Load in a new device to the control
        /// </summary>
        /// <param name="R">Device to load in</param>
        protected override bool LoadDevice(GenericDevice R)
        {
            // make sure R is a DPat type
            bool ToReturn = (R as DPat) != null; 
            // A device that is not a DPat is rejected, and the previous device and grid binding
            // stay.
            if (ToReturn)
            {
                // update current control device
                ControlDevice = R; 
                dgvRoutingTable.DataSource = currentDevice.DeviceList;
            }
            return ToReturn;
        }

        /// <summary>
        /// Callback when device has finished all its requests.  Use the BackgroundCommandManager to schedule commands
        /// beforehand
        /// </summary>
        /// <param name="sender"> Device that has completed its query</param>
        public override void OnDataFetched(SavableObject sender)
        {
            
        }
        
        public SendBytesCommand MakeRequest(ModbusC Func, DPat Target, Byte Data)
        {
            // Wraps a single byte as the payload.
            List<byte> Payload = new List<byte>();
            Payload.Add(Data);
            return MakeRequest(Func,Target,Payload);
        }

        // makes a request based on the current request
        public SendBytesCommand MakeRequest(ModbusC Func, DPat Target, List<byte> Data = null)
        {
            List<byte> Frame = new List<byte>();
            Frame.Add(Target.Index);

            // Frame layout is target index, then function code. The two routing-table functions
            // add a 1 and the table size 31. Payload and CRC follow. Example for
            // ModbusRoutingTable to slave 5: 05, func, 01, 1F, crc-lo, crc-hi.
            switch(Func)
            {
                // try to set byte array (this is a very nested case so use as little nested loops as possible)
                case ModbusC.SetModbusRoutingTable:
                    Frame.Add((byte)Func);
                    Frame.Add(1);
                    Frame.Add(RoutingTable);
                    for (int i = 0; i < currentDevice.DeviceList.Count; i++)
                    {
                        // Router bytes come from the control's loaded device in list order,
                        // whatever device the frame is addressed to.
                        Frame.Add(currentDevice.DeviceList[i].Router);
                    }
                    break;
                case ModbusC.ModbusRoutingTable:
                    Frame.Add((byte)Func);
                    Frame.Add(1);
                    Frame.Add(RoutingTable);
                    break;
                default:
                    Frame.Add((byte)Func);
                    break;
            }

            // set the data to the payload
            if (Data != null)
            {
                Frame.AddRange(Data);
            }

            // make crc
            ushort CRC = CRC16.ComputeCrc(Frame.ToArray());
            // The CRC covers every byte before it and is appended low byte first, so 0x1234 goes
            // out as 34 12.
            Frame.Add((byte)(CRC&0xFF));
            Frame.Add((byte)(CRC>>8));

            // send the command
            SendBytesCommand ToReturn = new SendBytesCommand(Target, Frame.ToArray(), true);
            // ProcessResponse picks its parser from this tag, so it must match the function code
            // in the frame.
            ToReturn.Tag = Func;

            // add a event command for when the command is returned
            ToReturn.OnCommandCompleted += cmd_OnCommandCompleted;
            return ToReturn;
        }

        // the return of a request, parse data from response
        private void cmd_OnCommandCompleted(object sender, CommandEventArgs e)
        {
            // Completion can arrive off the UI thread, and controls may only be touched after
            // marshalling. BeginInvoke does not block the calling thread.
            if(InvokeRequired)
            {
                BeginInvoke(new Action<object, CommandEventArgs>(cmd_OnCommandCompleted), sender, e);
                return;
            }
            try
            {
                SendBytesCommand Cmd = sender as SendBytesCommand;

                // check of the command was an acknowledgement
                if (Cmd.Prim != null && Cmd.Prim.isAck)
                {
                    // get the response
                    ReadOnlyCollection<byte> Responses = Cmd.Prim.RawData;
                    if (Responses != null && Responses.Count > 0)
                    {
                        // process the incoming response
                        ProcessResponse(Responses, (ModbusC)Cmd.Tag, Cmd.Device as DPat);
                    }
                }
            }
            catch (Exception exc)
            {
                // report the parsing error
                AppMessage.Reporter.Report(exc.Message, "Error In Command completed Event", MessageType.Error);
            }
        }

        // repaints the control so new data is reflected
        void SignalCommand_OnCommandCompleted(object sender, CommandEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, CommandEventArgs>(SignalCommand_OnCommandCompleted), sender, e);
                return;
            }
            pnRoutingPanel.Invalidate(new Rectangle(0, 0, ImageDimensionX, ImageDimensionY));
        }

        /// <summary>
        /// Updates the control based on the response of the Device
        /// </summary>
        /// <param name="Data">Data read from Device</param>
        /// <param name="ResponseTo">What Modbus command the device is responding to</param>
        private void ProcessResponse(ReadOnlyCollection<byte> Data, ModbusC ResponseTo, DPat Responder)
        {
            switch(ResponseTo)
	        {
                case ModbusC.GetFirmwareVersion:
                    // The version reply is ASCII digits: byte 0 is major, byte 1 minor, bytes 5 to
                    // 7 the build's hundreds, tens and ones. Bytes 2 to 4 are ignored. Example:
                    // '1','2',x,x,x,'0','4','7' shows "1.2b47".
                    if (Data.Count < 8)
                    {
                        AppMessage.Reporter.Report("Error With Response Length");
                        return;
                    }
                    int Z8V, Z8Minor, Z8Build;
                    Z8V = Data[0] - '0';
                    Z8Minor = Data[1] - '0';
                    Z8Build = (Data[7] - '0') + ((Data[6] - '0') * 10) + ((Data[5] - '0') * 100);
                    txtVersion.Text = String.Format("{0}.{1}b{2}", Z8V, Z8Minor, Z8Build);
                    break;
                case ModbusC.GetSignalQuality:
                    if (Data.Count != 3)
                    {
                        AppMessage.Reporter.Report("Error With Response Length");
                        return;
                    }
                    // When the loaded device itself answers, its reading goes into its own slot
                    // for the slave that answered last (CurrentDevice - 1), slot 0 before any
                    // slave has answered. Any other responder stores its reading in Signals[0]
                    // and records its index as that slave.
                    int Slot = 0;
                    if (Responder == currentDevice)
                    {
                        Slot = Math.Max(currentDevice.CurrentDevice - 1, 0);
                    }
                    else
                    {
                        currentDevice.CurrentDevice = Responder.Index;
                    }
                    Responder.Signals[Slot].BaudRate       = Data[0];
                    Responder.Signals[Slot].SignalStrength = Data[1];
                    Responder.Signals[Slot].Noise          = Data[2];
                    UpdateRoutingLinks();
                    dgvRoutingTable.Refresh();
                    break;
                case ModbusC.RCTMaxBaudRate:
                    if (Data == null || Data.Count != 1)
                    {
                        break;
                    }
                    // The single byte is used directly as the combo index, 0 to 4 for the five
                    // listed speeds.
                    cmbBaudRates.SelectedIndex = Data[0];
                    break;
                case ModbusC.ModbusBootUpAddress:      
                    // A reply of 0 is below udSerial's minimum of 1 and throws, which the catch in
                    // cmd_OnCommandCompleted reports.
                    if (Data != null && Data.Count == 1)
                    {
                        udSerial.Value = Data[0];
                    }
                    // Afterwards at most one row is muted: the one whose index equals the boot
                    // address, if that is 31 or less. Muted rows are greyed and get no requests
                    // from traceRoute. udSerial's minimum of 1 keeps the row index at 0 or more.
                    for (int i = 0; i < currentDevice.DeviceList.Count; i++)
                    {
                        currentDevice.DeviceList[i].Mute = false;
                    }
                    if (udSerial.Value <= RoutingTable)
                    {
                        currentDevice.DeviceList[(int)(udSerial.Value - 1)].Mute = true;
                    }
                    dgvRoutingTable.Refresh();
                    break;
                case ModbusC.ModbusRoutingTable:
                    // Byte i is the router of list entry i. A reply longer than the list throws
                    // and is reported by the completion handler.
                    for (byte i = 0; i < Data.Count; i++)
                    {
                        currentDevice.DeviceList[i].Router = Data[i];
                    }
                    dgvRoutingTable.Refresh();
                    // Links are rebuilt after every table read so the drawing follows the new
                    // routers.
                    UpdateRoutingLinks();
                    break;
                // Everything below falls through as we don't response to it with data
                case ModbusC.SendDataToSYRITIA8155:
                case ModbusC.ResetNXP:
                case ModbusC.MonitorMode:
                case ModbusC.RCTMode:   
                case ModbusC.PhysicalAddress:
                case ModbusC.ModBusAddress:
                case ModbusC.ModBusEcho:
                case ModbusC.FreezeDynamicRouting:
                case ModbusC.SetModbusRoutingTable:
                case ModbusC.CommitToNvm:
                case ModbusC.ResetToDefault:
                case ModbusC.PresetSingleRegister:
                    break;
                default:
                    AppMessage.Reporter.Report("Unsupported Modbus Request Was used, please implement.", null, MessageType.Error);
                    break;
            }
        }

        /// <summary>
        /// Updates the links on the linked list for rendering
        /// </summary>
        public void UpdateRoutingLinks()
        {
            for(int i = 0; i < currentDevice.DeviceList.Count; i++)
            {
                // A router value r from 1 to 31 links to list entry r - 1, so Router = 5 links to
                // DeviceList[4]. A value of 0, any value above 31, and 255 all link to the loaded
                // device, so such routes end there.
                if (currentDevice.DeviceList[i].Router != 0 && currentDevice.DeviceList[i].Router <= RoutingTable)
                {
                    currentDevice.DeviceList[i].Router_Ref  = currentDevice.DeviceList[currentDevice.DeviceList[i].Router - 1];
                }
                else
                {
                    currentDevice.DeviceList[i].Router_Ref = currentDevice;
                }
            }
        }

        #region UI code

        // pens used to draw
        readonly Pen SlavePen = new Pen(Color.Green);
        readonly Pen LPen = new Pen(Color.Black);
        readonly Pen MasterPen = new Pen(Color.Blue);
        readonly Pen RedPen = new Pen(Color.Red, 2);
        readonly Pen TomatoPen = new Pen(Color.Tomato, 2);
        readonly Pen YellowPen = new Pen(Color.Orange, 2);
        readonly Pen GreenPen = new Pen(Color.Green, 2);
        readonly Pen DarkGreenPen = new Pen(Color.DarkGreen, 2);

        // arrow to drawn points
        readonly Point[] ArrowPoints = new Point[3];

        // font to draw text
        readonly Font font = new Font("Times new Roman", 12, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        readonly SolidBrush brush = new SolidBrush(Color.Black);

        // draws the current state of the tree
        private void Render(DPat D, Graphics g)
        {
            // Drawing goes to an offscreen 1600 x 300 bitmap first and is then copied, clipped to
            // that rectangle. SignalCommand_OnCommandCompleted invalidates the same area.
            Bitmap b = new Bitmap(ImageDimensionX, ImageDimensionY);

            
            Graphics ImageGraphics = Graphics.FromImage(b);

            ImageGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // The first box starts at x = MaxRouting, 10 px from the left.
            RecursiveRender(ImageGraphics, D, MaxRouting);

            g.DrawImageUnscaledAndClipped(b, new Rectangle(0,0, ImageDimensionX, ImageDimensionY));
            ImageGraphics.Dispose();
            b.Dispose();
        }

        // render call back
        private void pnRoutingPanel_Paint(object sender, PaintEventArgs e)
        {
            // Only the selected row's route is drawn, so with no selection the panel stays blank.
            if (dgvRoutingTable.SelectedRows.Count > 0)
            {
                Render(dgvRoutingTable.SelectedRows[0].DataBoundItem as DPat, e.Graphics);
            }
        }
        
        // the recursive portion of the rendering
        private void RecursiveRender(Graphics g, DPat D, int XPos,int depth = 0)
        {
            // 3 is the min amount of hops possible 3 hops 2 devices plus the master
            if (depth>2)
            {
                return;
            }

            // draw the first box
            if(D.isLocal)
            {
                // rectangle on the screen where numbers will be on it
                g.DrawRectangle(MasterPen, new Rectangle(XPos, YPos,BoxSizeX,BoxSizeY));

                g.DrawString(" Modbus Master ", font, brush, new Point(XPos + 5, 80));
            }
            else
            {
                // rectangle on the screen where numbers will be on it
                g.DrawRectangle(SlavePen, new Rectangle(XPos, YPos, BoxSizeX, BoxSizeY));

                // write in the index for current dPAT in the grid
                g.DrawString(" Modbus Slave: " + D.Index.ToString(Format) + Environment.NewLine, font, brush, new Point(XPos, 80));

            }

            // no router possible, just a master node
            if (D.Router_Ref == null)
            {
                return;
            }

            // no hops so we didnt go threw this device
            if (D.Router == 255)
            {
                g.DrawString(" No Signal", font, brush, new Point(XPos, 65));
                return;
            }

            // draw the arrow connecting points
            if (D.Router_Ref == currentDevice)
            {
                Pen DrawPen;

                // get the signal state
                switch (currentDevice.Signals[D.Index-1].BaudRate)
                {
                    // draw color
                    case 0:
                        DrawPen = RedPen;
                        break;
                    case 1:
                        DrawPen = TomatoPen;
                        break;
                    case 2:
                        DrawPen = YellowPen;
                        break;
                    case 3:
                        DrawPen = GreenPen;
                        break;
                    case 4:
                        DrawPen = DarkGreenPen;
                        break;
                    default:
                        DrawPen = RedPen;
                        break;
                }                
                // Commas in the signal text become line breaks so each value gets its own line.
                g.DrawString(currentDevice.Signals[D.Index-1].ToString().Replace(",", Environment.NewLine), font, brush, new Point(XPos + BoxSizeX, 0));

                g.DrawLine(DrawPen, new Point(XPos + BoxSizeX, BoxSizeY - 15), new Point(XPos + XPosInc, BoxSizeY - 15));

                // MaxRouting doubles as the arrowhead length. At XPos 10 the tip is at (210, 60)
                // and the barbs at (200, 65) and (200, 55).
                ArrowPoints[0] = new Point(XPos + XPosInc - MaxRouting, BoxSizeY - 10);
                ArrowPoints[1] = new Point(XPos + XPosInc, BoxSizeY - 15);
                ArrowPoints[2] = new Point(XPos + XPosInc - MaxRouting, BoxSizeY - 20);

                g.FillPolygon(brush, ArrowPoints, FillMode.Alternate);
            }
            // draw the state of the hop and draw a string showing signal quality
            Pen _Pen;
            // BaudRate 0 to 4 is drawn red through dark green, and any other value falls back to
            // red.
            switch (D.Signals[0].BaudRate)
            {
                case 0:
                    _Pen = RedPen;
                    break;
                case 1:
                    _Pen = TomatoPen;
                    break;
                case 2:
                    _Pen = YellowPen;
                    break;
                case 3:
                    _Pen = GreenPen;
                    break;
                case 4:
                    _Pen = DarkGreenPen;
                    break;
                default:
                    _Pen = RedPen;
                    break;
            }
            // The lower arrow points back at this box and shows the node's own link from
            // Signals[0].
            g.DrawString(D.Signals[0].ToString().Replace(",", Environment.NewLine), font, brush, new Point(XPos + BoxSizeX, YPos + BoxSizeY + 5));

            g.DrawLine(_Pen, new Point(XPos + BoxSizeX, BoxSizeY + 40), new Point(XPos + XPosInc, BoxSizeY + 40));

            // This mirrors the upper arrowhead, with the barbs 10 px right of the box edge.
            ArrowPoints[0] = new Point(XPos + BoxSizeX + MaxRouting, BoxSizeY + 35);
            ArrowPoints[1] = new Point(XPos + BoxSizeX, BoxSizeY + 40);
            ArrowPoints[2] = new Point(XPos + BoxSizeX + MaxRouting, BoxSizeY + 45);



            g.FillPolygon(brush, ArrowPoints, FillMode.Alternate);

            // draw the next edge
            RecursiveRender(g, D.Router_Ref, XPos + XPosInc, depth + 1);
        }
        #endregion

        #region On Clicks UI

        // update default values when the control is completely hidden
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Runs on every visibility change, shown or hidden, so the range is saved each time.
            Settings.Default.StartAnalyze = (int)udStart.Value;
            Settings.Default.EndAnalyze = (int)udEnd.Value;
            Settings.Default.Save();
            base.OnVisibleChanged(e);
        }

        // trace routes and update signal quality
        private void btnAnalyze_Click(object sender, EventArgs e)
        {
            // The table fetch is queued before any trace requests.
            SendBytesCommand command  = MakeRequest(ModbusC.ModbusRoutingTable, currentDevice);
            CommandManager.Run(command, true);

            // Index i lives at DeviceList[i - 1]. The loop stops at udEnd or 31, whichever comes
            // first, and udStart's minimum of 1 keeps the index non-negative.
            for (int i = (int)udStart.Value; i <= DpatControl.RoutingTable && i <= udEnd.Value; i++)
            {
                traceRoute(currentDevice.DeviceList[i - 1]); 
            }
        }

        // trace a single route
        private void traceRoute(DPat Current)
        {
            // 10 is the max amount of jumps, otherwise there is a loop
            int Hops = 0;

            // Walks from the node toward the master along Router_Ref, one hop per pass. It stops
            // when a node has no Router_Ref or ten hops have been taken.
            do
            {
                // 255 passes as the no-signal marker. Any other value above 31 has no list entry
                // and stops the trace.
                if (Current.Router > RoutingTable && Current.Router != 255)
                {
                    MessageBox.Show("Invalid Router for device " + Current.Index.ToString(dgvRoutingTable.DefaultCellStyle.Format));
                    return;
                }
                // generate the requests for the current routing node
                if (!Current.Mute)
                {
                    // When the walk reaches the loaded device, it too is asked for signal quality.
                    // The GetSignalQuality branch of ProcessResponse decides where that reading is
                    // stored.
                    SendBytesCommand command = MakeRequest(ModbusC.GetSignalQuality, Current);
                    SendBytesCommand routingTableCommand = MakeRequest(ModbusC.ModbusRoutingTable, currentDevice);
                    // These handlers repaint the route drawing as each reply arrives, in addition
                    // to the parsing handler added by MakeRequest.
                    command.OnCommandCompleted += SignalCommand_OnCommandCompleted;
                    routingTableCommand.OnCommandCompleted += SignalCommand_OnCommandCompleted;

                    // create the request to check the quality of the wireless link
                    CommandManager.Run(command);

                    // request the computer device to re-fetch its routing table
                    CommandManager.Run(routingTableCommand);
                }
                // done
                if (Current.Router_Ref == null)
                {
                    break;
                }
                Current = Current.Router_Ref;
                Hops++;
            }
            while (Hops < MaxRouting);

            // this shouldnt happen unless routing table is coruppted permantly
            if (Hops == MaxRouting)
            {
                MessageBox.Show("Route Too long, error");
            }
        }

        /// <summary>
        /// Sends PresetSingleRegister with a four-byte payload. The start and stop payloads share
        /// their first two bytes and differ in the last two.
        /// </summary>
        private void PollingRequest(DPat Current, List<byte> StartStop)
        {
            SendBytesCommand command = MakeRequest(ModbusC.PresetSingleRegister, Current, StartStop);
            CommandManager.Run(command, true);
        }

        // Generate a report based on the current dat
        private void btnGenerateReport_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Choose file to save data to";
            // set saving to excel xlsx
            sfd.Filter = "Excel Files (*.xlsx)|*.xlsx";
            sfd.FilterIndex = 1;

            // dont prompt the user if they want to overwrite, as we are appending data
            sfd.OverwritePrompt = false;

            // show the user the results
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // create the command to create the excel file
                MakeReportCommand command = new MakeReportCommand(currentDevice, new FileInfo(sfd.FileName));
                CommandManager.Run(command, true);
            }
        }

        // allow the polling of the mdb version
        private void btnGetVersion_Click(object sender, EventArgs e)
        {
            SendBytesCommand command = MakeRequest(ModbusC.GetFirmwareVersion, currentDevice);
            CommandManager.Run(command, true);
        }

        // enable monitor mode
        private void btnEnableMonitor_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.MonitorMode, currentDevice, 1), true);
        }

        // disable monitor mode on dpat
        private void btnDisableMonitor_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.MonitorMode, currentDevice, 0), true);
        }

        // get the wireless transmition speed
        private void btnGetBaudRate_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.RCTMaxBaudRate, currentDevice), true);
        }

        // set the wireless speed
        private void btnSetBaud_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.RCTMaxBaudRate, currentDevice, (byte)cmbBaudRates.SelectedIndex), true);
        }

        // get the core boot up serial id number
        private void btnGetSerial_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.ModbusBootUpAddress, currentDevice), true);
        }

        // set the modbus boot address of the core device
        private void btnSetBootSerial_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.ModbusBootUpAddress, currentDevice, (byte)udSerial.Value), true);
        }

        // freeze the current wireless routing table
        private void btnFreeze_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.FreezeDynamicRouting, currentDevice, 1) , true);
        }

        // un-freeze the current wireless routing table
        private void btnUnFreeze_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.FreezeDynamicRouting, currentDevice, 0) , true);
        }

        #endregion

        #region griddata_view

        // be able to scroll through indicies through the datasets
        private void dgvRoutingTable_SelectionChanged(object sender, EventArgs e)
        {
            pnRoutingPanel.Refresh();
        }

        // set the style of the routing grid based on baud rate
        private void dgvRoutingTable_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row -1 is the header row and gets no colour.
            if (e.RowIndex != -1)
            {
                Color RowColor = Color.Gray;
                DPat D = dgvRoutingTable.Rows[e.RowIndex].DataBoundItem as DPat;

                // change the color if not transmitting
                if (D.Router == 255 || D.Mute)
                {
                    RowColor = Color.Gray;
                }
                else
                {
                    // baud rate of first hop determines quality
                    // this is a linked list so this will always be the first direction
                    // as the node is between the master and the target device

                    switch (D.Signals[0].BaudRate)
                    {
                        case 0:
                            RowColor = Color.Red;
                            break;
                        case 1: 
                            RowColor = Color.Tomato;
                            break;
                        case 2:
                            RowColor = Color.Yellow;
                            break;
                        case 3: 
                            RowColor = Color.Green;
                            break;
                        case 4:
                            RowColor = Color.DarkGreen;
                            break;
                        default:
                            RowColor = Color.Gray;
                            break;
                    }
                }
                // Sets the whole row's colour, so every cell's formatting pass writes the same
                // value.
                dgvRoutingTable.Rows[e.RowIndex].DefaultCellStyle.BackColor = RowColor;
            }
        }

        // user attempted to commit a change via configuration indivates
        private void dgvRoutingTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // No table is sent before the control is created. After that, every cell edit sends
            // the whole router table.
            if (Created)
            {
                CommandManager.Run(MakeRequest(ModbusC.SetModbusRoutingTable, currentDevice), true);
            }
        }

        // fetch the current routing table from the device
        private void fetchRoutingTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SendBytesCommand command = MakeRequest(ModbusC.ModbusRoutingTable, currentDevice);

            CommandManager.Run(command, true);
        }

        // trace the current routing table
        private void getRouteInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvRoutingTable.SelectedRows.Count > 0)
            {
                DPat D = dgvRoutingTable.SelectedRows[0].DataBoundItem as DPat;
                traceRoute(D);
            }
        }
        // update status of pressing commit
        private void btnCommit_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.CommitToNvm, currentDevice, 1), true);
        }

        // update status of pressing default btn
        private void btnDefault_Click(object sender, EventArgs e)
        {
            CommandManager.Run(MakeRequest(ModbusC.ResetToDefault, currentDevice, 1), true);
        }
        #endregion

        // start polling the device at a specific rate
        private void startPollingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvRoutingTable.SelectedRows.Count > 0)
            {
                DPat selected = dgvRoutingTable.SelectedRows[0].DataBoundItem as DPat;

                List<byte> startPolling = new List<byte>();
                startPolling.Add(0x01);
                startPolling.Add(0xF4);
                startPolling.Add(0xF4);
                startPolling.Add(0x01);

                //pass dpat and start value to polling request
                PollingRequest(selected, startPolling);
            }
        }

        // stop polling after starting
        private void stopPollingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvRoutingTable.SelectedRows.Count > 0)
            {
                DPat selected = dgvRoutingTable.SelectedRows[0].DataBoundItem as DPat;

                List<byte> stopPolling = new List<byte>();
                stopPolling.Add(0x01);
                stopPolling.Add(0xF4);  
                stopPolling.Add(0x00);
                stopPolling.Add(0x00);

                //pass dpat and stop value to polling request
                PollingRequest(selected, stopPolling);
            }
        }

        // commit routing table to router
        private void commitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvRoutingTable.SelectedRows.Count > 0)
            {
                DPat selected = dgvRoutingTable.SelectedRows[0].DataBoundItem as DPat;
                CommandManager.Run(MakeRequest(ModbusC.CommitToNvm, selected, 1), true);
            }
        }

        // reset router to default
        private void defaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvRoutingTable.SelectedRows.Count > 0)
            {
                DPat selected = dgvRoutingTable.SelectedRows[0].DataBoundItem as DPat;
                CommandManager.Run(MakeRequest(ModbusC.ResetToDefault, selected, 1), true);
            }
        }


    }
}
