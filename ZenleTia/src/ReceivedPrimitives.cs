/*
 * Decodes serial frames one byte at a time. RALDARENParser is a state machine that waits for start
 * byte 0x20, then reads a length, address, message ID, command, length-3 data bytes and a
 * checksum. RALDARENPrimitiveReceived appends each byte to PrimData in arrival order and reads its
 * fields back from fixed positions. When the checksum byte arrives, the parser validates the frame
 * and returns it. Validation also decodes the link-layer payload of a valid event frame. The
 * received primitive then classifies the frame as a response, ack or event, and builds a cached
 * log text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using NetworkLib;

namespace ZenleTia
{
    public class RALDARENParser : GenericParser
    {
        /// <summary>
        /// Steps follow the frame layout in arrival order.
        /// </summary>
        enum ParsingState
        {
            StartByte = 0,
            PacketLength, //1 
            Address,
            ID,
            Command,
            Data,
            Checksum,
        }

        /// <summary>
        /// Filled field by field as bytes arrive. ResetParser replaces it with a new object, so a
        /// primitive already returned is not changed by later frames.
        /// </summary>
        RALDARENPrimitiveReceived LastPrimitiveReceived = new RALDARENPrimitiveReceived();

        List<byte> DataBytes = new List<byte>();

        ParsingState Step;

        /// <summary>
        /// Stays true until a length of exactly 3 shows that the frame has no data bytes;
        /// ResetParser sets it back to true.
        /// </summary>
        bool HasData = true;

        public override ParserState State { get; protected set; }

        public override GenericPrimitiveReceived Parse(byte b)
        {
            switch (Step)
            {
                case ParsingState.StartByte:
                    // Any byte other than 0x20 is dropped while waiting for a frame to start.
                    if (b == 0x20)
                    {
                        Step = ParsingState.PacketLength;
                        State = ParserState.DataReceived;
                        LastPrimitiveReceived.StartByte = b;
                    }
                    break;
                case ParsingState.PacketLength:
                    Step = ParsingState.Address;
                    LastPrimitiveReceived.Length = b;
                    // Length counts address, ID and command, so 3 means no data bytes follow. A
                    // length below 3 is no frame: the parser waits for the next start byte.
                    if (b < 3)
                        ResetParser();
                    else if (b == 3)
                        HasData = false;
                    break;
                case ParsingState.Address:
                    Step = ParsingState.ID;
                    LastPrimitiveReceived.SerialAddress = b;
                    break;
                case ParsingState.ID:
                    Step = ParsingState.Command;
                    LastPrimitiveReceived.MessageID = b;
                    break;
                case ParsingState.Command:
                    // A frame without data goes straight from the command byte to the checksum.
                    if (HasData)
                        Step = ParsingState.Data;
                    else
                        Step = ParsingState.Checksum;
                    LastPrimitiveReceived.Command = b;
                    break;
                case ParsingState.Data:
                    DataBytes.Add(b);
                    // Example: Length 7 collects 7 - 3 = 4 data bytes, and the byte after them is
                    // read as the checksum.
                    if (DataBytes.Count == (LastPrimitiveReceived.Length - 3))
                    {
                        LastPrimitiveReceived.AddDataBytes(DataBytes.ToArray());
                        Step = ParsingState.Checksum;
                    }
                    break;
                case ParsingState.Checksum:
                    // The step stays at Checksum after a frame, so ResetParser must run before the
                    // next frame. The primitive is returned even when its checksum fails, so
                    // callers must check isPrimitiveValid.
                    State = ParserState.DataReady;
                    LastPrimitiveReceived.CheckSum = b;
                    LastPrimitiveReceived.ValidateCheckSum();
                    return LastPrimitiveReceived;
            }
            // Null means the frame is not complete yet.
            return null;
        }

        public override void ResetParser()
        {
            State = ParserState.WaitingStartByte;
            Step = ParsingState.StartByte;
            LastPrimitiveReceived = new RALDARENPrimitiveReceived();
            DataBytes.Clear();
            HasData = true;
        }

        public override bool UsesProtocolWithStartByte
        {
            get
            {
                return true;
            }
        }

        public override GenericParser MakeInstance()
        {
            return new RALDARENParser();
        }

    }

    public class RALDARENPrimitiveReceived : GenericPrimitiveReceived
    {
        public static NackIdentifier NackInfo = new NackIdentifier();

        public RALDARENPrimitiveReceived()
        {
            RawData = new ReadOnlyCollection<byte>(new byte[0]);
        }

        int CalculatedCheckSum;
        string Comment = "";

        #region Transmission Variables

        /// <summary>
        /// Only lands in PrimData when the list is empty, so the start byte can only sit at index
        /// 0.
        /// </summary>
        public byte StartByte
        {
            set
            {
                if (PrimData.Count == 0)
                    PrimData.Add(value);
            }
        }
        /// <summary>
        /// The setters append rather than assign, so they must be called in frame order: start,
        /// length, address, ID, command, data, checksum. The getters read positions 1 to 4.
        /// </summary>
        public ushort Length
        {
            get
            {
                return PrimData[1];
            }
            set
            {
                PrimData.Add((byte)value);
            }
        }

        public override uint SerialAddress
        {
            get
            {
                return PrimData[2];
            }
            set
            {
                PrimData.Add((byte)value);
            }
        }

        public override uint MessageID
        {
            get
            {
                return PrimData[3];
            }
            set
            {
                PrimData.Add((byte)value);
            }
        }

        public override uint Command
        {
            get
            {
                return PrimData[4];
            }
            set
            {
                PrimData.Add((byte)value);
            }
        }

        public override void AddDataBytes(byte[] B)
        {
            PrimData.AddRange(B);
            // RawData holds only the data bytes, while PrimData keeps the whole frame.
            RawData = new ReadOnlyCollection<byte>(B);
        }

        public override ReadOnlyCollection<byte> RawData { get; protected set; }

        public override uint CheckSum
        {
            get
            {
                // The checksum follows the start byte, the length byte and the Length counted
                // bytes, so it sits at index Length + 2; for Length 3 that is index 5.
                return PrimData[Length + 2];
            }
            set
            {
                PrimData.Add((byte)value);
            }
        }

        public override bool ValidateCheckSum()
        {
            byte tempCheckSum = 0;
            // Sums every byte except the last one, the checksum itself, including the start byte.
            // The sum is held in a byte, so it wraps modulo 256. Example: 20 04 01 05 A0 10 sum to
            // 0xDA, so the expected checksum is 0x100 - 0xDA = 0x26.
            for (int i = 0; i < PrimData.Count - 1; i++)
            {
                tempCheckSum += (PrimData[i]);
            }
            // A zero sum keeps 0 instead of 0x100, so the expected value stays within a byte.
            if (tempCheckSum > 0)
                CalculatedCheckSum = (0x100 - tempCheckSum);
            else
                CalculatedCheckSum = tempCheckSum;

            // Only valid event frames decode a link-layer payload. The first data byte selects the
            // payload type, and parsing starts after it, at position 1.
            if (isPrimitiveValid && isEvent)
            {

                switch (RawData[0])
                {
                    case 0xB0:
                        DLL = new DLLRXData();
                        break;
                    case 0xB1:
                        DLL = new DLLTXData();
                        break;
                    case 0xe0:
                        DLL = new DLLMaster();
                        break;
                    default:
                        DLL = new DLLUnknown();
                        break;
                }
                DLL.Parse(RawData.ToArray(),1);
            }

            return isPrimitiveValid;
        }

        #endregion

        /// <summary>
        /// Null until ValidateCheckSum decodes a valid event frame.
        /// </summary>
        public DLLData DLL { get; private set; }

        public override bool isPrimitiveValid
        {
            // Before ValidateCheckSum runs, CalculatedCheckSum is still 0, so this comparison
            // depends on validation having run first.
            get { return CalculatedCheckSum == CheckSum; }
            protected set { }
        }

        public override bool isResponse
        {
            // A response has the command's high bit set; for example 0x82 and 0xA0 are responses,
            // but 0x02 is not.
            get { return isPrimitiveValid && (((Command & 0x80) == 0x80)); }
        }

        public override bool isAck
        {
            get
            {
                // Command 0x82 carries its status in RawData[7], where both top bits set mark a
                // nack: 0xC3 is a nack and 0x80 is an ack. Other commands count as acks when they
                // are responses and have bit 0x40 clear.
                if (Command == 0x82)
                {
                    //Package Acknowldge
                    if (RawData.Count < 8)
                        return false;
                    bool isNack = (RawData[7] & 0xc0) == 0xc0;
                    return !isNack;
                }
                else
                    return isResponse && ((Command & 0x40) != 0x40);
            }
        }

        public override bool isWack
        {
            get
            {
                return false;
            }
        }

        public override bool isEvent
        {
            get
            {
                return Command == 0xA0;
            }
        }

        public override bool isULAck
        {
            get
            {
                return false;
            }
        }

        public override string BuildComment()
        {
            // The text is built once and cached in Comment, so later calls return the same text
            // even if fields change.
            if (Comment == "")
            {
                StringBuilder build = new StringBuilder();

                if (isAck)
                {
                    if (isWack)
                    {
                        build.Append(" WAck, ");
                        build.Append(Command.ToString("X2"));
                    }
                    else
                    {
                        if (RawData != null && RawData.Count > 0)
                        {
                            // A command whose low nibble is 2, with at least 9 data bytes, is read
                            // as a PLRX buffer: bytes 1 to 6 are the MAC and byte 7 is the status.
                            if (((Command & 0xf) == 0x2) && RawData.Count >= 9)
                            {
                                //PLRX
                                build.Append("PLRX Buffer: MAC:");
                                for (int i = 0; i < 6; i++)
                                {
                                    build.Append(RawData[i + 1].ToString("X2"));
                                    build.Append(' ');
                                }
                                build.Append(", ");
                                if (RawData[7] == 0x80)
                                    build.Append("Ack");
                                else
                                {
                                    build.Append(RawData[7].ToString("X2"));
                                    build.Append(": ");
                                    build.Append(GetNack(RawData[7]));
                                }

                                //get the data
                                if (RawData.Count >= 10)
                                {
                                    build.Append("  Data:{");
                                    for (int i = 10; i < RawData.Count; i++)
                                    {
                                        build.Append(RawData[i].ToString("X2"));
                                        build.Append(' ');
                                    }
                                    build.Append('}');
                                }

                            }
                            else if (isEvent)
                            {
                                // Event 0xA0 reaches this branch because bit 0x80 is set and bit
                                // 0x40 is clear; the text comes from the payload decoded in
                                // ValidateCheckSum.
                                build.Append(" Event!  ");
                                build.Append(DLL.ToString());
                            }
                            else
                            {
                                build.Append(" Ack, Data: ");
                                build.Append(" {");
                                for (int i = 0; i < RawData.Count; i++)
                                {
                                    build.Append(RawData[i].ToString("X2"));
                                    build.Append(' ');
                                }
                                build.Append("} ");
                            }
                        }
                        else
                        {
                            build.Append(" Ack, ");
                            build.Append(Command.ToString("X2"));
                        }
                    }
                }
                else
                {
                    build.Append(" Nack, ");

                    if (RawData != null && RawData.Count >= 1)
                    {
                        // The nack code defaults to the first data byte. For 0x82 frames with 8 or
                        // more bytes, the MAC in bytes 1 to 6 is printed and the code is taken
                        // from byte 7 instead.
                        byte Nack = RawData[0];
                        if (Command == 0x82 && RawData.Count >= 8)
                        {
                            build.Append(" {");
                            for (int i = 1; i < 7; i++)
                            {
                                build.Append(RawData[i].ToString("X2"));
                                build.Append(' ');
                            }
                            build.Append("} ");
                            Nack = RawData[7];
                        }
                        build.Append(Nack.ToString("X2"));
                        build.Append(" ");
                        build.Append(GetNack(Nack));
                    }
                    else
                        build.Append("No Nack Data....");
                }
                Comment = build.ToString();
            }

            return Comment;
        }

        public override bool isResponseFor(BasePrimitiveSent Prim)
        {
            // A sent and a received primitive are matched by message ID alone.
            return Prim.MessageID == MessageID;
        }

        public override string GetNack(int NackValue)
        {
            // NackInfo is static and shared, so SetNack changes the nack texts for every received
            // primitive.
            return NackInfo.GetNack(NackValue);
        }

        public override bool SetNack(int NackValue, string nackInfo)
        {
            return NackInfo.SetNack(NackValue, nackInfo);
        }

    }
}
