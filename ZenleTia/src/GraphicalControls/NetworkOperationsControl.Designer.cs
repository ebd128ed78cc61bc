namespace ZenleTia.GraphicalControls
{
    partial class NetworkOperationsControl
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
            this.statsControl1 = new ZenleTia.GraphicalControls.StatsControl();
            this.processControl1 = new ZenleTia.GraphicalControls.ProcessControl();
            this.networkTaskControl1 = new ZenleTia.GraphicalControls.NetworkTaskControl();
            this.networkListAddRemoveControl1 = new ZenleTia.GraphicalControls.NetworkListAddRemoveControl();
            this.pnUshortRegisters = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // statsControl1
            // 
            this.statsControl1.Location = new System.Drawing.Point(255, 250);
            this.statsControl1.Name = "statsControl1";
            this.statsControl1.Size = new System.Drawing.Size(274, 102);
            this.statsControl1.TabIndex = 8;
            // 
            // processControl1
            // 
            this.processControl1.Location = new System.Drawing.Point(255, 138);
            this.processControl1.Name = "processControl1";
            this.processControl1.Size = new System.Drawing.Size(230, 106);
            this.processControl1.TabIndex = 7;
            // 
            // networkTaskControl1
            // 
            this.networkTaskControl1.Location = new System.Drawing.Point(255, 3);
            this.networkTaskControl1.Name = "networkTaskControl1";
            this.networkTaskControl1.Size = new System.Drawing.Size(358, 148);
            this.networkTaskControl1.TabIndex = 6;
            // 
            // networkListAddRemoveControl1
            // 
            this.networkListAddRemoveControl1.Location = new System.Drawing.Point(4, 3);
            this.networkListAddRemoveControl1.Name = "networkListAddRemoveControl1";
            this.networkListAddRemoveControl1.Size = new System.Drawing.Size(245, 208);
            this.networkListAddRemoveControl1.TabIndex = 5;
            // 
            // pnUshortRegisters
            // 
            this.pnUshortRegisters.Location = new System.Drawing.Point(4, 217);
            this.pnUshortRegisters.Name = "pnUshortRegisters";
            this.pnUshortRegisters.Size = new System.Drawing.Size(155, 207);
            this.pnUshortRegisters.TabIndex = 9;
            // 
            // NetworkOperationsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnUshortRegisters);
            this.Controls.Add(this.statsControl1);
            this.Controls.Add(this.processControl1);
            this.Controls.Add(this.networkTaskControl1);
            this.Controls.Add(this.networkListAddRemoveControl1);
            this.Name = "NetworkOperationsControl";
            this.Size = new System.Drawing.Size(897, 447);
            this.ResumeLayout(false);

        }

        #endregion

        private NetworkListAddRemoveControl networkListAddRemoveControl1;
        private NetworkTaskControl networkTaskControl1;
        private ProcessControl processControl1;
        private StatsControl statsControl1;
        private System.Windows.Forms.Panel pnUshortRegisters;

      
    }
}
