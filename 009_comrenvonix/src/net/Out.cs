namespace com.renvonix.net
{
	/// <summary>
	/// Type definition used to emulate an 'output' parameter using the ArgumentHolder
	/// template.
	/// </summary>
	public sealed class Out : com.renvonix.net.dom.ArgumentHolder
	{
		/// <summary>
		/// Holds a value that a called method sets, so the caller can read it back after the call.
		/// </summary>
		public Out()
		{
		}
	}
}
