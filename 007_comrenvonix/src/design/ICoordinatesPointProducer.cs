/*
 * Geometry producer that gives a point's coordinates as an array of double parameters.
 */
namespace com.renvonix.design
{
	public interface ICoordinatesPointProducer : IGeometryProducer
	{
		com.renvonix.parametrics.IDoubleParameter[] getCoordinates();
	}
}
