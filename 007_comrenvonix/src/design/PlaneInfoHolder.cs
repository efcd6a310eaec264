/*
 * Abstract base that groups the plane info holders under GeometryInfoHolder.
 */
namespace com.renvonix.design
{
	public abstract class PlaneInfoHolder:GeometryInfoHolder
	{
		public PlaneInfoHolder()
		{
		}
	}
}
