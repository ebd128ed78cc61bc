/*
 * Base for fixed-size command payloads: the constructor sizes Data from the derived DataLength,
 * and frombyte copies only as many bytes as both arrays hold.
 */
using System;

namespace NetworkLib
{
    public abstract class GenericCommandData
    {
        public abstract UInt32 DataLength { get; }
        protected byte[] Data;

        public GenericCommandData()
        {
            Data = new byte[DataLength];
        }

        public virtual void frombyte(byte[] data)
        {
            for (int k = 0; k < Data.Length && k<data.Length; k++)
            {
                Data[k] = data[k];
            }
        }
    }
}
