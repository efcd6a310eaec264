// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com
{
	/// <summary>A COM call that succeeded with a result other than S_OK (S_FALSE when none is given).</summary>
	public class ComSuccessException : ComException
	{
		public ComSuccessException() : base(1) { }

		public ComSuccessException(int hr) : base(hr) { }

		public ComSuccessException(int hr, string message) : base(hr, message) { }

		public ComSuccessException(string message) : base(1, message) { }
	}
}
