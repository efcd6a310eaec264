using com.renvonix.executive.locale;

namespace com.renvonix.utils
{
	/// <summary>
	/// Thrown by EmailHelper.validateEmailAddress. The reason tells what is wrong: 1 no address,
	/// 2 no '@', 3 nothing before the '@', 4 nothing after it.
	/// </summary>
	public class InvalidEmailAddressException : LException
	{
		public readonly int reason;

		public InvalidEmailAddressException(int reason) : base("Invalid email address (" + reason + ")", false)
		{
			this.reason = reason;
		}
	}
}
