using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace NetworkLib
{
    /// <summary>
    /// Writes the Com's frames, as the LogWindow shows them, to text files in FolderName. A new
    /// file is started once the current one passes MaxFileLenghtinMB. Writes are locked, since
    /// the events come from several threads.
    /// </summary>
    public class TextLogger : Component
    {
        private BaseCommunicationPattern Com;
        private readonly object FileLock = new object();
        private string CurrentFile;

        public TextLogger()
        {
            FolderName = "Logs";
            MaxFileLenghtinMB = 1;
            TimeFormat = "ddd, dd MMM yyyy HH:mm:ss.ffff";
            UseLocaltime = true;
        }

        [Category("Custom")]
        public string FolderName { get; set; }
        [Category("Custom")]
        public double MaxFileLenghtinMB { get; set; }
        [Category("Custom")]
        public string TimeFormat { get; set; }
        [Category("Custom")]
        public bool UseLocaltime { get; set; }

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

        void Com_OnPrimitiveSent(object sender, PrimSentEventArgs e)
        {
            Write("TX", Converter.ByteArrayToString(e.PrimitiveSent.ToArray()), e.Prim == null ? "" : e.Prim.ToString());
        }

        void Com_OnPrimitiveReceived(object sender, PrimEventArgs e)
        {
            Write("RX", e.Prim.RawPrimitiveString, e.Prim.BuildComment());
        }

        void Com_OnJunkDataReceived(object sender, JunkBytesReceived e)
        {
            Write("Junk", Converter.ByteArrayToString(e.Data.ToArray()), "");
        }

        void Write(string Direction, string Bytes, string Comment)
        {
            DateTime Time = UseLocaltime ? DateTime.Now : DateTime.UtcNow;
            string Line = Time.ToString(TimeFormat) + "\t" + Direction + "\t" + Bytes + "\t" + Comment + Environment.NewLine;
            try
            {
                lock (FileLock)
                {
                    Directory.CreateDirectory(FolderName);
                    // The file name is taken at the first write and again once the file passes
                    // the size, so FolderName may be set after LoadCom.
                    if (CurrentFile == null || !File.Exists(CurrentFile) || new FileInfo(CurrentFile).Length > MaxFileLenghtinMB * 1024 * 1024)
                        CurrentFile = Path.Combine(FolderName, "Log_" + Time.ToString("yyyyMMdd_HHmmss_fff") + ".txt");
                    File.AppendAllText(CurrentFile, Line);
                }
            }
            catch (Exception ex)
            {
                AppMessage.Reporter.Report(ex, "Text Logger Error", MessageType.InternalError);
            }
        }

        protected override void Dispose(bool disposing)
        {
            LoadCom(null);
            base.Dispose(disposing);
        }
    }
}
