/*
 * Declares a wire: a topology object and edge source that also returns its edges through
 * getEdgeSequence.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;

namespace com.renvonix.topology
{
	[JavaInterfaces("2;com/renvonix/topology/ITopologyObject;com/renvonix/topology/IEdgeSource;")]
	[JavaInterface()]
	public interface IWire : ITopologyObject, IEdgeSource
	{
		Sequence getEdgeSequence();
	}
}
