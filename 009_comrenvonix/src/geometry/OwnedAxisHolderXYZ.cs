/*
 * Holds one AxisXYZ, starting at AXIS_X; each setAxis stores the value and then asks the owner, if
 * any, to reset its cached data.
 */
using System;
namespace com.renvonix.geometry
{

	public class OwnedAxisHolderXYZ:OwnedValue, IAxisHolderXYZ
	{
		public OwnedAxisHolderXYZ()
		{
			axis = AxisXYZ.AXIS_X;
		}
		
		public OwnedAxisHolderXYZ(ICachedData owner) : base(owner)
		{
			axis = AxisXYZ.AXIS_X;
		}
		
		private AxisXYZ axis;
		
		public virtual AxisXYZ getAxis()
		{
			return axis;
		}
		
		public virtual void  setAxis(AxisXYZ axis)
		{
			this.axis = axis;
			resetCachedData();
		}
	}
}
