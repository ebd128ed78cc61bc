namespace DPatTool
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SplitUIAndInfo = new System.Windows.Forms.SplitContainer();
            this.registerBrowserControl1 = new NetworkLib.GUIHelp.RegisterBrowserControl();
            this.SplitCommandAndLogs = new System.Windows.Forms.SplitContainer();
            this.commandManagerGUI1 = new NetworkLib.CommandManagerGUI();
            this.logWindow1 = new NetworkLib.LogWindow();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createNewInstanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hexDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionToolStrip1 = new NetworkLib.ConnectionToolStrip();
            this.textLogger1 = new NetworkLib.TextLogger();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dPatBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.SplitUIAndInfo)).BeginInit();
            this.SplitUIAndInfo.Panel1.SuspendLayout();
            this.SplitUIAndInfo.Panel2.SuspendLayout();
            this.SplitUIAndInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitCommandAndLogs)).BeginInit();
            this.SplitCommandAndLogs.Panel1.SuspendLayout();
            this.SplitCommandAndLogs.Panel2.SuspendLayout();
            this.SplitCommandAndLogs.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dPatBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // SplitUIAndInfo
            // 
            this.SplitUIAndInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitUIAndInfo.Location = new System.Drawing.Point(0, 50);
            this.SplitUIAndInfo.Name = "SplitUIAndInfo";
            this.SplitUIAndInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.SplitUIAndInfo.Panel1.Controls.Add(this.registerBrowserControl1);
            this.SplitUIAndInfo.Panel2.Controls.Add(this.SplitCommandAndLogs);
            this.SplitUIAndInfo.Size = new System.Drawing.Size(1225, 692);
            this.SplitUIAndInfo.SplitterDistance = 481;
            this.SplitUIAndInfo.TabIndex = 5;
            // 
            // registerBrowserControl1
            // 
            this.registerBrowserControl1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.registerBrowserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registerBrowserControl1.Location = new System.Drawing.Point(0, 0);
            this.registerBrowserControl1.Name = "registerBrowserControl1";
            this.registerBrowserControl1.Size = new System.Drawing.Size(1225, 481);
            this.registerBrowserControl1.TabIndex = 20;
            this.registerBrowserControl1.UseIconList = false;
            // 
            // SplitCommandAndLogs
            // 
            this.SplitCommandAndLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitCommandAndLogs.Location = new System.Drawing.Point(0, 0);
            this.SplitCommandAndLogs.Name = "SplitCommandAndLogs";
            this.SplitCommandAndLogs.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.SplitCommandAndLogs.Panel1.Controls.Add(this.commandManagerGUI1);
            this.SplitCommandAndLogs.Panel2.Controls.Add(this.logWindow1);
            this.SplitCommandAndLogs.Size = new System.Drawing.Size(1225, 207);
            this.SplitCommandAndLogs.SplitterDistance = 82;
            this.SplitCommandAndLogs.TabIndex = 2;
            // 
            // commandManagerGUI1
            // 
            this.commandManagerGUI1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commandManagerGUI1.Location = new System.Drawing.Point(0, 0);
            this.commandManagerGUI1.Name = "commandManagerGUI1";
            this.commandManagerGUI1.Size = new System.Drawing.Size(1225, 82);
            this.commandManagerGUI1.TabIndex = 0;
            // 
            // logWindow1
            // 
            this.logWindow1.DisplayLocalTime = true;
            this.logWindow1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logWindow1.Location = new System.Drawing.Point(0, 0);
            this.logWindow1.Name = "logWindow1";
            this.logWindow1.RXColor = System.Drawing.Color.Blue;
            this.logWindow1.Size = new System.Drawing.Size(1225, 121);
            this.logWindow1.TabIndex = 0;
            this.logWindow1.TXColor = System.Drawing.Color.Red;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1225, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewInstanceToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // createNewInstanceToolStripMenuItem
            // 
            this.createNewInstanceToolStripMenuItem.Name = "createNewInstanceToolStripMenuItem";
            this.createNewInstanceToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.createNewInstanceToolStripMenuItem.Text = "Create New Instance";
            this.createNewInstanceToolStripMenuItem.Click += new System.EventHandler(this.createNewInstanceToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandManagerToolStripMenuItem,
            this.logWindowToolStripMenuItem,
            this.hexDisplayToolStripMenuItem,
            this.advancedModeToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // commandManagerToolStripMenuItem
            // 
            this.commandManagerToolStripMenuItem.Name = "commandManagerToolStripMenuItem";
            this.commandManagerToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.commandManagerToolStripMenuItem.Text = "Command Manager";
            this.commandManagerToolStripMenuItem.Click += new System.EventHandler(this.commandManagerToolStripMenuItem_Click);
            // 
            // logWindowToolStripMenuItem
            // 
            this.logWindowToolStripMenuItem.Checked = true;
            this.logWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.logWindowToolStripMenuItem.Name = "logWindowToolStripMenuItem";
            this.logWindowToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.logWindowToolStripMenuItem.Text = "Log Window";
            this.logWindowToolStripMenuItem.Click += new System.EventHandler(this.logWindowToolStripMenuItem_Click);
            // 
            // hexDisplayToolStripMenuItem
            // 
            this.hexDisplayToolStripMenuItem.Name = "hexDisplayToolStripMenuItem";
            this.hexDisplayToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.hexDisplayToolStripMenuItem.Text = "Hex Display";
            this.hexDisplayToolStripMenuItem.Click += new System.EventHandler(this.hexDisplayToolStripMenuItem_Click);
            // 
            // advancedModeToolStripMenuItem
            // 
            this.advancedModeToolStripMenuItem.Name = "advancedModeToolStripMenuItem";
            this.advancedModeToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.advancedModeToolStripMenuItem.Text = "Advanced Mode";
            this.advancedModeToolStripMenuItem.Click += new System.EventHandler(this.advancedModeToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // connectionToolStrip1
            // 
            this.connectionToolStrip1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.connectionToolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.connectionToolStrip1.Location = new System.Drawing.Point(0, 24);
            this.connectionToolStrip1.LogWindow = this.logWindow1;
            this.connectionToolStrip1.Name = "connectionToolStrip1";
            this.connectionToolStrip1.ParserTimeoutInBytes = ((uint)(100u));
            this.connectionToolStrip1.Size = new System.Drawing.Size(1225, 26);
            this.connectionToolStrip1.TabIndex = 0;
            this.connectionToolStrip1.TextFileLogger = this.textLogger1;
            this.connectionToolStrip1.OnConnectionCreated += new System.EventHandler<NetworkLib.ConnectionCreatedEventArgs>(this.connectionToolStrip1_OnConnectionCreated);
            // 
            // textLogger1
            // 
            this.textLogger1.FolderName = "Logs";
            this.textLogger1.MaxFileLenghtinMB = 1D;
            this.textLogger1.TimeFormat = "ddd, dd MMM yyyy HH:mm:ss.ffff";
            this.textLogger1.UseLocaltime = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Index";
            this.dataGridViewTextBoxColumn1.HeaderText = "Index";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Router";
            this.dataGridViewTextBoxColumn2.HeaderText = "Router";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 80;
            // 
            // dPatBindingSource
            // 
            this.dPatBindingSource.DataSource = typeof(DPatTool.DPat);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1225, 742);
            this.Controls.Add(this.SplitUIAndInfo);
            this.Controls.Add(this.connectionToolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "DPat Tool ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.SplitUIAndInfo.Panel1.ResumeLayout(false);
            this.SplitUIAndInfo.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitUIAndInfo)).EndInit();
            this.SplitUIAndInfo.ResumeLayout(false);
            this.SplitCommandAndLogs.Panel1.ResumeLayout(false);
            this.SplitCommandAndLogs.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitCommandAndLogs)).EndInit();
            this.SplitCommandAndLogs.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dPatBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private NetworkLib.ConnectionToolStrip connectionToolStrip1;
        private System.Windows.Forms.SplitContainer SplitUIAndInfo;
        private System.Windows.Forms.SplitContainer SplitCommandAndLogs;
        private NetworkLib.CommandManagerGUI commandManagerGUI1;
        private NetworkLib.LogWindow logWindow1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commandManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logWindowToolStripMenuItem;
        private NetworkLib.TextLogger textLogger1;
        private System.Windows.Forms.ToolStripMenuItem hexDisplayToolStripMenuItem;
        private System.Windows.Forms.BindingSource dPatBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advancedModeToolStripMenuItem;
        private NetworkLib.GUIHelp.RegisterBrowserControl registerBrowserControl1;
        private System.Windows.Forms.ToolStripMenuItem createNewInstanceToolStripMenuItem;
    }
}
