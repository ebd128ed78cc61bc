namespace ZenleTia
{
    /// <summary>
    /// One register offered by the multicast builder, as listed in Registers.XML: its number, its
    /// element count and its element length in bytes.
    /// </summary>
    public class XMLADERegister
    {
        public string Name { get; set; }
        public uint RegisterNumber { get; set; }
        public int ElementCount { get; set; }
        public int Lenght { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
