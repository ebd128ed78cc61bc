namespace DPatTool
{
    partial class frmOptions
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
            this.lblRetries = new System.Windows.Forms.Label();
            this.udRetries = new System.Windows.Forms.NumericUpDown();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.udTimeout = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.udRetries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRetries
            // 
            this.lblRetries.AutoSize = true;
            this.lblRetries.Location = new System.Drawing.Point(12, 14);
            this.lblRetries.Name = "lblRetries";
            this.lblRetries.Size = new System.Drawing.Size(43, 13);
            this.lblRetries.Text = "Retries";
            // 
            // udRetries
            // 
            this.udRetries.Location = new System.Drawing.Point(130, 12);
            this.udRetries.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.udRetries.Name = "udRetries";
            this.udRetries.Size = new System.Drawing.Size(100, 20);
            this.udRetries.TabIndex = 0;
            // 
            // lblTimeout
            // 
            this.lblTimeout.AutoSize = true;
            this.lblTimeout.Location = new System.Drawing.Point(12, 40);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(71, 13);
            this.lblTimeout.Text = "Timeout (ms)";
            // 
            // udTimeout
            // 
            this.udTimeout.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.udTimeout.Location = new System.Drawing.Point(130, 38);
            this.udTimeout.Maximum = new decimal(new int[] { 600000, 0, 0, 0 });
            this.udTimeout.Name = "udTimeout";
            this.udTimeout.Size = new System.Drawing.Size(100, 20);
            this.udTimeout.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(74, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(155, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 107);
            this.Controls.Add(this.lblRetries);
            this.Controls.Add(this.udRetries);
            this.Controls.Add(this.lblTimeout);
            this.Controls.Add(this.udTimeout);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.udRetries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblRetries;
        private System.Windows.Forms.NumericUpDown udRetries;
        private System.Windows.Forms.Label lblTimeout;
        private System.Windows.Forms.NumericUpDown udTimeout;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
