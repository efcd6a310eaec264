/*
 * Holds one AngleUV, starting at AngleUV.ZERO, and calls resetCachedData on every setAngle so an
 * owner, if one was given, drops its cached data.
 */
using System;
namespace com.renvonix.geometry
{
	
	
	public class OwnedAngleHolderUV:OwnedValue, IAngleHolderUV
	{
		public OwnedAngleHolderUV()
		{
			angle = AngleUV.ZERO;
		}
		
		public OwnedAngleHolderUV(ICachedData owner) : base(owner)
		{
			angle = AngleUV.ZERO;
		}
		
		private AngleUV angle;
		
		public virtual AngleUV getAngle()
		{
			return angle;
		}
		
		public virtual void  setAngle(AngleUV angle)
		{
			this.angle = angle;
			resetCachedData();
		}
	}
}
