// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com
{
	/// <summary>A COM call's failing or odd HRESULT, as a Java runtime exception.</summary>
	public abstract class ComException : java.lang.RuntimeException
	{
		protected int hr;

		protected ComException() : this(unchecked((int)0x80004005)) { }

		protected ComException(int hr) : base(describe(hr)) => this.hr = hr;

		protected ComException(int hr, string message) : base(message) => this.hr = hr;

		protected ComException(string message) : this(unchecked((int)0x80004005), message) { }

		private static string describe(int hr) => "COM error 0x" + ((uint)hr).ToString("X8");

		public virtual int getHResult() => hr;
	}
}
