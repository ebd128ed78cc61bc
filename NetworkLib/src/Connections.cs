using System;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace NetworkLib
{
    public enum CommunicationPatternMode
    {
        Master
    }

    /// <summary>
    /// Values follow their position in Enum.GetNames, which the connection combo box relies on.
    /// </summary>
    public enum ConnectionChoice
    {
        TCP = 0,
        COM = 1
    }

    public class DataEventArgs : EventArgs
    {
        public byte[] Data { get; private set; }
        public DataEventArgs(byte[] data)
        {
            Data = data;
        }
    }

    public class ErrorEventArgs : EventArgs
    {
        public Exception ex { get; private set; }
        public ErrorEventArgs(Exception Ex)
        {
            ex = Ex;
        }
    }

    public class WarningEventArgs : EventArgs
    {
        public string Message { get; private set; }
        public WarningEventArgs(string message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// A byte link. Received chunks are raised on the connection's own thread.
    /// </summary>
    public abstract class GenericConnection : IDisposable
    {
        public event EventHandler<DataEventArgs> OnDataReceived;
        public event EventHandler<DataEventArgs> OnDataSent;
        public event EventHandler<WarningEventArgs> OnWarning;
        public event EventHandler<ErrorEventArgs> OnError;
        public event EventHandler OnConnection;
        public event EventHandler OnDisconnect;

        public abstract bool isConnected { get; }

        /// <summary>
        /// Silence between frames, in character times.
        /// </summary>
        public uint TimeOutInBytes { get; set; }

        /// <summary>
        /// Silence between frames in milliseconds, derived from TimeOutInBytes.
        /// </summary>
        public int TimeOut { get { return BytesToMilliseconds(TimeOutInBytes); } }

        protected abstract int BytesToMilliseconds(uint Bytes);

        protected GenericConnection()
        {
            TimeOutInBytes = 100;
        }

        public abstract bool Connect();
        public abstract void Disconnect();

        /// <summary>
        /// Returns false when the bytes could not be sent.
        /// </summary>
        public abstract bool SendBytes(byte[] Data, AbortContext Abort, bool RaiseDataSent = true);

        public virtual void Dispose()
        {
            if (isConnected) Disconnect();
        }

        protected void RaiseDataReceived(byte[] Data)
        {
            if (OnDataReceived != null) OnDataReceived(this, new DataEventArgs(Data));
        }
        protected void RaiseDataSent(byte[] Data)
        {
            if (OnDataSent != null) OnDataSent(this, new DataEventArgs(Data));
        }
        protected void RaiseWarning(string Message)
        {
            if (OnWarning != null) OnWarning(this, new WarningEventArgs(Message));
        }
        protected void RaiseError(Exception ex)
        {
            if (OnError != null) OnError(this, new ErrorEventArgs(ex));
        }
        protected void RaiseConnection()
        {
            if (OnConnection != null) OnConnection(this, EventArgs.Empty);
        }
        protected void RaiseDisconnect()
        {
            if (OnDisconnect != null) OnDisconnect(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Never connected; stands in until a real connection is loaded.
    /// </summary>
    public class DummyConnection : GenericConnection
    {
        public override bool isConnected { get { return false; } }
        protected override int BytesToMilliseconds(uint Bytes) { return 0; }
        public override bool Connect() { return false; }
        public override void Disconnect() { }
        public override bool SendBytes(byte[] Data, AbortContext Abort, bool RaiseDataSent = true) { return false; }
    }

    /// <summary>
    /// TCP client to HostName:Port. A receive thread raises OnDataReceived per chunk. After a drop
    /// OnDisconnect is raised and, with ForceReconnect, the link is retried every second.
    /// </summary>
    public class TCPConnection : GenericConnection
    {
        public string HostName { get; set; }
        public int Port { get; set; }
        public bool ForceReconnect { get; set; }

        private bool _HeartBeatEnabled;
        /// <summary>
        /// Turns on TCP keep-alive probes (5 s idle, 1 s apart) so a dead link is noticed.
        /// </summary>
        public bool HeartBeatEnabled
        {
            get { return _HeartBeatEnabled; }
            set
            {
                _HeartBeatEnabled = value;
                Socket s = Client == null ? null : Client.Client;
                if (s == null) return;
                try
                {
                    byte[] v = new byte[12];
                    BitConverter.GetBytes(value ? 1 : 0).CopyTo(v, 0);
                    BitConverter.GetBytes(5000).CopyTo(v, 4);
                    BitConverter.GetBytes(1000).CopyTo(v, 8);
                    s.IOControl(IOControlCode.KeepAliveValues, v, null);
                }
                catch
                {
                    s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, value);
                }
            }
        }

        private TcpClient Client;
        private volatile bool Linked = false;
        private volatile bool Closing = false;
        private object SyncRoot = new object();

        public override bool isConnected { get { return Linked; } }

        /// <summary>
        /// A fixed conversion at 38400 bps, capped at 50 ms, so 100 bytes give 26 ms.
        /// </summary>
        protected override int BytesToMilliseconds(uint Bytes)
        {
            return (int)Math.Min(Bytes * 10UL * 1000 / 38400, 50);
        }

        public override bool Connect()
        {
            Closing = false;
            try
            {
                Open();
            }
            catch (Exception ex)
            {
                AppMessage.Reporter.Report(ex, "TCP Connect " + HostName + ":" + Port, MessageType.ExternalError);
                return false;
            }
            RaiseConnection();
            return true;
        }

        private void Open()
        {
            lock (SyncRoot)
            {
                TcpClient c = new TcpClient();
                try
                {
                    c.Connect(HostName, Port);
                    c.NoDelay = true;
                }
                catch
                {
                    c.Close();
                    throw;
                }
                Client = c;
                Linked = true;
                HeartBeatEnabled = _HeartBeatEnabled;
                new Thread(ReceiveThread) { IsBackground = true, Name = "TCP Receive Thread" }.Start(c);
            }
        }

        private void ReceiveThread(object o)
        {
            TcpClient c = (TcpClient)o;
            Exception error = null;
            byte[] buffer = new byte[4096];
            try
            {
                NetworkStream s = c.GetStream();
                int n;
                while ((n = s.Read(buffer, 0, buffer.Length)) > 0)
                    RaiseDataReceived(buffer.Take(n).ToArray());
            }
            catch (Exception ex)
            {
                error = ex;
            }
            lock (SyncRoot)
            {
                // Disconnect, or a newer link, already took care of this one.
                if (Closing || c != Client) return;
                Linked = false;
                c.Close();
            }
            if (error != null) RaiseError(error);
            RaiseDisconnect();
            while (ForceReconnect && !Closing)
            {
                Thread.Sleep(1000);
                if (Closing) break;
                try
                {
                    Open();
                    RaiseConnection();
                    break;
                }
                catch (Exception)
                {
                }
            }
        }

        public override void Disconnect()
        {
            lock (SyncRoot)
            {
                Closing = true;
                Linked = false;
                if (Client != null) Client.Close();
            }
            RaiseDisconnect();
        }

        public override bool SendBytes(byte[] Data, AbortContext Abort, bool RaiseDataSent = true)
        {
            if (!Linked || (Abort != null && Abort.bAbort)) return false;
            try
            {
                Client.GetStream().Write(Data, 0, Data.Length);
            }
            catch (Exception)
            {
                return false;
            }
            if (RaiseDataSent) this.RaiseDataSent(Data);
            return true;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Also stops a reconnect loop that is waiting while the link is down.
            Closing = true;
        }
    }

    /// <summary>
    /// Serial link (8 data bits, 1 stop bit). A receive thread raises OnDataReceived per chunk.
    /// </summary>
    public class SerialPortConnection : GenericConnection
    {
        private SerialPort Port = new SerialPort();
        private volatile bool Closing = false;

        public string PortName { get { return Port.PortName; } set { Port.PortName = value; } }
        public int BaudRate { get { return Port.BaudRate; } set { Port.BaudRate = value; } }
        public Parity Parity { get { return Port.Parity; } set { Port.Parity = value; } }

        public override bool isConnected { get { return Port.IsOpen; } }

        /// <summary>
        /// Ten bits per character, so 100 bytes at 19200 bps give 52 ms.
        /// </summary>
        protected override int BytesToMilliseconds(uint Bytes)
        {
            return (int)(Bytes * 10UL * 1000 / (ulong)Port.BaudRate);
        }

        public override bool Connect()
        {
            try
            {
                Closing = false;
                Port.ReadTimeout = 100;
                Port.Open();
            }
            catch (Exception ex)
            {
                AppMessage.Reporter.Report(ex, "Serial Connect " + PortName, MessageType.ExternalError);
                return false;
            }
            new Thread(ReceiveThread) { IsBackground = true, Name = "Serial Receive Thread" }.Start();
            RaiseConnection();
            return true;
        }

        private void ReceiveThread()
        {
            byte[] buffer = new byte[4096];
            while (!Closing)
            {
                try
                {
                    int n = Port.Read(buffer, 0, buffer.Length);
                    if (n > 0) RaiseDataReceived(buffer.Take(n).ToArray());
                }
                catch (TimeoutException)
                {
                }
                catch (Exception ex)
                {
                    if (Closing) return;
                    try { Port.Close(); } catch { }
                    RaiseError(ex);
                    RaiseDisconnect();
                    return;
                }
            }
        }

        public override void Disconnect()
        {
            Closing = true;
            Port.Close();
            RaiseDisconnect();
        }

        public override bool SendBytes(byte[] Data, AbortContext Abort, bool RaiseDataSent = true)
        {
            if (!Port.IsOpen || (Abort != null && Abort.bAbort)) return false;
            try
            {
                Port.Write(Data, 0, Data.Length);
            }
            catch (Exception)
            {
                return false;
            }
            if (RaiseDataSent) this.RaiseDataSent(Data);
            return true;
        }

        public override void Dispose()
        {
            base.Dispose();
            Port.Dispose();
        }
    }
}
