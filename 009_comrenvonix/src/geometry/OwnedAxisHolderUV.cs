/*
 * Holds one AxisUV, starting at AXIS_U, and resets the owner's cache on every setAxis.
 */
using System;
namespace com.renvonix.geometry
{

	public class OwnedAxisHolderUV:OwnedValue, IAxisHolderUV
	{
		public OwnedAxisHolderUV()
		{
			axis = AxisUV.AXIS_U;
		}
		
		public OwnedAxisHolderUV(ICachedData owner) : base(owner)
		{
			axis = AxisUV.AXIS_U;
		}
		
		private AxisUV axis;
		
		private bool perpendicular;
		
		public virtual AxisUV getAxis()
		{
			return axis;
		}
		
		public virtual void  setAxis(AxisUV axis)
		{
			// With the perpendicular flag set, a non-null axis is stored as its perpendicular; a
			// null axis is stored as null.
			this.axis = axis == null || !perpendicular?axis:axis.perpendicular();
			resetCachedData();
		}
		
		public virtual bool isPerpendicular()
		{
			return perpendicular;
		}
		
		public virtual void  setPerpendicular(bool isPerpendicular)
		{
			// The flag only affects later setAxis calls; the stored axis is left unchanged here.
			perpendicular = isPerpendicular;
		}
	}
}
