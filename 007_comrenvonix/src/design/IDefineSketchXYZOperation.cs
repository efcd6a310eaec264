/*
 * Topology operation counterpart that yields a sketchXYZ-package design sketch instead of a plain
 * design sketch.
 */
namespace com.renvonix.design
{
	public interface IDefineSketchXYZOperation : ITopologyOperation
	{
		com.renvonix.design.sketchXYZ.IDesignSketchXYZ getDefinedSketchXYZ();
	}
}
