namespace ZenleTia.GraphicalControls
{
    partial class NetworkListAddRemoveControl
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
            this.txtMac = new NetworkLib.GUIHelp.HexTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.udPref2 = new System.Windows.Forms.NumericUpDown();
            this.udPref1 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnClearList = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.chkConfigure = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPref2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPref1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMac);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.btnClearList);
            this.groupBox1.Controls.Add(this.btnRemove);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.chkConfigure);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(245, 208);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Network List Add/Remove";
            // 
            // txtMac
            // 
            this.txtMac.Location = new System.Drawing.Point(43, 19);
            this.txtMac.Name = "txtMac";
            this.txtMac.Size = new System.Drawing.Size(199, 20);
            this.txtMac.TabIndex = 8;
            this.txtMac.TextChanged += new System.EventHandler(this.txtMac_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.udPref2);
            this.groupBox2.Controls.Add(this.udPref1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(6, 45);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(231, 81);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "(Optional, On Add Only)";
            // 
            // udPref2
            // 
            this.udPref2.Hexadecimal = true;
            this.udPref2.Location = new System.Drawing.Point(85, 51);
            this.udPref2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udPref2.Name = "udPref2";
            this.udPref2.Size = new System.Drawing.Size(77, 20);
            this.udPref2.TabIndex = 9;
            // 
            // udPref1
            // 
            this.udPref1.Hexadecimal = true;
            this.udPref1.Location = new System.Drawing.Point(85, 25);
            this.udPref1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udPref1.Name = "udPref1";
            this.udPref1.Size = new System.Drawing.Size(77, 20);
            this.udPref1.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Pref Router 2:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Pref Router 1:";
            // 
            // btnClearList
            // 
            this.btnClearList.Location = new System.Drawing.Point(3, 180);
            this.btnClearList.Name = "btnClearList";
            this.btnClearList.Size = new System.Drawing.Size(94, 23);
            this.btnClearList.TabIndex = 5;
            this.btnClearList.Text = "Clear List";
            this.btnClearList.UseVisualStyleBackColor = true;
            this.btnClearList.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(103, 155);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(89, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "Remove Slave";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(3, 155);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(94, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add Slave";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // chkConfigure
            // 
            this.chkConfigure.AutoSize = true;
            this.chkConfigure.Location = new System.Drawing.Point(6, 132);
            this.chkConfigure.Name = "chkConfigure";
            this.chkConfigure.Size = new System.Drawing.Size(234, 17);
            this.chkConfigure.TabIndex = 1;
            this.chkConfigure.Text = "Configure On Add/UnConfigure On Remove";
            this.chkConfigure.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mac:";
            // 
            // NetworkListAddRemoveControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "NetworkListAddRemoveControl";
            this.Size = new System.Drawing.Size(245, 208);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPref2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPref1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.CheckBox chkConfigure;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown udPref2;
        private System.Windows.Forms.NumericUpDown udPref1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnClearList;
        private NetworkLib.GUIHelp.HexTextBox txtMac;
    }
}
