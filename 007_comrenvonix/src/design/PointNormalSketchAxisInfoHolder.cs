/*
 * Holds a reference UV point for an axis normal to a sketch through that point, while the base
 * class keeps the sketch and its plane. canCommit is unconditionally true, even for a null point.
 */
using com.renvonix.geometry;

namespace com.renvonix.design
{
    public class PointNormalSketchAxisInfoHolder : SketchAxisInfoHolder
    {
        private com.renvonix.constraint.IReferencePointUV point;

        public PointNormalSketchAxisInfoHolder(IDesignSketch sketch, PlaneXYZ sketchPlane, com.renvonix.constraint.IReferencePointUV point)
            : base(sketch, sketchPlane)
        {
            this.point = point;
        }

        ///
        /// <returns>true
        /// </returns>
        override public bool canCommit()
        {
            return true;
        }

        public virtual com.renvonix.constraint.IReferencePointUV getReferencePoint()
        {
            return point;
        }
    }

}
