namespace ZenleTia
{
    /// <summary>
    /// Command byte of a SYRITIA host request. A reply sets bit 7 and a nack bit 6, so every code stays
    /// below 0x40; 0x20 is left out because 0xA0 is the event code. ReadPLRXBuffer is answered with 0x82.
    /// </summary>
    public enum SYRITIACommands : byte
    {
        ReadRegister = 0x00,
        WriteRegister = 0x01,
        ReadPLRXBuffer = 0x02,
        Passthrough = 0x03,
        ReadRemoteRegister = 0x04,
        WriteRemoteRegister = 0x05,
        Broadcast_Passthrough = 0x06,
        Broadcast_WriteRemote = 0x07,
        Multicast_Passthrough = 0x08,
        Multicast_Write = 0x09
    }
}
