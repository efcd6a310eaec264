// Stand-in for WFC (com.ms.wfc.core), written for this project: WFC's runtime exception.
namespace com.ms.wfc.core
{
	public class WFCException : java.lang.RuntimeException
	{
		public WFCException()
		{
		}

		public WFCException(string message) : base(message)
		{
		}
	}
}
