/*
 * Remote-producible reference axis, read either as a line or as an axis for a given configuration
 * ID.
 */
namespace com.renvonix.design
{
	public interface IDesignAxis : com.renvonix.geometry.IRemoteAxisProducerXYZ, IDesignReferenceGeometry
	{
		com.renvonix.geometry.LineXYZ getLine();
		
		com.renvonix.geometry.AxisXYZ getAxis(java.lang.Integer configurationID);
	}
}
