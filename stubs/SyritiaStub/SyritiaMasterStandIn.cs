// A STAND-IN FOR THE SYRITIA MASTER MODEM, NOT THE DEVICE. It is a plain TCP server on 127.0.0.1 for ZenleTia to
// connect to ("name_localhost:port"). It keeps the master chip's register memory (sized from the register map of
// ZenleTia's SYRITIARegisterInfo) and three simulated remote slaves on the power line, and answers the host frames
// from that state: 20 LL AA II CC params KK, acks CC|0x80, nacks CC|0xC0 + code, events A0 (B0 sniffed frame,
// B1 TX indication, E0 master event flags). Remote reads and writes are acked at once; the slave's answer is
// queued in the PLRX buffer, announced by an E0 NewPLMessageInQueue event and fetched with ReadPLRXBuffer (0x82).
// Every frame goes out as one burst followed by a short pause.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SyritiaStub
{
    public class SyritiaMasterStandIn
    {
        // Command codes: the numbers of ZenleTia.SYRITIACommands.
        const byte ReadRegister = 0x00, WriteRegister = 0x01, ReadPLRXBuffer = 0x02, Passthrough = 0x03,
            ReadRemoteRegister = 0x04, WriteRemoteRegister = 0x05, Broadcast_Passthrough = 0x06,
            Broadcast_WriteRemote = 0x07, Multicast_Passthrough = 0x08, Multicast_Write = 0x09, EventCode = 0xA0;

        // Register map copied from SYRITIARegisterInfo: number, element count, element length. Register 130 reads
        // 6 bytes and is written with 8 (MAC + password A5 96); 16 takes 10 bytes (master) or 6 (slave variant).
        static readonly int[][] RegisterMap =
        {
            new[] { 130, 32, 6 }, new[] { 1, 1024, 6 }, new[] { 2, 1024, 2 }, new[] { 3, 1024, 2 }, new[] { 4, 1024, 2 },
            new[] { 5, 1024, 2 }, new[] { 6, 1024, 1 }, new[] { 7, 1024, 2 }, new[] { 8, 1024, 2 }, new[] { 11, 1024, 1 },
            new[] { 12, 1024, 1 }, new[] { 10, 1024, 1 }, new[] { 16, 1, 10 }, new[] { 17, 1, 6 }, new[] { 18, 1, 1 },
            new[] { 19, 1, 2 }, new[] { 20, 1, 10 }, new[] { 21, 1, 6 }, new[] { 22, 1, 1 }, new[] { 25, 1, 8 },
            new[] { 26, 1, 1 }, new[] { 64, 1, 1 }, new[] { 65, 1, 1 }, new[] { 66, 1, 1 }, new[] { 140, 1, 8 },
            new[] { 146, 1, 2 }, new[] { 148, 1, 2 }, new[] { 161, 1, 2 }, new[] { 162, 1, 2 }, new[] { 163, 1, 2 },
            new[] { 164, 1, 2 }, new[] { 199, 1, 1 }, new[] { 202, 1, 1 }, new[] { 176, 1, 1 }, new[] { 180, 1, 1 },
            new[] { 118, 1, 2 }, new[] { 119, 1, 2 }, new[] { 120, 1, 2 }, new[] { 48, 1, 1 }, new[] { 138, 1, 2 },
            new[] { 139, 1, 2 }, new[] { 28, 1, 3 }, new[] { 29, 1, 12 }, new[] { 136, 1, 4 }, new[] { 147, 1, 2 },
            new[] { 177, 1, 1 }
        };
        // The master's network table: one row per slave across these registers, all 0xFF past the last slave.
        static readonly int[] TableRegisters = { 1, 2, 3, 4, 5, 6, 7, 8, 10, 11, 12 };
        // Registers the map gives as read-only (cCr) on the master.
        static readonly int[] ReadOnlyRegisters = { 1, 6, 64, 118, 119, 120 };
        const int PLRXCapacity = 4, PLDelayMs = 40, ProcessStepMs = 150, FramePauseMs = 10;
        // Slave status values (SlaveStatus.StatusEnum) and processes (Process.Processes).
        const byte NotConfigured = 0, Configured = 1, ErrorStatus = 3, DefaultProcess = 1, Discovery = 2, Recovery = 3;

        /// <summary>One SYRITIA chip: the master or a simulated slave on the power line.</summary>
        class Chip
        {
            public readonly Dictionary<int, byte[]> Memory = new Dictionary<int, byte[]>();
            public byte Signal, Noise;

            public Chip(byte[] mac, byte deviceType, string firmware, ushort group)
            {
                foreach (int[] r in RegisterMap)
                {
                    Memory[r[0]] = new byte[r[1] * r[2]];
                    if (TableRegisters.Contains(r[0]))
                        Fill(Memory[r[0]], 0xFF);
                }
                Array.Copy(mac, Memory[130], 6);
                Memory[136][0] = deviceType;
                Encoding.ASCII.GetBytes(firmware).CopyTo(Memory[140], 0);
                Memory[147][0] = (byte)(group >> 8);
                Memory[147][1] = (byte)group;
                Memory[148][1] = 115;
                Memory[64][0] = DefaultProcess;
            }

            public byte[] Mac { get { return Memory[130].Take(6).ToArray(); } }
            public ushort Group { get { return (ushort)((Memory[147][0] << 8) | Memory[147][1]); } }
        }

        class Client
        {
            public TcpClient Tcp;
            public NetworkStream Stream;
        }

        readonly object sync = new object();
        readonly List<Client> clients = new List<Client>();
        readonly Queue<byte[]> plrx = new Queue<byte[]>();
        Chip master;
        List<Chip> slaves;
        TcpListener listener;
        volatile bool running, stopProcess;
        bool processRunning;
        int plInFlight;
        byte lastAddress = 1;

        /// <summary>When set, every frame received and sent is written here.</summary>
        public TextWriter Log { get; set; }

        /// <summary>Starts listening on 127.0.0.1; port 0 picks a free port. Returns the bound port.</summary>
        public int Start(int port)
        {
            master = new Chip(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x00 }, 0x40, "216012", 0);
            slaves = new List<Chip>();
            for (int i = 0; i < 3; i++)
            {
                Chip s = new Chip(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, (byte)(0x55 + i) }, 0x41, "1247", (ushort)(1 << i));
                s.Signal = (byte)(0x50 - 10 * i);
                s.Noise = (byte)(20 + 6 * i);
                slaves.Add(s);
            }
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            running = true;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            running = false;
            stopProcess = true;
            listener.Stop();
            lock (clients)
            {
                foreach (Client c in clients)
                    c.Tcp.Close();
                clients.Clear();
            }
        }

        void AcceptLoop()
        {
            while (running)
            {
                TcpClient tcp;
                try { tcp = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                Client c = new Client { Tcp = tcp, Stream = tcp.GetStream() };
                lock (clients)
                    clients.Add(c);
                new Thread(() => ReadLoop(c)) { IsBackground = true }.Start();
            }
        }

        void ReadLoop(Client c)
        {
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[1024];
            try
            {
                int n;
                while (running && (n = c.Stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    buffer.AddRange(chunk.Take(n));
                    while (true)
                    {
                        // Bytes before the 0x20 start byte are dropped; a frame is 0x20, LL, LL bytes, checksum.
                        int start = buffer.IndexOf(0x20);
                        if (start < 0)
                        {
                            buffer.Clear();
                            break;
                        }
                        buffer.RemoveRange(0, start);
                        if (buffer.Count < 2 || buffer.Count < buffer[1] + 3)
                            break;
                        byte[] frame = buffer.Take(buffer[1] + 3).ToArray();
                        if (frame[1] < 3 || (byte)frame.Sum(b => b) != 0)
                        {
                            buffer.RemoveAt(0);
                            continue;
                        }
                        buffer.RemoveRange(0, frame.Length);
                        Write("RX", frame);
                        Handle(c, frame);
                    }
                }
            }
            catch (Exception) { }
            lock (clients)
                clients.Remove(c);
            c.Tcp.Close();
        }

        void Handle(Client c, byte[] frame)
        {
            byte address = frame[2], id = frame[3], command = frame[4];
            byte[] p = frame.Skip(5).Take(frame.Length - 6).ToArray();
            lastAddress = address;
            switch (command)
            {
                case ReadRegister:
                case WriteRegister:
                {
                    if (p.Length < 5)
                    {
                        Reply(c, address, id, (byte)(command | 0xC0), 0x02);
                        return;
                    }
                    byte[] result;
                    byte nack;
                    lock (sync)
                        nack = Access(master, command == WriteRegister, p[0], (p[1] << 8) | p[2], (p[3] << 8) | p[4], p.Skip(5).ToArray(), out result);
                    if (nack != 0)
                        Reply(c, address, id, (byte)(command | 0xC0), nack);
                    else
                        Reply(c, address, id, (byte)(command | 0x80), result);
                    return;
                }
                case ReadRemoteRegister:
                case WriteRemoteRegister:
                    Remote(c, address, id, command, p);
                    return;
                case ReadPLRXBuffer:
                {
                    byte[] message = null;
                    lock (sync)
                        if (plrx.Count > 0)
                            message = plrx.Dequeue();
                    if (message == null)
                        Reply(c, address, id, (byte)(command | 0xC0), 0x21);
                    else
                        Reply(c, address, id, (byte)(command | 0x80), message);
                    return;
                }
                case Multicast_Write:
                    MulticastWrite(c, address, id, command, p);
                    return;
                case Multicast_Passthrough:
                case Passthrough:
                case Broadcast_Passthrough:
                case Broadcast_WriteRemote:
                    // Multicast passthrough is CH CL BR GH GL NN data; the others carry their data as it is.
                    // Nothing comes back from the line, so the host only sees the ack and the TX indication.
                    if (p.Length == 0 || (command == Multicast_Passthrough && (p.Length < 6 || p[5] != p.Length - 6)))
                        Reply(c, address, id, (byte)(command | 0xC0), (byte)(p.Length < 6 ? 0x02 : 0x03));
                    else
                    {
                        Reply(c, address, id, (byte)(command | 0x80));
                        ThreadPool.QueueUserWorkItem(delegate { Thread.Sleep(PLDelayMs); SendEvent(0xB1); });
                    }
                    return;
                default:
                    Reply(c, address, id, (byte)(command | 0xC0), 0x01);
                    return;
            }
        }

        /// <summary>
        /// Reads or writes count bytes of a chip's register from element first. Returns 0 when done, else the
        /// NACK code: 0x10 unknown or read-only register, 0x14 past the register's end, 0x03 data length not the
        /// byte count, 0x12 MAC write without the password. Writes to the master's action registers act on its
        /// network table and processes.
        /// </summary>
        byte Access(Chip chip, bool write, int reg, int first, int count, byte[] data, out byte[] result)
        {
            result = new byte[0];
            int[] map = RegisterMap.FirstOrDefault(r => r[0] == reg);
            if (map == null || (write && chip == master && ReadOnlyRegisters.Contains(reg)))
                return 0x10;
            if (write && data.Length != count)
                return 0x03;
            byte[] memory = chip.Memory[reg];
            if (write && reg == 177)
            {
                // The DLL transmit register takes the whole payload, one element per byte, and sends it.
                if (chip == master)
                    ThreadPool.QueueUserWorkItem(delegate { Thread.Sleep(PLDelayMs); SendEvent(0xB1); });
                return 0;
            }
            if (write && reg == 130)
            {
                if (first != 0 || count != 8 || data[6] != 0xA5 || data[7] != 0x96)
                    return 0x12;
                Array.Copy(data, memory, 6);
                return 0;
            }
            int offset = first * map[2];
            if (offset + count > memory.Length)
                return 0x14;
            if (!write)
            {
                if (chip == master)
                    UpdateCounters();
                result = memory.Skip(offset).Take(count).ToArray();
                return 0;
            }
            if (chip == master && IsProcessRegister(reg) && processRunning)
                return 0x68;
            Array.Copy(data, 0, memory, offset, count);
            return chip == master ? MasterAction(reg, data) : (byte)0;
        }

        static bool IsProcessRegister(int reg)
        {
            return reg == 19 || reg == 22 || reg == 28 || reg == 48;
        }

        /// <summary>What a write to one of the master's action registers does. Returns a NACK code or 0.</summary>
        byte MasterAction(int reg, byte[] data)
        {
            int slot;
            switch (reg)
            {
                case 16:
                case 20:
                    // MAC, then user preferred routers 1 and 2 (big-endian); 20 also configures the slave.
                    slot = FindSlot(data);
                    if (slot < 0)
                        slot = SlaveCount();
                    if (slot >= 1024)
                        return 0x7F;
                    byte status = reg == 16 ? NotConfigured : (FindSlave(data) != null ? Configured : ErrorStatus);
                    FillSlot(slot, data, status);
                    if (data.Length >= 10)
                    {
                        Array.Copy(data, 6, master.Memory[4], slot * 2, 2);
                        Array.Copy(data, 8, master.Memory[5], slot * 2, 2);
                    }
                    return 0;
                case 17:
                case 21:
                    slot = FindSlot(data);
                    if (slot < 0)
                        return 0x66;
                    // The rows after the removed one move up, so the table stays contiguous.
                    foreach (int t in TableRegisters)
                    {
                        byte[] m = master.Memory[t];
                        int len = m.Length / 1024;
                        Array.Copy(m, (slot + 1) * len, m, slot * len, m.Length - (slot + 1) * len);
                        for (int i = m.Length - len; i < m.Length; i++)
                            m[i] = 0xFF;
                    }
                    return 0;
                case 18:
                    foreach (int t in TableRegisters)
                        Fill(master.Memory[t], 0xFF);
                    return 0;
                case 25:
                    // Router (big-endian) first, then the MAC.
                    slot = FindSlot(data.Skip(2).ToArray());
                    if (slot < 0)
                        return 0x66;
                    Array.Copy(data, 0, master.Memory[3], slot * 2, 2);
                    master.Memory[6][slot] = FindSlave(data.Skip(2).ToArray()) != null ? Configured : ErrorStatus;
                    return 0;
                case 28:
                    // Init flags (01 clear the table, 02 restart), NT preamble, meters to find (01 with errors).
                    if ((data[0] & 0x01) != 0)
                        MasterAction(18, data);
                    StartProcess(Discovery, 1, (data[2] & 0x01) != 0);
                    return 0;
                case 19:
                    // Legacy discovery: passes, preamble.
                    StartProcess(Discovery, Math.Max((int)data[0], 1), true);
                    return 0;
                case 22:
                    // Legacy resume: passes, 0xFF runs until stopped.
                    StartProcess(Discovery, Math.Max((int)data[0], 1), true);
                    return 0;
                case 48:
                    if (data[0] != 0)
                        StartProcess(Recovery, data[0], true);
                    return 0;
                case 65:
                    stopProcess = true;
                    return 0;
            }
            return 0;
        }

        void StartProcess(byte process, int passes, bool withErrors)
        {
            processRunning = true;
            stopProcess = false;
            master.Memory[64][0] = process;
            master.Memory[66][0] = DefaultProcess;
            new Thread(() => RunProcess(process, passes, withErrors)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Discovery adds each reachable slave missing from the table (configured, with its link quality);
        /// recovery (and discovery with errors) marks listed slaves configured when they answer and in error when
        /// they do not. Each answer heard is sniffed; the end is announced with ActiveProcessIdle.
        /// </summary>
        void RunProcess(byte process, int passes, bool withErrors)
        {
            for (int pass = 0; (passes == 0xFF || pass < passes) && !stopProcess && running; pass++)
            {
                foreach (Chip s in slaves)
                {
                    Thread.Sleep(ProcessStepMs);
                    if (stopProcess || !running)
                        break;
                    lock (sync)
                    {
                        int slot = FindSlot(s.Mac);
                        if (process == Discovery && slot < 0 && SlaveCount() < 1024)
                            FillSlot(SlaveCount(), s.Mac, Configured);
                        else if (slot >= 0 && withErrors)
                            FillSlot(slot, s.Mac, Configured);
                    }
                    Sniff(s, 0xA7, new byte[] { 4, s.Signal, s.Noise });
                }
                lock (sync)
                    if (process == Recovery)
                        for (int i = 0; i < SlaveCount(); i++)
                            if (FindSlave(master.Memory[1].Skip(i * 6).Take(6).ToArray()) == null)
                                master.Memory[6][i] = ErrorStatus;
            }
            lock (sync)
            {
                master.Memory[64][0] = DefaultProcess;
                master.Memory[66][0] = 0;
                processRunning = false;
            }
            MasterEvent(0x10);
        }

        /// <summary>
        /// RR/WR: II MAC6 RR FH FL BH BL [data]. A MAC not in the network table is nacked 0x31, a full PLRX
        /// queue 0x22; otherwise an ack now, and after the power-line trip the answer II MAC6 status RR data is
        /// queued (status 0x80, a NACK code from the slave, or 0xC1 when no slave answers).
        /// </summary>
        void Remote(Client c, byte address, byte id, byte command, byte[] p)
        {
            if (p.Length < 12)
            {
                Reply(c, address, id, (byte)(command | 0xC0), 0x02);
                return;
            }
            byte[] mac = p.Skip(1).Take(6).ToArray();
            byte nack = 0;
            lock (sync)
            {
                if (FindSlot(mac) < 0)
                    nack = 0x31;
                else if (plrx.Count + plInFlight >= PLRXCapacity)
                    nack = 0x22;
                else
                    plInFlight++;
            }
            if (nack != 0)
            {
                Reply(c, address, id, (byte)(command | 0xC0), nack);
                return;
            }
            Reply(c, address, id, (byte)(command | 0x80));
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(PLDelayMs);
                Chip slave;
                byte[] result = new byte[0];
                lock (sync)
                {
                    slave = FindSlave(mac);
                    byte status = 0xC1;
                    if (slave != null)
                    {
                        byte code = Access(slave, command == WriteRemoteRegister, p[7], (p[8] << 8) | p[9], (p[10] << 8) | p[11], p.Skip(12).ToArray(), out result);
                        status = code == 0 ? (byte)0x80 : code;
                    }
                    plrx.Enqueue(new[] { p[0] }.Concat(mac).Concat(new[] { status, p[7] }).Concat(result).ToArray());
                    plInFlight--;
                }
                if (slave != null)
                    Sniff(slave, 0xD7, new[] { p[7] }.Concat(result).ToArray());
                MasterEvent(0x02);
            });
        }

        /// <summary>
        /// CH CL BR GH GL RR FH FL BH BL data: the register is checked against the map, acked, and written on every
        /// listed slave that answers and whose group (register 147) shares a bit with GH GL.
        /// </summary>
        void MulticastWrite(Client c, byte address, byte id, byte command, byte[] p)
        {
            if (p.Length < 10)
            {
                Reply(c, address, id, (byte)(command | 0xC0), 0x02);
                return;
            }
            int groups = (p[3] << 8) | p[4], reg = p[5], first = (p[6] << 8) | p[7], count = (p[8] << 8) | p[9];
            byte[] data = p.Skip(10).ToArray();
            int[] map = RegisterMap.FirstOrDefault(r => r[0] == reg);
            byte nack = map == null ? (byte)0x10 : data.Length != count ? (byte)0x03 : first * map[2] + count > map[1] * map[2] && reg != 177 ? (byte)0x14 : (byte)0;
            if (nack != 0)
            {
                Reply(c, address, id, (byte)(command | 0xC0), nack);
                return;
            }
            Reply(c, address, id, (byte)(command | 0x80));
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(PLDelayMs);
                lock (sync)
                {
                    for (int i = 0; i < SlaveCount(); i++)
                    {
                        Chip s = FindSlave(master.Memory[1].Skip(i * 6).Take(6).ToArray());
                        byte[] unused;
                        if (s != null && (s.Group & groups) != 0)
                            Access(s, true, reg, first, count, data, out unused);
                    }
                }
                SendEvent(0xB1);
            });
        }

        // Network table helpers; callers hold sync.

        int SlaveCount()
        {
            int n = 0;
            while (n < 1024 && !IsEmpty(master.Memory[1], n * 6, 6))
                n++;
            return n;
        }

        int FindSlot(byte[] mac)
        {
            byte[] table = master.Memory[1];
            for (int i = 0; i < SlaveCount(); i++)
                if (table.Skip(i * 6).Take(6).SequenceEqual(mac.Take(6)))
                    return i;
            return -1;
        }

        Chip FindSlave(byte[] mac)
        {
            return slaves.FirstOrDefault(s => s.Mac.SequenceEqual(mac.Take(6)));
        }

        /// <summary>Writes one table row: MAC, ATU number slot+1, direct route, status, baud, link signal.</summary>
        void FillSlot(int slot, byte[] mac, byte status)
        {
            Chip s = FindSlave(mac);
            Array.Copy(mac, 0, master.Memory[1], slot * 6, 6);
            master.Memory[2][slot * 2] = (byte)((slot + 1) >> 8);
            master.Memory[2][slot * 2 + 1] = (byte)(slot + 1);
            master.Memory[3][slot * 2] = master.Memory[3][slot * 2 + 1] = 0;
            master.Memory[6][slot] = status;
            master.Memory[10][slot] = 4;
            master.Memory[11][slot] = s != null ? s.Signal : (byte)0;
            master.Memory[12][slot] = 0;
        }

        /// <summary>Registers 118-120: slaves listed, configured and in error, computed from the table.</summary>
        void UpdateCounters()
        {
            int n = SlaveCount();
            int[] counts = { n, master.Memory[6].Take(n).Count(b => b == Configured), master.Memory[6].Take(n).Count(b => b == ErrorStatus) };
            for (int i = 0; i < 3; i++)
            {
                master.Memory[118 + i][0] = (byte)(counts[i] >> 8);
                master.Memory[118 + i][1] = (byte)counts[i];
            }
        }

        static bool IsEmpty(byte[] m, int offset, int length)
        {
            bool zero = true, ff = true;
            for (int i = offset; i < offset + length; i++)
            {
                zero &= m[i] == 0;
                ff &= m[i] == 0xFF;
            }
            return zero || ff;
        }

        static void Fill(byte[] m, byte value)
        {
            for (int i = 0; i < m.Length; i++)
                m[i] = value;
        }

        // Events and sending.

        /// <summary>E0 event: flags, then 1 when the PLRX queue is full.</summary>
        void MasterEvent(byte flags)
        {
            bool full;
            lock (sync)
                full = plrx.Count >= PLRXCapacity;
            SendEvent(0xE0, flags, (byte)(full ? 1 : 0));
        }

        /// <summary>
        /// B0 event for a frame heard from a slave, sent while register 176 has RXEnable (0x02): the NL block
        /// (length &lt;&lt; 2, control 0x10 = macro present, FF + MAC, macro, payload), then baud, signal, noise.
        /// </summary>
        void Sniff(Chip slave, byte macro, byte[] payload)
        {
            lock (sync)
                if ((master.Memory[176][0] & 0x02) == 0)
                    return;
            payload = payload.Take(54).ToArray();
            byte[] nl = new byte[] { 0x10, 0xFF }.Concat(slave.Mac).Concat(new[] { macro }).Concat(payload).ToArray();
            SendEvent(new byte[] { 0xB0, (byte)(nl.Length << 2) }.Concat(nl).Concat(new byte[] { 4, slave.Signal, slave.Noise }).ToArray());
        }

        void SendEvent(params byte[] data)
        {
            byte[] frame = Frame(lastAddress, 0, EventCode, data);
            lock (clients)
                foreach (Client c in clients.ToArray())
                    Send(c, frame);
        }

        void Reply(Client c, byte address, byte id, byte command, params byte[] data)
        {
            Send(c, Frame(address, id, command, data));
        }

        static byte[] Frame(byte address, byte id, byte command, byte[] data)
        {
            byte[] frame = new[] { (byte)0x20, (byte)(data.Length + 3), address, id, command }.Concat(data).Concat(new byte[1]).ToArray();
            frame[frame.Length - 1] = (byte)(0x100 - frame.Sum(b => b) & 0xFF);
            return frame;
        }

        void Send(Client c, byte[] frame)
        {
            lock (c)
            {
                try
                {
                    c.Stream.Write(frame, 0, frame.Length);
                    Write("TX", frame);
                    Thread.Sleep(FramePauseMs);
                }
                catch (Exception) { }
            }
        }

        void Write(string direction, byte[] frame)
        {
            TextWriter log = Log;
            if (log != null)
                lock (log)
                    log.WriteLine("{0} {1}", direction, BitConverter.ToString(frame).Replace('-', ' '));
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5030;
            SyritiaMasterStandIn standIn = new SyritiaMasterStandIn { Log = Console.Out };
            port = standIn.Start(port);
            Console.WriteLine("SYRITIA master stand-in listening on 127.0.0.1:{0}", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
