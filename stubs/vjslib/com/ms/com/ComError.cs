// Stand-in for the J# runtime (com.ms.com), written for this project: an error in COM or native-call use.
namespace com.ms.com
{
	public class ComError : java.lang.Error
	{
		public ComError() { }

		public ComError(string message) : base(message) { }
	}
}
