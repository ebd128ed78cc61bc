/*
 * Base for a decoded incoming frame. PrimData holds the frame bytes, filled by derived setters
 * through AddDataAtIndex or replaced as a whole by SetPrimBytes, and RawPrimitive exposes it
 * read-only. Protocol details such as checksum, payload and acknowledgement kind are left to
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace NetworkLib
{
    public abstract class GenericPrimitiveReceived
    {
        
        public GenericParser DiscoveringParser
        {
            get;
            set;
        }
        #region Instance Data

        public GenericPrimitiveReceived SubPrim = null;

        public ReadOnlyCollection<byte> RawPrimitive
        {
            get
            {
                return PrimData.AsReadOnly();
            }
        }
        public string RawPrimitiveString { get { return Converter.ByteArrayToString(RawPrimitive.ToArray(), "X2", 0, uint.MaxValue); } }

        

        public abstract uint MessageID { get; set; }
        public abstract uint SerialAddress { get; set;}
        public abstract uint Command { get; set; }

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later changes to that list are
        /// visible through RawPrimitive.
        /// </summary>
        public void SetPrimBytes(List<byte> Data)
        {
            this.PrimData = Data;
        }

        #endregion      

        protected List<byte> PrimData = new List<byte>();


        /// <summary>
        /// Pads PrimData with 0xCC up to the index, then writes the low byte of value there. For an
        /// empty list, index 1 adds two fillers and overwrites the second, and higher bits of value
        /// are dropped.
        /// </summary>
        protected void AddDataAtIndex(uint value,int index)
        {
            while(index >= PrimData.Count)
            {
                PrimData.Add(0xCC); //Space Filler
            }
            PrimData[index] = (byte)value;
        }
        #region CommandData
        private GenericCommandData _CommandData;
        public GenericCommandData CommandData
        {
            get
            {
                return _CommandData;
            }
            // RawData must already be set, because the assigned object is filled from it at once.
            set
            {
                _CommandData = value; //We need to store the object, because we return incomming data to it
                _CommandData.frombyte(this.RawData.ToArray());

            }
        }
        #endregion
        public abstract void AddDataBytes(byte[] B);
        public abstract ReadOnlyCollection<byte> RawData { get; protected set; }

        public abstract uint CheckSum { get; set; }
        public abstract bool ValidateCheckSum();
        public abstract bool isPrimitiveValid { get; protected set; }

        public abstract bool isResponse { get; }
        public abstract bool isAck { get; }
        public abstract bool isWack { get; }
        public abstract bool isEvent { get; }
        public abstract bool isULAck { get; }
        
        public abstract string BuildComment();

        public abstract bool isResponseFor(BasePrimitiveSent Prim);

        #region Nack Manipulation
        public abstract string GetNack(int NackValue);
        public abstract bool SetNack(int NackValue, string NackInfo);
        #endregion
      
    }
}
