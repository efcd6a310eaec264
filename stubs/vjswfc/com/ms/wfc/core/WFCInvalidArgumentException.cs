// Stand-in for WFC (com.ms.wfc.core), written for this project: an argument that is not valid.
namespace com.ms.wfc.core
{
	public class WFCInvalidArgumentException : WFCException
	{
		public WFCInvalidArgumentException(string message) : base(message)
		{
		}
	}
}
