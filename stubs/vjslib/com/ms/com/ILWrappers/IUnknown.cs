// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com.ILWrappers
{
	/// <summary>The .NET-side IUnknown that J#'s COM-callable wrappers (the *_NCW classes) implement.</summary>
	public interface IUnknown
	{
	}
}
