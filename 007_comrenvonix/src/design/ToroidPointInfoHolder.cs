/*
 * Holds a selected face and the member it belongs to as the source of a point. Commit is allowed
 * only when the face exists and reports itself toroidal, and both the coordinate and ratio options
 * are hidden.
 */
namespace com.renvonix.design
{
	public class ToroidPointInfoHolder:PointInfoHolder
	{
		private IMember faceMember;
		private com.renvonix.topology.IFace face;
		
		public ToroidPointInfoHolder(IMember faceMember, com.renvonix.topology.IFace face)
		{
			this.faceMember = faceMember;
			this.face = face;
		}
		public override bool isCoordinateOptionVisible()
		{
			return false;
		}
		public override bool isRatioOptionVisible()
		{
			return false;
		}
		public  override bool canCommit()
		{
			return face != null && face.isToroidal();
		}
		public  virtual IMember getFaceMember()
		{
			return faceMember;
		}
		public  virtual com.renvonix.topology.IFace getFace()
		{
			return face;
		}
	}
}
