/*
 * Decodes Modbus frames one byte at a time. Parse buffers bytes until their count equals
 * TotalByteReceivedLength minus FirstByteParsed. It then checks the trailing CRC and builds a
 * ModBusPrimitiveReceived from address, function code and payload. The parser keeps state between
 * calls, so ResetParser must be called before each new frame to clear the buffer and return to
 * Begining.
 */
using System;
using System.Collections.Generic;

namespace NetworkLib
{
    public class ModBusParser : GenericParser
    {

        public enum ModBusParserStates
        {
            Begining,
            Validating
        }
        List<byte> ModBusData = new List<byte>();


        ModBusParserStates Status;
        public override ParserState State
        {
            get;
            protected set;
        }

        public override bool UsesProtocolWithStartByte
        {
            get 
            { 
                return false;
            }
            
        }
        public override GenericPrimitiveReceived Parse(byte b)
        {
            // Only Begining has a case, so once the length is reached the parser ignores further
            // bytes and returns null until ResetParser. This includes a CRC mismatch, which leaves
            // State at Parsing.
            switch (Status)
            {
                
                
                case ModBusParserStates.Begining:
                    State = ParserState.Parsing;
                    ModBusData.Add(b);
                    if((ModBusData.Count >= 3) && (ModBusData.Count == TotalByteReceivedLength - FirstByteParsed))
                    {
                        Status = ModBusParserStates.Validating;
                        // The CRC is read low byte first from the last two bytes and compared with
                        // one computed over all the bytes before them.
                        UInt16 AdvertisedCrc = ModBusData[ModBusData.Count-2];
                               AdvertisedCrc += (UInt16)(ModBusData[ModBusData.Count-1]<<8);
                        byte[] CrcBytes = new byte[ModBusData.Count - 2];
                        for(int k=0; k<ModBusData.Count-2;k++)
                        {
                            CrcBytes[k] = ModBusData[k];
                        }
                        UInt16 CalcCRC = CRC16.ComputeCrc(CrcBytes);
                        if(CalcCRC == AdvertisedCrc)
                        {
                            int Index = 2;
                            ModBusPrimitiveReceived p = new ModBusPrimitiveReceived();
                            p.SerialAddress = ModBusData[0];
                            p.Command = ModBusData[1];
                            // For function codes 1 to 4 the payload starts after the byte-count
                            // byte. Example: 01 03 04 00 0A 00 0B plus two CRC bytes is 9 bytes,
                            // Index 3, payload 00 0A 00 0B.
                            if ((p.Command >= 1) && (p.Command <= 4)) Index++; //Skip bytes data
                            // Bit 7 of the function code marks an exception reply: 01 83 02 plus
                            // CRC gives isack false and a one-byte payload 02, the exception code.
                            p.isack = ((ModBusData[1] & 128) == 0);
                            if((!p.isack) && ModBusData[2] == 5)
                            {
                                /*
                                 * The Again Wack! response has the exception code as 05... 
                                 * Disguising it as a NACK, valid byte ahead
                                 * This is variable, as soon as mode if found, adapt...
                                 * 
                                */
                                p.iswack = true;
                            }
                            //Por quê diabos descobri isso se o meu pacote tem tamanho negativo?!
                            if(ModBusData.Count - 2 - Index < 0)
                            {
                                // Reached by, for example, a 4-byte frame with function code 3 (4
                                // - 2 - 3 = -1). It returns an empty-payload ack without calling
                                // SetPrimBytes and without setting State to Done.
                                p.AddDataBytes(new byte[0]);
                                p.CheckSum = CalcCRC;
                                p.isack = true;
                                return p;
                            }
                            byte[] Data = new byte[ModBusData.Count - 2 - Index];
                            for(int k=Index; k<ModBusData.Count-2; k++)
                            {
                                Data[k-Index] = ModBusData[k];
                            }
                            p.AddDataBytes(Data);
                            p.CheckSum = CalcCRC;
                            p.SetPrimBytes(ModBusData); //We have a checksum, we should use it now!
                            // A byte count that differs from the payload length, such as 04
                            // announced with 6 payload bytes present, is flagged through isULAck.
                            if ((p.Command >= 1) && (p.Command <= 4) && (p.RawData.Count != ModBusData[2])) //This is an R_HO response, and we have a datalength byte
                            {
                                p._isULack = true;
                            }
                            State = ParserState.Done;
                            return p;

                        }
                            
                    }
                    break;

            }
            return null;
        }

        
        public override void ResetParser()
        {
            State = ParserState.Idle;
            Status = ModBusParserStates.Begining;
            ModBusData.Clear();
        }

        public override GenericParser MakeInstance()
        {
            return new ModBusParser();
        }

        
    }
}
