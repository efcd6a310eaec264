/*
 * Holds the point and plane selections, each with an optional member, for an axis defined by a
 * point and a plane. Unlike the point-axis plane holder, canCommit runs no geometric check and
 * returns true whatever is stored, nulls included. The angle and distance options are hidden, and
 * the getters return the stored values unchanged.
 */
using com.renvonix.constraint;
using com.renvonix.net;
using com.renvonix.geometry;

namespace com.renvonix.design
{
    public class PointPlaneAxisInfoHolder : AxisInfoHolder
    {
        private IRemote point;
        private IRemote plane;
        private IMember pointMember;
        private IMember planeMember;

        public PointPlaneAxisInfoHolder(IMember pointMember, IRemote point, IMember planeMember, IRemote plane)
        {
            this.point = point;
            this.plane = plane;
            this.pointMember = pointMember;
            this.planeMember = planeMember;
        }

        override public bool canCommit()
        {
            return true;
        }

        public virtual IRemote getPlane()
        {
            return plane;
        }

        public virtual IRemote getPoint()
        {
            return point;
        }

        public virtual IMember getPlaneMember()
        {
            return planeMember;
        }

        public virtual IMember getPointMember()
        {
            return pointMember;
        }

        override public bool isAngleVisible()
        {
            return false;
        }
        override public bool isDistanceVisible()
        {
            return false;
        }
    }
}
