/*
 * Wraps MAC address bytes as register data in two classes: SYRITIADeviceMac is an entry of the MAC
 * address table register, and SYRITIAChipMac is the chip's own MAC register, in a read or a write
 * variant. Both classes load bytes directly or from hex text through fromByte, print as uppercase
 * hex, and sort by that text. Equals also requires the same table index, while MacEquals compares
 * only the bytes. The chip variant can also overwrite the first six bytes from hex text, and it
 * can write a password into bytes 6 and 7 when its buffer is 8 bytes long.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Collections.ObjectModel;
using NetworkLib;

namespace ZenleTia
{
    public class SYRITIADeviceMac : RegisterData , ICloneable, IComparable
    {
        public static string[] PropertiesToSave = new string[] { "MacAddress" };

        /// <summary>
        /// True only when the base class reports the entry as neither blank nor an end marker.
        /// </summary>
        public bool isValid { get { return !isBlank && !isEnd; } }

        public SYRITIADeviceMac()
            : base(0, false, null, null)
        { }

        public SYRITIADeviceMac(ushort index, byte[] value)
            : base(index, false, null, null)
        {
            fromByte(value);
        }

        public SYRITIADeviceMac(ushort index, string HexaString, bool RaiseError = false)
            : base(index, false, null, null)
        {
            bool HasError;
            // The conversion error only throws when RaiseError is true; otherwise whatever the
            // converter returned is loaded without complaint.
            fromByte(Converter.StringToByteArray(HexaString, out HasError, NumberStyles.HexNumber));
            if (HasError && RaiseError)
                throw new Exception("Invalid Mac");
        }

        public SYRITIADeviceMac(ushort index)
            : base(index, false, null, null)
        { }


        public ReadOnlyCollection<byte> value
        {
            get
            {
                // ToList copies Data, so the read-only view is a snapshot and does not follow
                // later changes to the register bytes.
                return Data.ToList().AsReadOnly();
            }
        }

        public override bool  Equals(object obj)
        {
            SYRITIADeviceMac Other = obj as SYRITIADeviceMac;
            if (Other == null)
                return false;
            // Two entries are equal only when both the table index and the bytes match; MacEquals
            // compares addresses across different indexes.
            return this.index == Other.index &&
                   this.Data.SequenceEqual(Other.Data);
        }

        public bool MacEquals(SYRITIADeviceMac otherMac)
        {
            if (otherMac == null)
                return false;

            return this.Data.SequenceEqual(otherMac.Data);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool isGroupMac
        {
            get
            {
                // A first byte of 0xFE marks a group address.
                return Data[0] == 0xfe;
            }
        }

        public string MacAddress
        {
            get
            {
                return Converter.ByteArrayToString(Data, "X2", 0);
            }
        }

        public override string ToString()
        {
 	         return MacAddress;
        }

        #region ICloneable Members

        public object Clone()
        {
            // The clone keeps the same index and is rebuilt from the current bytes through
            // fromByte.
            return new SYRITIADeviceMac(index, Data);
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by the hex string; a non-SYRITIADeviceMac argument throws InvalidCastException
        /// and null throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.MacAddress.CompareTo(((SYRITIADeviceMac)obj).MacAddress);
        }

        #endregion

        public override RegisterParams Register
        {
            get 
            {
                return SYRITIARegisterInfo.MacAddressTableRegister;
            }
        }

        public override string Description
        {
            get { return "Mac Address"; }
        }

    }

    public class SYRITIAChipMac : RegisterData , ICloneable, IComparable
    {
        public static string[] PropertiesToSave = new string[] { "MacAddress" };

        public bool isValid { get { return !isBlank && !isEnd; } }

        /// <summary>
        /// The default constructor reads from MACAddressRegister; the bool constructor below can
        /// choose the write register instead.
        /// </summary>
        public SYRITIAChipMac()
            : base(0, false, null, SYRITIARegisterInfo.MACAddressRegister)
        { }

        public SYRITIAChipMac(ushort index, byte[] value)
            : base(index, false, null, SYRITIARegisterInfo.MACAddressRegister)
        {
            fromByte(value);
        }

        public SYRITIAChipMac(ushort index, string HexaString, bool RaiseError = false)
            : base(index, false, null, SYRITIARegisterInfo.MACAddressRegister)
        {
            bool HasError;
            fromByte(Converter.StringToByteArray(HexaString, out HasError, NumberStyles.HexNumber));
            if (HasError && RaiseError)
                throw new Exception("Invalid Mac");
        }

        /// <summary>
        /// Write = true selects MACAddressRegisterWrite, and Register returns Regi, so the same
        /// class serves both reading and writing the chip MAC.
        /// </summary>
        public SYRITIAChipMac(bool Write = false)
            : base(0, false, null, Write ? SYRITIARegisterInfo.MACAddressRegisterWrite : SYRITIARegisterInfo.MACAddressRegister)
        { }

        public ReadOnlyCollection<byte> value
        {
            get
            {
                return Data.ToList().AsReadOnly();
            }
        }

        public override bool  Equals(object obj)
        {
            SYRITIAChipMac Other = obj as SYRITIAChipMac;
            if (Other == null)
                return false;
            return this.index == Other.index &&
                   this.Data.SequenceEqual(Other.Data);
        }

        public bool MacEquals(SYRITIAChipMac otherMac)
        {
            if (otherMac == null)
                return false;

            return this.Data.SequenceEqual(otherMac.Data);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool isGroupMac
        {
            get
            {
                return Data[0] == 0xfe;
            }
        }

        public string MacAddress
        {
            get
            {
                return Converter.ByteArrayToString(Data, "X2", 0);
            }
            set
            {
                bool hasError;
                // Copies at most six parsed bytes, so any bytes past index 5, such as the
                // password, stay untouched; a conversion error is ignored and shorter input only
                // overwrites its own length.
                byte[] val = Converter.StringToByteArray(value, out hasError, NumberStyles.HexNumber, 6);
                for (int i = 0; i < val.Length && i < 6; i++)
                    Data[i] = val[i];
            }
        }

        public ushort Password
        {
            set
            {
                // The password goes high byte first into bytes 6 and 7, and only into an 8-byte
                // buffer. For example, 0x1234 stores 0x12 and then 0x34, and any other buffer
                // length ignores the value.
                if (Data.Length == 8)
                {
                    Data[6] = (byte)(value >> 8);
                    Data[7] = (byte)(value & 0xff);
                }
            }
        }


        public override string ToString()
        {
            return MacAddress;
        }

        #region ICloneable Members

        public object Clone()
        {
            return new SYRITIAChipMac(index, Data);
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by the uppercase hex text, so the order is by the text and not by number.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.MacAddress.CompareTo(((SYRITIAChipMac)obj).MacAddress);
        }

        #endregion

        /// <summary>
        /// Unlike SYRITIADeviceMac, which returns a fixed register, this returns Regi, so the read
        /// and write variants can target different registers.
        /// </summary>
        public override RegisterParams Register
        {
            get { return Regi; }
        }

        public override string Description
        {
            get { return "Mac Address"; }
        }
    }
}
