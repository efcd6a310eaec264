using System;
namespace com.renvonix.geometry
{
	[System.Runtime.InteropServices.Guid("fddf095e-a61b-11d5-9af5-000021f334de")]
	public interface IPlaneHolderXYZ
	{
		void  setPlane(PlaneXYZ plane);
		
		PlaneXYZ getPlane();
	}
	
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
			// Resets only when an owner is set; a holder built without one changes silently.
			resetCachedData();
		}
	}
}
