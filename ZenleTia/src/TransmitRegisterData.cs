/*
 * Splits a hex string or a byte array into one single-byte TransmitElement per byte, each bound to
 * the DLL transmit register, so the bytes can be handled as a list of registers.
 */
using System;
using System.Collections.Generic;
using NetworkLib;

namespace ZenleTia
{
    public class TransmitElement : ByteRegister
    {
        public TransmitElement()
            : base(SYRITIARegisterInfo.DLLTransmitRegister)
        { }

        public override string Description
        {
            get
            {
                return "DLL Transmit Register";
            }
        }
    }

    public class TransmitRegisterData
    {
        byte[] Data = new byte[0];

        public TransmitRegisterData(string data)
        {
            bool hasError = false;
            // A conversion error is ignored, and Data takes whatever the converter returns.
            Data = Converter.StringToByteArray(data, out hasError, System.Globalization.NumberStyles.HexNumber);
        }

        public TransmitRegisterData(byte[] data)
        {
            Data = data;
        }

        public List<RegisterData> ToList()
        {
            List<RegisterData> res = new List<RegisterData>();

            // Each element's index is its byte position. For example, bytes {0xAA, 0xBB} give
            // index 0 with value 0xAA and index 1 with value 0xBB.
            for (ushort i = 0; i < Data.Length; i++)
            {
                TransmitElement Reg = new TransmitElement();
                Reg.index = i;
                Reg.Value = Data[i];
                res.Add(Reg);
            }

            return res;
        }
    }

}
