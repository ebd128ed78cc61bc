using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NetworkLib;
using ZenleTia.Commands;


namespace ZenleTia.GraphicalControls
{
    public class DeviceGridControl : NetworkLib.DeviceGraphicControlHack
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvGrid;
        private System.Windows.Forms.BindingSource deviceListGridBindingSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fetchSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commitSelectedToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.ToolStripMenuItem configureSelectedMacsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSelectedMacsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pingSelectedToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Index;
        private System.Windows.Forms.DataGridViewTextBoxColumn macValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn aTUValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn routingValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userRouter1ValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userRouter2ValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn slaveStatusValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn systemRouter1ValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn systemRouter2ValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BaudRateValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignalValue;

        /// <summary>
        /// Create the Grid Control
        /// </summary>
        public DeviceGridControl()
        {
            InitializeComponent();
            // The shared parser turns typed cell text into the bound value type, so columns shown
            // in hex can be edited in the same form.
            dgvGrid.CellParsing += new DataGridViewCellParsingEventHandler(DatagridViewControlHelper.UniversalCellParsing);
            dgvGrid.DataError += new DataGridViewDataErrorEventHandler(dgvGrid_DataError);
        }

        /// <summary>
        /// Event was raised when the Visible Property was Changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {

            // Each time the control is shown, the grid scrolls back to the first row.
            dgvGrid.FirstDisplayedScrollingRowIndex = 0;
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Suppresses data errors raised by the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

