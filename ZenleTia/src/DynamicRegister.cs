/*
 * Wraps a register whose parameters come from the constructor rather than a fixed table entry,
 * exposing its data bytes as RawData and using the register's name as its description.
 */
using NetworkLib;

namespace ZenleTia
{
    public class DynamicRegister : RegisterData
    {
      
            public DynamicRegister(RegisterParams par)
                : base(0, false, new string[] { "RawData" }, par)
            {
               
            }

            public byte[] RawData
            {
                get { return this.Data; }
            }

            public override RegisterParams Register
            {
                get { return Regi; }
            }

            public override string Description
            {
                get { return Regi.RegisterName; }
            }
        

    }
}
