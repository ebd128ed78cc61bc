using System.Collections.Generic;
using System.Linq;
using NetworkLib;
using Xunit;
using ZenleTia;

namespace Tests.ZenleTia
{
    /// <summary>
    /// SYRITIA framing, reply parsing, NACK texts and event decoding, without a master.
    /// </summary>
    [Collection("Gui")]
    public class ZenleTiaFramingTests
    {
        /// <summary>
        /// Hex bytes followed by their checksum: the two's complement of their sum.
        /// </summary>
        internal static byte[] Frame(string hex)
        {
            bool err;
            var b = Converter.StringToByteArray(hex, out err).ToList();
            b.Add((byte)(0x100 - b.Sum(x => x) % 256));
            return b.ToArray();
        }

        internal static RALDARENPrimitiveReceived Parse(byte[] frame)
        {
            var parser = new RALDARENParser();
            GenericPrimitiveReceived r = null;
            foreach (byte b in frame)
                r = parser.Parse(b) ?? r;
            return (RALDARENPrimitiveReceived)r;
        }

        [Fact]
        public void RequestsAreFramedWithLengthIdAndChecksum()
        {
            var master = new SYRITIAMaster(null);
            var slave = new SYRITIASlave(null, false, 1, PhaseEnum.Z);
            slave.SetParent(master);
            slave.Mac.MacAddress = "001122334455";
            var plrx = new SYRITIAPrimitiveSent { Command = SYRITIACommands.ReadPLRXBuffer, Address = 1, MessageID = 5 };
            var read = new BasePrimitiveSent { Register = SYRITIARegisterInfo.ProductVersionRegister, ElementCount = 1, Address = 1, MessageID = 5 };
            read.SetTargets(new List<GenericDevice> { slave });

            Assert.Equal("20 03 01 05 02 D5", Converter.ByteArrayToString(master.Protocol.BuildPrimitive(plrx, false)));
            Assert.Equal("20 08 01 05 00 8C 00 00 00 08 3E", Converter.ByteArrayToString(master.Protocol.BuildPrimitive(read, false)));
            Assert.Equal("20 0F 01 05 04 05 00 11 22 33 44 55 8C 00 00 00 08 2F", Converter.ByteArrayToString(slave.Protocol.BuildPrimitive(read, false)));
            Assert.Equal(120u, master.Protocol.GetMaxRequestLength(ProtocolBuilder.RequestType.Write));
            var passthrough = new SYRITIAPrimitiveSent { Command = SYRITIACommands.Passthrough, Address = 1, MessageID = 5, Data = new byte[] { 0x01, 0x02 } };
            Assert.Equal("20 05 01 05 03 01 02 CF", Converter.ByteArrayToString(master.Protocol.BuildPrimitive(passthrough, false)));
            // The configure payload is the router, then the MAC.
            var configure = new ConfigureSlave();
            configure.Router = 0x0102;
            configure.Mac = "001122334455";
            Assert.Equal("00 11 22 33 44 55", configure.Mac);
        }

        [Theory]
        [InlineData("20 04 01 05 C2 21", false, "21 PLRXBuffer queue is empty")]
        [InlineData("20 04 01 05 81 12", true, "Ack, Data:  {12 }")]
        [InlineData("20 04 01 05 C1 12", false, "12 Invalid register access: password/hidden protected")]
        [InlineData("20 14 01 06 82 07 00 11 22 33 44 55 80 8C 31 32 34 37 00 00 00 00", true, "PLRX Buffer: MAC:00 11 22 33 44 55 , Ack")]
        [InlineData("20 14 01 06 82 07 00 11 22 33 44 55 C1 8C 31 32 34 37 00 00 00 00", false, "C1 Cannot Reach PLC Destination")]
        [InlineData("20 06 01 00 A0 E0 02 00", true, "Master Event: NewPLMessageInQueue")]
        [InlineData("20 04 01 00 A0 B1", true, "TX Indication")]
        [InlineData("20 04 01 00 A0 C5", true, "Unknown DLL")]
        public void RepliesAndEventsAreClassifiedAndDescribed(string hex, bool ack, string comment)
        {
            SYRITIAInitializer.InitializeNetworkLib();
            var p = Parse(Frame(hex));
            Assert.True(p.isPrimitiveValid);
            Assert.Equal(ack, p.isAck);
            Assert.Contains(comment, p.BuildComment());
        }

        [Fact]
        public void BadChecksumIsNotAValidResponse()
        {
            var frame = Frame("20 04 01 05 81 12");
            frame[frame.Length - 1]++;
            var p = Parse(frame);
            Assert.False(p.isPrimitiveValid);
            Assert.False(p.isResponse);
        }

        [Fact]
        public void ALengthBelowThreeIsNoFrameAndTheNextFrameIsRead()
        {
            var p = Parse(new byte[] { 0x20, 0x02 }.Concat(Frame("20 04 01 05 81 12")).ToArray());
            Assert.NotNull(p);
            Assert.True(p.isAck);
            Assert.Equal(new byte[] { 0x12 }, p.RawData);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RxEventDecodesNetworkLayerAndDpatApplicationBytes(bool dpat)
        {
            string al = string.Join(" ", Enumerable.Range(1, 33).Select(i => i.ToString("X2")));
            bool old = DLLData.DpatNL;
            DLLData.DpatNL = dpat;
            try
            {
                var p = Parse(Frame("20 2B 01 00 A0 B0 8C 00 05 " + al + " 04 50 14"));
                var rx = Assert.IsType<DLLRXData>(p.DLL);
                Assert.Equal(4, rx.BaudRate);
                Assert.Equal(0x50, rx.SignalStrength);
                Assert.Equal(10, rx.NC);
                Assert.Contains("Logical Address:5", rx.NL.ToString());
                Assert.Equal(dpat, rx.NL is DpatNL);
                if (dpat)
                    Assert.Equal(Enumerable.Range(1, 33).Select(i => (byte)i), ((DpatNL)rx.NL).ALData);
            }
            finally
            {
                DLLData.DpatNL = old;
            }
        }
    }
}
