/*
 * Holds one PointUV, starting at ORIGIN_UV, and calls resetCachedData on every setPoint so the
 * owner, when one is set, refreshes what it derives from the point.
 */
using System;
namespace com.renvonix.geometry
{
	
	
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
