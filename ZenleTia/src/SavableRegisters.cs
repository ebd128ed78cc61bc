using System;
using NetworkLib;
namespace ZenleTia
{
   /// <summary>
   /// Implements a register that has 2 bytes.
   /// </summary>
    public  class UshortRegister : RegisterData
    {
       /// <summary>
        /// Constructor of the register.
        /// </summary>
        /// <param name="Reg">Register Parameters</param>
        public UshortRegister(RegisterParams Reg) 
            : base(0, false, ParamsToSave, Reg)
        {
        }

       /// <summary>
        /// 2 Bytes value, value0 is the most significant byte.
        /// </summary>
        public ushort Value
        {
            // Data[0] is the high byte. For example, 0x01 0x2C reads as 300.
            get { return (ushort)((Data[0] << 8) + Data[1]); }
            set
            {
                Data[0] = (byte)(value >> 8);
                Data[1] = (byte)(value & 0xFF);
                // Changing the value raises a change notice only for "Value", not for Value0 or
                // Value1.
                RaisePropertyChanged("Value");
            }
        }

       /// <summary>
        /// First more significant byte
        /// </summary>
        public byte Value0
        {
            get { return Data[0]; }
            set
            {
                Data[0] = value;
                RaisePropertyChanged("Value0");
            }
        }

       /// <summary>
        /// Last less significant byte
        /// </summary>
        public byte Value1
        {
            get { return Data[1]; }
            set
            {
                Data[1] = value;
                RaisePropertyChanged("Value1");
            }
        }

       public override RegisterParams Register
        {
            get { return Regi; }
        }

        public override string Description
        {
            get { return Regi.RegisterName; }
        }

        /// <summary>
        /// Only "Value" is saved; Value0 and Value1 are views onto the same two bytes.
        /// </summary>
        public static string[] ParamsToSave = new string[] { "Value" };
    }


    /// <summary>
    /// Implements a register that has 1 byte.
    /// </summary>
    public class ByteRegister : RegisterData
    {
        /// <summary>
        /// Constructor of the register.
        /// </summary>
        /// <param name="Reg">Register Parameters</param>
        public ByteRegister(RegisterParams Reg)
            : base(0, false, ParamsToSave, Reg)
        {
        }

        /// <summary>
        /// 1 Byte value
        /// </summary>
        public byte Value
        {
            get { return Data[0]; }
            set
            {
                Data[0] = value;
                RaisePropertyChanged("Value");
            }
        }

        public override RegisterParams Register
        {
            get { return Regi; }
        }

        public override string Description
        {
            get { return Regi.RegisterName; }
        }

        public static string[] ParamsToSave = new string[] { "Value" };
    }
}
