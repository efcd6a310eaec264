using com.renvonix.executive.locale;

namespace com.renvonix.utils
{
	/// <summary>
	/// Thrown when a user name is empty, made only of spaces and periods, or holds a character
	/// that user names may not hold.
	/// </summary>
	public class InvalidUserNameException : LException
	{
		public InvalidUserNameException(string userNameOrMessage) : base("Invalid user name: " + userNameOrMessage, false)
		{
		}
	}
}
