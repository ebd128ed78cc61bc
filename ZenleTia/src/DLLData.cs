/*
 * Abstract base for link-layer payloads that parse themselves from a byte buffer at a start
 * position.
 */
namespace ZenleTia
{
    public abstract class DLLData
    {
        public static bool DpatNL = false;
        
        public ADENL NL { get; protected set; }

        protected DLLData() { }

        public abstract int Parse(byte[] Data, int Pos);
    }
}
