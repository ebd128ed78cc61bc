// A STAND-IN FOR THE DPat WIRELESS MODBUS ROUTER, NOT THE DEVICE. It is a plain TCP server on 127.0.0.1 for
// DPatTool to connect to ("name_localhost:port"). It keeps a master DPat (address 0) and 31 slaves and answers
// the frames the DPatTool screens send from that state (Modbus RTU framing, CRC-16/MODBUS low byte first).
// While monitor mode is on it sends RALDAREN event frames carrying a 33-byte pump block, and while pump polling
// is on for a DPat (register 500) it polls the connected program as that DPat's pump.
// Every frame goes out as one burst followed by a pause, as the program finds frame ends by line silence.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DPatStub
{
    public class DPatRouterStandIn
    {
        // Function bytes: the numbers of DPatTool.ModbusC, plus the standard Modbus reads.
        const byte ReadCoilStatus = 0x01, ReadInputRegisters = 0x04, PresetSingleRegister = 0x06, ModBusEcho = 0x08,
            GetFirmwareVersion = 0x41, GetSignalQuality = 0x42, RCTMaxBaudRate = 0x43, ModbusBootUpAddress = 0x44,
            ModbusRoutingTable = 0x45, SetModbusRoutingTable = 0x46, MonitorMode = 0x47, FreezeDynamicRouting = 0x48,
            CommitToNvm = 0x64, ResetToDefault = 0x65, ModBusAddress = 0x6A;
        const int Slaves = 31;
        const ushort PollingStatusRegister = 500;
        // The pump poll: [PumpAddress][04][01 90][00 0E] crc, 14 input registers from 400 (LvL ... Add413).
        const byte PumpAddress = 1;
        const ushort PumpFirstRegister = 400;
        const byte PumpWords = 14;
        const int TickMs = 1000, PollWaitMs = 800;

        /// <summary>Silence after each frame sent, in ms.</summary>
        public int PauseMs { get; set; } = 200;

        class Node
        {
            public byte Index, Router, SpeedIndex, BootAddress, Major, Minor;
            public int Build;
            public bool MonitorOn, Freeze;
            public ushort PollingStatus;
            // A slave's Signals[0] is its link from its router; the master's Signals[k - 1] its link to slave k.
            public byte[][] Signals;
            public ushort[] Pump;
            public byte[] PumpAnswer;
        }

        class Client
        {
            public Socket Socket;
            public readonly object SendLock = new object();
        }

        readonly object sync = new object();
        readonly Node[] nodes = new Node[Slaves + 1];
        readonly List<Client> clients = new List<Client>();
        readonly ManualResetEvent stopped = new ManualResetEvent(false);
        TcpListener listener;
        Node pollTarget;
        byte lastSlave = 1, nextReporter, eventId;

        Node Master => nodes[0];

        public DPatRouterStandIn()
        {
            for (int i = 0; i <= Slaves; i++)
            {
                nodes[i] = new Node { Index = (byte)i };
                SetDefaults(nodes[i]);
            }
        }

        /// <summary>Listens on 127.0.0.1:port (0 = any free port) and returns the bound port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            new Thread(TickLoop) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            stopped.Set();
            listener.Stop();
            lock (clients)
            {
                clients.ForEach(c => c.Socket.Close());
                clients.Clear();
            }
        }

        // Factory state. Slaves 1-8 hang off the master, 9-30 off the slave eight below, 31 has no signal (255).
        static void SetDefaults(Node n)
        {
            int i = n.Index;
            n.Router = (byte)(i == Slaves ? 255 : i <= 8 ? 0 : i - 8);
            n.SpeedIndex = 4;
            n.BootAddress = (byte)(i == 0 ? 247 : i);
            n.Major = 1;
            n.Minor = 2;
            n.Build = 47;
            n.MonitorOn = n.Freeze = false;
            n.PollingStatus = 0;
            n.PumpAnswer = null;
            n.Signals = new byte[i == 0 ? Slaves : 1][];
            for (int k = 0; k < n.Signals.Length; k++)
            {
                int s = i == 0 ? k + 1 : i;
                n.Signals[k] = new byte[] { (byte)(4 - s % 5), (byte)(90 - 2 * s - (i == 0 ? 1 : 0)), (byte)(4 + s % 17) };
            }
            // LvL, CP1, HiL, Stal1, Stol1, ART1, HRT1, CP2, Stal2, Stol2, ART2, HRT2, Add412, Add413
            n.Pump = new ushort[] { (ushort)(100 + 7 * i), 0, 400, 250, 100, 0, 0, 0, 300, 120, 0, 0, (ushort)(0x1200 + i), 0 };
        }

        // One step of the pump a DPat reports: pump 1 runs from Stal1 down to Stol1, pump 2 from Stal2 down to
        // Stol2; 15 flow in and each running pump takes 20. ART counts the current run, HRT all runs.
        // Add413: StartP1 in bits 4-7, StartP2 in bits 8-11, heartbeat bit 2 toggles, bit 15 (timeout) stays 0.
        static void StepPump(ushort[] w)
        {
            bool p1 = w[0] >= w[3] || ((w[13] & 0x00F0) != 0 && w[0] > w[4]);
            bool p2 = w[0] >= w[8] || ((w[13] & 0x0F00) != 0 && w[0] > w[9]);
            w[0] = (ushort)(w[0] + 15 - (p1 ? 20 : 0) - (p2 ? 20 : 0));
            w[1] = (ushort)(p1 ? 12 : 0);
            w[5] = (ushort)(p1 ? w[5] + 1 : 0);
            w[6] += (ushort)(p1 ? 1 : 0);
            w[7] = (ushort)(p2 ? 12 : 0);
            w[10] = (ushort)(p2 ? w[10] + 1 : 0);
            w[11] += (ushort)(p2 ? 1 : 0);
            w[13] = (ushort)((~w[13] & 0x0004) | (p1 ? 0x0010 : 0) | (p2 ? 0x0100 : 0));
        }

        public static ushort Crc16(IList<byte> data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        static byte[] WithCrc(IEnumerable<byte> bytes)
        {
            List<byte> frame = bytes.ToList();
            ushort crc = Crc16(frame, frame.Count);
            frame.Add((byte)crc);
            frame.Add((byte)(crc >> 8));
            return frame.ToArray();
        }

        static bool CrcOk(List<byte> buf, int n)
        {
            return n >= 4 && Crc16(buf, n - 2) == (buf[n - 2] | buf[n - 1] << 8);
        }

        static byte[] Reply(byte[] request, params byte[] payload)
        {
            return WithCrc(new[] { request[0], request[1] }.Concat(payload));
        }

        static byte[] Exception(byte[] request, byte code)
        {
            return WithCrc(new[] { request[0], (byte)(request[1] | 0x80), code });
        }

        // The reply to one request, or null where a real network would stay silent (no such DPat, or a slave
        // that has no route to the master).
        byte[] Answer(byte[] f)
        {
            Node n = f[0] == 0 || f[0] == Master.BootAddress ? Master : f[0] <= Slaves ? nodes[f[0]] : null;
            if (n == null || n.Router == 255)
            {
                return null;
            }
            byte[] d = f.Skip(2).Take(f.Length - 4).ToArray();
            int register = d.Length >= 2 ? d[0] << 8 | d[1] : -1;
            switch (f[1])
            {
                case GetFirmwareVersion:
                    // ASCII: major, minor, three ignored bytes, build in three digits; "12000047" shows "1.2b47".
                    return Reply(f, Encoding.ASCII.GetBytes(string.Format("{0}{1}000{2:000}", n.Major, n.Minor, n.Build)));
                case GetSignalQuality:
                    if (n != Master)
                    {
                        lastSlave = n.Index;
                    }
                    return Reply(f, n.Signals[n == Master ? lastSlave - 1 : 0]);
                case RCTMaxBaudRate:
                    n.SpeedIndex = d.Length > 0 ? d[0] : n.SpeedIndex;
                    return Reply(f, n.SpeedIndex);
                case ModbusBootUpAddress:
                    n.BootAddress = d.Length > 0 ? d[0] : n.BootAddress;
                    return Reply(f, n.BootAddress);
                case ModbusRoutingTable:
                    // [01][size]: the routers of the first size slaves.
                    int size = d.Length >= 2 ? Math.Min((int)d[1], Slaves) : Slaves;
                    return Reply(f, nodes.Skip(1).Take(size).Select(x => x.Router).ToArray());
                case SetModbusRoutingTable:
                    // [01][size][router of slave 1, 2, ...]
                    for (int i = 0; i + 2 < d.Length && i < Slaves; i++)
                    {
                        nodes[i + 1].Router = d[i + 2];
                    }
                    return Reply(f, d.Take(2).ToArray());
                case MonitorMode:
                    n.MonitorOn = d.Length > 0 ? d[0] != 0 : n.MonitorOn;
                    return Reply(f, d);
                case FreezeDynamicRouting:
                    n.Freeze = d.Length > 0 ? d[0] != 0 : n.Freeze;
                    return Reply(f, d);
                case ResetToDefault:
                    // The master's reset resets the whole network it holds; a slave's only that slave.
                    foreach (Node x in n == Master ? nodes : new[] { n })
                    {
                        SetDefaults(x);
                    }
                    lastSlave = n == Master ? (byte)1 : lastSlave;
                    return Reply(f, d);
                case PresetSingleRegister:
                    if (d.Length != 4 || register != PollingStatusRegister)
                    {
                        return Exception(f, 2);
                    }
                    n.PollingStatus = (ushort)(d[2] << 8 | d[3]);
                    return Reply(f, d);
                case ReadInputRegisters:
                case ReadCoilStatus:
                    int count = d.Length == 4 ? d[2] << 8 | d[3] : 0;
                    if (register != PollingStatusRegister || count < 1 || count > (f[1] == ReadCoilStatus ? 8 : 1))
                    {
                        return Exception(f, 2);
                    }
                    if (f[1] == ReadInputRegisters)
                    {
                        return Reply(f, 2, (byte)(n.PollingStatus >> 8), (byte)n.PollingStatus);
                    }
                    // Coils: the low count bits of register 500 in one byte.
                    return Reply(f, 1, (byte)(n.PollingStatus & ((1 << count) - 1)));
                default:
                    // The DPat's other commands (0x64-0x6A) and the Modbus echo: acknowledged by echoing the data.
                    if (f[1] == ModBusEcho || (f[1] >= CommitToNvm && f[1] <= ModBusAddress))
                    {
                        return Reply(f, d);
                    }
                    return Exception(f, 1);
            }
        }

        // [PumpAddress][04][28][14 big-endian words] crc: the 33-byte block the Monitor decodes.
        static byte[] PumpBlock(ushort[] words)
        {
            List<byte> block = new List<byte> { PumpAddress, ReadInputRegisters, (byte)(words.Length * 2) };
            foreach (ushort w in words)
            {
                block.Add((byte)(w >> 8));
                block.Add((byte)w);
            }
            return WithCrc(block);
        }

        // 0x20 L Addr ID 0xA0 [B0 (DLL RX)][NL: Length<<2, control 00, logical address][pump block][baud signal noise] CS
        byte[] EventFrame(Node n)
        {
            byte[] al = n.PumpAnswer ?? PumpBlock(n.Pump);
            n.PumpAnswer = null;
            List<byte> frame = new List<byte> { 0x20, (byte)(al.Length + 10), 0x01, eventId++, 0xA0, 0xB0, (byte)((al.Length + 2) << 2), 0x00, n.Index };
            frame.AddRange(al);
            frame.AddRange(n.Signals[0]);
            frame.Add((byte)(0x100 - frame.Sum(b => b) % 256));
            return frame.ToArray();
        }

        void TickLoop()
        {
            while (!stopped.WaitOne(TickMs))
            {
                Node[] polled;
                lock (sync)
                {
                    Array.ForEach(nodes, x => StepPump(x.Pump));
                    polled = nodes.Where(x => (x.PollingStatus & 1) != 0 && x.Router != 255).ToArray();
                }
                foreach (Node n in polled)
                {
                    Poll(n);
                }
                byte[][] events;
                lock (sync)
                {
                    if (!Master.MonitorOn)
                    {
                        continue;
                    }
                    // The polled DPats report their pump's answers; without polling the slaves take turns.
                    List<Node> reporting = polled.ToList();
                    for (int tries = 0; reporting.Count == 0 && tries < Slaves; tries++)
                    {
                        nextReporter = (byte)(nextReporter % Slaves + 1);
                        if (nodes[nextReporter].Router != 255)
                        {
                            reporting.Add(nodes[nextReporter]);
                        }
                    }
                    events = reporting.Select(EventFrame).ToArray();
                }
                Array.ForEach(events, SendAll);
            }
        }

        // Asks the program, as n's pump, for its 14 words; the answer (if any) goes into n's next pump block.
        void Poll(Node n)
        {
            byte[] request = WithCrc(new byte[] { PumpAddress, ReadInputRegisters, PumpFirstRegister >> 8, PumpFirstRegister & 0xFF, 0, PumpWords });
            lock (sync)
            {
                pollTarget = n;
            }
            SendAll(request);
            lock (sync)
            {
                if (pollTarget == n)
                {
                    Monitor.Wait(sync, PollWaitMs);
                }
                pollTarget = null;
            }
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    Client c = new Client { Socket = listener.AcceptSocket() };
                    c.Socket.NoDelay = true;
                    lock (clients)
                    {
                        clients.Add(c);
                    }
                    new Thread(() => ClientLoop(c)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void ClientLoop(Client c)
        {
            List<byte> buf = new List<byte>();
            byte[] rx = new byte[1024];
            DateTime last = DateTime.Now;
            try
            {
                while (!stopped.WaitOne(0))
                {
                    if (c.Socket.Poll(50000, SelectMode.SelectRead))
                    {
                        int n = c.Socket.Receive(rx);
                        if (n == 0)
                        {
                            break;
                        }
                        buf.AddRange(rx.Take(n));
                        last = DateTime.Now;
                        for (int len; (len = FrameLength(buf)) > 0; buf.RemoveRange(0, len))
                        {
                            Handle(c, buf.Take(len).ToArray());
                        }
                    }
                    else if (buf.Count > 0 && (DateTime.Now - last).TotalMilliseconds > 500)
                    {
                        // Bytes that never made a frame with a good CRC.
                        Log("junk", buf.ToArray());
                        buf.Clear();
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            lock (clients)
            {
                clients.Remove(c);
            }
            c.Socket.Close();
        }

        // The first whole frame: the whole buffer if its CRC holds, else the shortest prefix whose CRC holds.
        static int FrameLength(List<byte> buf)
        {
            if (CrcOk(buf, buf.Count))
            {
                return buf.Count;
            }
            for (int n = 4; n < buf.Count; n++)
            {
                if (CrcOk(buf, n))
                {
                    return n;
                }
            }
            return 0;
        }

        void Handle(Client c, byte[] f)
        {
            Log("RX", f);
            byte[] reply;
            lock (sync)
            {
                // The program's answer to a pump poll: [PumpAddress][04][byte count][words] crc.
                if (pollTarget != null && f[0] == PumpAddress && f[1] == ReadInputRegisters && f[2] == f.Length - 5 && f.Length <= 61)
                {
                    pollTarget.PumpAnswer = f;
                    pollTarget = null;
                    Monitor.PulseAll(sync);
                    return;
                }
                reply = Answer(f);
            }
            if (reply != null)
            {
                Send(c, reply);
            }
        }

        void SendAll(byte[] frame)
        {
            Client[] all;
            lock (clients)
            {
                all = clients.ToArray();
            }
            foreach (Client c in all)
            {
                Send(c, frame);
            }
        }

        // One burst, then silence so the program sees the frame's end before the next one starts.
        void Send(Client c, byte[] frame)
        {
            lock (c.SendLock)
            {
                try
                {
                    c.Socket.Send(frame);
                    Log("TX", frame);
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
                Thread.Sleep(PauseMs);
            }
        }

        static void Log(string what, byte[] frame)
        {
            Console.WriteLine("{0:HH:mm:ss.fff} {1} {2}", DateTime.Now, what, BitConverter.ToString(frame).Replace('-', ' '));
        }
    }

    static class Program
    {
        // DPatStub.exe [port, default 5020] [pause after each frame in ms, default 200]
        static void Main(string[] args)
        {
            DPatRouterStandIn standIn = new DPatRouterStandIn();
            if (args.Length > 1)
            {
                standIn.PauseMs = int.Parse(args[1]);
            }
            int port = standIn.Start(args.Length > 0 ? int.Parse(args[0]) : 5020);
            Console.WriteLine("DPat router stand-in listening on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
