namespace NetworkLib
{
    partial class ConnectionToolStrip
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionToolStrip));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmbConnectionChoice = new System.Windows.Forms.ToolStripComboBox();
            this.lblParam1 = new System.Windows.Forms.ToolStripLabel();
            this.cmbParam1 = new System.Windows.Forms.ToolStripComboBox();
            this.lblParam2 = new System.Windows.Forms.ToolStripLabel();
            this.cmbParam2 = new System.Windows.Forms.ToolStripComboBox();
            this.lblParam3 = new System.Windows.Forms.ToolStripLabel();
            this.cmbParam3 = new System.Windows.Forms.ToolStripComboBox();
            this.tlHeartBeat = new System.Windows.Forms.ToolStripButton();
            this.tlAutoReconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnConnect,
            this.toolStripSeparator1,
            this.cmbConnectionChoice,
            this.lblParam1,
            this.cmbParam1,
            this.lblParam2,
            this.cmbParam2,
            this.lblParam3,
            this.cmbParam3,
            this.tlHeartBeat,
            this.tlAutoReconnect});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(871, 26);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnConnect
            // 
            this.btnConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnConnect.Image = global::NetworkLib.Properties.Resources.Disconnected;
            this.btnConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(23, 23);
            this.btnConnect.Text = "Connect/Disconnect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // cmbConnectionChoice
            // 
            this.cmbConnectionChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnectionChoice.Name = "cmbConnectionChoice";
            this.cmbConnectionChoice.Size = new System.Drawing.Size(75, 26);
            this.cmbConnectionChoice.SelectedIndexChanged += new System.EventHandler(this.cmbConnectionChoice_SelectedIndexChanged);
            // 
            // lblParam1
            // 
            this.lblParam1.Name = "lblParam1";
            this.lblParam1.Size = new System.Drawing.Size(0, 23);
            // 
            // cmbParam1
            // 
            this.cmbParam1.AutoSize = false;
            this.cmbParam1.Name = "cmbParam1";
            this.cmbParam1.Size = new System.Drawing.Size(160, 23);
            this.cmbParam1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbParam1_KeyDown);
            // 
            // lblParam2
            // 
            this.lblParam2.Name = "lblParam2";
            this.lblParam2.Size = new System.Drawing.Size(0, 23);
            // 
            // cmbParam2
            // 
            this.cmbParam2.Name = "cmbParam2";
            this.cmbParam2.Size = new System.Drawing.Size(80, 26);
            // 
            // lblParam3
            // 
            this.lblParam3.Name = "lblParam3";
            this.lblParam3.Size = new System.Drawing.Size(0, 23);
            // 
            // cmbParam3
            // 
            this.cmbParam3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParam3.Name = "cmbParam3";
            this.cmbParam3.Size = new System.Drawing.Size(75, 26);
            // 
            // tlHeartBeat
            // 
            this.tlHeartBeat.CheckOnClick = true;
            this.tlHeartBeat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlHeartBeat.Image = ((System.Drawing.Image)(resources.GetObject("tlHeartBeat.Image")));
            this.tlHeartBeat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlHeartBeat.Name = "tlHeartBeat";
            this.tlHeartBeat.Size = new System.Drawing.Size(66, 23);
            this.tlHeartBeat.Text = "Heart Beat";
            this.tlHeartBeat.Click += new System.EventHandler(this.tlKeepAlive_Click);
            // 
            // tlAutoReconnect
            // 
            this.tlAutoReconnect.CheckOnClick = true;
            this.tlAutoReconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlAutoReconnect.Image = ((System.Drawing.Image)(resources.GetObject("tlAutoReconnect.Image")));
            this.tlAutoReconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlAutoReconnect.Name = "tlAutoReconnect";
            this.tlAutoReconnect.Size = new System.Drawing.Size(96, 23);
            this.tlAutoReconnect.Text = "Auto Reconnect";
            this.tlAutoReconnect.Click += new System.EventHandler(this.tlKeepAlive_Click);
            // 
            // ConnectionToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.toolStrip1);
            this.Name = "ConnectionToolStrip";
            this.Size = new System.Drawing.Size(871, 26);
            this.Load += new System.EventHandler(this.ConnectionToolStrip_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnConnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripComboBox cmbParam1;
        private System.Windows.Forms.ToolStripComboBox cmbParam2;
        private System.Windows.Forms.ToolStripComboBox cmbParam3;
        private System.Windows.Forms.ToolStripComboBox cmbConnectionChoice;
        private System.Windows.Forms.ToolStripLabel lblParam1;
        private System.Windows.Forms.ToolStripLabel lblParam2;
        private System.Windows.Forms.ToolStripLabel lblParam3;
        private System.Windows.Forms.ToolStripButton tlHeartBeat;
        private System.Windows.Forms.ToolStripButton tlAutoReconnect;
    }
}
