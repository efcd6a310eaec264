/*
 * Point input that takes coordinates entered directly as parameters. It shows the coordinate
 * option, hides the ratio option, and allows commit only when a coordinate array exists.
 */
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class DirectEntryPointInfoHolder : PointInfoHolder
	{
		private com.renvonix.parametrics.IDoubleParameter[] coordinates;
		
		public DirectEntryPointInfoHolder(com.renvonix.parametrics.IDoubleParameter[] coordinates)
		{
			this.coordinates = coordinates;
		}
		
		public override bool isCoordinateOptionVisible()
		{
			return true;
		}
		
		public override bool isRatioOptionVisible()
		{
			return false;
		}
		
		public override bool canCommit()
		{
			// Only the array reference is checked. The array length and its elements are not
			// inspected.
			return getCoordinates() != null;
		}
		
		public virtual com.renvonix.parametrics.IDoubleParameter[] getCoordinates()
		{
			return coordinates;
		}
	}
}
