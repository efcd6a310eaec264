/*
 * Transform listener that also exposes its current TransformXYZ.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface ITransformHolderXYZ : ITransformListenerXYZ
	{
		TransformXYZ getTransform();
	}
}
