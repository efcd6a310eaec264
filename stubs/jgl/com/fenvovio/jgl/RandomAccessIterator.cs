// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A bidirectional iterator over an indexed container.</summary>
	public interface RandomAccessIterator : BidirectionalIterator
	{
		int index();
	}
}
