using System;
using NetworkLib;

namespace ZenleTia
{
    /// <summary>
    /// associate with ControlBaudRate register 0xC7
    /// </summary>
    public class ControlBaudRate : RegisterData
    {
        /// <summary>
        /// This passes no parameters to save and null register params; Register below supplies the
        /// fixed register instead.
        /// </summary>
        public ControlBaudRate()
            : base(0, false, null, null)
        {
        }

        /// <summary>
        /// Only value of the Register
        /// </summary>
        public byte Value
        {
            // Data must already hold at least one byte; otherwise this throws.
            get { return Data[0]; }
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// Returns: ControlBaudRate
        /// </summary>
        public override RegisterParams Register
        {
            get { return SYRITIARegisterInfo.ControlBaudRate; }
        }

        public override string Description
        {
            get { return "Control BaudRate"; }
        }

    }

    /// <summary>
    /// Register used to read Meter IDE BaudRates. Associated with Register 0xCA
    /// </summary>
    public class MeterIDEBaudRates : RegisterData
    {
        public MeterIDEBaudRates()
            : base(0, false, null, null)
        {
        }

        /// <summary>
        /// Value, can be modified directly
        /// </summary>
        public byte Value
        {
            get { return Data[0]; }
            set
            {
                Data[0] = value;
            }
        }
        /// <summary>
        /// GetMeterIDENBaudRates
        /// </summary>
        public override RegisterParams Register
        {
            get { return SYRITIARegisterInfo.GetMeterIDENBaudRates; }
        }

        public override string Description
        {
            get { return "Meter IDE BaudRate"; }
        }
    }

    /// <summary>
    /// Register 0xB0
    /// </summary>
    public class DLLModeSetting : RegisterData
    {
        public DLLModeSetting()
            : base(0, false, null, null)
        {
        }

        /// <summary>
        /// The possible values of this register
        /// </summary>
        public enum Settings : byte
        {
            DLLInterface            = 0x01,
            RXEnable                = 0x02,
            RXStatistics            = 0x04,
            DLLSynchSelectPowerUP   = 0x08
        }

        /// <summary>
        /// Value of the register, can be modifier directly.
        /// </summary>
        public byte Value
        {
            get { return Data[0]; }
            set
            {
                Data[0] = value;
            }
        }
        /// <summary>
        /// Enumeration value of Value
        /// </summary>
        public Settings EValue
        {
            // The Settings values are flag bits, so a combined byte casts to a value with no name.
            get { return (Settings)Data[0]; }
            set
            {
                Data[0] = (byte)value;
            }
        }
        /// <summary>
        /// DLLControlRegister
        /// </summary>
        public override RegisterParams Register
        {
            get { return SYRITIARegisterInfo.DLLControlRegister; }
        }

        public override string Description
        {
            get { return "DLL Mode"; }
        }
    }

    /// <summary>
    /// Register 0xB4
    /// </summary>
    public class DLLSynchSelection : RegisterData
    {
        public DLLSynchSelection()
            : base(0, false, null, null)
        {
        }

        /// <summary>
        /// Value of the register, can be modifier directly.
        /// </summary>
        public byte Value
        {
            get { return Data[0]; }
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// DLLSynchSelect
        /// </summary>
        public override RegisterParams Register
        {
            get { return SYRITIARegisterInfo.DLLSynchSelect; }
        }

        public override string Description
        {
            get { return "Sync Pattern"; }
        }
    }

    /// <summary>
    /// Register 0x94, Int16
    /// </summary>
    public class ZeroCrossOffset : RegisterData
    {
        public ZeroCrossOffset()
            : base(0, false, null, null)
        {
        }

        /// <summary>
        /// Offset
        /// </summary>
        public short Offset
        {
            // The value is big-endian and signed. For example, 0xFF 0x8D reads as -115.
            get { return (short)(Data[1] + (Data[0] << 8)); }
            set
            {
                // The arithmetic shift keeps the sign, so -115 is stored as 0xFF 0x8D.
                Data[0] = (byte)(value >> 8);
                Data[1] = (byte)(value & 0xFF);
            }
        }

        public override RegisterParams Register
        {
            get { return SYRITIARegisterInfo.ZCOffsetRegister; }
        }

        public override string Description
        {
            get { return "Zero-Cross Offset"; }
        }
    }
}
