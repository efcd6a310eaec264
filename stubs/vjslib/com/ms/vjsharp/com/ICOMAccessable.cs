// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.vjsharp.com
{
	/// <summary>A J# object that COM clients reach through a .NET-callable wrapper, which it creates.</summary>
	public interface ICOMAccessable
	{
		object getNETCallableWrapper();
	}
}
