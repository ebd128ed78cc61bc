/*
 * Turns a primitive into the byte frame sent to a device: start byte 0x20, a length byte, the
 * payload and a checksum. GeneratePrimitive puts the target address and message ID first and then
 * hands the command-specific part to BuildCommandData. A SYRITIAPrimitiveSent brings its own
 * command. For any other primitive, read or write and local or remote are chosen from its data and
 * from the device. GeneratePrimitive also rewrites the primitive's MessageID in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkLib;
using System.Globalization;

namespace ZenleTia
{
    public class SYRITIAProtocolBuilder : ProtocolBuilder
    {
        /// <summary>
        /// Null when the attached device is not a SYRITIASlave, since it uses an as cast.
        /// </summary>
        public SYRITIASlave currentDevice { get { return Device as SYRITIASlave; } }
        protected override byte[] GeneratePrimitive(BasePrimitiveSent prim)
        {
            List<byte> primData = new List<byte>();
            List<byte> primToSend = new List<byte>();
            primToSend.Add(0x20);
            primData = new List<byte>();
            primData.Add((byte)prim.Address);
            // Wrapped to 0..255 and stored back, so the ID kept on the primitive equals the byte
            // sent; for example, 300 becomes 44 (0x2C).
            prim.MessageID = prim.MessageID % 256;
            primData.Add((byte)prim.MessageID);
            if (prim is SYRITIAPrimitiveSent)
            {
                SYRITIAPrimitiveSent syritiaPrim = prim as SYRITIAPrimitiveSent;
                primData.AddRange(BuildCommandData(syritiaPrim.Command, prim));
            }
            else
            {
                // For untyped primitives, data present means write and null or empty data means
                // read, while Device.isLocal picks the local or remote form.
                if (prim.Data != null && prim.Data.Length > 0)
                {
                    if (!Device.isLocal)
                    {
                        primData.AddRange(BuildCommandData(SYRITIACommands.WriteRemoteRegister, prim));
                    }
                    else
                    {
                        primData.AddRange(BuildCommandData(SYRITIACommands.WriteRegister, prim));
                    }
                }
                else
                {
                    if (!Device.isLocal)
                    {
                        primData.AddRange(BuildCommandData(SYRITIACommands.ReadRemoteRegister, prim));
                    }
                    else
                    {
                        primData.AddRange(BuildCommandData(SYRITIACommands.ReadRegister, prim));
                    }
                }
            }
            // This count covers only the address, message ID and command data, not the start byte,
            // the length byte or the checksum; cast to byte, it wraps past 255.
            primToSend.Add((byte)primData.Count);
            primToSend.AddRange(primData);
            // Sums every byte so far, including 0x20 and the length, modulo 256, then appends the
            // two's complement so the whole frame sums to zero. For example, a sum of 0x3A gives a
            // checksum of 0xC6, and 0x3A + 0xC6 = 0x100. A sum of zero gives a checksum of 0.
            byte AddedValues = 0;
            for (int i = 0; i < primToSend.Count; i++)
            {
                AddedValues += primToSend[i];
            }
            if (AddedValues > 0)
            {
                AddedValues = (byte)(0xFF - AddedValues + 1);
            }
            primToSend.Add(AddedValues);
            return primToSend.ToArray();
        }
        /// <summary>
        /// Starts with the command byte, then appends that command's fields, with 16-bit fields
        /// most significant byte first. A command with no case here produces only the one command
        /// byte.
        /// </summary>
        List<byte> BuildCommandData(SYRITIACommands Command, BasePrimitiveSent prim)
        {
            // syritiaPrim is null unless a typed primitive was passed, and only the multicast
            // cases read it.
            SYRITIAPrimitiveSent syritiaPrim = prim as SYRITIAPrimitiveSent;
            bool hasError;
            List<byte> dataBlock = new List<byte>();
            dataBlock.Add((byte)Command);
            switch (Command)
            {
                case SYRITIACommands.ReadRegister:
                    // Register number truncated to a byte, then the first element, then the byte
                    // count ElementCount × ElementLength; for example, 3 elements of 2 bytes give
                    // 0x00, 0x06.
                    dataBlock.Add((byte)prim.Register.Number);
                    dataBlock.Add((byte)(prim.FirstElement >> 8));
                    dataBlock.Add((byte)(prim.FirstElement & 0xFF));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) >> 8));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) & 0xFF));
                    break;
                case SYRITIACommands.WriteRegister:
                    dataBlock.Add((byte)prim.Register.Number);
                    dataBlock.Add((byte)(prim.FirstElement >> 8));
                    dataBlock.Add((byte)(prim.FirstElement & 0xFF));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) >> 8));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) & 0xFF));
                    // The data follows the header unchanged; the count field above comes from
                    // ElementCount and ElementLength, not from Data.Length.
                    for (int i = 0; i < prim.Data.Length; i++)
                    {
                        dataBlock.Add(prim.Data[i]);
                    }
                    break;
                case SYRITIACommands.ReadRemoteRegister:
                    // Remote forms insert the already wrapped message ID and the address of
                    // Targets[0] alone, converted by Converter.StringToByteArray with
                    // NumberStyles.HexNumber, before the usual register header.
                    dataBlock.Add((byte)prim.MessageID);
                    //Build Address
                    dataBlock.AddRange(Converter.StringToByteArray(prim.Targets[0].UniqueIdentifier, out hasError, NumberStyles.HexNumber, -1));
                    //JUST HAVE SUPPORT FOR 1 address.
                    dataBlock.Add((byte)prim.Register.Number);
                    dataBlock.Add((byte)(prim.FirstElement >> 8));
                    dataBlock.Add((byte)(prim.FirstElement & 0xFF));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) >> 8));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) & 0xFF));

                    break;
                case SYRITIACommands.WriteRemoteRegister:

                    dataBlock.Add((byte)prim.MessageID);
                    //Build Address
                    dataBlock.AddRange(Converter.StringToByteArray(prim.Targets[0].UniqueIdentifier, out hasError, NumberStyles.HexNumber, -1));
                    //JUST HAVE SUPPORT FOR 1 address.
                    dataBlock.Add((byte)prim.Register.Number);
                    dataBlock.Add((byte)(prim.FirstElement >> 8));
                    dataBlock.Add((byte)(prim.FirstElement & 0xFF));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) >> 8));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) & 0xFF));
                    for (int i = 0; i < prim.Data.Length; i++)
                    {
                        dataBlock.Add(prim.Data[i]);
                    }

                    break;
                // Unlike Multicast_Passthrough, these cases put no length byte before the data.
                case SYRITIACommands.Passthrough:
                case SYRITIACommands.Broadcast_Passthrough:
                case SYRITIACommands.Broadcast_WriteRemote:
                    // These carry their data as it is.
                    for (int i = 0; i < prim.Data.Length; i++)
                    {
                        dataBlock.Add(prim.Data[i]);
                    }
                    break;
                case SYRITIACommands.Multicast_Passthrough:
                    // The multicast header is Caster and TargetGroups as big-endian 16-bit values,
                    // with one BaudRate byte between them.
                    dataBlock.Add((byte)(syritiaPrim.Caster >> 8));
                    dataBlock.Add((byte)(syritiaPrim.Caster & 0xFF));
                    dataBlock.Add(syritiaPrim.BaudRate);
                    dataBlock.Add((byte)(syritiaPrim.TargetGroups >> 8));
                    dataBlock.Add((byte)(syritiaPrim.TargetGroups & 0xFF));
                    // The data length is a single byte, so data longer than 255 bytes wraps this
                    // field.
                    dataBlock.Add((byte)(prim.Data.Length));
                    for (int i = 0; i < prim.Data.Length; i++)
                    {
                        dataBlock.Add(prim.Data[i]);
                    }
                    break;
                case SYRITIACommands.Multicast_Write:
                    dataBlock.Add((byte)(syritiaPrim.Caster >> 8));
                    dataBlock.Add((byte)(syritiaPrim.Caster & 0xFF));
                    dataBlock.Add(syritiaPrim.BaudRate);
                    dataBlock.Add((byte)(syritiaPrim.TargetGroups >> 8));
                    dataBlock.Add((byte)(syritiaPrim.TargetGroups & 0xFF));
                    // After the multicast header, Multicast_Write repeats the WriteRegister
                    // layout: register number, first element, byte count and data.
                    dataBlock.Add((byte)prim.Register.Number);
                    dataBlock.Add((byte)(prim.FirstElement >> 8));
                    dataBlock.Add((byte)(prim.FirstElement & 0xFF));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) >> 8));
                    dataBlock.Add((byte)((prim.ElementCount * prim.Register.ElementLength) & 0xFF));
                    for (int i = 0; i < prim.Data.Length; i++)
                    {
                        dataBlock.Add(prim.Data[i]);
                    }
                    break;
            }
            return dataBlock;

        }

        protected override void OnComSet()
        {

        }



        /// <summary>
        /// Returns 120 for every request type.
        /// </summary>
        public override uint GetMaxRequestLength(ProtocolBuilder.RequestType T)
        {
            return 120;
        }
    }
}
