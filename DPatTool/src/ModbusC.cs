namespace DPatTool
{
    /// <summary>
    /// Function byte of a DPat frame. PresetSingleRegister is the standard Modbus code; the DPat's own
    /// commands sit in the Modbus user-function ranges 0x41-0x48 and 0x64-0x6E, below 0x80 (an exception
    /// reply) and outside 1..4 (ModBusParser reads a byte count after those).
    /// </summary>
    public enum ModbusC : byte
    {
        PresetSingleRegister = 6,
        ModBusEcho = 8,
        GetFirmwareVersion = 0x41,
        GetSignalQuality = 0x42,
        RCTMaxBaudRate = 0x43,
        ModbusBootUpAddress = 0x44,
        ModbusRoutingTable = 0x45,
        SetModbusRoutingTable = 0x46,
        MonitorMode = 0x47,
        FreezeDynamicRouting = 0x48,
        CommitToNvm = 0x64,
        ResetToDefault = 0x65,
        SendDataToSYRITIA8155 = 0x66,
        ResetNXP = 0x67,
        RCTMode = 0x68,
        PhysicalAddress = 0x69,
        ModBusAddress = 0x6A
    }
}
