/*
 * Maps the find-meters register as three bytes: byte 0 holds init flags, byte 1 the NT preamble,
 * and byte 2 the flags that choose which meters match. Both enums are flag sets, so their members
 * can be combined with bitwise OR.
 */
using System;
using NetworkLib;

namespace ZenleTia
{
    public class FindMeters : RegisterData
    {
        /// <summary>
        /// Init Params of the register
        /// </summary>
        [FlagsAttribute]
        public enum InitParams : byte
        {
            /// <summary>
            /// Example: ClearNT | RestartResearch writes 0x03 to byte 0.
            /// </summary>
            ClearNT = 0x01,
            RestartResearch = 0x02
        }

        /// <summary>
        /// Devices that will match the finding criteria
        /// </summary>
        [FlagsAttribute]
        public enum MetersToFind : byte
        {
            FindWithErrors = 0x01,
            FindUnconfigured = 0x02
        }

        /// <summary>
        /// Get Set the Init Register
        /// </summary>
        public InitParams Init
        {
            get
            {
                return (InitParams)Data[0];
            }
            set
            {
                Data[0] = (byte)value;
            }
        }

        /// <summary>
        /// indicate the device to look for
        /// </summary>
        public MetersToFind ToFind
        {
            get
            {
                // ToFind uses byte 2, while NTPreamble sits between the two flag bytes at byte 1.
                return (MetersToFind)Data[2];
            }
            set
            {
                // FindWithErrors | FindUnconfigured stores 0x03; the getter casts any stored bits
                // back without checking them.
                Data[2] = (byte)value;
            }
        }

        public byte NTPreamble
        {
            get
            {
                return Data[1];
            }
            set
            {
                Data[1] = value;
            }
        }

        public override RegisterParams Register
        {
            get { return SYRITIARegisterInfo.FindMetersRegister; }
        }

        public override string Description
        {
            get { return "Finding Meters"; }
        }

        public FindMeters()
            : base(0, false, null, null)
        { }

    }
}
