using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NetworkLib;
using Xunit;

namespace NetworkLibTests
{
    /// <summary>
    /// Modbus request/reply over TCP to a loopback responder: function 3 gets data, function 4
    /// an "Illegal Data Address" exception, anything else no reply.
    /// </summary>
    public class RequestReplyTests : IDisposable
    {
        readonly TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
        readonly BaseCommunicationPattern Com = new BaseCommunicationPattern();
        int FramesReceived;

        public RequestReplyTests()
        {
            ModbusInitializer.InitializeNetworkLib();
            Listener.Start();
            new Thread(Respond) { IsBackground = true }.Start();
            Com.AddParser(typeof(ModBusParser));
            var tcp = new TCPConnection { HostName = "127.0.0.1", Port = ((IPEndPoint)Listener.LocalEndpoint).Port };
            Com.LoadConnection(tcp);
            Assert.True(tcp.Connect());
        }

        static byte[] Frame(params byte[] body)
        {
            ushort crc = CRC16.ComputeCrc(body);
            return body.Concat(new[] { (byte)crc, (byte)(crc >> 8) }).ToArray();
        }

        void Respond()
        {
            try
            {
                using (var client = Listener.AcceptTcpClient())
                {
                    var s = client.GetStream();
                    var buf = new byte[256];
                    while (s.Read(buf, 0, buf.Length) > 0)
                    {
                        Interlocked.Increment(ref FramesReceived);
                        byte[] reply = buf[1] == 3 ? Frame(buf[0], 3, 2, 0x12, 0x34)
                            : buf[1] == 4 ? Frame(buf[0], 0x84, 2) : null;
                        if (reply != null) s.Write(reply, 0, reply.Length);
                    }
                }
            }
            catch (Exception) { }
        }

        GenericPrimitiveReceived Request(byte function, int retries = -1)
        {
            return Com.MakeRequest(new RequestParameters(Frame(1, function, 0, 0, 0, 1), new AbortContext()) { Retries = retries, Timeout = 300 });
        }

        [Fact]
        public void Request_GetsParsedReply()
        {
            var reply = Request(3);
            Assert.True(reply.isAck);
            Assert.Equal(new byte[] { 0x12, 0x34 }, reply.RawData.ToArray());
            Assert.Equal((uint)CRC16.ComputeCrc(new byte[] { 1, 3, 2, 0x12, 0x34 }), reply.CheckSum);
        }

        [Fact]
        public void ExceptionReply_CarriesItsText()
        {
            var nack = Request(4);
            Assert.False(nack.isAck);
            Assert.Contains("Illegal Data Address", nack.BuildComment());
        }

        [Fact]
        public void NoReply_IsRetriedAndGivesNull()
        {
            Assert.Null(Request(6, 2));
            Assert.Equal(3, FramesReceived);
            // A reply that the ResponseIdentifier refuses is no answer either: it is retried, then null.
            Assert.Null(Com.MakeRequest(new RequestParameters(Frame(1, 3, 0, 0, 0, 1), new AbortContext(), responseIdentifier: b => false) { Retries = 1, Timeout = 300 }));
            Assert.Equal(5, FramesReceived);
        }

        class FedConnection : DummyConnection
        {
            public void Feed(params byte[] data) { RaiseDataReceived(data); }
        }

        [Fact]
        public void HeldBackFrameIsChainedOnceIntoTheFrameAroundIt()
        {
            // A SYRITIA frame carrying another as its data: the inner one completes first and is held
            // back until the outer one, whose checksum comes in a later chunk, completes.
            var inner = new byte[] { 0x20, 0x03, 0x01, 0x05, 0x02, 0xD5 };
            var outer = new byte[] { 0x20, 0x09, 0x01, 0x05, 0x81 }.Concat(inner).ToList();
            outer.Add((byte)(0x100 - outer.Sum(b => b) % 256));
            using (var com = new BaseCommunicationPattern())
            {
                var fed = new FedConnection();
                com.AddParser(typeof(ZenleTia.RALDARENParser));
                com.LoadConnection(fed);
                GenericPrimitiveReceived got = null;
                com.OnPrimitiveReceived += (s, e) => got = e.Prim;
                fed.Feed(outer.Take(outer.Count - 1).ToArray());
                Assert.Null(got);
                fed.Feed(outer.Last());
                Assert.Equal(0x81u, got.Command);
                Assert.Equal(inner, got.SubPrim.RawPrimitive);
                Assert.Null(got.SubPrim.SubPrim);
            }
        }

        public void Dispose()
        {
            Com.Dispose();
            Listener.Stop();
        }
    }
}
