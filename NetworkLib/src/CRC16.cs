using System;

namespace NetworkLib
{
    /// <summary>
    /// Modbus RTU CRC-16: initial value 0xFFFF, reflected polynomial 0xA001, no final XOR. The
    /// result is sent low byte first.
    /// </summary>
    public static class CRC16
    {
        public static ushort ComputeCrc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
