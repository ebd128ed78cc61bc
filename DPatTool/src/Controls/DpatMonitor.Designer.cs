using DPatTool.Controls;

namespace DPatTool.Controls
{
    partial class DpatMonitor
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.databaseConnector1 = new MySQLNetworkLibExtension.DatabaseConnector();
            this.btnExport = new System.Windows.Forms.Button();
            this.chkCustomAL = new System.Windows.Forms.CheckBox();
            this.udMonitorMax = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAutoScroll = new System.Windows.Forms.CheckBox();
            this.dgvMonitor = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorPacketBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dLLDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clNL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartP1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartP2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DpatFgcHB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DPATFGCTMO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udMonitorMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMonitor)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monitorPacketBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.databaseConnector1);
            this.groupBox1.Controls.Add(this.btnExport);
            this.groupBox1.Controls.Add(this.chkCustomAL);
            this.groupBox1.Controls.Add(this.udMonitorMax);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkAutoScroll);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1310, 186);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Monitor Settings";
            // 
            // databaseConnector1
            // 
            this.databaseConnector1.Dock = System.Windows.Forms.DockStyle.Right;
            this.databaseConnector1.Location = new System.Drawing.Point(1075, 16);
            this.databaseConnector1.Name = "databaseConnector1";
            this.databaseConnector1.SchemaSelector = false;
            this.databaseConnector1.Size = new System.Drawing.Size(232, 167);
            this.databaseConnector1.TabIndex = 8;
            this.databaseConnector1.OnSchemasFetched += new System.EventHandler(this.databaseConnector1_OnSchemasFetched);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(3, 147);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(118, 33);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "Export To CSV";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chkCustomAL
            // 
            this.chkCustomAL.AutoSize = true;
            this.chkCustomAL.Checked = true;
            this.chkCustomAL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCustomAL.Location = new System.Drawing.Point(317, 19);
            this.chkCustomAL.Name = "chkCustomAL";
            this.chkCustomAL.Size = new System.Drawing.Size(107, 17);
            this.chkCustomAL.TabIndex = 6;
            this.chkCustomAL.Text = "Parse Custom AL";
            this.chkCustomAL.UseVisualStyleBackColor = true;
            this.chkCustomAL.CheckedChanged += new System.EventHandler(this.chkCustomAL_CheckedChanged);
            // 
            // udMonitorMax
            // 
            this.udMonitorMax.Location = new System.Drawing.Point(161, 19);
            this.udMonitorMax.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.udMonitorMax.Name = "udMonitorMax";
            this.udMonitorMax.Size = new System.Drawing.Size(67, 20);
            this.udMonitorMax.TabIndex = 5;
            this.udMonitorMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Max Number of Monitor Lines:";
            // 
            // chkAutoScroll
            // 
            this.chkAutoScroll.AutoSize = true;
            this.chkAutoScroll.Checked = true;
            this.chkAutoScroll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoScroll.Location = new System.Drawing.Point(234, 20);
            this.chkAutoScroll.Name = "chkAutoScroll";
            this.chkAutoScroll.Size = new System.Drawing.Size(77, 17);
            this.chkAutoScroll.TabIndex = 0;
            this.chkAutoScroll.Text = "Auto Scroll";
            this.chkAutoScroll.UseVisualStyleBackColor = true;
            // 
            // dgvMonitor
            // 
            this.dgvMonitor.AllowUserToAddRows = false;
            this.dgvMonitor.AllowUserToDeleteRows = false;
            this.dgvMonitor.AllowUserToResizeRows = false;
            this.dgvMonitor.AutoGenerateColumns = false;
            this.dgvMonitor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMonitor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clTime,
            this.dLLDataGridViewTextBoxColumn,
            this.clNL,
            this.clAL,
            this.Addr,
            this.StartP1,
            this.StartP2,
            this.DpatFgcHB,
            this.DPATFGCTMO});
            this.dgvMonitor.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvMonitor.DataSource = this.monitorPacketBindingSource;
            this.dgvMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMonitor.Location = new System.Drawing.Point(0, 186);
            this.dgvMonitor.Name = "dgvMonitor";
            this.dgvMonitor.ReadOnly = true;
            this.dgvMonitor.RowHeadersVisible = false;
            this.dgvMonitor.Size = new System.Drawing.Size(1310, 364);
            this.dgvMonitor.TabIndex = 1;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(102, 26);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // monitorPacketBindingSource
            // 
            this.monitorPacketBindingSource.DataSource = typeof(DPatTool.Controls.MonitorPacket);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "DLL";
            this.dataGridViewTextBoxColumn1.HeaderText = "DLL";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 300;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "NL";
            this.dataGridViewTextBoxColumn2.HeaderText = "NL";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 600;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "AL";
            this.dataGridViewTextBoxColumn3.HeaderText = "AL";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 400;
            // 
            // clTime
            // 
            this.clTime.DataPropertyName = "TimeStamp";
            this.clTime.HeaderText = "Time";
            this.clTime.Name = "clTime";
            this.clTime.ReadOnly = true;
            // 
            // dLLDataGridViewTextBoxColumn
            // 
            this.dLLDataGridViewTextBoxColumn.DataPropertyName = "DLL";
            this.dLLDataGridViewTextBoxColumn.HeaderText = "DLL";
            this.dLLDataGridViewTextBoxColumn.Name = "dLLDataGridViewTextBoxColumn";
            this.dLLDataGridViewTextBoxColumn.ReadOnly = true;
            this.dLLDataGridViewTextBoxColumn.Width = 200;
            // 
            // clNL
            // 
            this.clNL.DataPropertyName = "NL";
            this.clNL.HeaderText = "NL";
            this.clNL.Name = "clNL";
            this.clNL.ReadOnly = true;
            this.clNL.Width = 200;
            // 
            // clAL
            // 
            this.clAL.DataPropertyName = "AL";
            this.clAL.HeaderText = "AL";
            this.clAL.Name = "clAL";
            this.clAL.ReadOnly = true;
            this.clAL.Width = 200;
            // 
            // Addr
            // 
            this.Addr.DataPropertyName = "Addr";
            this.Addr.HeaderText = "Addr";
            this.Addr.Name = "Addr";
            this.Addr.ReadOnly = true;
            // 
            // StartP1
            // 
            this.StartP1.DataPropertyName = "StartP1";
            this.StartP1.HeaderText = "StartP1";
            this.StartP1.Name = "StartP1";
            this.StartP1.ReadOnly = true;
            this.StartP1.Width = 50;
            // 
            // StartP2
            // 
            this.StartP2.DataPropertyName = "StartP2";
            this.StartP2.HeaderText = "StartP2";
            this.StartP2.Name = "StartP2";
            this.StartP2.ReadOnly = true;
            this.StartP2.Width = 50;
            // 
            // DpatFgcHB
            // 
            this.DpatFgcHB.DataPropertyName = "DpatFgcHB";
            this.DpatFgcHB.HeaderText = "DpatFgcHB";
            this.DpatFgcHB.Name = "DpatFgcHB";
            this.DpatFgcHB.ReadOnly = true;
            // 
            // DPATFGCTMO
            // 
            this.DPATFGCTMO.DataPropertyName = "DPATFGCTMO";
            this.DPATFGCTMO.HeaderText = "DPATFGCTMO";
            this.DPATFGCTMO.Name = "DPATFGCTMO";
            this.DPATFGCTMO.ReadOnly = true;
            // 
            // DpatMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvMonitor);
            this.Controls.Add(this.groupBox1);
            this.Name = "DpatMonitor";
            this.Size = new System.Drawing.Size(1310, 550);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udMonitorMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMonitor)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.monitorPacketBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvMonitor;
        private System.Windows.Forms.CheckBox chkAutoScroll;
        private System.Windows.Forms.NumericUpDown udMonitorMax;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource monitorPacketBindingSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkCustomAL;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Button btnExport;
        private MySQLNetworkLibExtension.DatabaseConnector databaseConnector1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn dLLDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNL;
        private System.Windows.Forms.DataGridViewTextBoxColumn clAL;
        private System.Windows.Forms.DataGridViewTextBoxColumn Addr;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartP1;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartP2;
        private System.Windows.Forms.DataGridViewTextBoxColumn DpatFgcHB;
        private System.Windows.Forms.DataGridViewTextBoxColumn DPATFGCTMO;







    }
}
