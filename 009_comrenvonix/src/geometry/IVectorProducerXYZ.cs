/*
 * Yields a VectorXYZ, and through copyTransform returns another producer made with a TransformXYZ.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IVectorProducerXYZ
	{
		VectorXYZ getVector();

		IVectorProducerXYZ copyTransform(TransformXYZ transform);
	}
}
