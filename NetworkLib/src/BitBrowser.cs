using System;

namespace NetworkLib
{
    /// <summary>
    /// Cursor over a packed bit stream, least significant bit of each byte first (as in Modbus
    /// coil replies). Each GetBits call starts where the previous one ended.
    /// </summary>
    public class BitBrowser
    {
        private byte[] Data;
        private long Position = 0;

        public BitBrowser(byte[] data)
        {
            Data = data;
        }

        /// <summary>
        /// Skips offset bits, then returns count bits packed into (count + 7) / 8 bytes. Throws
        /// when the data runs out.
        /// </summary>
        public byte[] GetBits(long offset, long count)
        {
            Position += offset;
            if (Position + count > (long)Data.Length * 8)
                throw new IndexOutOfRangeException("Not enough bits left in the data");
            byte[] result = new byte[(count + 7) / 8];
            for (long i = 0; i < count; i++, Position++)
            {
                if ((Data[Position / 8] & (1 << (int)(Position % 8))) != 0)
                    result[i / 8] |= (byte)(1 << (int)(i % 8));
            }
            return result;
        }
    }
}
