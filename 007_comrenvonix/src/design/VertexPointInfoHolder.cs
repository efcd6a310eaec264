/*
 * Holds a vertex as a point producer together with its optional member. Selecting a vertex commits
 * at once, and the coordinate and ratio options are hidden.
 */
namespace com.renvonix.design
{
	public class VertexPointInfoHolder:PointInfoHolder
	{
		private IMember pointMember;
		private com.renvonix.geometry.IRemotePointProducerXYZ pointRemote;
		public VertexPointInfoHolder(IMember pointMember, com.renvonix.net.IRemote point)
		{
			this.pointMember = pointMember;
			// The cast throws InvalidCastException when the remote does not implement
			// IRemotePointProducerXYZ; a null remote is stored as null.
			pointRemote = (com.renvonix.geometry.IRemotePointProducerXYZ) point;
		}
		/// <returns>
		/// boolean
		/// </returns>
		public override bool canCommit()
		{
			// Vertex Point can always be commited on selection
			return true;
		}
		/// <returns>
		/// IMember
		/// </returns>
		public  virtual IMember getPointMember()
		{
			return pointMember;
		}
		public  virtual com.renvonix.geometry.IRemotePointProducerXYZ getPointRemote()
		{
			return pointRemote;
		}
		public override bool isCoordinateOptionVisible()
		{
			return false;
		}
		public override bool isRatioOptionVisible()
		{
			return false;
		}
	}
}
