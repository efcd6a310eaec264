namespace com.renvonix.design
{
	/// <summary>
	/// Holds two picked planes for an axis along their intersection line; angle and distance
	/// options are hidden.
	/// </summary>
	public class TwoPlaneAxisInfoHolder:AxisInfoHolder
	{
		private IMember plane1Member;
		private IMember plane2Member;
		private com.renvonix.net.IRemote plane1;
		private com.renvonix.net.IRemote plane2;
		
		public TwoPlaneAxisInfoHolder(IMember plane1Member, com.renvonix.net.IRemote plane1, IMember plane2Member, com.renvonix.net.IRemote plane2)
		{
			this.plane1 = plane1;
			this.plane2 = plane2;
			this.plane1Member = plane1Member;
			this.plane2Member = plane2Member;
		}
		public override bool canCommit()
		{
			//  Create an axis as the intersection of two planes.
			//  The intersection of two planes can only be a valid axis if they are
			//  not mutually parallel.
			bool b = true;
			// Same as returning the negated parallel test: parallel planes, including coincident
			// ones, never meet in a single line.
			return !(makePlane(plane1).isParallel(makePlane(plane2))) ? b : !(b);
		}
		/// <returns> com.renvonix.net.IRemote
		/// </returns>
		public  virtual com.renvonix.net.IRemote getPlane1()
		{
			return plane1;
		}
		/// <returns> com.renvonix.net.IRemote
		/// </returns>
		public  virtual com.renvonix.net.IRemote getPlane2()
		{
			return plane2;
		}
		/// <returns> IMember
		/// </returns>
		public  virtual IMember getPlane1Member()
		{
			return plane1Member;
		}
		/// <returns> IMember
		/// </returns>
		public  virtual IMember getPlane2Member()
		{
			return plane2Member;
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
