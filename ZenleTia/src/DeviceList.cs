/*
 * Declares the typed per-device registers and the grid row that shows one device's values side by
 * side. Each small class binds a UshortRegister or ByteRegister base to one register from
 * SYRITIARegisterInfo. DeviceListGrid takes, from each of the master's per-device collections, the
 * entry at one index and keeps the objects it gets. It registers each of them for monitoring under
 * its display property name. Its value properties read or write the register's Value, and each
 * setter clears Tag. SlaveStatusValue formats the status byte as hex followed by its enum name.
 */
using System;
using System.Linq;
using System.Text;
using NetworkLib;

namespace ZenleTia
{
    /// <summary>
    /// Holds the routing table entry for one device as a 16-bit register value.
    /// </summary>
    public class RoutingTableItem : UshortRegister
    {
        public RoutingTableItem()
            : base(SYRITIARegisterInfo.RoutingTableRegister)
        { }
    }

    /// <summary>
    /// Holds the first user-chosen preferred router as a 16-bit value; UserPreferedRouter2 below is
    /// the same for the second.
    /// </summary>
    public class UserPreferedRouter1 : UshortRegister
    {
        public UserPreferedRouter1()
            : base(SYRITIARegisterInfo.UserPreferedRouter1Register) { }
    }

    public class UserPreferedRouter2 : UshortRegister
    {
        public UserPreferedRouter2()
            : base(SYRITIARegisterInfo.UserPreferedRouter2Register) { }
    }

    /// <summary>
    /// Holds the first system preferred router; SystemPrefRouter2 below holds the second, with the
    /// same shape.
    /// </summary>
    public class SystemPrefRouter1 : UshortRegister
    {
        public SystemPrefRouter1()
            : base(SYRITIARegisterInfo.SystemPreferedRouter1Register) { }

    }

    public class SystemPrefRouter2 : UshortRegister
    {
        public SystemPrefRouter2()
            : base(SYRITIARegisterInfo.SystemPreferedRouter2Register) { }

    }

    /// <summary>
    /// Per-device slave status byte.
    /// </summary>
    public class SlaveStatus : ByteRegister
    {

        /// <summary>
        /// Values are not independent bits; Error_status (3) overlaps Configured (1), so ToString
        /// may report combined flags.
        /// </summary>
        [Flags]
        public enum StatusEnum : byte
        {
            Not_configured = 0,
            Configured = 1,
            /// <summary>
            /// Because 3 covers bits 0 and 1, a byte of 7 renders as "Error_status, Detected" (4
            /// plus 3).
            /// </summary>
            Error_status = 3,
            Detected = 4,
            End = 0xff
        }

        /// <summary>
        /// Reads a single byte from the slave status register.
        /// </summary>
        public SlaveStatus()
            : base(SYRITIARegisterInfo.SlaveStatusRegister) { }

        public StatusEnum Status
        {
            get
            {
                // Casts the raw byte without checking it, so unnamed values such as 2 or 0x10 come
                // through as they are.
                return (StatusEnum)Data[0];
            }
        }
    }

    /// <summary>
    /// Holds one byte from the SignalStrengthOfLastRouter register.
    /// </summary>
    public class SignalStrength : ByteRegister
    {
        public SignalStrength()
            : base(SYRITIARegisterInfo.SignalStrengthOfLastRouter) { }
    }

    /// <summary>
    /// One grid row binding all per-device registers at the same index; every Master collection
    /// must hold at least Index+1 entries.
    /// </summary>
    public class DeviceListGrid : AlignedRegisters
    {
        /// <summary>
        /// The row keeps the objects the master's collections return at this index, so writes
        /// through the value setters below change those objects.
        /// </summary>
        public DeviceListGrid(int index, SYRITIAMaster Master)
        {
            Index = index;
            Mac = Master.MacAddresses[Index];
            ATU = Master.ATUNumbers[Index];
            RoutingTable = Master.RoutingTable[Index];
            UserRouter1 = Master.UserPreferedRouters1[Index];
            UserRouter2 = Master.UserPreferedRouters2[Index];
            SlaveState = Master.SlaveStatuses[Index];
            SystemRouter1 = Master.SystemPrefRouters1[Index];
            SystemRouter2 = Master.SystemPrefRouters2[Index];
            BaudRate = Master.PLBaudRate[Index];
            Signal = Master.SignalStrengths[Index];

            // Each register is tied to the property name the grid shows for it, so renaming a
            // property breaks that binding.
            AddFieldToMonitor(Mac, "MacValue");
            AddFieldToMonitor(ATU, "ATUValue");
            AddFieldToMonitor(RoutingTable, "RoutingValue");
            AddFieldToMonitor(UserRouter1, "UserRouter1Value");
            AddFieldToMonitor(UserRouter2, "UserRouter2Value");
            AddFieldToMonitor(SlaveState, "SlaveStatusValue");
            AddFieldToMonitor(SystemRouter1, "SystemRouter1Value");
            AddFieldToMonitor(SystemRouter2, "SystemRouter2Value");
            AddFieldToMonitor(BaudRate, "BaudRateValue");
            AddFieldToMonitor(Signal, "SignalValue");

        }

