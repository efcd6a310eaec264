/*
 * Extends the UV point producer so that the held PointUV can also be replaced.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	[System.Runtime.InteropServices.Guid("999F6A1A-740E-4196-A889-C51E72553F4C")]
	public interface IPointHolderUV : IPointProducerUV
	{
		void setPoint(PointUV point);
	}
}
