/*
 * Fills the shared Modbus exception-text table used by ModBusPrimitiveReceived comments with codes
 * 1 to 8, 10 and 11, and every other code keeps the table's default text. Until this runs,
 * exception comments show the default text for every code.
 */
using System;

namespace NetworkLib
{
    public static class ModbusInitializer
    {
        public static void InitializeNetworkLib()
        {
            #region Initialize ModBus Nacks
            ModBusPrimitiveReceived.NackInfo.SetNack(1, "Illegal Function");
            ModBusPrimitiveReceived.NackInfo.SetNack(2, "Illegal Data Address");
            ModBusPrimitiveReceived.NackInfo.SetNack(3, "Illegal Data Value");
            ModBusPrimitiveReceived.NackInfo.SetNack(4, "Failure In Associated Device");
            ModBusPrimitiveReceived.NackInfo.SetNack(5, "Acknowledge");
            ModBusPrimitiveReceived.NackInfo.SetNack(6, "Busy, Rejected Message");
            ModBusPrimitiveReceived.NackInfo.SetNack(7, "Nack");
            ModBusPrimitiveReceived.NackInfo.SetNack(8, "Memory Parity Error");
            ModBusPrimitiveReceived.NackInfo.SetNack(10, "Gateway Path Unavailable");
            ModBusPrimitiveReceived.NackInfo.SetNack(11, "Gateway Target Device Failed to respond");
            #endregion
        }
    }
}
