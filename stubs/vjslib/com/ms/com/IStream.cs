// Stand-in for the J# runtime (com.ms.com), written for this project: the COM stream interface.
namespace com.ms.com
{
	public interface IStream : IUnknown
	{
	}
}
