/*
 * Holds an edge member and its remote for an axis along one edge; the angle and distance inputs
 * are hidden.
 */
using com.renvonix.net;
using com.renvonix.topology;

namespace com.renvonix.design
{
	public class OneEdgeAxisInfoHolder:AxisInfoHolder
	{
		private IMember edgeMember;
		private IRemote edge;
		public OneEdgeAxisInfoHolder(IMember edgeMember, IRemote edge)
		{
			this.edge = edge;
			this.edgeMember = edgeMember;
		}
		
		/// <summary>
		/// A remote that is not an IEdge, null included, commits; an IEdge commits only when it is
		/// straight.
		/// </summary>
		public override bool canCommit()
		{
			return !(edge is IEdge) || ((IEdge) edge).isStraight();
		}

        public virtual IRemote getEdge()
		{
			return this.edge;
		}
		
		public virtual IMember getEdgeMember()
		{
			return this.edgeMember;
		}
		
		public override bool isAngleVisible()
		{
			return false;
		}
		
		public override bool isDistanceVisible()
		{
			return false;
		}
	} // end of class OneEdgeAxisInfoHolder   
}
