/*
 * Serializable holder for one PlaneXYZ; setPlane resets the owner's cache. With the one-argument
 * constructor there is no owner until setOwner is called.
 */
using System;
namespace com.renvonix.geometry
{
	
	[System.Serializable]
	public class PlaneHolderXYZ:OwnedValue, IPlaneHolderXYZ
	{
		public PlaneHolderXYZ(PlaneXYZ plane)
		{
			this.plane = plane;
		}
		
		public PlaneHolderXYZ(PlaneXYZ plane, ICachedData owner) : base(owner)
		{
			this.plane = plane;
		}
		
		private PlaneXYZ plane;
		
		public virtual PlaneXYZ getPlane()
		{
			return plane;
		}
		
		public virtual void  setPlane(PlaneXYZ plane)
		{
			this.plane = plane;
			resetCachedData();
		}
	}
}
