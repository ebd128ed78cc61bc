/*
 * Parse reads nothing and returns the given position; ToString gives a fixed label.
 */
namespace ZenleTia
{
    public class DLLUnknown : DLLData
    {
    	public override string ToString()
    	{
    		return "Unknown DLL";
    	}


          public override int Parse(byte[] Data, int Pos)
          {
          	return Pos;
          }
    }
}
