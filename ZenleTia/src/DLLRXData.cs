/*
 * Parses a received frame as a network-layer header followed by up to three link statistics bytes,
 * and formats them for display.
 */
using System;
using System.Linq;
using System.Text;

namespace ZenleTia
{
    public class DLLRXData : DLLData
    {
        public byte BaudRate { get; private set; }
        public byte SignalStrength { get; private set; }
        public byte Noise { get; private set; }
        public int NC { get { return (int)(100 / Math.Pow(10, Convert.ToDouble(Noise) / 20)); } }

        public override int Parse(byte[] Data,int Pos)
        {
            // Parse Network Layer First
            if(DLLData.DpatNL)
                NL = new DpatNL();
            else
                NL = new ADENL();
            // The static DpatNL switch picks the header format; its parser returns the position
            // after the header, where the statistics start.
            Pos=NL.Parse(Data, Pos);
            
            // Now DLL 
            if (Pos < Data.Length)
            {
                // Each statistic is read only if bytes remain; a missing one keeps its previous
                // value, zero on a new instance.
                BaudRate=Data[Pos]; 
                Pos++;
            }
            if (Pos < Data.Length)
            {
                SignalStrength=Data[Pos]; 
                Pos++;
            }
            if (Pos < Data.Length)
            {
                Noise=Data[Pos]; 
                Pos++;
            }
            return Pos;
        }
        public override string ToString()
        {
            StringBuilder sb=new StringBuilder();
            sb.Append("RX Statistics: { ");
            sb.Append("BaudRate:");
            sb.Append(BaudRate.ToString());
            sb.Append(", ");
            sb.Append("Signal:");
            sb.Append(SignalStrength.ToString());
            sb.Append("dbuv, ");
            sb.Append("NC: ");
            // Uses the same formula as NC, so Noise 20 prints 10.
            sb.Append((int)(100 / Math.Pow(10, Convert.ToDouble(Noise) / 20)));
            sb.Append('}');
            return sb.ToString();
        }
    }
}
