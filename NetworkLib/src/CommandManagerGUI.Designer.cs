namespace NetworkLib
{
    partial class CommandManagerGUI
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tlAbort = new System.Windows.Forms.ToolStripButton();
            this.tlAbortAll = new System.Windows.Forms.ToolStripButton();
            this.tlRemove = new System.Windows.Forms.ToolStripButton();
            this.tlClearCompleted = new System.Windows.Forms.ToolStripButton();
            this.dgvCommands = new System.Windows.Forms.DataGridView();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProgress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tmRefresh = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommands)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlAbort,
            this.tlAbortAll,
            this.tlRemove,
            this.tlClearCompleted});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(500, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tlAbort
            // 
            this.tlAbort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlAbort.Name = "tlAbort";
            this.tlAbort.Text = "Abort";
            this.tlAbort.Click += new System.EventHandler(this.tlAbort_Click);
            // 
            // tlAbortAll
            // 
            this.tlAbortAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlAbortAll.Name = "tlAbortAll";
            this.tlAbortAll.Text = "Abort All";
            this.tlAbortAll.Click += new System.EventHandler(this.tlAbortAll_Click);
            // 
            // tlRemove
            // 
            this.tlRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlRemove.Name = "tlRemove";
            this.tlRemove.Text = "Remove";
            this.tlRemove.Click += new System.EventHandler(this.tlRemove_Click);
            // 
            // tlClearCompleted
            // 
            this.tlClearCompleted.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlClearCompleted.Name = "tlClearCompleted";
            this.tlClearCompleted.Text = "Clear Completed";
            this.tlClearCompleted.Click += new System.EventHandler(this.tlClearCompleted_Click);
            // 
            // dgvCommands
            // 
            this.dgvCommands.AllowUserToAddRows = false;
            this.dgvCommands.AllowUserToDeleteRows = false;
            this.dgvCommands.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCommands.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDescription,
            this.colStep,
            this.colProgress,
            this.colState});
            this.dgvCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCommands.Location = new System.Drawing.Point(0, 25);
            this.dgvCommands.Name = "dgvCommands";
            this.dgvCommands.ReadOnly = true;
            this.dgvCommands.RowHeadersVisible = false;
            this.dgvCommands.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCommands.Size = new System.Drawing.Size(500, 125);
            this.dgvCommands.TabIndex = 1;
            // 
            // colDescription
            // 
            this.colDescription.FillWeight = 40F;
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colStep
            // 
            this.colStep.FillWeight = 30F;
            this.colStep.HeaderText = "Current Step";
            this.colStep.Name = "colStep";
            // 
            // colProgress
            // 
            this.colProgress.FillWeight = 10F;
            this.colProgress.HeaderText = "Progress";
            this.colProgress.Name = "colProgress";
            // 
            // colState
            // 
            this.colState.FillWeight = 20F;
            this.colState.HeaderText = "State";
            this.colState.Name = "colState";
            // 
            // tmRefresh
            // 
            this.tmRefresh.Interval = 200;
            this.tmRefresh.Tick += new System.EventHandler(this.tmRefresh_Tick);
            // 
            // CommandManagerGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvCommands);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CommandManagerGUI";
            this.Size = new System.Drawing.Size(500, 150);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommands)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tlAbort;
        private System.Windows.Forms.ToolStripButton tlAbortAll;
        private System.Windows.Forms.ToolStripButton tlRemove;
        private System.Windows.Forms.ToolStripButton tlClearCompleted;
        private System.Windows.Forms.DataGridView dgvCommands;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStep;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProgress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState;
        private System.Windows.Forms.Timer tmRefresh;
    }
}
