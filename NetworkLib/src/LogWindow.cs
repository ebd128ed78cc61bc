using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NetworkLib
{
    /// <summary>
    /// Live log of a Com: each frame sent (TX, in TXColor) and received (RX, in RXColor) with its
    /// time, bytes and comment, and unparsed bytes as junk. Com events arrive on the receive and
    /// parser threads, so each line is posted to the UI thread.
    /// </summary>
    public partial class LogWindow : UserControl
    {
        private BaseCommunicationPattern Com;

        public LogWindow()
        {
            InitializeComponent();
            DisplayLocalTime = true;
            RXColor = Color.Blue;
            TXColor = Color.Red;
        }

        [System.ComponentModel.Category("Custom")]
        public bool DisplayLocalTime { get; set; }
        [System.ComponentModel.Category("Custom")]
        public Color RXColor { get; set; }
        [System.ComponentModel.Category("Custom")]
        public Color TXColor { get; set; }

        /// <summary>
        /// Drops the handlers of the previous Com and hooks the given one; null only detaches.
        /// </summary>
        public void LoadCom(BaseCommunicationPattern com)
        {
            if (Com != null)
            {
                Com.OnPrimitiveSent -= Com_OnPrimitiveSent;
                Com.OnPrimitiveReceived -= Com_OnPrimitiveReceived;
                Com.OnJunkDataReceived -= Com_OnJunkDataReceived;
            }
            Com = com;
            if (Com != null)
            {
                Com.OnPrimitiveSent += Com_OnPrimitiveSent;
                Com.OnPrimitiveReceived += Com_OnPrimitiveReceived;
                Com.OnJunkDataReceived += Com_OnJunkDataReceived;
            }
        }

        string Now()
        {
            return (DisplayLocalTime ? DateTime.Now : DateTime.UtcNow).ToString("HH:mm:ss.fff");
        }

        void Com_OnPrimitiveSent(object sender, PrimSentEventArgs e)
        {
            AddLine(new LogStruct(Now(), "TX: " + Converter.ByteArrayToString(e.PrimitiveSent.ToArray()), e.Prim == null ? "" : e.Prim.ToString(), TXColor, ForeColor, FontStyle.Italic));
        }

        void Com_OnPrimitiveReceived(object sender, PrimEventArgs e)
        {
            AddLine(new LogStruct(Now(), "RX: " + e.Prim.RawPrimitiveString, e.Prim.BuildComment(), RXColor, ForeColor, FontStyle.Italic));
        }

        void Com_OnJunkDataReceived(object sender, JunkBytesReceived e)
        {
            AddLine(new LogStruct(Now(), "Junk: " + Converter.ByteArrayToString(e.Data.ToArray()), "", Color.Gray, ForeColor, FontStyle.Italic));
        }

        void AddLine(LogStruct line)
        {
            // Lines arriving before the handle exists have nowhere to go and are dropped.
            if (!IsHandleCreated || IsDisposed) return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<LogStruct>(AddLine), line);
                return;
            }
            rtbLog.SelectionStart = rtbLog.TextLength;
            rtbLog.SelectionColor = ForeColor;
            rtbLog.SelectionFont = rtbLog.Font;
            rtbLog.AppendText(line.Time + " ");
            rtbLog.SelectionColor = line.LogColor;
            rtbLog.AppendText(line.Log + "  ");
            rtbLog.SelectionColor = line.CommentColor;
            rtbLog.SelectionFont = new Font(rtbLog.Font, line.CommentFont);
            rtbLog.AppendText(line.Comment + Environment.NewLine);
            rtbLog.ScrollToCaret();
        }
    }
}
