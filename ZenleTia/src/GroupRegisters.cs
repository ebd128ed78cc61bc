/*
 * Holds two small registers: DeviceType reads byte 0 of the device type register as an enum, and
 * GroupID shows the 16-bit value of the group ID register as hex.
 */
using System;
using NetworkLib;

namespace ZenleTia
{
    public class DeviceType : RegisterData
    {
        public enum DeviceTypeEnum: byte
        {
            None = 0x00,
            IOLogger = 0x01,
            SegmentBuilder = 0x02,
            PassThrough = 0x03,
            LightController = 0x04,
            EnergyTracker = 0x05,
            WeatherStation = 0x06,
            LCM = 0x07,
            ESS = 0x08,

            AducMaster = 0x40,
            AducSlave = 0x41,
            END = 0xff
        }

        public DeviceTypeEnum Type
        {
            get
            {
                // A byte with no enum member is cast through unchanged, so 0x09 gives an unnamed
                // value rather than an error.
                return (DeviceTypeEnum)Data[0];
            }
        }

        public override RegisterParams Register
        {
            get
            {
                return SYRITIARegisterInfo.DeviceType;
            }
        }

        public override string Description
        {
            get { return "Device Type"; }
        }

        public DeviceType() : base(0,false,null) { }

    }

    public class GroupID : UshortRegister
    {
        public GroupID()
            : base(SYRITIARegisterInfo.GroupIDRegister)
        { }

        public override string ToString()
        {
            // "X2" only sets a minimum of two digits, so 0x0123 prints as "123" and 0x5 as "05".
            return Value.ToString("X2");
        }
    }

}
