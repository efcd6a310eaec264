// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A forward iterator that can also move back.</summary>
	public interface BidirectionalIterator : ForwardIterator
	{
		void retreat();
	}
}
