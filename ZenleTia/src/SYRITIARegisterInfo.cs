/*
 * Declares one shared RegisterRegistry and a static RegisterParams for each device register, each
 * passing that registry first. Each entry then gives a register number, a name string, access
 * rights, further numeric sizes and a description. The fixed register classes return
 * ControlBaudRate, GetMeterIDENBaudRates, DLLControlRegister, DLLSynchSelect and ZCOffsetRegister
 * as their Register. The protocol builder reads Number and ElementLength from whichever entry a
 * primitive carries. Fields are not declared in number order, and registers 130 and 16 each appear
 * twice with different parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkLib;

namespace ZenleTia
{
    /// <summary>
    /// Contains static access informations about all the registers.
    /// </summary>
    public class SYRITIARegisterInfo
    {
        /// <summary>
        /// Every member is static, so an instance holds nothing; the fields are reached through the
        /// class name.
        /// </summary>
        public SYRITIARegisterInfo() { }
        #region protocol

        /// <summary>
        /// Must stay above the entries, because static field initializers run in textual order; an
        /// entry declared before this line would be handed null instead of the registry.
        /// </summary>
        public readonly static RegisterRegistry RegisterBase = new RegisterRegistry();
        //Registers
        public readonly static RegisterParams MACAddressRegister = new RegisterParams(RegisterBase,130, "MACAddressRegister", AccessRights.cCpCv, 32, 6, "Mac Address", 0, 0);
        public readonly static RegisterParams MACAddressRegisterWrite = new RegisterParams(RegisterBase, 130, "MACAddressRegister", AccessRights.cCV, 32, 8, "Mac Address + Password:(0xA5, 0x96)", 0, 0);
        /// <summary>
        /// The entries numbered 1 through 12 here pass 1024 where most other entries pass 1, and
        /// their descriptions each speak of one network slave.
        /// </summary>
        public readonly static RegisterParams MacAddressTableRegister = new RegisterParams(RegisterBase, 1, "MacAddressTableRegister", AccessRights.cCr, 1024, 6, "Mac Address of a network Slave", 0, 0);
        public readonly static RegisterParams ATUNumbersRegister = new RegisterParams(RegisterBase,2, "ATUNumbersRegister", AccessRights.cmBr, 1024, 2, "ATU number of a network slave", 0, 0);
        public readonly static RegisterParams RoutingTableRegister = new RegisterParams(RegisterBase,3, "RoutingTableRegister", AccessRights.cmBr, 1024, 2, "Router of a Network Slave", 0, 0);
        public readonly static RegisterParams UserPreferedRouter1Register = new RegisterParams(RegisterBase,4, "UserPreferedRouter1Register", AccessRights.cmBr, 1024, 2, "USER Index of a device that should be used as a router for the PLC Slave", 0, 0);
        public readonly static RegisterParams UserPreferedRouter2Register = new RegisterParams(RegisterBase,5, "UserPreferedRouter2Register", AccessRights.cmBr, 1024, 2, "USER Index of a device that should be used as a router for the PLC Slave", 0, 0);
        public readonly static RegisterParams SlaveStatusRegister = new RegisterParams(RegisterBase,6, "SlaveStatusRegister", AccessRights.cCr, 1024, 1, "Network Status of a slave", 0, 0);
        public readonly static RegisterParams SystemPreferedRouter1Register = new RegisterParams(RegisterBase,7, "SystemPreferedRouter1Register", AccessRights.cmBr, 1024, 2, "System router backup of a network slave", 0, 0);
        public readonly static RegisterParams SystemPreferedRouter2Register = new RegisterParams(RegisterBase,8, "SystemPreferedRouter2Register", AccessRights.cmBr, 1024, 2, "System router backup of a network slave", 0, 0);
        public readonly static RegisterParams SignalStrengthOfLastRouter = new RegisterParams(RegisterBase,11, "SignalStrengthOfLastRouter", AccessRights.cmBr, 1024, 1, "Minimum signal strength between slave at index and its destination in both directions", 0, 0);
        public readonly static RegisterParams SlaveDeviceType = new RegisterParams(RegisterBase, 12, "SlaveDeviceType", AccessRights.cmBr, 1024, 1, "ATU Mode of the Slave (00, 01, 10, 11b)", 0, 0);
        /// <summary>
        /// Register 10 is declared after 11 and 12; only RegisterBase's position matters for
        /// initialization.
        /// </summary>
        public readonly static RegisterParams PLBaudRateRegister = new RegisterParams(RegisterBase, 10, "PLBaudRateRegister", AccessRights.cmBr, 1024, 1, "Baud Rate", 0, 0);
        /// <summary>
        /// This entry and AddSlaveToSlaveListRegister both pass 16 and the name
        /// "AddSlaveToListRegister". This form has other access rights and passes 10 where the
        /// slave form passes 6, so the field a caller picks, not the number, decides the
        /// parameters.
        /// </summary>
        public readonly static RegisterParams AddSlaveToListRegister = new RegisterParams(RegisterBase, 16, "AddSlaveToListRegister",  AccessRights.cAe, 1, 10, "Mac of slave to add to list.", 0, 0);
        public readonly static RegisterParams AddSlaveToSlaveListRegister = new RegisterParams(RegisterBase, 16, "AddSlaveToListRegister", AccessRights.cCV, 1, 6, "Hack, Because the Master has the same register, but it has different Parameters!", 0, 0);
        public readonly static RegisterParams RemoveSlaveFromListRegister = new RegisterParams(RegisterBase, 17, "RemoveSlaveFromListRegister", AccessRights.cAe, 1, 6, "Removes Slave with specified Mac from networklist.", 0, 0);
        public readonly static RegisterParams ClearNetworkList = new RegisterParams(RegisterBase, 18, "ClearNetworkRegister", AccessRights.cAe, 1, 1, "Clears the Network List", 0, 0);
        public readonly static RegisterParams StartDiscoveryRegister = new RegisterParams(RegisterBase, 19, "StartDiscoveryRegister", AccessRights.cAe, 1, 2, "Starts Network Discovery", 0, 0);
        public readonly static RegisterParams AddSlaveToNetworkRegister = new RegisterParams(RegisterBase, 20, "AddSlaveToNetworkRegister", AccessRights.cAe, 1, 10, "Adds a slave to the network and configures it", 0, 0);
        public readonly static RegisterParams RemoveSlaveFromNetworkRegister = new RegisterParams(RegisterBase,21, "RemvoeSlaveFromNetworkRegister", AccessRights.cAe, 1, 6, "Removes a slave from the network and Unconfigures it.", 0, 0);
        public readonly static RegisterParams ResumeDiscoveryRegister = new RegisterParams(RegisterBase, 22, "ResumeRecoveryRegister", AccessRights.cAe, 1, 1, "Resumes Recovery.  Value: Number of passes. 0xFF= infinite.", 0, 0);
        public readonly static RegisterParams ConfigureRegister = new RegisterParams(RegisterBase, 25, "ConfigureRegister", AccessRights.cAe, 1, 8, "Router and Mac to add, Router first, MAC at the end (0123456789ABCDEF means: configure 456789ABCDEF from 0123)", 0, 0);
        public readonly static RegisterParams MaxNbRoute = new RegisterParams(RegisterBase, 26, "MaxNbRoutes", AccessRights.cmBr, 1, 1, "Gets of sets the maximume number of routes", 0, 0);
        public readonly static RegisterParams ActivePLProcessRegister = new RegisterParams(RegisterBase,64, "ActivePLProcessRegister", AccessRights.cCr, 1, 1, "Master Active Powerline Process:(Not Initialized, Default, Discovery, Recovery, and Detect Unknow Devices", 0, 0);
        public readonly static RegisterParams StopActiveProcessRegister = new RegisterParams(RegisterBase, 65, "StopActiveProcessRegister", AccessRights.cAe, 1, 1, "Stops the Active Process", 0, 0);
        public readonly static RegisterParams NextActiveProcessRegister = new RegisterParams(RegisterBase, 66, "NextActiveProcessRegister", AccessRights.cAe, 1, 1, "Gets the next process that will run", 0, 0);
        /// <summary>
        /// 0000 is an integer literal equal to 0, like the 0 passed elsewhere in this position;
        /// only FindMetersRegister passes a non-zero value there.
        /// </summary>
        public readonly static RegisterParams ProductVersionRegister = new RegisterParams(RegisterBase, 140, "ProductVersionRegister", AccessRights.cCpCv, 1, 8, "2 First bytes are Major and Minor, other bytes are Build", 0000, 0);
        /// <summary>
        /// Every entry from here through DLLSynchSelect uses AccessRights.Reserved, and
        /// GroupIDRegister below does too.
        /// </summary>
        public readonly static RegisterParams ReceptionTimeout = new RegisterParams(RegisterBase, 146, "ReceptionTimeout", AccessRights.Reserved, 1, 2, "Does Something Important, but Documentation seems innacurate", 0000, 0);
        /// <summary>
        /// ZeroCrossOffset treats this as a signed big-endian 16-bit value. -115 is written as
        /// 0xFF, 0x8D and read back as (short)(0x8D + 0xFF00) = -115, while 115 is written as 0x00,
        /// 0x73.
        /// </summary>
        public readonly static RegisterParams ZCOffsetRegister = new RegisterParams(RegisterBase, 148, "ZCOffsetRegister", AccessRights.Reserved, 1, 2, "Zero-Crossing offset. Resolution is 1us. The offset is negative if the zero-crossing pulse occurs before the real powerline zero-crossing. Default value is set to 115  since the zero-cross pulse occurs 115us after the real zero-crossing", 0000, 0);
        public readonly static RegisterParams TMOBetweenTwoBytes = new RegisterParams(RegisterBase, 161, "TMOBetweenTwoBytesRegister", AccessRights.Reserved, 1, 2, "", 0000, 0);
        public readonly static RegisterParams TMORqToAnsRegister = new RegisterParams(RegisterBase, 162, "TMORqToAnsRegister", AccessRights.Reserved, 1, 2, "", 0000, 0);
        public readonly static RegisterParams TMOPacketTimeRegister = new RegisterParams(RegisterBase, 163, "TMOPacketTimeRegister", AccessRights.Reserved, 1, 2, "", 0000, 0);
        public readonly static RegisterParams ProcessingTimeout = new RegisterParams(RegisterBase, 164, "ProcessingTimeout", AccessRights.Reserved, 1, 2, "Maximum time for a serial processing before sending a NACK. Normally the host ic will send a host timeout. This timeout is used when a device crash after sending a serial command.", 0000, 0);
        /// <summary>
        /// ControlBaudRate, GetMeterIDENBaudRates, DLLControlRegister and DLLSynchSelect are the
        /// Register of ControlBaudRate, MeterIDEBaudRates, DLLModeSetting and DLLSynchSelection
        /// respectively, each keeping its one byte in Data[0].
        /// </summary>
        public readonly static RegisterParams ControlBaudRate = new RegisterParams(RegisterBase,199, "ControlBaudRate", AccessRights.Reserved, 1, 1, "", 0000, 0);
        public readonly static RegisterParams GetMeterIDENBaudRates = new RegisterParams(RegisterBase, 202, "GetMeterIDENBaudRates", AccessRights.Reserved, 1, 1, "", 0000, 0);
        /// <summary>
        /// DLLModeSetting.Settings names the bits 0x01, 0x02, 0x04 and 0x08 of this register.
        /// EValue casts the whole byte, so a combined value such as 0x03 comes back as an unnamed
        /// Settings value.
        /// </summary>
        public readonly static RegisterParams DLLControlRegister = new RegisterParams(RegisterBase, 176, "DLLControlRegister", AccessRights.Reserved, 1, 1, "", 0000, 0);
        public readonly static RegisterParams DLLSynchSelect = new RegisterParams(RegisterBase, 180, "DllSynchSelect", AccessRights.Reserved, 1, 1, "", 0000, 0);
        public readonly static RegisterParams NbDeviceInNetwork = new RegisterParams(RegisterBase, 118, "NbDeviceInNetwork", AccessRights.cCr, 1, 2, "Number of devices added in network.", 0, 0);
        public readonly static RegisterParams NbConfiguredDevice = new RegisterParams(RegisterBase, 119, "NbConfiguredDevice", AccessRights.cCr, 1, 2, "Number of Configured Devices in network", 0, 0);
        public readonly static RegisterParams NbCommError = new RegisterParams(RegisterBase, 120, "NbCommError", AccessRights.cCr, 1, 2, "Gets the number of devices with Error Status", 0, 0);
        /// <summary>
        /// Number 48 takes a pass count to start recovery, while ResumeDiscoveryRegister at 22
        /// takes one to resume it; both are single entries.
        /// </summary>
        public readonly static RegisterParams StartRecoveryRegister = new RegisterParams(RegisterBase, 48, "StartRecoveryRegister", AccessRights.cAe, 1, 1, "Write non-zero to start recovery process, value is number of recovery passes", 0, 0);
        public readonly static RegisterParams ProtectedPreambleRegister = new RegisterParams(RegisterBase,138, "ProtectedPreambleRegister", AccessRights.cmBr, 1, 2, "Start pattern used for packet detection and network discrimination", 0, 0);
        public readonly static RegisterParams NetworkKeyRegister = new RegisterParams(RegisterBase, 139, "NetworkKeyRegister", AccessRights.cmBr, 1, 2, "Random number used to encode packet for network discrimination", 0, 0);
        public readonly static RegisterParams FindMetersRegister = new RegisterParams(RegisterBase, 28, "FindMetersRegister", AccessRights.cAe, 1, 3, "Bytes are: Init params, NT Preamble, Meters to find", 6000, 0);
        public readonly static RegisterParams FindMetersParametersRegister = new RegisterParams(RegisterBase, 29, "FindMetersParametersRegister", AccessRights.cmBr, 1, 12, "Bytes are: Find Meter Control, Baud rates, Configuration Threshold, Max Value of Route Link and Penalty of Longer Route", 0, 0);
        public readonly static RegisterParams DeviceType = new RegisterParams(RegisterBase, 136, "DeviceType", AccessRights.cCpCv, 1, 4, "Device Type, Byte 0: 0x40 = Master, 0x41, = slave.", 0000, 0);
        //Hidden Register:
        public readonly static RegisterParams GroupIDRegister = new RegisterParams(RegisterBase, 147, "GroupIDRegister", AccessRights.Reserved, 1, 2, "Group Subscribtion ID", 0000, 0);
        /// <summary>
        /// Number 177 sits next to DLLControlRegister at 176 but takes AccessRights.cCV, as
        /// MACAddressRegisterWrite and AddSlaveToSlaveListRegister do, rather than Reserved.
        /// </summary>
        public readonly static RegisterParams DLLTransmitRegister = new RegisterParams(RegisterBase, 177, "DLLTransmitRegister", AccessRights.cCV, 1, 1, "Dll Transmit", 0000, 0);
        #endregion
    }
}
