/*
 * Reads a process code from byte 0 of whichever register the caller supplies, and formats it as
 * hex followed by the enum name when one exists.
 */
using NetworkLib;

namespace ZenleTia
{
    /// <summary>
    /// Get the Process of the Meter
    /// </summary>
    public class Process : RegisterData
    {
        public enum Processes : int
        {
            No_Process = 0,
            Default = 1,
            Discovery = 2,
            Recovery = 3,
            Detect_Unknown = 4
        }

        public Process(RegisterParams Par)
            : base(0, false, null, Par)
        { }

        public ZenleTia.Process.Processes Value
        {
            get
            {
                return (ZenleTia.Process.Processes)Data[0];
            }
        }

        public string ProcessString
        {
            get
            {
                int v = 0;
                string StrRes = Data[0].ToString("X2");
                // Enum.ToString gives the name for a defined member and the number otherwise, and
                // only a name fails int.TryParse. So 0x02 gives "02-Discovery" and 0x09 gives just
                // "09".
                if (!int.TryParse(Value.ToString(), out v))
                {
                    StrRes += "-";
                    StrRes += Value.ToString();
                }
                return StrRes;
            }
        }

        public override RegisterParams Register
        {
            get
            {
                return Regi;
            }
        }
        public override string Description
        {
            get { return "Process"; }
        }

    }
}
