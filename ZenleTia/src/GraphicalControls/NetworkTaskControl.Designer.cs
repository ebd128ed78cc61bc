namespace ZenleTia.GraphicalControls
{
    partial class NetworkTaskControl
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnStartFromBeginning = new System.Windows.Forms.Button();
            this.grPreamble = new System.Windows.Forms.GroupBox();
            this.udPreamble = new System.Windows.Forms.NumericUpDown();
            this.lblParam = new System.Windows.Forms.Label();
            this.udDiscoPass = new System.Windows.Forms.NumericUpDown();
            this.btnResume = new System.Windows.Forms.Button();
            this.btnStartDiscovery = new System.Windows.Forms.Button();
            this.grRecovery = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.udRecoveryPasses = new System.Windows.Forms.NumericUpDown();
            this.btnStartRecovery = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.grPreamble.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPreamble)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDiscoPass)).BeginInit();
            this.grRecovery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udRecoveryPasses)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnStartFromBeginning);
            this.groupBox1.Controls.Add(this.grPreamble);
            this.groupBox1.Controls.Add(this.lblParam);
            this.groupBox1.Controls.Add(this.udDiscoPass);
            this.groupBox1.Controls.Add(this.btnResume);
            this.groupBox1.Controls.Add(this.btnStartDiscovery);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(192, 115);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Discovery";
            // 
            // btnStartFromBeginning
            // 
            this.btnStartFromBeginning.Location = new System.Drawing.Point(6, 87);
            this.btnStartFromBeginning.Name = "btnStartFromBeginning";
            this.btnStartFromBeginning.Size = new System.Drawing.Size(128, 23);
            this.btnStartFromBeginning.TabIndex = 9;
            this.btnStartFromBeginning.Text = "Resume From Begining";
            this.btnStartFromBeginning.UseVisualStyleBackColor = true;
            this.btnStartFromBeginning.Click += new System.EventHandler(this.btnStartFromBeginning_Click);
            // 
            // grPreamble
            // 
            this.grPreamble.Controls.Add(this.udPreamble);
            this.grPreamble.Location = new System.Drawing.Point(116, 16);
            this.grPreamble.Name = "grPreamble";
            this.grPreamble.Size = new System.Drawing.Size(65, 46);
            this.grPreamble.TabIndex = 8;
            this.grPreamble.TabStop = false;
            this.grPreamble.Text = "Preamble";
            // 
            // udPreamble
            // 
            this.udPreamble.Location = new System.Drawing.Point(6, 19);
            this.udPreamble.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.udPreamble.Name = "udPreamble";
            this.udPreamble.Size = new System.Drawing.Size(42, 20);
            this.udPreamble.TabIndex = 7;
            // 
            // lblParam
            // 
            this.lblParam.AutoSize = true;
            this.lblParam.Location = new System.Drawing.Point(69, 16);
            this.lblParam.Name = "lblParam";
            this.lblParam.Size = new System.Drawing.Size(41, 13);
            this.lblParam.TabIndex = 5;
            this.lblParam.Text = "Passes";
            // 
            // udDiscoPass
            // 
            this.udDiscoPass.Location = new System.Drawing.Point(68, 32);
            this.udDiscoPass.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.udDiscoPass.Name = "udDiscoPass";
            this.udDiscoPass.Size = new System.Drawing.Size(42, 20);
            this.udDiscoPass.TabIndex = 2;
            // 
            // btnResume
            // 
            this.btnResume.Location = new System.Drawing.Point(5, 58);
            this.btnResume.Name = "btnResume";
            this.btnResume.Size = new System.Drawing.Size(56, 23);
            this.btnResume.TabIndex = 1;
            this.btnResume.Text = "Resume";
            this.btnResume.UseVisualStyleBackColor = true;
            this.btnResume.Click += new System.EventHandler(this.btnResume_Click);
            // 
            // btnStartDiscovery
            // 
            this.btnStartDiscovery.Location = new System.Drawing.Point(5, 29);
            this.btnStartDiscovery.Name = "btnStartDiscovery";
            this.btnStartDiscovery.Size = new System.Drawing.Size(56, 23);
            this.btnStartDiscovery.TabIndex = 0;
            this.btnStartDiscovery.Text = "Start";
            this.btnStartDiscovery.UseVisualStyleBackColor = true;
            this.btnStartDiscovery.Click += new System.EventHandler(this.btnStartDiscovery_Click);
            // 
            // grRecovery
            // 
            this.grRecovery.Controls.Add(this.label5);
            this.grRecovery.Controls.Add(this.udRecoveryPasses);
            this.grRecovery.Controls.Add(this.btnStartRecovery);
            this.grRecovery.Location = new System.Drawing.Point(201, 3);
            this.grRecovery.Name = "grRecovery";
            this.grRecovery.Size = new System.Drawing.Size(120, 115);
            this.grRecovery.TabIndex = 8;
            this.grRecovery.TabStop = false;
            this.grRecovery.Text = "Recovery";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(69, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Passes";
            // 
            // udRecoveryPasses
            // 
            this.udRecoveryPasses.Location = new System.Drawing.Point(68, 32);
            this.udRecoveryPasses.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.udRecoveryPasses.Name = "udRecoveryPasses";
            this.udRecoveryPasses.Size = new System.Drawing.Size(42, 20);
            this.udRecoveryPasses.TabIndex = 2;
            // 
            // btnStartRecovery
            // 
            this.btnStartRecovery.Location = new System.Drawing.Point(6, 29);
            this.btnStartRecovery.Name = "btnStartRecovery";
            this.btnStartRecovery.Size = new System.Drawing.Size(56, 23);
            this.btnStartRecovery.TabIndex = 0;
            this.btnStartRecovery.Text = "Start";
            this.btnStartRecovery.UseVisualStyleBackColor = true;
            this.btnStartRecovery.Click += new System.EventHandler(this.btnStartRecovery_Click);
            // 
            // NetworkTaskControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grRecovery);
            this.Controls.Add(this.groupBox1);
            this.Name = "NetworkTaskControl";
            this.Size = new System.Drawing.Size(328, 122);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grPreamble.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udPreamble)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDiscoPass)).EndInit();
            this.grRecovery.ResumeLayout(false);
            this.grRecovery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udRecoveryPasses)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown udDiscoPass;
        private System.Windows.Forms.Button btnResume;
        private System.Windows.Forms.Button btnStartDiscovery;
        private System.Windows.Forms.NumericUpDown udPreamble;
        private System.Windows.Forms.Label lblParam;
        private System.Windows.Forms.GroupBox grRecovery;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown udRecoveryPasses;
        private System.Windows.Forms.Button btnStartRecovery;
        private System.Windows.Forms.GroupBox grPreamble;
        private System.Windows.Forms.Button btnStartFromBeginning;
    }
}
