/*
 * Adds three sequences to a design operation: its sketches, its XYZ sketches and the targets it
 * acts on.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITopologyOperation : IDesignOperation
	{
		com.fenvovio.jgl.Sequence getSketches();
		
		com.fenvovio.jgl.Sequence getSketchXYZs();
		
		com.fenvovio.jgl.Sequence getTargets();
	}
}
