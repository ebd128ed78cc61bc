/*
 * Models a two-byte register that is read and written as a flags enum in big-endian order, and
 * takes its register description from RegisterInfo.PollingStatus.
 */
using NetworkLib;
using System;

namespace DPatTool
{
    public class PollingStatus : RegisterData
    {
        public PollingStatus() : base(500, false, PropertiesToSave)
        {
        }

        [Flags]
        public enum GeneralSettings : ushort
        {
            PumpPollingEnabled = 0x01
        }

        public GeneralSettings Status
        {
            get
            {
                // Data[0] is the high byte and Data[1] the low byte, so 0x00, 0x01 gives
                // PumpPollingEnabled; the setter splits the value the same way.
                return (GeneralSettings)((ushort)(Data[0] << 8) + Data[1]);
            }
            set
            {
                Data[0] = (byte)((ushort)value >> 8);
                Data[1] = (byte)((ushort)value);
            }
        }
        public override RegisterParams Register
        {
            get { return RegisterInfo.PollingStatus; }
        }

        public override string Description => "Polling Status";

        /// <summary>
        /// The base constructor gets this empty array, and static initialization fills it before
        /// any instance is built.
        /// </summary>
        private static string[] PropertiesToSave = { };
    }
}
