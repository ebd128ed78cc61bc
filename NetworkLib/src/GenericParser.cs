/*
 * Contract for parsers that take one byte at a time, report their progress through State and
 * return a received primitive when a frame completes.
 */
using System;

namespace NetworkLib
{
    public abstract class GenericParser
    {

        [Flags]
        public enum ParserState : int
        {
            Idle = 0,
            Parsing = 1,
            Done = 2,
            Error = 4,
            WaitingStartByte = Idle,
            DataReceived = Parsing,
            DataReady = Done
        }
        public abstract ParserState State { get; protected set; }

        public abstract GenericPrimitiveReceived Parse(byte b);

        /// <summary>
        /// These defaults keep ModBusParser from completing a frame until a caller sets both,
        /// because it waits for their difference in bytes.
        /// </summary>
        public int FirstByteParsed = UInt16.MaxValue;
        public int TotalByteReceivedLength = Int32.MaxValue;

        public abstract bool UsesProtocolWithStartByte { get; }
        public abstract void ResetParser();

        public abstract GenericParser MakeInstance();

    }
}
