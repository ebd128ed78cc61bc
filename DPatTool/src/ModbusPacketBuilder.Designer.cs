namespace DPatTool.Designer
{
    partial class ModbusPacketBuilder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblCommand = new System.Windows.Forms.Label();
            this.cmbCommand = new System.Windows.Forms.ComboBox();
            this.lblData = new System.Windows.Forms.Label();
            this.htData = new NetworkLib.GUIHelp.HexTextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.lblSent = new System.Windows.Forms.Label();
            this.txtSent = new System.Windows.Forms.TextBox();
            this.lblReply = new System.Windows.Forms.Label();
            this.txtReply = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblCommand
            // 
            this.lblCommand.AutoSize = true;
            this.lblCommand.Location = new System.Drawing.Point(10, 13);
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.Size = new System.Drawing.Size(54, 13);
            this.lblCommand.Text = "Command";
            // 
            // cmbCommand
            // 
            this.cmbCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommand.Location = new System.Drawing.Point(90, 10);
            this.cmbCommand.Name = "cmbCommand";
            this.cmbCommand.Size = new System.Drawing.Size(200, 21);
            this.cmbCommand.TabIndex = 0;
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(10, 42);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(66, 13);
            this.lblData.Text = "Data (hex)";
            // 
            // htData
            // 
            this.htData.Location = new System.Drawing.Point(90, 39);
            this.htData.Name = "htData";
            this.htData.Size = new System.Drawing.Size(400, 20);
            this.htData.TabIndex = 1;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(500, 37);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lblSent
            // 
            this.lblSent.AutoSize = true;
            this.lblSent.Location = new System.Drawing.Point(10, 72);
            this.lblSent.Name = "lblSent";
            this.lblSent.Size = new System.Drawing.Size(29, 13);
            this.lblSent.Text = "Sent";
            // 
            // txtSent
            // 
            this.txtSent.Location = new System.Drawing.Point(90, 69);
            this.txtSent.Name = "txtSent";
            this.txtSent.ReadOnly = true;
            this.txtSent.Size = new System.Drawing.Size(485, 20);
            this.txtSent.TabIndex = 3;
            // 
            // lblReply
            // 
            this.lblReply.AutoSize = true;
            this.lblReply.Location = new System.Drawing.Point(10, 101);
            this.lblReply.Name = "lblReply";
            this.lblReply.Size = new System.Drawing.Size(34, 13);
            this.lblReply.Text = "Reply";
            // 
            // txtReply
            // 
            this.txtReply.Location = new System.Drawing.Point(90, 98);
            this.txtReply.Multiline = true;
            this.txtReply.Name = "txtReply";
            this.txtReply.ReadOnly = true;
            this.txtReply.Size = new System.Drawing.Size(485, 60);
            this.txtReply.TabIndex = 4;
            // 
            // ModbusPacketBuilder
            // 
            this.Controls.Add(this.lblCommand);
            this.Controls.Add(this.cmbCommand);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.htData);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.lblSent);
            this.Controls.Add(this.txtSent);
            this.Controls.Add(this.lblReply);
            this.Controls.Add(this.txtReply);
            this.Name = "ModbusPacketBuilder";
            this.Size = new System.Drawing.Size(600, 180);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCommand;
        private System.Windows.Forms.ComboBox cmbCommand;
        private System.Windows.Forms.Label lblData;
        private NetworkLib.GUIHelp.HexTextBox htData;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblSent;
        private System.Windows.Forms.TextBox txtSent;
        private System.Windows.Forms.Label lblReply;
        private System.Windows.Forms.TextBox txtReply;
    }
}
