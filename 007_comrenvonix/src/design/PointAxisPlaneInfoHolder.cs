/*
 * Holds the point and axis selections, each with an optional member, for a plane defined by a
 * point and an axis, plus a normal flag. canCommit decides whether the combination is usable. The
 * getters return the stored selections unchanged, and the flag can be changed after construction,
 * which changes later canCommit results.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.net;

namespace com.renvonix.design
{
    public class PointAxisPlaneInfoHolder : PlaneInfoHolder
    {
        private IRemote axis;
        private IRemote point;
        private IMember axisMember;
        private IMember pointMember;
        private bool isNormal;

        public PointAxisPlaneInfoHolder(IMember pointMember, IRemote point, IMember axisMember, IRemote axis, bool isNormal)
        {
            this.point = point;
            this.axis = axis;
            this.pointMember = pointMember;
            this.axisMember = axisMember;
            this.isNormal = isNormal;
        }

        override public bool canCommit()
        {
            bool enable = true;

            // When isNormal is set, any combination is accepted. Otherwise the point and axis are
            // first moved by their members' transforms where a member exists. The commit is then
            // refused if the point lies on the axis, since an axis and a point on it do not fix a
            // single plane.
            if (!isNormal)
            {
                AxisXYZ selectedAxis = makeAxis(axis);
                PointXYZ selectedPoint = makePoint(point);
                if (axisMember != null)
                {
                    selectedAxis = axisMember.getTransform().transform(selectedAxis);
                }
                if (pointMember != null)
                {
                    selectedPoint = pointMember.getTransform().transform(selectedPoint);
                }
                enable = !(selectedPoint.isOnAxis(selectedAxis));
            }
            return enable;
        }



        public virtual IRemote getAxis()
        {
            return axis;
        }

        public virtual IRemote getPoint()
        {
            return point;
        }

        public virtual IMember getAxisMember()
        {
            return axisMember;
        }

        public virtual bool getIsNormal()
        {
            return isNormal;
        }

        public virtual IMember getPointMember()
        {
            return pointMember;
        }

        override public bool isAngleVisible()
        {
            return false;
        }
        override public bool isDirectionVisible()
        {
            return true;
        }
        override public bool isDistanceVisible()
        {
            return false;
        }

        public virtual void setIsNormal(bool isNormal)
        {
            this.isNormal = isNormal;
        }
    }

}
