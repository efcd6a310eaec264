/*
 * Anything that can hand out its edges as a Sequence.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.topology
{
	[JavaInterface]
	public interface IEdgeSource
	{
		Sequence getEdges();
	}
}
