using System;
namespace com.renvonix.geometry
{
	[System.Runtime.InteropServices.Guid("fdaf6e52-a61b-11d5-9af5-000021f334de")]
	public interface IAxisHolderXYZ
	{
		void  setAxis(AxisXYZ axis);
		
		AxisXYZ getAxis();
	}

	/// <summary>
	/// Axis holder that starts at AxisXYZ.AXIS_X and resets its owner's cache on every set.
	/// </summary>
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
