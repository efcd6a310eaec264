/*
 * Extends the vector producer so that the held VectorXYZ can also be replaced.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IVectorHolderXYZ : IVectorProducerXYZ
	{
		void setVector(VectorXYZ vector);
	}
}
