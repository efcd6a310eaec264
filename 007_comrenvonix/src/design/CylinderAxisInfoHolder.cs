/*
 * Holds the member and curved face chosen to define an axis from a cylinder. It can always be
 * committed and hides the angle and distance inputs.
 */
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class CylinderAxisInfoHolder : AxisInfoHolder
	{
		private IMember curvedSurfaceMember;
		private com.renvonix.topology.IFace curvedSurface;
		
		public CylinderAxisInfoHolder(IMember curvedSurfaceMember, com.renvonix.topology.IFace curvedSurface)
		{
			this.curvedSurface = curvedSurface;
			this.curvedSurfaceMember = curvedSurfaceMember;
		}
		
		public override bool canCommit()
		{
			// There is no check on either stored value, so commit is allowed even when the member
			// or face is null.
			return true;
		}
		
		public virtual com.renvonix.topology.IFace getCurvedSurface()
		{
			return curvedSurface;
		}
		
		public virtual IMember getCurvedSurfaceMember()
		{
			return curvedSurfaceMember;
		}
		
		public override bool isAngleVisible()
		{
			return false;
		}
		
		public override bool isDistanceVisible()
		{
			return false;
		}
	}
}
