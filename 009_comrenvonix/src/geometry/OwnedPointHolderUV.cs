using System;
namespace com.renvonix.geometry
{
	
	[System.Runtime.InteropServices.Guid("999F6A1A-740E-4196-A889-C51E72553F4C")]
	public interface IPointHolderUV
	{
		void  setPoint(PointUV point);
		
		PointUV getPoint();
	}
	
	/// <summary>
	/// UV point holder that starts at the UV origin and resets its owner's cache on every set.
	/// </summary>
	public class OwnedPointHolderUV:OwnedValue, IPointHolderUV
	{
		public OwnedPointHolderUV()
		{
			point = PointUV.ORIGIN_UV;
		}
		
		public OwnedPointHolderUV(ICachedData owner) : base(owner)
		{
			point = PointUV.ORIGIN_UV;
		}
		
		private PointUV point;

		public virtual PointUV getPoint()
		{
			return point;
		}

		public virtual void  setPoint(PointUV point)
		{
			this.point = point;
			resetCachedData();
		}
	}
}
