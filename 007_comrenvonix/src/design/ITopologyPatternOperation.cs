/*
 * Narrows a topology operation to patterning, with a seed face, a sequence of faces it must not
 * cross, and a flag that asks for the results to be checked.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITopologyPatternOperation : ITopologyOperation
	{
		com.fenvovio.jgl.Sequence getNoCrossFaces();
		
		com.renvonix.topology.IFace getSeedFace();
		
		bool getCheckResults();
	}
}
