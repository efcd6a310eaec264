// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com.ILWrappers
{
	/// <summary>The .NET-side IEnumVARIANT of J#'s COM-callable wrappers.</summary>
	public interface IEnumVariant : IUnknown
	{
	}
}
