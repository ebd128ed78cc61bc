/*
 * Sent Modbus request with two extra flags, both false by default.
 */
namespace NetworkLib
{
    public class ModbusPrimitiveSent : BasePrimitiveSent
    {
        public bool LocalRequest = false;
        public bool PassThroughRequest = false;
    }
}
