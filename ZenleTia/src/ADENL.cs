/*
 * Decodes a network-layer header from a byte buffer: a length byte, a control byte, an optional
 * MAC or logical address, and, when a control bit is set, a macro code. One macro code also
 * carries link statistics. Parse fills the properties and a text trace for ToString, and returns
 * the position past the frame as the length byte declares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;

namespace ZenleTia
{
    public class ADENL
    {
        public enum Macros : byte
        {
            None = 0x00,
            
        	AnswerRemoteBroadCast=0xA0,
        	AnswerAliveDetectedEvent=0xA3,
        	AnswerBroadCastLogSingle=0xA5,
        	AnswerBroadCastLogMulti=0xA6,
        	AnswerBroadCastMacSingle=0xA7,
        	AnswerBroadCastMacMulti=0xA8,
        	HailUnConfigured=0xA9,
        	HailForMacAddressList=0xAA,
        	HailForLogicalAddressList=0xAB,
        	ConfigureDevice=0xAC,
        	UnConfigure=0xAD,
        	
        	IAmAliveAck=0xB9,
        	IAmAlive=0xBA,
        	CompareAddress=0xBB,
        	SilentSlave=0xBC,
        	RequestUnknown=0xBD,
        	TraceRoute=0xD0,
        	ReadRemoteRegister=0xD5,
        	WriteRemoteRegister=0xD6,
        	RegisterRemoteAnswer=0xD7,
        	Ack=0xEA,
        	Nack=0xEB
        }
        public int Length { get; protected set; }
        public byte NLControl { get; protected set; }
        public byte[] _Mac = new byte[6];
        public ReadOnlyCollection<byte> Mac
        {
            get { return _Mac.ToList().AsReadOnly(); }
        }
        public Macros Macro { get; protected set; }
        
        public byte BaudRate { get; protected set; }
        public byte SignalStrength { get; protected set; }
        public byte Noise { get; protected set; }
        /// <summary>
        /// Computed as 100 / 10^(Noise/20): Noise 0 gives 100, 20 gives 10, 40 gives 1.
        /// </summary>
        public int NC { get { return (int)(100 / Math.Pow(10, Convert.ToDouble(Noise) / 20)); } }
        /// <summary>
        /// Every Parse call on the instance appends to this one builder, so ToString shows the text
        /// of all of them.
        /// </summary>
        StringBuilder sb = new StringBuilder();

        public virtual int Parse(byte[] Data, int Pos)
        {
            if (Pos >= Data.Length)
                return Pos;
            // The upper six bits of the first byte give the frame length after that byte: 0x28
            // yields 10.
            Length = (Data[Pos] >> 2);Pos++;
            int readPos = Pos;
            if (readPos >= Data.Length)
                return Pos;
            NLControl = Data[readPos];
            sb.Append("NLControl:");
            sb.Append(NLControl.ToString("X2"));
            readPos++;
            // A 255 byte means six MAC bytes follow; if fewer remain, readPos jumps to the end and
            // no macro is read.
            if (readPos < Data.Length && Data[readPos] == 255)
            {
                readPos++;
                if (readPos + 6 <= Data.Length)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        _Mac[i] = Data[readPos];
                        readPos++;
                    }
                    sb.Append("   Mac:");
                    sb.Append(NetworkLib.Converter.ByteArrayToString(_Mac));
                }
                else
                    readPos = Data.Length;
                
            }
            else if (readPos < Data.Length && Data[readPos] < 240)
            {
                sb.Append("  Logical Address:");
                sb.Append(Data[readPos]);
                readPos++;
            }
            
            // Bit 0x10 of the control byte means a macro byte follows; a byte from 240 to 254 was
            // not consumed above and is read here as the macro.
            if ((NLControl & 0x10)>0 && readPos < Data.Length)
            {
                Macro=(Macros)Data[readPos];
                readPos++;
                sb.Append("   Macro:");
                sb.Append(Macro.ToString());
                switch (Macro)
                {
                	case Macros.AnswerBroadCastMacSingle:
                	
                	           // Only this macro carries baud rate, signal and noise, and they are
                	           // read only when all three bytes are present; otherwise they keep
                	           // their earlier values.
                	           if (readPos + 3 <= Data.Length)
                	           {
                	               BaudRate=Data[readPos];readPos++;
                	               SignalStrength=Data[readPos];readPos++;
                	               Noise=Data[readPos];readPos++;
                	           }
                	
                	break;
                    default: 
                        break;
                }
            }
            
            // The result comes from Length, not readPos: with the length byte at 0 and Length 10,
            // Parse returns 11, or the buffer length if that is shorter.
            Pos = Math.Min(Pos + Length, Data.Length);
            return Pos;
        }
        public override string ToString()
        {
            return sb.ToString();
        }
    }
}
