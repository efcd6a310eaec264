// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com
{
	/// <summary>A failed COM call (HRESULT &lt; 0); E_FAIL when none is given.</summary>
	public class ComFailException : ComException
	{
		public ComFailException() : base(unchecked((int)0x80004005)) { }

		public ComFailException(int hr) : base(hr) { }

		public ComFailException(int hr, string message) : base(hr, message) { }

		public ComFailException(string message) : base(unchecked((int)0x80004005), message) { }
	}
}
