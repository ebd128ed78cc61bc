namespace DPatTool
{
    partial class DpatControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnAnalyze = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGenerateReport = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.udEnd = new System.Windows.Forms.NumericUpDown();
            this.udStart = new System.Windows.Forms.NumericUpDown();
            this.grAdvanced = new System.Windows.Forms.GroupBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnCommit = new System.Windows.Forms.Button();
            this.btnGetBaudRate = new System.Windows.Forms.Button();
            this.btnGetSerial = new System.Windows.Forms.Button();
            this.btnSetBootSerial = new System.Windows.Forms.Button();
            this.udSerial = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSetBaud = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbBaudRates = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnDisableMonitor = new System.Windows.Forms.Button();
            this.btnEnableMonitor = new System.Windows.Forms.Button();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.btnGetVersion = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnUnFreeze = new System.Windows.Forms.Button();
            this.btnFreeze = new System.Windows.Forms.Button();
            this.pnRoutingPanel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvRoutingTable = new System.Windows.Forms.DataGridView();
            this.indexDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.routerDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fetchRoutingTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getRouteInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startPollingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopPollingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dPatBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udStart)).BeginInit();
            this.grAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSerial)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoutingTable)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dPatBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnAnalyze);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btnGenerateReport);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.udEnd);
            this.groupBox2.Controls.Add(this.udStart);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(140, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(933, 56);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Network";
            // 
            // btnAnalyze
            // 
            this.btnAnalyze.Location = new System.Drawing.Point(6, 19);
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Size = new System.Drawing.Size(105, 23);
            this.btnAnalyze.TabIndex = 13;
            this.btnAnalyze.Text = "Analyze Network";
            this.btnAnalyze.UseVisualStyleBackColor = true;
            this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(117, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Start Address:";
            // 
            // btnGenerateReport
            // 
            this.btnGenerateReport.Location = new System.Drawing.Point(399, 19);
            this.btnGenerateReport.Name = "btnGenerateReport";
            this.btnGenerateReport.Size = new System.Drawing.Size(113, 23);
            this.btnGenerateReport.TabIndex = 17;
            this.btnGenerateReport.Text = "Generate Report";
            this.btnGenerateReport.UseVisualStyleBackColor = true;
            this.btnGenerateReport.Click += new System.EventHandler(this.btnGenerateReport_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(253, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "End Address:";
            // 
            // udEnd
            // 
            this.udEnd.Location = new System.Drawing.Point(329, 22);
            this.udEnd.Name = "udEnd";
            this.udEnd.Size = new System.Drawing.Size(51, 20);
            this.udEnd.TabIndex = 16;
            this.udEnd.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            // 
            // udStart
            // 
            this.udStart.Location = new System.Drawing.Point(196, 22);
            this.udStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udStart.Name = "udStart";
            this.udStart.Size = new System.Drawing.Size(51, 20);
            this.udStart.TabIndex = 1;
            this.udStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // grAdvanced
            // 
            this.grAdvanced.Controls.Add(this.btnDefault);
            this.grAdvanced.Controls.Add(this.btnCommit);
            this.grAdvanced.Controls.Add(this.btnGetBaudRate);
            this.grAdvanced.Controls.Add(this.btnGetSerial);
            this.grAdvanced.Controls.Add(this.btnSetBootSerial);
            this.grAdvanced.Controls.Add(this.udSerial);
            this.grAdvanced.Controls.Add(this.label6);
            this.grAdvanced.Controls.Add(this.btnSetBaud);
            this.grAdvanced.Controls.Add(this.label5);
            this.grAdvanced.Controls.Add(this.cmbBaudRates);
            this.grAdvanced.Controls.Add(this.label4);
            this.grAdvanced.Controls.Add(this.btnDisableMonitor);
            this.grAdvanced.Controls.Add(this.btnEnableMonitor);
            this.grAdvanced.Controls.Add(this.txtVersion);
            this.grAdvanced.Controls.Add(this.btnGetVersion);
            this.grAdvanced.Controls.Add(this.label1);
            this.grAdvanced.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grAdvanced.Location = new System.Drawing.Point(140, 415);
            this.grAdvanced.Name = "grAdvanced";
            this.grAdvanced.Size = new System.Drawing.Size(933, 56);
            this.grAdvanced.TabIndex = 22;
            this.grAdvanced.TabStop = false;
            this.grAdvanced.Text = "Advanced Features";
            this.grAdvanced.Visible = false;
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(831, 17);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(59, 23);
            this.btnDefault.TabIndex = 22;
            this.btnDefault.Text = "Default";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.Location = new System.Drawing.Point(776, 17);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(49, 23);
            this.btnCommit.TabIndex = 21;
            this.btnCommit.Text = "Commit";
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // btnGetBaudRate
            // 
            this.btnGetBaudRate.Location = new System.Drawing.Point(507, 18);
            this.btnGetBaudRate.Name = "btnGetBaudRate";
            this.btnGetBaudRate.Size = new System.Drawing.Size(35, 23);
            this.btnGetBaudRate.TabIndex = 18;
            this.btnGetBaudRate.Text = "Get";
            this.btnGetBaudRate.UseVisualStyleBackColor = true;
            this.btnGetBaudRate.Click += new System.EventHandler(this.btnGetBaudRate_Click);
            // 
            // btnGetSerial
            // 
            this.btnGetSerial.Location = new System.Drawing.Point(695, 18);
            this.btnGetSerial.Name = "btnGetSerial";
            this.btnGetSerial.Size = new System.Drawing.Size(38, 23);
            this.btnGetSerial.TabIndex = 17;
            this.btnGetSerial.Text = "Get";
            this.btnGetSerial.UseVisualStyleBackColor = true;
            this.btnGetSerial.Click += new System.EventHandler(this.btnGetSerial_Click);
            // 
            // btnSetBootSerial
            // 
            this.btnSetBootSerial.Location = new System.Drawing.Point(739, 18);
            this.btnSetBootSerial.Name = "btnSetBootSerial";
            this.btnSetBootSerial.Size = new System.Drawing.Size(31, 23);
            this.btnSetBootSerial.TabIndex = 16;
            this.btnSetBootSerial.Text = "Set";
            this.btnSetBootSerial.UseVisualStyleBackColor = true;
            this.btnSetBootSerial.Click += new System.EventHandler(this.btnSetBootSerial_Click);
            // 
            // udSerial
            // 
            this.udSerial.Location = new System.Drawing.Point(644, 21);
            this.udSerial.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.udSerial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udSerial.Name = "udSerial";
            this.udSerial.Size = new System.Drawing.Size(45, 20);
            this.udSerial.TabIndex = 15;
            this.udSerial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(585, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "MdbAddr:";
            // 
            // btnSetBaud
            // 
            this.btnSetBaud.Location = new System.Drawing.Point(548, 18);
            this.btnSetBaud.Name = "btnSetBaud";
            this.btnSetBaud.Size = new System.Drawing.Size(31, 23);
            this.btnSetBaud.TabIndex = 13;
            this.btnSetBaud.Text = "Set";
            this.btnSetBaud.UseVisualStyleBackColor = true;
            this.btnSetBaud.Click += new System.EventHandler(this.btnSetBaud_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(394, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Speed:";
            // 
            // cmbBaudRates
            // 
            this.cmbBaudRates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRates.FormattingEnabled = true;
            this.cmbBaudRates.Items.AddRange(new object[] {
            "50 bps",
            "100 bps",
            "200 bps",
            "400 bps",
            "800 bps"});
            this.cmbBaudRates.Location = new System.Drawing.Point(441, 19);
            this.cmbBaudRates.Name = "cmbBaudRates";
            this.cmbBaudRates.Size = new System.Drawing.Size(60, 21);
            this.cmbBaudRates.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(256, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Monitor:";
            // 
            // btnDisableMonitor
            // 
            this.btnDisableMonitor.Location = new System.Drawing.Point(346, 18);
            this.btnDisableMonitor.Name = "btnDisableMonitor";
            this.btnDisableMonitor.Size = new System.Drawing.Size(42, 23);
            this.btnDisableMonitor.TabIndex = 9;
            this.btnDisableMonitor.Text = "OFF";
            this.btnDisableMonitor.UseVisualStyleBackColor = true;
            this.btnDisableMonitor.Click += new System.EventHandler(this.btnDisableMonitor_Click);
            // 
            // btnEnableMonitor
            // 
            this.btnEnableMonitor.Location = new System.Drawing.Point(307, 18);
            this.btnEnableMonitor.Name = "btnEnableMonitor";
            this.btnEnableMonitor.Size = new System.Drawing.Size(33, 23);
            this.btnEnableMonitor.TabIndex = 8;
            this.btnEnableMonitor.Text = "ON";
            this.btnEnableMonitor.UseVisualStyleBackColor = true;
            this.btnEnableMonitor.Click += new System.EventHandler(this.btnEnableMonitor_Click);
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(122, 19);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.ReadOnly = true;
            this.txtVersion.Size = new System.Drawing.Size(84, 20);
            this.txtVersion.TabIndex = 6;
            // 
            // btnGetVersion
            // 
            this.btnGetVersion.Location = new System.Drawing.Point(212, 18);
            this.btnGetVersion.Name = "btnGetVersion";
            this.btnGetVersion.Size = new System.Drawing.Size(38, 23);
            this.btnGetVersion.TabIndex = 5;
            this.btnGetVersion.Text = "Get";
            this.btnGetVersion.UseVisualStyleBackColor = true;
            this.btnGetVersion.Click += new System.EventHandler(this.btnGetVersion_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(71, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Version:";
            // 
            // btnUnFreeze
            // 
            this.btnUnFreeze.Location = new System.Drawing.Point(65, 433);
            this.btnUnFreeze.Name = "btnUnFreeze";
            this.btnUnFreeze.Size = new System.Drawing.Size(69, 23);
            this.btnUnFreeze.TabIndex = 21;
            this.btnUnFreeze.Text = "UnFreeze";
            this.btnUnFreeze.UseVisualStyleBackColor = true;
            this.btnUnFreeze.Click += new System.EventHandler(this.btnUnFreeze_Click);
            // 
            // btnFreeze
            // 
            this.btnFreeze.Location = new System.Drawing.Point(11, 433);
            this.btnFreeze.Name = "btnFreeze";
            this.btnFreeze.Size = new System.Drawing.Size(48, 23);
            this.btnFreeze.TabIndex = 19;
            this.btnFreeze.Text = "Freeze";
            this.btnFreeze.UseVisualStyleBackColor = true;
            this.btnFreeze.Click += new System.EventHandler(this.btnFreeze_Click);
            // 
            // pnRoutingPanel
            // 
            this.pnRoutingPanel.Location = new System.Drawing.Point(140, 62);
            this.pnRoutingPanel.Name = "pnRoutingPanel";
            this.pnRoutingPanel.Size = new System.Drawing.Size(859, 337);
            this.pnRoutingPanel.TabIndex = 21;
            this.pnRoutingPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.pnRoutingPanel_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnUnFreeze);
            this.groupBox1.Controls.Add(this.dgvRoutingTable);
            this.groupBox1.Controls.Add(this.btnFreeze);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(140, 471);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Routing Table";
            // 
            // dgvRoutingTable
            // 
            this.dgvRoutingTable.AllowUserToAddRows = false;
            this.dgvRoutingTable.AllowUserToDeleteRows = false;
            this.dgvRoutingTable.AllowUserToResizeRows = false;
            this.dgvRoutingTable.AutoGenerateColumns = false;
            this.dgvRoutingTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRoutingTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.indexDataGridViewTextBoxColumn,
            this.routerDataGridViewTextBoxColumn});
            this.dgvRoutingTable.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvRoutingTable.DataSource = this.dPatBindingSource;
            this.dgvRoutingTable.Location = new System.Drawing.Point(3, 16);
            this.dgvRoutingTable.MultiSelect = false;
            this.dgvRoutingTable.Name = "dgvRoutingTable";
            this.dgvRoutingTable.RowHeadersVisible = false;
            this.dgvRoutingTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRoutingTable.Size = new System.Drawing.Size(134, 411);
            this.dgvRoutingTable.TabIndex = 8;
            this.dgvRoutingTable.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvRoutingTable_CellFormatting);
            this.dgvRoutingTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRoutingTable_CellValueChanged);
            this.dgvRoutingTable.SelectionChanged += new System.EventHandler(this.dgvRoutingTable_SelectionChanged);
            // 
            // indexDataGridViewTextBoxColumn
            // 
            this.indexDataGridViewTextBoxColumn.DataPropertyName = "Index";
            this.indexDataGridViewTextBoxColumn.HeaderText = "Index";
            this.indexDataGridViewTextBoxColumn.Name = "indexDataGridViewTextBoxColumn";
            this.indexDataGridViewTextBoxColumn.Width = 50;
            // 
            // routerDataGridViewTextBoxColumn
            // 
            this.routerDataGridViewTextBoxColumn.DataPropertyName = "Router";
            this.routerDataGridViewTextBoxColumn.HeaderText = "Router";
            this.routerDataGridViewTextBoxColumn.Name = "routerDataGridViewTextBoxColumn";
            this.routerDataGridViewTextBoxColumn.Width = 70;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fetchRoutingTableToolStripMenuItem,
            this.getRouteInfoToolStripMenuItem,
            this.startPollingToolStripMenuItem,
            this.stopPollingToolStripMenuItem,
            this.commitToolStripMenuItem,
            this.defaultToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 136);
            // 
            // fetchRoutingTableToolStripMenuItem
            // 
            this.fetchRoutingTableToolStripMenuItem.Name = "fetchRoutingTableToolStripMenuItem";
            this.fetchRoutingTableToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fetchRoutingTableToolStripMenuItem.Text = "Fetch Routing Table";
            this.fetchRoutingTableToolStripMenuItem.Click += new System.EventHandler(this.fetchRoutingTableToolStripMenuItem_Click);
            // 
            // getRouteInfoToolStripMenuItem
            // 
            this.getRouteInfoToolStripMenuItem.Name = "getRouteInfoToolStripMenuItem";
            this.getRouteInfoToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.getRouteInfoToolStripMenuItem.Text = "TraceRoute";
            this.getRouteInfoToolStripMenuItem.Click += new System.EventHandler(this.getRouteInfoToolStripMenuItem_Click);
            // 
            // startPollingToolStripMenuItem
            // 
            this.startPollingToolStripMenuItem.Name = "startPollingToolStripMenuItem";
            this.startPollingToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.startPollingToolStripMenuItem.Text = "StartPolling";
            this.startPollingToolStripMenuItem.Click += new System.EventHandler(this.startPollingToolStripMenuItem_Click);
            // 
            // stopPollingToolStripMenuItem
            // 
            this.stopPollingToolStripMenuItem.Name = "stopPollingToolStripMenuItem";
            this.stopPollingToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.stopPollingToolStripMenuItem.Text = "StopPolling";
            this.stopPollingToolStripMenuItem.Click += new System.EventHandler(this.stopPollingToolStripMenuItem_Click);
            // 
            // commitToolStripMenuItem
            // 
            this.commitToolStripMenuItem.Name = "commitToolStripMenuItem";
            this.commitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.commitToolStripMenuItem.Text = "Commit To Nvm";
            this.commitToolStripMenuItem.Click += new System.EventHandler(this.commitToolStripMenuItem_Click);
            // 
            // defaultToolStripMenuItem
            // 
            this.defaultToolStripMenuItem.Name = "defaultToolStripMenuItem";
            this.defaultToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.defaultToolStripMenuItem.Text = "Reset to Default";
            this.defaultToolStripMenuItem.Click += new System.EventHandler(this.defaultToolStripMenuItem_Click);
            // 
            // dPatBindingSource
            // 
            this.dPatBindingSource.DataSource = typeof(DPat);
            // 
            // DpatControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grAdvanced);
            this.Controls.Add(this.pnRoutingPanel);
            this.Controls.Add(this.groupBox1);
            this.Name = "DpatControl";
            this.Size = new System.Drawing.Size(1073, 471);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udStart)).EndInit();
            this.grAdvanced.ResumeLayout(false);
            this.grAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSerial)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoutingTable)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dPatBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnAnalyze;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnGenerateReport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown udEnd;
        private System.Windows.Forms.NumericUpDown udStart;
        private System.Windows.Forms.Button btnUnFreeze;
        private System.Windows.Forms.Button btnFreeze;
        private System.Windows.Forms.Button btnGetBaudRate;
        private System.Windows.Forms.Button btnGetSerial;
        private System.Windows.Forms.Button btnSetBootSerial;
        private System.Windows.Forms.NumericUpDown udSerial;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnSetBaud;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbBaudRates;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnDisableMonitor;
        private System.Windows.Forms.Button btnEnableMonitor;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Button btnGetVersion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnRoutingPanel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvRoutingTable;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fetchRoutingTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getRouteInfoToolStripMenuItem;
        public System.Windows.Forms.GroupBox grAdvanced;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn routerDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource dPatBindingSource;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnCommit;
        private System.Windows.Forms.ToolStripMenuItem startPollingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopPollingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultToolStripMenuItem;
    }
}
