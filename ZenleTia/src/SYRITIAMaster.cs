using System;
using System.Collections.Generic;
using System.Linq;
using NetworkLib;

namespace ZenleTia
{
    /// <summary>
    /// The network master chip: its network table (ten parallel 1024-entry register tables), one
    /// grid row per index, the slaves listed in the table, and its counters and process registers.
    /// </summary>
    public class SYRITIAMaster : SYRITIASlave
    {
        public SYRITIAMaster(BaseCommunicationPattern com, uint serialID = 1, PhaseEnum phase = PhaseEnum.Z)
            : base(com, true, serialID, phase)
        {
            NbDevicesInNetwork = new UshortRegister(SYRITIARegisterInfo.NbDeviceInNetwork);
            NbConfiguredDevices = new UshortRegister(SYRITIARegisterInfo.NbConfiguredDevice);
            NbCommErrors = new UshortRegister(SYRITIARegisterInfo.NbCommError);
            ProtectedPreamble = new UshortRegister(SYRITIARegisterInfo.ProtectedPreambleRegister);
            NetworkKey = new UshortRegister(SYRITIARegisterInfo.NetworkKeyRegister);
            ActiveProcess = new Process(SYRITIARegisterInfo.ActivePLProcessRegister);
            NextProcess = new Process(SYRITIARegisterInfo.NextActiveProcessRegister);
            BuildTables();
            // Subscribed first, so the tables are rebuilt before the controls reload on the change.
            ModeChanged += (s, e) => BuildTables();
        }

        public RegisterList<SYRITIADeviceMac> MacAddresses { get; private set; }
        public RegisterList<ATUNumber> ATUNumbers { get; private set; }
        public RegisterList<RoutingTableItem> RoutingTable { get; private set; }
        public RegisterList<UserPreferedRouter1> UserPreferedRouters1 { get; private set; }
        public RegisterList<UserPreferedRouter2> UserPreferedRouters2 { get; private set; }
        public RegisterList<SlaveStatus> SlaveStatuses { get; private set; }
        public RegisterList<SystemPrefRouter1> SystemPrefRouters1 { get; private set; }
        public RegisterList<SystemPrefRouter2> SystemPrefRouters2 { get; private set; }
        public RegisterList<PLBaudRate> PLBaudRate { get; private set; }
        public RegisterList<SignalStrength> SignalStrengths { get; private set; }

        /// <summary>
        /// Row i binds entry i of every table.
        /// </summary>
        public List<DeviceListGrid> DListGrid { get; private set; }

        /// <summary>
        /// One remote slave per valid MAC entry, null elsewhere.
        /// </summary>
        public SYRITIASlave[] DeviceList { get; private set; }

        public UshortRegister NbDevicesInNetwork { get; private set; }
        public UshortRegister NbConfiguredDevices { get; private set; }
        public UshortRegister NbCommErrors { get; private set; }
        public UshortRegister ProtectedPreamble { get; private set; }
        public UshortRegister NetworkKey { get; private set; }
        public Process ActiveProcess { get; private set; }
        public Process NextProcess { get; private set; }

        /// <summary>
        /// Legacy ATU numbers are one byte, so the ATU element length is set before the tables
        /// are built.
        /// </summary>
        void BuildTables()
        {
            SYRITIARegisterInfo.ATUNumbersRegister.ElementLength = LegacyMode ? 1 : 2;
            MacAddresses = new RegisterList<SYRITIADeviceMac>();
            ATUNumbers = new RegisterList<ATUNumber>();
            RoutingTable = new RegisterList<RoutingTableItem>();
            UserPreferedRouters1 = new RegisterList<UserPreferedRouter1>();
            UserPreferedRouters2 = new RegisterList<UserPreferedRouter2>();
            SlaveStatuses = new RegisterList<SlaveStatus>();
            SystemPrefRouters1 = new RegisterList<SystemPrefRouter1>();
            SystemPrefRouters2 = new RegisterList<SystemPrefRouter2>();
            PLBaudRate = new RegisterList<PLBaudRate>();
            SignalStrengths = new RegisterList<SignalStrength>();
            DListGrid = Enumerable.Range(0, MacAddresses.Count).Select(i => new DeviceListGrid(i, this)).ToList();
            DeviceList = new SYRITIASlave[MacAddresses.Count];
            for (int i = 0; i < MacAddresses.Count; i++)
            {
                int index = i;
                MacAddresses[i].OnDataFetched += (s, e) => RefreshSlave(index);
                ATUNumbers[i].OnDataFetched += (s, e) => RefreshSlave(index);
            }
        }

        /// <summary>
        /// A slave's group bits are its ATU number, which the multicast filter masks.
        /// </summary>
        void RefreshSlave(int i)
        {
            if (!MacAddresses[i].isValid)
            {
                DeviceList[i] = null;
                return;
            }
            if (DeviceList[i] == null)
            {
                DeviceList[i] = new SYRITIASlave(null, false, SerialID, Phase);
                DeviceList[i].SetParent(this);
            }
            DeviceList[i].Mac.fromByte(MacAddresses[i].toByte());
            DeviceList[i].Group.Value = ATUNumbers[i].Value;
        }
    }
}
