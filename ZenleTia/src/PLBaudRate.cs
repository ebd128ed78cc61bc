/*
 * Binds a single-byte register to the PL baud rate register.
 */
using NetworkLib;

namespace ZenleTia
{
    public class PLBaudRate : ByteRegister
    {
        public PLBaudRate()
            : base(SYRITIARegisterInfo.PLBaudRateRegister)
        { }
    }
}
