using System.Collections.ObjectModel;
using System.Linq;

namespace ZenleTia
{
    /// <summary>
    /// The DPat network layer: the ADENL header, followed up to the block end by the application
    /// bytes, kept in ALData.
    /// </summary>
    public class DpatNL : ADENL
    {
        /// <summary>
        /// Whether ToString shows the application bytes.
        /// </summary>
        public static bool ShowALData = true;

        public ReadOnlyCollection<byte> ALData { get; private set; }

        /// <summary>
        /// The header is the length byte, the control byte, the address (0xFF and a MAC, or one
        /// logical address byte below 240) and the macro when the control flags one.
        /// </summary>
        public override int Parse(byte[] Data, int Pos)
        {
            int end = base.Parse(Data, Pos);
            int header = Pos + 2;
            if (header < Data.Length && Data[header] == 255)
                header += 7;
            else if (header < Data.Length && Data[header] < 240)
                header++;
            if ((NLControl & 0x10) > 0)
                header += (Macro == Macros.AnswerBroadCastMacSingle) ? 4 : 1;
            ALData = Data.Skip(header).Take(end - header).ToList().AsReadOnly();
            return end;
        }

        public override string ToString()
        {
            if (!ShowALData || ALData == null)
                return base.ToString();
            return base.ToString() + "   AL:" + NetworkLib.Converter.ByteArrayToString(ALData.ToArray());
        }
    }
}
