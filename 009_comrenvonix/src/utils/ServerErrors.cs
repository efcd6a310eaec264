namespace com.renvonix.utils
{
	/// <summary>
	/// Result codes of the server's account calls (the operating system's error codes); 0 is
	/// success.
	/// </summary>
	public sealed class ServerErrors
	{
		public const int ERROR_SUCCESS = 0;
	}
}
