/*
 * Table that maps byte-sized nack codes to texts, preset to "Unidentified Nack". Codes outside 0
 * to 255 throw IndexOutOfRangeException.
 */
namespace NetworkLib
{
    public class NackIdentifier
    {
        private string[] Nacks = new string[256];

        public NackIdentifier()
        {
            for (int k = 0; k < 256; k++)
                Nacks[k] = "Unidentified Nack";
        }

        public string GetNack(int NackValue)
        {
            return Nacks[NackValue];
        }
        public bool SetNack(int NackValue, string NackInfo)
        {
            Nacks[NackValue] = NackInfo;
            return true;
        }
    }
}
