/*
 * Receives a TransformXYZ through applyTransform.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface ITransformListenerXYZ
	{
		void applyTransform(TransformXYZ transform);
	}
}