        /// <summary>
        /// Fixed at construction; a row always refers to the same device slot.
        /// </summary>
        public int Index { get; private set; }

        public SYRITIADeviceMac Mac { get; private set; }
        /// <summary>
        /// There is no setter, so the MAC column cannot be edited through this row.
        /// </summary>
        public string MacValue { get { return Mac.MacAddress; } }

        public ATUNumber ATU { get; private set; }
        public ushort ATUValue
        {
            get { return ATU.Value; }
            set
            {
                ATU.Value = value;
                // Tag is cleared after every edit; every setter below follows the same pattern.
                ATU.Tag = null;
            }
        }

        public RoutingTableItem RoutingTable { get; private set; }
        public ushort RoutingValue { 
            get { return RoutingTable.Value; }
            set
            {
                RoutingTable.Value = value;
                RoutingTable.Tag = null;
            }
        }

        public UserPreferedRouter1 UserRouter1 { get; private set; }
        public ushort UserRouter1Value { 
            get { return UserRouter1.Value; }
            set
            {
                UserRouter1.Value = value;
                UserRouter1.Tag = null;
            }
        }
        public UserPreferedRouter2 UserRouter2 { get; private set; }
        public ushort UserRouter2Value { 
            get { return UserRouter2.Value; }
            set
            {
                UserRouter2.Value = value;
                UserRouter2.Tag = null;
            }
        }

        /// <summary>
        /// Display only: SlaveStatusValue has a getter and no setter.
        /// </summary>
        public SlaveStatus SlaveState { get; private set; }
        public string SlaveStatusValue
        {
            get {
                StringBuilder Res = new StringBuilder();
                SlaveStatus.StatusEnum status = SlaveState.Status;
                // The hex part comes from Value, while the name comes from Status, which reads
                // Data[0].
                Res.Append(SlaveState.Value.ToString("X2"));
                Res.Append('-');
                int i;
                // An enum ToString that parses as a number means the byte has no named value, so
                // "Value Undefined" is shown. For example 0x05 gives "05-Value Undefined".
                if (!int.TryParse(status.ToString(),out i))
                    Res.Append(status.ToString());
                else
                    Res.Append("Value Undefined");
                // For example, 0x01 gives "01-Configured", and 0x02 gives "02-Value Undefined",
                // because no named values add up to 2 and ToString returns "2".
                return Res.ToString(); }
        }

        public SystemPrefRouter1 SystemRouter1 { get; private set; }
        public ushort SystemRouter1Value
        {
            get { return SystemRouter1.Value; }
            set
            {
                SystemRouter1.Value = value;
                SystemRouter1.Tag = null;
            }

        }

        public SystemPrefRouter2 SystemRouter2 { get; private set; }
        public ushort SystemRouter2Value
        {
            get { return SystemRouter2.Value; }
            set
            {
                SystemRouter2.Value = value;
                SystemRouter2.Tag = null;
            }

        }

        public PLBaudRate BaudRate { get; private set; }
        /// <summary>
        /// Byte-wide, unlike the router columns, so grid edits are limited to 0-255.
        /// </summary>
        public byte BaudRateValue
        {
            get { return BaudRate.Value; }
            set
            {
                BaudRate.Value = value;
                BaudRate.Tag = null;
            }

        }

        public SignalStrength Signal { get; private set; }
        /// <summary>
        /// The signal column is editable too; a write replaces the register's byte and clears its
        /// Tag like the other setters do.
        /// </summary>
        public byte SignalValue
        {
            get { return Signal.Value; }
            set
            {
                Signal.Value = value;
                Signal.Tag = null;
            }

        }

    }

}
