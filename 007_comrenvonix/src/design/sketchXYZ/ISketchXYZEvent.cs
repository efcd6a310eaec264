/*
 * Sketch event that carries an observation summary.
 */
namespace com.renvonix.design.sketchXYZ
{
	using com.renvonix.utils;
	
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ISketchXYZEvent
	{
		com.renvonix.utils.ObservationSummary getObservations();
	}
}
