/*
 * Reads the product version register: byte 0 is the major part, byte 1 the minor part, and the
 * remaining bytes an ASCII build text.
 */
using System;
using System.Linq;
using System.Text;
using NetworkLib;

namespace ZenleTia
{
    public class FirmwareVersion : RegisterData
    {
        public byte Major
        {
            get { return Data[0]; }
        }

        public byte Minor
        {
            get { return Data[1]; }
        }

        public string Build
        {
            get
            {
                StringBuilder res = new StringBuilder();
                for (int i = 2; i < Data.Length; i++)
                {
                    // Zero bytes are skipped wherever they appear, not only at the end, so padding
                    // leaves no trace in the text.
                    if (Data[i] != 0)
                        res.Append((char)Data[i]);
                }
                return res.ToString();
            }
        }

        public override string ToString()
        {
            // Major and minor are printed as characters, not numbers: bytes 0x31, 0x32 followed by
            // 'A', '0', 0 give "1.2bA0".
            return ((char)Major).ToString() + "." + ((char)Minor).ToString() + "b" + Build;
        }


        public override RegisterParams Register
        {
            get
            {
                return SYRITIARegisterInfo.ProductVersionRegister;
            }
        }

        public override string Description
        {
            get { return "Firmware Version"; }
        }

        public FirmwareVersion()
            : base(0, false, null, null)
        { }

    }
}
