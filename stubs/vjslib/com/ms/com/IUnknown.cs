// Stand-in for the J# runtime (com.ms.com), written for this project: the root COM interface.
namespace com.ms.com
{
	public interface IUnknown
	{
	}
}
