namespace ZenleTia.GraphicalControls
{
    partial class MulticastRequestBuilderControl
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
            this.btnUnCheckAll = new System.Windows.Forms.Button();
            this.btnCheckAll = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkATUFilter = new System.Windows.Forms.CheckedListBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.LastRegisterAccessed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.macDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.syriTiaSlaveBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cmGridDList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.readSelectedRegistersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbxRegister = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblData = new System.Windows.Forms.Label();
            this.cmbCommand = new System.Windows.Forms.ComboBox();
            this.grRegister = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cbxLength = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbxElement = new System.Windows.Forms.ComboBox();
            this.btnSendRequest = new System.Windows.Forms.Button();
            this.htData = new NetworkLib.GUIHelp.HexTextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syriTiaSlaveBindingSource)).BeginInit();
            this.cmGridDList.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.grRegister.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnUnCheckAll);
            this.groupBox1.Controls.Add(this.btnCheckAll);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(122, 347);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filters";
            // 
            // btnUnCheckAll
            // 
            this.btnUnCheckAll.Location = new System.Drawing.Point(6, 319);
            this.btnUnCheckAll.Name = "btnUnCheckAll";
            this.btnUnCheckAll.Size = new System.Drawing.Size(110, 23);
            this.btnUnCheckAll.TabIndex = 3;
            this.btnUnCheckAll.Text = "UnCheck All";
            this.btnUnCheckAll.UseVisualStyleBackColor = true;
            this.btnUnCheckAll.Click += new System.EventHandler(this.btnUnCheckAll_Click);
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Location = new System.Drawing.Point(6, 290);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(110, 23);
            this.btnCheckAll.TabIndex = 2;
            this.btnCheckAll.Text = "Check All";
            this.btnCheckAll.UseVisualStyleBackColor = true;
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkATUFilter);
            this.groupBox2.Location = new System.Drawing.Point(3, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(116, 271);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Group";
            // 
            // chkATUFilter
            // 
            this.chkATUFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkATUFilter.FormattingEnabled = true;
            this.chkATUFilter.Location = new System.Drawing.Point(3, 16);
            this.chkATUFilter.Name = "chkATUFilter";
            this.chkATUFilter.Size = new System.Drawing.Size(110, 252);
            this.chkATUFilter.TabIndex = 0;
            this.chkATUFilter.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkATUFilter_ItemCheck);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.dgvList);
            this.groupBox3.Location = new System.Drawing.Point(122, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(742, 347);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Devices";
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.AutoGenerateColumns = false;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.macDataGridViewTextBoxColumn,
            this.groupDataGridViewTextBoxColumn,
            this.LastRegisterAccessed});
            this.dgvList.ContextMenuStrip = this.cmGridDList;
            this.dgvList.DataSource = this.syriTiaSlaveBindingSource;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.Location = new System.Drawing.Point(3, 16);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.Size = new System.Drawing.Size(736, 328);
            this.dgvList.TabIndex = 0;
            // 
            // LastRegisterAccessed
            // 
            this.LastRegisterAccessed.DataPropertyName = "LastRegisterAccessed";
            this.LastRegisterAccessed.HeaderText = "Last Register Accessed";
            this.LastRegisterAccessed.Name = "LastRegisterAccessed";
            this.LastRegisterAccessed.ReadOnly = true;
            this.LastRegisterAccessed.Width = 200;
            // 
            // macDataGridViewTextBoxColumn
            // 
            this.macDataGridViewTextBoxColumn.DataPropertyName = "Mac";
            this.macDataGridViewTextBoxColumn.HeaderText = "Mac";
            this.macDataGridViewTextBoxColumn.Name = "macDataGridViewTextBoxColumn";
            this.macDataGridViewTextBoxColumn.ReadOnly = true;
            this.macDataGridViewTextBoxColumn.Width = 150;
            // 
            // groupDataGridViewTextBoxColumn
            // 
            this.groupDataGridViewTextBoxColumn.DataPropertyName = "Group";
            this.groupDataGridViewTextBoxColumn.HeaderText = "Group";
            this.groupDataGridViewTextBoxColumn.Name = "groupDataGridViewTextBoxColumn";
            this.groupDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // syriTiaSlaveBindingSource
            // 
            this.syriTiaSlaveBindingSource.DataSource = typeof(ZenleTia.SYRITIASlave);
            // 
            // cmGridDList
            // 
            this.cmGridDList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readSelectedRegistersToolStripMenuItem});
            this.cmGridDList.Name = "cmGridDList";
            this.cmGridDList.Size = new System.Drawing.Size(222, 48);
            // 
            // readSelectedRegistersToolStripMenuItem
            // 
            this.readSelectedRegistersToolStripMenuItem.Name = "readSelectedRegistersToolStripMenuItem";
            this.readSelectedRegistersToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.readSelectedRegistersToolStripMenuItem.Text = "Read Last Register Accessed";
            this.readSelectedRegistersToolStripMenuItem.Click += new System.EventHandler(this.readSelectedRegistersToolStripMenuItem_Click);
            // 
            // cbxRegister
            // 
            this.cbxRegister.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbxRegister.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRegister.FormattingEnabled = true;
            this.cbxRegister.Location = new System.Drawing.Point(3, 16);
            this.cbxRegister.Name = "cbxRegister";
            this.cbxRegister.Size = new System.Drawing.Size(154, 21);
            this.cbxRegister.TabIndex = 2;
            this.cbxRegister.SelectedIndexChanged += new System.EventHandler(this.cbxRegister_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox4.Controls.Add(this.lblData);
            this.groupBox4.Controls.Add(this.cmbCommand);
            this.groupBox4.Controls.Add(this.grRegister);
            this.groupBox4.Controls.Add(this.btnSendRequest);
            this.groupBox4.Controls.Add(this.htData);
            this.groupBox4.Location = new System.Drawing.Point(0, 348);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(864, 141);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Operations";
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(7, 70);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(76, 13);
            this.lblData.TabIndex = 8;
            this.lblData.Text = "Register Value";
            // 
            // cmbCommand
            // 
            this.cmbCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommand.FormattingEnabled = true;
            this.cmbCommand.Location = new System.Drawing.Point(3, 19);
            this.cmbCommand.Name = "cmbCommand";
            this.cmbCommand.Size = new System.Drawing.Size(154, 21);
            this.cmbCommand.TabIndex = 7;
            this.cmbCommand.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // grRegister
            // 
            this.grRegister.Controls.Add(this.groupBox7);
            this.grRegister.Controls.Add(this.groupBox6);
            this.grRegister.Controls.Add(this.cbxRegister);
            this.grRegister.Location = new System.Drawing.Point(163, 19);
            this.grRegister.Name = "grRegister";
            this.grRegister.Size = new System.Drawing.Size(282, 64);
            this.grRegister.TabIndex = 6;
            this.grRegister.TabStop = false;
            this.grRegister.Text = "Register";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cbxLength);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox7.Location = new System.Drawing.Point(218, 16);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(61, 45);
            this.groupBox7.TabIndex = 4;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Length";
            // 
            // cbxLength
            // 
            this.cbxLength.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLength.FormattingEnabled = true;
            this.cbxLength.Location = new System.Drawing.Point(3, 16);
            this.cbxLength.Name = "cbxLength";
            this.cbxLength.Size = new System.Drawing.Size(55, 21);
            this.cbxLength.TabIndex = 1;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cbxElement);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox6.Location = new System.Drawing.Point(157, 16);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(61, 45);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Element";
            // 
            // cbxElement
            // 
            this.cbxElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxElement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxElement.FormattingEnabled = true;
            this.cbxElement.Location = new System.Drawing.Point(3, 16);
            this.cbxElement.Name = "cbxElement";
            this.cbxElement.Size = new System.Drawing.Size(55, 21);
            this.cbxElement.TabIndex = 1;
            // 
            // btnSendRequest
            // 
            this.btnSendRequest.Location = new System.Drawing.Point(3, 115);
            this.btnSendRequest.Name = "btnSendRequest";
            this.btnSendRequest.Size = new System.Drawing.Size(107, 23);
            this.btnSendRequest.TabIndex = 4;
            this.btnSendRequest.Text = "Send Request";
            this.btnSendRequest.UseVisualStyleBackColor = true;
            this.btnSendRequest.Click += new System.EventHandler(this.btnSendRequest_Click);
            // 
            // htData
            // 
            this.htData.Location = new System.Drawing.Point(3, 89);
            this.htData.Name = "htData";
            this.htData.Size = new System.Drawing.Size(852, 20);
            this.htData.TabIndex = 3;
            // 
            // MulticastRequestBuilderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "MulticastRequestBuilderControl";
            this.Size = new System.Drawing.Size(870, 489);
            this.VisibleChanged += new System.EventHandler(this.MulticastRequestBuilderControl_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syriTiaSlaveBindingSource)).EndInit();
            this.cmGridDList.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.grRegister.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckedListBox chkATUFilter;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.BindingSource syriTiaSlaveBindingSource;
        private System.Windows.Forms.ComboBox cbxRegister;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnSendRequest;
        private NetworkLib.GUIHelp.HexTextBox htData;
        private System.Windows.Forms.GroupBox grRegister;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox6;
        internal System.Windows.Forms.ComboBox cbxElement;
        internal System.Windows.Forms.ComboBox cbxLength;
        private System.Windows.Forms.Button btnUnCheckAll;
        private System.Windows.Forms.Button btnCheckAll;
        private System.Windows.Forms.ComboBox cmbCommand;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.DataGridViewTextBoxColumn macDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn groupDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastRegisterAccessed;
        private System.Windows.Forms.ContextMenuStrip cmGridDList;
        private System.Windows.Forms.ToolStripMenuItem readSelectedRegistersToolStripMenuItem;
    }
}
