/*
 * Mix-in for reference geometry tied to a source: its producer, whether the source is available,
 * its reference set and whether it is constrainable.
 */
namespace com.renvonix.design
{
	public interface IDesignAssociatedGeometry
	{
		IGeometryProducer getGeometryProducer();
		
		bool isSourceGeometryAvailable();
		
		com.renvonix.constraint.IReferenceSetXYZ getReferenceSet();
		
		bool isConstrainable();
	}
}
