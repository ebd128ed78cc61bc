/*
 * Builds outgoing request frames for the DPat device. Each primitive becomes a byte list that
 * starts with an address, continues with a function code and its fields, and ends with a CRC16
 * sent low byte first. Primitives that carry a ModbusC value in AditionalParams take a command
 * path addressed by the device's Index. All other primitives become register reads or writes
 * addressed by the primitive's Address. The function code depends on whether data is present,
 * whether the register is flagged SingleRegister and whether more than one element is involved.
 * Every request type shares one maximum length.
 */
using NetworkLib;
using System.Collections.Generic;

namespace DPatTool
{
    public class DPatProtocolBuilder : ProtocolBuilder
    {
        /// <summary>
        /// Yields null when Device is not a DPat, and then the command path throws when it reads
        /// Index.
        /// </summary>
        public DPat currentDevice
        {
            get { return this.Device as DPat; }
        }
        protected override byte[] GeneratePrimitive(BasePrimitiveSent prim)
        {
            List<byte> messageToSend = new List<byte>();
            if (prim.AditionalParams != null)
            {
                //is modbus call.
                messageToSend.Add(currentDevice.Index);
                // Unboxing throws InvalidCastException if AditionalParams holds anything other
                // than a ModbusC value.
                ModbusC command = (ModbusC)prim.AditionalParams;
                prim.Comment = command.ToString();
                switch (command)
                {
                    case ModbusC.SetModbusRoutingTable:

                        // The frame is Index, command, 1 and RoutingTable, then one Router byte
                        // per DeviceList entry in list order; an empty list sends only those four
                        // bytes.
                        messageToSend.Add((byte)command);
                        messageToSend.Add(1);
                        messageToSend.Add(RoutingTable);

                        for (int i = 0; i < currentDevice.DeviceList.Count; i++)
                        {
                            messageToSend.Add(currentDevice.DeviceList[i].Router);
                        }

                        break;
                    case ModbusC.ModbusRoutingTable:
                        messageToSend.Add((byte)command);
                        messageToSend.Add(1);
                        messageToSend.Add(RoutingTable);
                        break;
                    default:
                        messageToSend.Add((byte)command);
                        break;
                }
                // Caller data goes after the command bytes, so for SetModbusRoutingTable it
                // follows the router bytes.
                if (prim.Data != null && prim.Data.Length > 0)
                {
                    messageToSend.AddRange(prim.Data);
                }
            }
            else
            {
                messageToSend.Add((byte)prim.Address);
                bool Hasdata = prim.Data != null && prim.Data.Length > 0;
                // A SingleRegister flag selects the bit-oriented Modbus codes below instead of the
                // word-register ones.
                bool IsSingleRegister = prim.Register.RegisterSpecialParams.HasFlag(RegisterDetail.SingleRegister);
                bool IsArray = prim.ElementCount > 1;

                if (Hasdata)
                {
                    if (IsSingleRegister)
                    {
                        if (IsArray)
                        {
                            // For single-bit registers, arrays use Modbus code 15 (write multiple
                            // coils) and single elements use code 5 (write single coil).
                            messageToSend.Add(15);
                        }
                        else
                        {
                            messageToSend.Add(5);
                        }

                    }
                    else
                    {
                        if (IsArray)
                        {
                            messageToSend.Add(16);
                        }
                        else
                        {
                            messageToSend.Add((byte)ModbusC.PresetSingleRegister);
                        }

                    }
                    // The start address goes high byte first, so FirstElement 0x0102 yields 0x01
                    // then 0x02. The element count follows only for array writes, and then Data is
                    // copied as given.
                    messageToSend.Add((byte)(prim.FirstElement >> 8));
                    messageToSend.Add((byte)prim.FirstElement);
                    if (IsArray)
                    {
                        messageToSend.Add((byte)(prim.ElementCount >> 8));
                        messageToSend.Add((byte)prim.ElementCount);
                    }
                    messageToSend.AddRange(prim.Data);
                }
                else
                {
                    if (IsSingleRegister)
                    {
                        // A read sends Modbus code 1 (read coils) for single-bit registers and
                        // ReadFunction otherwise, then the start and the count, each big-endian.
                        messageToSend.Add(1);
                    }
                    else
                    {
                        messageToSend.Add(ReadFunction);
                    }
                    messageToSend.Add((byte)(prim.FirstElement >> 8));
                    messageToSend.Add((byte)prim.FirstElement);
                    messageToSend.Add((byte)(prim.ElementCount >> 8));
                    messageToSend.Add((byte)prim.ElementCount);
                }
            }

            // The CRC covers every byte built so far and is appended low byte first, so 0xABCD is
            // sent as 0xCD then 0xAB.
            ushort CRCret = CRC16.ComputeCrc(messageToSend.ToArray());
            messageToSend.Add((byte)(CRCret & 0x00FF));
            messageToSend.Add((byte)((CRCret & 0xFF00) >> 8));
            return messageToSend.ToArray();
        }

        protected override void OnComSet()
        {

        }

        public const int RoutingTable = DpatControl.RoutingTable;
        public const int MaxRouting = DpatControl.MaxRouting;
        public const int MaxMessageLength = DpatControl.MaxMessageLength;
        /// <summary>
        /// This field is static and writable, so a change affects every builder's later reads of
        /// non-single-bit registers.
        /// </summary>
        public static byte ReadFunction = 4;

        /// <summary>
        /// T is ignored, so every request type gets MaxMessageLength.
        /// </summary>
        public override uint GetMaxRequestLength(RequestType T)
        {
            return MaxMessageLength;
        }
    }
}
