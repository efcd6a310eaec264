// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com.ILWrappers
{
	/// <summary>The .NET-side IStorage (structured storage) interface.</summary>
	public interface IStorage : IUnknown
	{
	}
}
