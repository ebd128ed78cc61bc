/*
 * Reads a 4-byte payload as two big-endian words: 00 0A 00 03 gives FirstElement 10 and
 * ElementCount 3.
 */
using System;

namespace NetworkLib.Primitives
{
    public class RegisterElementAccessCommandData : GenericCommandData
    {
        public override uint DataLength { get { return 4; } }

        public UInt16 FirstElement { get { return (UInt16)(Data[1] + (Data[0] << 8)); } }

        public UInt16 ElementCount { get { return (UInt16)(Data[3] + (Data[2] << 8)); } }
    }
}
