/*
 * Treats the register bytes as one 16-bit ATU number, stored high byte first across the first two
 * bytes, or as the first byte alone when the data holds a single byte.
 */
using NetworkLib;

namespace ZenleTia
{
    public class ATUNumber : RegisterData
    {
        static string[] PropertiesToSave = new string[] { "Value" };

        public ATUNumber()
            : base(0, false, PropertiesToSave)
        { }

        public ushort Value
        {
            get
            {
                ushort Val;
                // Example: Data {0x01, 0x2C} gives (0x01 << 8) + 0x2C = 300, while a one-byte
                // buffer returns just that byte.
                if (Data.Length > 1)
                    Val = (ushort)((Data[0] << 8) + Data[1]);
                else
                    Val = Data[0];
                return Val;
            }
            set
            {
                // With a one-byte buffer only the low 8 bits are kept, so writing 300 stores 0x2C.
                if (Data.Length > 1)
                {
                    Data[0] = (byte)(value >> 8);
                    Data[1] = (byte)(value & 0xff);
                }
                else
                    Data[0] = (byte)value;
            }

        }

        public override RegisterParams Register
        {
            get
            {
                return SYRITIARegisterInfo.ATUNumbersRegister;
            }
        }

        public override string Description
        {
            get { return "ATU Number"; }
        }

    }
}
