// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com
{
	/// <summary>A COM call that succeeded with a result other than S_OK (S_FALSE when none is given).</summary>
	public class ComSuccessException : ComException
	{
		public ComSuccessException() : base(1) { }
	}
}
