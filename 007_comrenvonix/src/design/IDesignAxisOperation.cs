/*
 * Geometry operation whose output is a design axis.
 */
namespace com.renvonix.design
{
	public interface IDesignAxisOperation : IDesignGeometryOperation
	{
		IDesignAxis getAxis();
	}
}
