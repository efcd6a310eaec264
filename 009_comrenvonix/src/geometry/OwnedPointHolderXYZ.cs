/*
 * Holds one PointXYZ, starting at ORIGIN_XYZ, and resets the owner's cached data on every
 * setPoint.
 */
using System;
namespace com.renvonix.geometry
{
	
	
	public class OwnedPointHolderXYZ:OwnedValue, IPointHolderXYZ
	{
		public OwnedPointHolderXYZ()
		{
			point = PointXYZ.ORIGIN_XYZ;
		}
		
		public OwnedPointHolderXYZ(ICachedData owner) : base(owner)
		{
			point = PointXYZ.ORIGIN_XYZ;
		}
		
		private PointXYZ point;

		public virtual PointXYZ getPoint()
		{
			return point;
		}

		public virtual void  setPoint(PointXYZ point)
		{
			this.point = point;
			resetCachedData();
		}
		
		public virtual void  applyTransformToHolder(TransformXYZ transform)
		{
			// A null point is left as null instead of being passed to the transform.
			if (point != null)
			{
				point = transform.transform(point);
			}
		}
	}
}
