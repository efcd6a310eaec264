using com.renvonix.executive.locale;

namespace com.renvonix.utils
{
	/// <summary>
	/// Raised by ErrorHandling when a check finds the program in a state it should never reach.
	/// </summary>
	public class InvalidStateError : LRuntimeException
	{
		public InvalidStateError(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
		}
	}
}
