/*
 * Fills the NACK table reached through RALDARENPrimitiveReceived.NackInfo, pairing each reject
 * code with a readable text. A single static call, InitializeNetworkLib, makes every SetNack call
 * in turn and keeps no state of its own. The codes are grouped by their high nibble: command and
 * parameter errors, register access, powerline buffer queues, network configuration, task errors,
 * maintenance, powerline routing, and serial-interface errors. Codes that are skipped, such as
 * 0x04 or 0x13, get no entry from this method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkLib;

namespace ZenleTia
{
    public static class SYRITIAInitializer
    {
        public static void InitializeNetworkLib()
        {
            // 0x01 to 0x03 reject the command frame itself, and 0x10 to 0x14 below reject the
            // register access it asked for.
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x01, "Invalid command # from Host");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x02, "Invalid number of parameters for command");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x03, "Invalid Parameters Size");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x10, "Invalid Register Access");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x11, "Memory Locked");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x12, "Invalid register access: password/hidden protected");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x14, "Invalid register access: too many bytes read or written");
            // 0x20 to 0x24 report on the powerline transmit and receive buffer queues and on data
            // that does not match the protocol.
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x20, "PLTXBuffer queue is full");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x21, "PLRXBuffer queue is empty");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x22, "PLRXBuffer queue is Full");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x24, "Data To Send On Power Line Does Not Match Protocol");
            // 0x30 to 0x34 say the device or its network is not set up, plus one reject for a bad
            // request length.
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x30, "Device Not Configured");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x31, "Device Not In Network");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x32, "Network Not Configured");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x34, "Invalid Request Length");
            // Task generic return
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x46, "Generic Error During Task Execution 1");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x47, "Generic Error During Task Execution 2");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x48, "Generic Error During Task Execution 3");
            //  added for network maintenance algorithm
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x60, "Zero Cross Not Found");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x61, "NVM Memory Failure");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x66, "Unable to Find Mac In List");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x67, "Request Pending");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x68, "Task Pending");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x69, "Phase Not in Sync");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x70, "MMC Access Error");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x7F, "Register Specific Reject");
            // new powerline errors that are related to the network maintenance algorithm or TMAC
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x81, "Unable To PL Tx");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x82, "Cannot Reach First Router");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0x83, "Nack From Router");
            //PLCM_ serial interface errors
            RALDARENPrimitiveReceived.NackInfo.SetNack(0xC0, "Command Reject");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0xC1, "Cannot Reach PLC Destination");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0xC2, "Serial Issues On PLC Slave");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0xCE, "Wait Delayed Answer");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0xCF, "Delayed Answer Timedout");
            RALDARENPrimitiveReceived.NackInfo.SetNack(0xff, "Unknown Error");
        }
    } 
}
