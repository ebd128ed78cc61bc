/*
 * Modbus form of a received frame. Address and function code sit at PrimData indexes 0 and 1,
 * AddDataBytes appends the payload and the CRC follows it, and the parser later replaces PrimData
 * with the whole received frame. The acknowledgement kind is held in isack, iswack and _isULack,
 * set by ModBusParser and revised by isResponseFor. BuildComment turns these into cached text that
 * uses the static NackInfo table for exception names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;

namespace NetworkLib
{
    public class ModBusPrimitiveReceived : GenericPrimitiveReceived
    {

        #region NackIdentifier
        /*
         * Nack value identification
         */
        public static NackIdentifier NackInfo = new NackIdentifier();
        #endregion
        #region Primitive Data
        public override uint SerialAddress
        {
            get
            {
                // Reads the frame directly, so an empty PrimData makes this getter throw.
                return PrimData[0];
            }
            set
            {
                AddDataAtIndex(value, 0);
            }
        }

        public override uint MessageID
        {
            get;
            set;
        }
        public override uint Command
        {
            get
            {
                return PrimData[1];
            }
            set
            {
                AddDataAtIndex(value, 1);
            }
        }
        public override void AddDataBytes(byte[] B)
        {
            PrimData.AddRange(B);
            this.RawData = new  ReadOnlyCollection<byte>(B);
        }
        public override ReadOnlyCollection<byte> RawData
        {
            get;
            protected set;
        }
        /// <summary>
        /// Read as the low and high bytes at the end of PrimData, where the setter writes them and
        /// where the whole frame carries them.
        /// </summary>
        public override uint CheckSum
        {
            get
            {
                return (uint)(PrimData[PrimData.Count - 1] << 8) + PrimData[PrimData.Count - 2]; 
            }
            set
            {
                // AddDataBytes must have set RawData first. With n payload bytes the high byte
                // goes to index n+3 and the low byte to n+2, directly after address, function code
                // and payload.
                AddDataAtIndex(value >> 8, RawData.Count + 3);
                AddDataAtIndex(value, RawData.Count + 2);
            }
        }
        #endregion
        #region Primitive Validation
        public override bool ValidateCheckSum()
        {
            return true; //For now, the ModBus parser only creates primitive with valid checksby default.
        }
     
        public override bool isPrimitiveValid
        {
            get
            {
                return true;
            }
            protected set
            {

            }
        }

        public override bool isResponse
        {
            get
            {
                return true;
            }
        }

        public override bool isAck
        {
            get
            {
                return isack;
            }
        }

        public override bool isEvent
        {
            get
            {
                return false;
            }
        }

        public override bool isULAck
        {
            get
            {
               
                return _isULack;
            }
        }


        string Comment;
        //
        //ModBus Comment
        //
        private void RebuildComment()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Modbus: ");
            // A WAck reply carries isack false, so iswack is checked here as well to keep it out
            // of the exception branch.
            if (isAck || this.iswack)
            {
                if(isWack)
                {
                    sb.Append("WAck,");
                }
                else
                {
                    sb.Append("Ack,");
                }
                if ((RawData != null) && (RawData.Count > 0))
                {
                    sb.Append(" Data: {");
                    for (int k = 0; k < RawData.Count; k++)
                    {
                        sb.Append(RawData[k].ToString("X2"));
                        sb.Append(' ');
                    }
                    sb.Append("}");
                }
            }
            else
            {
                sb.Append("Exception: ");
                if ((RawData != null) && (RawData.Count >= 1))
                {
                    sb.Append(RawData[0].ToString("X2"));
                    sb.Append(' ');
                    // The code is a byte, so it always falls inside the 256-entry table. For
                    // example, payload 02 gives "Modbus: Exception: 02 Illegal Data Address" once
                    // the initializer has run.
                    sb.Append(NackInfo.GetNack(RawData[0]));
                }
            }
            Comment = sb.ToString();
        }
        /// <summary>
        /// The text is built once and then reused, and only RebuildComment, which isResponseFor
        /// calls again, refreshes it after the flags change.
        /// </summary>
        public override string BuildComment()
        {
            if (Comment == null)
                RebuildComment();
            return Comment; 
        }

        /// <summary>
        /// Matches on the function code at index 1 of the sent frame. A reply code 128 higher, such
        /// as 0x83 for a sent 0x03, is an exception reply to that request. Exception code 5 marks
        /// it WAck, any other code clears isack, and the comment is rebuilt.
        /// </summary>
        public override bool isResponseFor(BasePrimitiveSent Prim)
        {
            if (Prim.FullPrimitive[1] == this.Command)
                return true;
            if (Prim.FullPrimitive[1] + 128 == this.Command)
            {
                if (RawPrimitive[2] == 5)
                {
                    this.iswack = true;
                }
                else
                {
                    this.isack = false;
                }
                this.RebuildComment();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set by ModBusParser when the byte count of a function 1 to 4 reply differs from the
        /// payload length.
        /// </summary>
        public bool _isULack;
        public bool iswack = false;
        public bool isack = true;

        public override bool isWack
        {
            get { return iswack; }
        }

        #endregion
        #region Nack Manipulation
        public override string GetNack(int NackValue)
        {
            return NackInfo.GetNack(NackValue);
        }
        public override bool SetNack(int NackValue, string nackInfo)
        {
            return NackInfo.SetNack(NackValue,nackInfo);
        }
        #endregion
       
    }

}