            // Cancelling stops the grid from showing its default error dialog when a typed value
            // cannot be converted. The cell keeps its old value.
            e.Cancel = true;
            return;

        }

        /// <summary>
        /// Event is thrown when a control Value is changed , overide to handle functionality
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ControlValueChanged(object sender, EventArgs e) { }

        /// <summary>
        /// Gets the Currently loaded Device
        /// </summary>
        public SYRITIAMaster currentDevice { get { return this.ControlDevice as SYRITIAMaster; } }

        /// <summary>
        /// Loads the Device and sync the control with the Device
        /// </summary>
        /// <param name="R"></param>
        /// <returns></returns>
        protected override bool LoadDevice(GenericDevice R)
        {
            bool valid = R is SYRITIAMaster;

            // Any device that is not a SYRITIAMaster disables the control and leaves the current
            // device and binding unchanged.
            this.Enabled = valid;
            if (valid)
            {
                this.ControlDevice = R;
                // The grid binds to a new SmartBindingList over the device's DListGrid on each
                // load. The designer's BindingSource is replaced here.
                SmartBindingList<DeviceListGrid> bindingList = new SmartBindingList<DeviceListGrid>(currentDevice.DListGrid);
                dgvGrid.DataSource = bindingList;
                // The control is created before scrolling so that the grid has a handle and rows
                // when FirstDisplayedScrollingRowIndex is set.
                this.CreateControl();
                dgvGrid.FirstDisplayedScrollingRowIndex = 0;
                // The Signal column is hidden in legacy mode. Legacy ATU IDs show two hex digits
                // and the others show four, so 26 appears as "1A" or "001A".
                SignalValue.Visible = !currentDevice.LegacyMode;

                if (currentDevice.LegacyMode)
                {
                    aTUValueDataGridViewTextBoxColumn.DefaultCellStyle.Format = "X2";
                }
                else
                {
                    aTUValueDataGridViewTextBoxColumn.DefaultCellStyle.Format = "X4";
                }
                // LoadDevice runs again on each mode change, so this subscription is renewed every
                // time. The handler removes the previous one first.
                currentDevice.ModeChanged += new EventHandler(currentDevice_ModeChanged);

            }
            return valid;
        }

        /// <summary>
        /// The handler unsubscribes itself before reloading, because LoadDevice subscribes again.
        /// Without this, every mode change would add one more handler.
        /// </summary>
        void currentDevice_ModeChanged(object sender, EventArgs e)
        {
            SYRITIAMaster m = sender as SYRITIAMaster;
            m.ModeChanged -= new EventHandler(currentDevice_ModeChanged);
            LoadDevice(m);
        }

        /// <summary>
        /// Override to handle Exceptions
        /// </summary>
        /// <param name="ex"></param>
        protected override void OnException(Exception ex)
        {

            base.OnException(ex);
        }

        /// <summary>
        /// Override to handle Data Fetched from the Device
        /// </summary>
        /// <param name="sender"></param>
        public override void OnDataFetched(SavableObject sender)
        {

        }

        /// <summary>
        /// Event is thrown when a Device property was changed , Override this event to handle this
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnPropertyChanged(RegisterData sender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Gets the RegisterDatas based on the Selection made on the Grid
        /// </summary>
        /// <param name="Column"></param>
        /// <param name="SearchArray"></param>
        /// <returns></returns>
        public List<RegisterData> GetColumnSelection(int Column, List<RegisterData> SearchArray)
        {
            List<RegisterData> ListOfItems = new List<RegisterData>();
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                // The grid row position is used as the index into SearchArray, so SearchArray must
                // list its registers in the same order and with at least as many entries as the
                // grid has rows.
                if (dgvGrid.Rows[i].Cells[Column].Selected)
                {
                    ListOfItems.Add(SearchArray[i]);
                }
            }
            return ListOfItems;

        }

        /// <summary>
        /// Fetch Selected Values from the Grid , Queues them to be run on the MainThread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fetchSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Mac Addresses
            List<RegisterData> ReadItems = GetColumnSelection(this.macValueDataGridViewTextBoxColumn.Index, currentDevice.MacAddresses.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }
            //ATUNumbers
            ReadItems = GetColumnSelection(this.aTUValueDataGridViewTextBoxColumn.Index, currentDevice.ATUNumbers.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //RoutingTable
            ReadItems = GetColumnSelection(this.routingValueDataGridViewTextBoxColumn.Index, currentDevice.RoutingTable.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //UserRouters1
            ReadItems = GetColumnSelection(this.userRouter1ValueDataGridViewTextBoxColumn.Index, currentDevice.UserPreferedRouters1.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //UserRouters2
            ReadItems = GetColumnSelection(this.userRouter2ValueDataGridViewTextBoxColumn.Index, currentDevice.UserPreferedRouters2.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //Slave Status Values
            ReadItems = GetColumnSelection(this.slaveStatusValueDataGridViewTextBoxColumn.Index, currentDevice.SlaveStatuses.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //System Routers
            ReadItems = GetColumnSelection(this.systemRouter1ValueDataGridViewTextBoxColumn.Index, currentDevice.SystemPrefRouters1.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //System Routers
            ReadItems = GetColumnSelection(this.systemRouter2ValueDataGridViewTextBoxColumn.Index, currentDevice.SystemPrefRouters2.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //Baud Rates
            ReadItems = GetColumnSelection(this.BaudRateValue.Index, currentDevice.PLBaudRate.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //Signal Strengths
            ReadItems = GetColumnSelection(this.SignalValue.Index, currentDevice.SignalStrengths.ToList<RegisterData>());
            if (ReadItems.Count > 0)
            {
                ReadListCommand cmdComX = new ReadListCommand(this.ControlDevice, ReadItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }
        }

        /// <summary>
        /// Commit the selected values into the Device, Queues up the command to run on the Mainthread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void commitSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //ATUNumbers
            List<RegisterData> WriteItems = GetColumnSelection(this.aTUValueDataGridViewTextBoxColumn.Index, currentDevice.ATUNumbers.ToList<RegisterData>());
            if (WriteItems.Count > 0)
            {
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, WriteItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //RoutingTable
            WriteItems = GetColumnSelection(this.routingValueDataGridViewTextBoxColumn.Index, currentDevice.RoutingTable.ToList<RegisterData>());
            if (WriteItems.Count > 0)
            {
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, WriteItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //UserRouters1
            WriteItems = GetColumnSelection(this.userRouter1ValueDataGridViewTextBoxColumn.Index, currentDevice.UserPreferedRouters1.ToList<RegisterData>());
            if (WriteItems.Count > 0)
            {
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, WriteItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //UserRouters2
            WriteItems = GetColumnSelection(this.userRouter2ValueDataGridViewTextBoxColumn.Index, currentDevice.UserPreferedRouters2.ToList<RegisterData>());
            if (WriteItems.Count > 0)
            {
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, WriteItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //System Routers
            WriteItems = GetColumnSelection(this.systemRouter1ValueDataGridViewTextBoxColumn.Index, currentDevice.SystemPrefRouters1.ToList<RegisterData>());
            if (WriteItems.Count > 0)
            {
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, WriteItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //System Routers
            WriteItems = GetColumnSelection(this.systemRouter2ValueDataGridViewTextBoxColumn.Index, currentDevice.SystemPrefRouters2.ToList<RegisterData>());
            if (WriteItems.Count > 0)
            {
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, WriteItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //Baud Rates
            WriteItems = GetColumnSelection(this.BaudRateValue.Index, currentDevice.PLBaudRate.ToList<RegisterData>());
            if (WriteItems.Count > 0)
            {
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, WriteItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

            //Signal Strengths
            WriteItems = GetColumnSelection(this.SignalValue.Index, currentDevice.SignalStrengths.ToList<RegisterData>());
            if (WriteItems.Count > 0)
            {
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, WriteItems);
                CommandManager.Command.AddWorkerCommand(cmdComX, true); //Add Command
            }

        }

        /// <summary>
        /// Cell Formatting used for the Tag , if the Tag is !null this will color the cell acordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Looks up the register behind this cell by the column's bound property name. The row
            // index is used directly as a position in DListGrid, so the grid rows must stay in the
            // same order as that list; every column is NotSortable to keep that true.
            RegisterData R = currentDevice.DListGrid[e.RowIndex].GetRegisterByFieldName(dgvGrid.Columns[e.ColumnIndex].DataPropertyName);
            if (R != null)
            {
                // A register with a Tag is shown light green and one without is light gray. A cell
                // with no backing register, such as a column whose property has no register, is
                // shown white.
                if (R.Tag != null)
                {
                    e.CellStyle.BackColor = Color.LightGreen;
                }
                else
                {
                    e.CellStyle.BackColor = Color.LightGray;

                }
            }
            else
            {
                e.CellStyle.BackColor = Color.White;
            }
            if (R != null)
            {
                // The row header shows the register's index in four hex digits, so an index of 26
                // appears as "001A". It is set while formatting, so it refreshes whenever a cell
                // in the row is drawn.
                this.dgvGrid.Rows[e.RowIndex].HeaderCell.Value = R.index.ToString("X4");
            }
        }

        /// <summary>
        /// Clipboard 
        /// </summary>
        public List<DataGridViewCell> GridClipBoard = new List<DataGridViewCell>();

        /// <summary>
        /// Gets the Selection Cells 
        /// </summary>
        /// <param name="Clone"></param>
        /// <returns></returns>
        public List<DataGridViewCell> GetCellSelection(bool Clone = false)
        {
            List<DataGridViewCell> ReturnCells = new List<DataGridViewCell>();
            for (int rows = 0; rows < dgvGrid.Rows.Count; rows++)
            {
                for (int col = 0; col < dgvGrid.Columns.Count; col++)
                {
                    if (dgvGrid.Rows[rows].Cells[col].Selected)
                    {
                        if (Clone)
                        {
                            // Clone copies the cell but not the value it shows through data
                            // binding, so the value and the inherited format are copied by hand.
                            // Copy depends on these detached copies keeping their values after the
                            // grid changes.
                            DataGridViewCell D = dgvGrid.Rows[rows].Cells[col].Clone() as DataGridViewCell;
                            D.Value = dgvGrid.Rows[rows].Cells[col].Value;
                            D.Style.Format = (dgvGrid.Rows[rows].Cells[col].InheritedStyle.Format);
                            ReturnCells.Add(D);
                        }
                        else
                        {
                            // Without cloning, the live grid cells are returned, so Paste writes
                            // straight into the bound cells.
                            ReturnCells.Add(dgvGrid.Rows[rows].Cells[col]);
                        }
                    }
                }
            }
            return ReturnCells;
        }

        /// <summary>
        /// Editwise Copy
        /// </summary>
        private void Copy()
        {
            this.GridClipBoard.Clear();
            this.GridClipBoard.AddRange(GetCellSelection(true));
            StringBuilder clipboardText = new StringBuilder();
            for (int i = 0; i < GridClipBoard.Count; i++)
            {
                // Each value is formatted with the style of its own cell, so a value of 26 in an
                // "X4" column is copied as "001A". The values are joined with no separator.
                clipboardText.Append(string.Format("{0:" + GridClipBoard[i].Style.Format + "}", GridClipBoard[i].Value));
            }
            // Clipboard.SetText throws on an empty string, so the system clipboard is only set
            // when at least one value produced text.
            if (!string.IsNullOrEmpty(clipboardText.ToString()))
            {
                Clipboard.SetText(clipboardText.ToString());
            }
        }

        /// <summary>
        /// Editwise Paste
        /// </summary>
        private void Paste()
        {

            List<DataGridViewCell> SelectedCells = GetCellSelection(false);
            // Pasting with an empty clipboard changes nothing; this check also keeps the modulo
            // below from dividing by zero.
            if (GridClipBoard.Count > 0)
            {
                for (int i = 0; i < SelectedCells.Count; i++)
                {
                    // The clipboard values repeat over the selected cells in order. With two
                    // copied values and five selected cells, the cells get values 0, 1, 0, 1, 0.
                    // The order is row by row, then column by column, the same order
                    // GetCellSelection returns.
                    SelectedCells[i].Value = GridClipBoard[i % GridClipBoard.Count].Value;
                }
            }
            this.Refresh();

        }

        /// <summary>
        /// Controls the Editwise Copy and Paste Feature
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGrid_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.V:
                    if (e.Control)
                    {
                        Paste();
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.C:
                    if (e.Control)
                    {
                        Copy();
                        e.SuppressKeyPress = true;
                    }
                    break;
                default:
                    break;
            }

        }

        private void dgvGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Event for DeviceTabCreationEvent
        /// </summary>
        public event EventHandler<DeviceGridEventArgs> DeviceTabCreationRequested;

        private void OpenDeviceTabs()
        {
            // Nothing is built when no listener is subscribed.
            if (DeviceTabCreationRequested != null)
            {
                //Mac Addresses
                List<RegisterData> ReadItems = GetColumnSelection(this.macValueDataGridViewTextBoxColumn.Index, currentDevice.MacAddresses.ToList<RegisterData>());
                for (int i = 0; i < ReadItems.Count; i++)
                {
                    SYRITIADeviceMac Mac = ReadItems[i] as SYRITIADeviceMac;
                    if (Mac.isValid)
                    {
                        // A slave object is built for each valid selected MAC and handed to the
                        // listeners, who open a tab for it. Invalid MACs are skipped. The master's
                        // SerialID is cast through a byte into the phase.
                        SYRITIASlave s = new SYRITIASlave(null, false, 1, (PhaseEnum)(byte)currentDevice.SerialID);
                        s.SetParent(this.ControlDevice);
                        s.Mac.fromByte(Mac.toByte());
                        DeviceTabCreationRequested(this, new DeviceGridEventArgs(s));
                    }
                }
            }
        }

        /// <summary>
        /// Configure Selected Devices on the Grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void configureSelectedMacsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each selected row queues a configuration with the row's MAC and routing values.
            List<object> ListOfItems = this.GetSelection(dgvGrid);
            for (int i = 0; i < ListOfItems.Count; i++)
            {
                DeviceListGrid deviceListGrid = ListOfItems[i] as DeviceListGrid;
                ConfigureSlave Con = new ConfigureSlave();
                Con.Mac = deviceListGrid.MacValue;
                Con.Router = deviceListGrid.RoutingValue;
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, Con);
                NetworkLib.CommandManager.Command.AddWorkerCommand(cmdComX, false);
            }
        }

        /// <summary>
        /// Remove Selected Devices from the Grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeSelectedMacsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<object> ListOfItems = this.GetSelection(dgvGrid);
            for (int i = 0; i < ListOfItems.Count; i++)
            {
                DeviceListGrid deviceListGrid = ListOfItems[i] as DeviceListGrid;
                RemoveSlaveFromNetwork RemTemplate = new RemoveSlaveFromNetwork();
                RemTemplate.Mac = deviceListGrid.Mac.MacAddress;
                // Removing a slave here does not unconfigure it.
                RemTemplate.UnConfigureONRemove = false;
                WriteListCommand cmdComX = new WriteListCommand(this.ControlDevice, RemTemplate);
                NetworkLib.CommandManager.Command.AddWorkerCommand(cmdComX, false);
            }
        }

        /// <summary>
        /// Pings Selected devices
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pingSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<object> ListOfItems = this.GetSelection(dgvGrid);
            for (int i = 0; i < ListOfItems.Count; i++)
            {
                DeviceListGrid deviceListGrid = ListOfItems[i] as DeviceListGrid;
                // The row's Index is used to look up the entry in DListGrid, and only rows with a
                // valid MAC are pinged. A ping is a read of the software version through a
                // temporary slave that has the master as its parent.
                if (currentDevice.DListGrid[deviceListGrid.Index].Mac.isValid)
                {
                    SYRITIASlave S = new SYRITIASlave(null, false, 254, currentDevice.Phase);
                    S.Mac.fromByte(currentDevice.DListGrid[deviceListGrid.Index].Mac.toByte());
                    S.SetParent(currentDevice);
                    ZenleTia.Commands.ReadSYRITIAListCommand cmdComX = new ReadSYRITIAListCommand(S, S.SoftwareVersion);
                    CommandManager.Command.AddWorkerCommand(cmdComX, false); //Add Command
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls of the Grid
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            this.groupBox1 = new GroupBox();
            this.dgvGrid = new DataGridView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.fetchSelectedToolStripMenuItem = new ToolStripMenuItem();
            this.commitSelectedToolStripMenuItem = new ToolStripMenuItem();
            this.configureSelectedMacsToolStripMenuItem = new ToolStripMenuItem();
            this.removeSelectedMacsToolStripMenuItem = new ToolStripMenuItem();
            this.pingSelectedToolStripMenuItem = new ToolStripMenuItem();
            this.deviceListGridBindingSource = new BindingSource(this.components);
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.Index = new DataGridViewTextBoxColumn();
            this.macValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.aTUValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.routingValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.userRouter1ValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.userRouter2ValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.slaveStatusValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.systemRouter1ValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.systemRouter2ValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.BaudRateValue = new DataGridViewTextBoxColumn();
            this.SignalValue = new DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dgvGrid)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.deviceListGridBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvGrid);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1061, 548);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Network List";
            // 
            // dgvGrid
            // 
            this.dgvGrid.AllowUserToAddRows = false;
            this.dgvGrid.AllowUserToDeleteRows = false;
            this.dgvGrid.AllowUserToResizeRows = false;
            this.dgvGrid.AutoGenerateColumns = false;
            this.dgvGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGrid.Columns.AddRange(new DataGridViewColumn[] {
                this.Index,
                this.macValueDataGridViewTextBoxColumn,
                this.aTUValueDataGridViewTextBoxColumn,
                this.routingValueDataGridViewTextBoxColumn,
                this.userRouter1ValueDataGridViewTextBoxColumn,
                this.userRouter2ValueDataGridViewTextBoxColumn,
                this.slaveStatusValueDataGridViewTextBoxColumn,
                this.systemRouter1ValueDataGridViewTextBoxColumn,
                this.systemRouter2ValueDataGridViewTextBoxColumn,
                this.BaudRateValue,
                this.SignalValue});
            this.dgvGrid.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvGrid.DataSource = this.deviceListGridBindingSource;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.LightGray;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGrid.Dock = DockStyle.Fill;
            this.dgvGrid.Location = new Point(3, 16);
            this.dgvGrid.Name = "dgvGrid";
            this.dgvGrid.RowHeadersWidth = 70;
            this.dgvGrid.Size = new Size(1055, 529);
            this.dgvGrid.TabIndex = 0;
            this.dgvGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvGrid_CellDoubleClick);
            this.dgvGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvGrid_CellFormatting);
            this.dgvGrid.KeyDown += new KeyEventHandler(this.dgvGrid_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fetchSelectedToolStripMenuItem,
                this.commitSelectedToolStripMenuItem,
                this.configureSelectedMacsToolStripMenuItem,
                this.removeSelectedMacsToolStripMenuItem,
                this.pingSelectedToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(206, 114);
            // 
            // fetchSelectedToolStripMenuItem
            // 
            this.fetchSelectedToolStripMenuItem.Name = "fetchSelectedToolStripMenuItem";
            this.fetchSelectedToolStripMenuItem.Size = new Size(205, 22);
            this.fetchSelectedToolStripMenuItem.Text = "Fetch Selected";
            this.fetchSelectedToolStripMenuItem.Click += new EventHandler(this.fetchSelectedToolStripMenuItem_Click);
            // 
            // commitSelectedToolStripMenuItem
            // 
            this.commitSelectedToolStripMenuItem.Name = "commitSelectedToolStripMenuItem";
            this.commitSelectedToolStripMenuItem.Size = new Size(205, 22);
            this.commitSelectedToolStripMenuItem.Text = "Commit Selected";
            this.commitSelectedToolStripMenuItem.Click += new EventHandler(this.commitSelectedToolStripMenuItem_Click);
            // 
            // configureSelectedMacsToolStripMenuItem
            // 
            this.configureSelectedMacsToolStripMenuItem.Name = "configureSelectedMacsToolStripMenuItem";
            this.configureSelectedMacsToolStripMenuItem.Size = new Size(205, 22);
            this.configureSelectedMacsToolStripMenuItem.Text = "Configure Selected Macs";
            this.configureSelectedMacsToolStripMenuItem.Click += new EventHandler(this.configureSelectedMacsToolStripMenuItem_Click);
            // 
            // removeSelectedMacsToolStripMenuItem
            // 
            this.removeSelectedMacsToolStripMenuItem.Name = "removeSelectedMacsToolStripMenuItem";
            this.removeSelectedMacsToolStripMenuItem.Size = new Size(205, 22);
            this.removeSelectedMacsToolStripMenuItem.Text = "Remove Selected";
            this.removeSelectedMacsToolStripMenuItem.Click += new EventHandler(this.removeSelectedMacsToolStripMenuItem_Click);
            // 
            // pingSelectedToolStripMenuItem
            // 
            this.pingSelectedToolStripMenuItem.Name = "pingSelectedToolStripMenuItem";
            this.pingSelectedToolStripMenuItem.Size = new Size(205, 22);
            this.pingSelectedToolStripMenuItem.Text = "Ping Selected";
            this.pingSelectedToolStripMenuItem.Click += new EventHandler(this.pingSelectedToolStripMenuItem_Click);
            // 
            // deviceListGridBindingSource
            // 
            this.deviceListGridBindingSource.DataSource = typeof(DeviceListGrid);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "BaudRate";
            dataGridViewCellStyle2.Format = "X2";
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn1.HeaderText = "BaudRate";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // Index
            // 
            this.Index.DataPropertyName = "Index";
            dataGridViewCellStyle3.Format = "X4";
            this.Index.DefaultCellStyle = dataGridViewCellStyle3;
            this.Index.HeaderText = "Index";
            this.Index.Name = "Index";
            this.Index.ReadOnly = true;
            this.Index.Visible = false;
            this.Index.Width = 50;
            // 
            // macValueDataGridViewTextBoxColumn
            // 
            this.macValueDataGridViewTextBoxColumn.DataPropertyName = "MacValue";
            this.macValueDataGridViewTextBoxColumn.HeaderText = "MacValue";
            this.macValueDataGridViewTextBoxColumn.Name = "macValueDataGridViewTextBoxColumn";
            this.macValueDataGridViewTextBoxColumn.ReadOnly = true;
            this.macValueDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.macValueDataGridViewTextBoxColumn.Width = 150;
            // 
            // aTUValueDataGridViewTextBoxColumn
            // 
            this.aTUValueDataGridViewTextBoxColumn.DataPropertyName = "ATUValue";
            dataGridViewCellStyle4.Format = "X4";
            this.aTUValueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.aTUValueDataGridViewTextBoxColumn.HeaderText = "ATU ID";
            this.aTUValueDataGridViewTextBoxColumn.Name = "aTUValueDataGridViewTextBoxColumn";
            this.aTUValueDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.aTUValueDataGridViewTextBoxColumn.Width = 70;
            // 
            // routingValueDataGridViewTextBoxColumn
            // 
            this.routingValueDataGridViewTextBoxColumn.DataPropertyName = "RoutingValue";
            dataGridViewCellStyle5.Format = "X4";
            this.routingValueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.routingValueDataGridViewTextBoxColumn.HeaderText = "Routing";
            this.routingValueDataGridViewTextBoxColumn.Name = "routingValueDataGridViewTextBoxColumn";
            this.routingValueDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // userRouter1ValueDataGridViewTextBoxColumn
            // 
            this.userRouter1ValueDataGridViewTextBoxColumn.DataPropertyName = "UserRouter1Value";
            dataGridViewCellStyle6.Format = "X4";
            this.userRouter1ValueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.userRouter1ValueDataGridViewTextBoxColumn.HeaderText = "UserRouter1";
            this.userRouter1ValueDataGridViewTextBoxColumn.Name = "userRouter1ValueDataGridViewTextBoxColumn";
            this.userRouter1ValueDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.userRouter1ValueDataGridViewTextBoxColumn.Width = 90;
            // 
            // userRouter2ValueDataGridViewTextBoxColumn
            // 
            this.userRouter2ValueDataGridViewTextBoxColumn.DataPropertyName = "UserRouter2Value";
            dataGridViewCellStyle7.Format = "X4";
            this.userRouter2ValueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.userRouter2ValueDataGridViewTextBoxColumn.HeaderText = "UserRouter2";
            this.userRouter2ValueDataGridViewTextBoxColumn.Name = "userRouter2ValueDataGridViewTextBoxColumn";
            this.userRouter2ValueDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.userRouter2ValueDataGridViewTextBoxColumn.Width = 90;
            // 
            // slaveStatusValueDataGridViewTextBoxColumn
            // 
            this.slaveStatusValueDataGridViewTextBoxColumn.DataPropertyName = "SlaveStatusValue";
            this.slaveStatusValueDataGridViewTextBoxColumn.HeaderText = "Slave Status";
            this.slaveStatusValueDataGridViewTextBoxColumn.Name = "slaveStatusValueDataGridViewTextBoxColumn";
            this.slaveStatusValueDataGridViewTextBoxColumn.ReadOnly = true;
            this.slaveStatusValueDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // systemRouter1ValueDataGridViewTextBoxColumn
            // 
            this.systemRouter1ValueDataGridViewTextBoxColumn.DataPropertyName = "SystemRouter1Value";
            dataGridViewCellStyle8.Format = "X4";
            this.systemRouter1ValueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.systemRouter1ValueDataGridViewTextBoxColumn.HeaderText = "SystemRouter1";
            this.systemRouter1ValueDataGridViewTextBoxColumn.Name = "systemRouter1ValueDataGridViewTextBoxColumn";
            this.systemRouter1ValueDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // systemRouter2ValueDataGridViewTextBoxColumn
            // 
            this.systemRouter2ValueDataGridViewTextBoxColumn.DataPropertyName = "SystemRouter2Value";
            dataGridViewCellStyle9.Format = "X4";
            this.systemRouter2ValueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.systemRouter2ValueDataGridViewTextBoxColumn.HeaderText = "SystemRouter2";
            this.systemRouter2ValueDataGridViewTextBoxColumn.Name = "systemRouter2ValueDataGridViewTextBoxColumn";
            this.systemRouter2ValueDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // BaudRateValue
            // 
            this.BaudRateValue.DataPropertyName = "BaudRateValue";
            dataGridViewCellStyle10.Format = "X2";
            this.BaudRateValue.DefaultCellStyle = dataGridViewCellStyle10;
            this.BaudRateValue.HeaderText = "BaudRate";
            this.BaudRateValue.Name = "BaudRateValue";
            this.BaudRateValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.BaudRateValue.Width = 60;
            // 
            // SignalValue
            // 
            this.SignalValue.DataPropertyName = "SignalValue";
            dataGridViewCellStyle11.Format = "X2";
            this.SignalValue.DefaultCellStyle = dataGridViewCellStyle11;
            this.SignalValue.HeaderText = "Signal";
            this.SignalValue.Name = "SignalValue";
            this.SignalValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.SignalValue.Width = 60;
            // 
            // DeviceGridControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "DeviceGridControl";
            this.Size = new Size(1061, 548);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvGrid)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)(this.deviceListGridBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
