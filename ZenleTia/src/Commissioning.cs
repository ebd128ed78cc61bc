/*
 * Builds the payloads and picks the target registers for commissioning writes that add a slave,
 * remove a slave or configure a slave. Each class fills its Data buffer through property setters.
 * These setters copy parsed hex MAC bytes into fixed offsets and split ushort values into high and
 * low byte pairs. The Register property tells the caller which register the buffer is written to.
 * For adding and removing, a bool property switches Regi between a list register and a network
 * register, so the target is set by the last value assigned, or by the constructor if none was.
 * ConfigureSlave always targets the configure register.
 */
using System;
using System.Globalization;
using NetworkLib;

namespace ZenleTia
{
    /// <summary>
    /// Adds a slave to the list; slave=true targets the slave-side list register.
    /// </summary>
    public class AddSlaveToNetwork : RegisterData
    {
        /// <summary>
        /// Keeps the constructor's choice so ConfigureONAdd can restore the matching list register
        /// when it is switched off.
        /// </summary>
        bool Slave;

        public AddSlaveToNetwork(bool slave = false)
            : base(0, false, null, slave ? SYRITIARegisterInfo.AddSlaveToSlaveListRegister : SYRITIARegisterInfo.AddSlaveToListRegister)
        {
            Slave = slave;
        }

        public string Mac
        {
            get
            {
                // Layout: bytes 0-5 MAC, 6-7 preferred router 1, 8-9 preferred router 2, all
                // big-endian.
                return Converter.ByteArrayToString(Data, "X2", 0, 6);
            }
            set
            {
                bool hasError = false;
                byte[] val = Converter.StringToByteArray(value, out hasError, NumberStyles.HexNumber);
                // On a parse error the previous MAC is kept unchanged; short input leaves the
                // trailing bytes as they were.
                if (!hasError)
                {
                    // At most six bytes are copied, so extra parsed bytes are ignored; eight
                    // parsed bytes still write only Data[0] through Data[5].
                    for (int i = 0; i < 6 && i < val.Length; i++)
                        Data[i] = val[i];
                }
            }
        }

        /// <summary>
        /// Write-only: nothing in this class reads bytes 6-9 back.
        /// </summary>
        public ushort PrefRouter1
        {
            set
            {
                // For example, 0x1234 puts 0x12 in Data[6] and 0x34 in Data[7].
                Data[6] = (byte)(value >> 8);
                Data[7] = (byte)(value & 0xff);
            }
        }

        public ushort PrefRouter2
        {
            set
            {
                Data[8] = (byte)(value >> 8);
                Data[9] = (byte)(value & 0xff);
            }
        }

        /// <summary>
        /// Switching this off goes back to the list register chosen in the constructor.
        /// </summary>
        public bool ConfigureONAdd
        {
            // Returns true only while Regi holds the network register, whatever the Slave flag
            // says.
            get { return Regi == SYRITIARegisterInfo.AddSlaveToNetworkRegister; }
            set
            {
                if (value)
                    Regi = SYRITIARegisterInfo.AddSlaveToNetworkRegister;
                else
                    Regi = Slave ? SYRITIARegisterInfo.AddSlaveToSlaveListRegister : SYRITIARegisterInfo.AddSlaveToListRegister;
            }
        }

        public override RegisterParams Register
        {

            // Returns Regi, so the target is whichever register ConfigureONAdd or the constructor
            // set last.
            get { return Regi; }
        }

        public override string Description
        {
            get { return "Slave " + Mac + "to Network"; }
        }
    }

    /// <summary>
    /// Removes a slave; UnConfigureONRemove also picks the register that unconfigures it.
    /// </summary>
    public class RemoveSlaveFromNetwork : RegisterData
    {
        /// <summary>
        /// Starts on the list register, so only the list entry is removed until UnConfigureONRemove
        /// is set true.
        /// </summary>
        public RemoveSlaveFromNetwork() : 
            base(0,false,null, SYRITIARegisterInfo.RemoveSlaveFromListRegister) { }

        public string Mac
        {
            get
            {
                return Converter.ByteArrayToString(Data, "X2", 0, 6);
            }
            set
            {
                bool hasError = false;
                byte[] val = Converter.StringToByteArray(value, out hasError, NumberStyles.HexNumber);
                if (!hasError)
                {
                    // As in AddSlaveToNetwork, only bytes 0-5 are written, and a parse error
                    // leaves them unchanged.
                    for (int i = 0; i < 6 && i < val.Length; i++)
                        Data[i] = val[i];
                }
            }
        }
        public bool UnConfigureONRemove
        {
            // True only after UnConfigureONRemove was last set true; a new instance reports false.
            get { return Regi == SYRITIARegisterInfo.RemoveSlaveFromNetworkRegister; }
            set
            {
                if (value)
                    Regi = SYRITIARegisterInfo.RemoveSlaveFromNetworkRegister;
                else
                    Regi = SYRITIARegisterInfo.RemoveSlaveFromListRegister;
            }
        }

        public override RegisterParams Register
        {

            get { return Regi; }
        }

        public override string Description
        {
            get { return "Remove Slave " + Mac + "to Network"; }
        }


    }

    /// <summary>
    /// Configure payload puts the router first: bytes 0-1 router, big-endian, then bytes 2-7 MAC.
    /// </summary>
    public class ConfigureSlave : RegisterData
    {
        /// <summary>
        /// No register is passed to the base, because Register below always returns the configure
        /// register.
        /// </summary>
        public ConfigureSlave()
            : base(0, false, null)
        { }

        public string Mac
        {
            get
            {
                return Converter.ByteArrayToString(Data, "X2", 2, 6);
            }
            set
            {
                bool hasError = false;
                byte[] val = Converter.StringToByteArray(value, out hasError, NumberStyles.HexNumber);
                if (!hasError)
                {
                    // Each MAC byte is shifted by two, so the first parsed byte lands in Data[2],
                    // after the router bytes.
                    for (int i = 0; i < 6 && i < val.Length; i++)
                        Data[2 + i] = val[i];
                }
            }
        }

        /// <summary>
        /// Write-only; the router value is never read back from Data[0] and Data[1].
        /// </summary>
        public ushort Router
        {
            set
            {
                // For example, router 0x0102 stores 0x01 in Data[0] and 0x02 in Data[1].
                Data[0] = (byte)(value >> 8);
                Data[1] = (byte)(value & 0xff);
            }
        }

        public override RegisterParams Register
        {

            // There is no switch here, unlike the add and remove classes; every instance writes to
            // the same register.
            get { return SYRITIARegisterInfo.ConfigureRegister; }
        }

        public override string Description
        {
            get { return "Slave " + Mac + "to Network"; }
        }
    }
}
