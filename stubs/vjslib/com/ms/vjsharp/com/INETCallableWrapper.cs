// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.vjsharp.com
{
	/// <summary>A .NET-callable wrapper of a J# object: hands back the object it wraps.</summary>
	public interface INETCallableWrapper
	{
		object getWrappedObject();
	}
}
