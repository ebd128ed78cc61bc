/*
 * Reads a master event frame: a flags byte of events and, if present, a following byte where 1
 * means the PLRX buffer is full.
 */
using System;

namespace ZenleTia
{
    public class DLLMaster: DLLData
    {
        [Flags]
        public enum RALDARENEvent : byte
        {
            NoEvent = 0x00,
            Reset = 0x01,
            NewPLMessageInQueue = 0x02,
            NTInfoBackupDone = 0x04,
            PrivateRequestCompleted = 0x08,
            ActiveProcessIdle = 0x10,
            RequestCompleted = 0x20,
            NTInfoCorrupted = 0x40,
            DLLRxIndication = 0x80,
            AllEvents = 0xff
        }
        public RALDARENEvent Event { get; private set; }
        public bool PLRXBufferFull { get; private set; }
        


        
        

        public override int Parse(byte[] Data,int Pos)
        {
            if (Pos >= Data.Length)
                return Pos;
            // Only the event byte is consumed; the buffer-full byte is read without advancing, so
            // the returned position ends after the event.
            Event=(RALDARENEvent)Data[Pos];Pos++;
            if (Data.Length > Pos)
                PLRXBufferFull = (Data[Pos] == 1);
            return Pos;
        }
        public override string ToString()
        {
            return "Master Event: " + Event.ToString() + (PLRXBufferFull ? " PLRX Buffer Full" : "");
        }
    }
}
