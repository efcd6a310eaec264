/*
 * Holds a selected curved face and its optional member for an axis taken from a revolved face.
 * canCommit is unconditionally true, so a null face is not rejected here. The angle and distance
 * options are hidden, and the getters return the stored references.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.topology;

namespace com.renvonix.design
{
    public class RevolvedFaceAxisInfoHolder : AxisInfoHolder
    {
        private IMember curvedSurfaceMember;
        private IFace curvedSurface;

        public RevolvedFaceAxisInfoHolder(IMember curvedSurfaceMember, IFace curvedSurface)
        {
            this.curvedSurface = curvedSurface;
            this.curvedSurfaceMember = curvedSurfaceMember;
        }

        override public bool canCommit()
        {
            return true;
        }

        public virtual IFace getCurvedSurface()
        {
            return curvedSurface;
        }

        public virtual IMember getCurvedSurfaceMember()
        {
            return curvedSurfaceMember;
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
