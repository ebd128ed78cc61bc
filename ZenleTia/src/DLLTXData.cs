/*
 * Represents a transmit indication with no fields: Parse leaves the position unchanged.
 */
namespace ZenleTia
{
    public class DLLTXData: DLLData
    {
    	public override string ToString()
    	{
    		return "TX Indication";
    	}


          public override int Parse(byte[] Data, int Pos)
          {
          	// No Parsing needed.
          	return Pos;
          }
    }
}
