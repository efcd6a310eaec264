/*
 * Topology operation whose result includes the design sketch it defines.
 */
namespace com.renvonix.design
{
	public interface IDefineSketchOperation : ITopologyOperation
	{
		IDesignSketch getDefinedSketch();
	}
}
