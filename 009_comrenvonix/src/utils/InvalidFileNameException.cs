using com.renvonix.executive.locale;

namespace com.renvonix.utils
{
	/// <summary>
	/// Thrown when a file name or path is empty or holds a character that file names may not hold.
	/// </summary>
	public class InvalidFileNameException : LException
	{
		public InvalidFileNameException() : base("Invalid file name", false)
		{
		}
	}
}
