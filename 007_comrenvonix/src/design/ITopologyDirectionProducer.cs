/*
 * Hands out a single topology object through its only method.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ITopologyDirectionProducer
	{
		com.renvonix.topology.ITopologyObject getTopology();
	}
}
