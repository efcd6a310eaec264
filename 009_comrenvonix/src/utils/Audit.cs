namespace com.renvonix.utils
{
	/// <summary>
	/// The audit modes of a process: what it reports to the Auditor, as a client or as a server.
	/// </summary>
	public sealed class Audit
	{
		public const int OFF = 0;

		public const int CLIENT = 1;

		public const int SERVER = 2;
	}
}
