namespace DPatTool.Designer
{
    partial class PumpSimulator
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
            this.grPump = new System.Windows.Forms.GroupBox();
            this.tlpWords = new System.Windows.Forms.TableLayoutPanel();
            this.lblPolls = new System.Windows.Forms.Label();
            this.grPump.SuspendLayout();
            this.SuspendLayout();
            // 
            // grPump
            // 
            this.grPump.Controls.Add(this.tlpWords);
            this.grPump.Location = new System.Drawing.Point(10, 10);
            this.grPump.Name = "grPump";
            this.grPump.Size = new System.Drawing.Size(300, 420);
            this.grPump.TabStop = false;
            this.grPump.Text = "Pump Input Registers";
            // 
            // tlpWords
            // 
            this.tlpWords.AutoScroll = true;
            this.tlpWords.ColumnCount = 2;
            this.tlpWords.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpWords.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpWords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpWords.Name = "tlpWords";
            this.tlpWords.RowCount = 14;
            this.tlpWords.TabIndex = 0;
            // 
            // lblPolls
            // 
            this.lblPolls.AutoSize = true;
            this.lblPolls.Location = new System.Drawing.Point(320, 20);
            this.lblPolls.Name = "lblPolls";
            this.lblPolls.Size = new System.Drawing.Size(120, 13);
            this.lblPolls.Text = "Requests answered: 0";
            // 
            // PumpSimulator
            // 
            this.Controls.Add(this.grPump);
            this.Controls.Add(this.lblPolls);
            this.Name = "PumpSimulator";
            this.Size = new System.Drawing.Size(500, 440);
            this.grPump.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grPump;
        private System.Windows.Forms.TableLayoutPanel tlpWords;
        private System.Windows.Forms.Label lblPolls;
    }
}
