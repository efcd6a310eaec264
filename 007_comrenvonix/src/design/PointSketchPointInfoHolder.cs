/*
 * Holds a reference UV point for a point created inside a sketch, while the base class keeps the
 * sketch and its plane. canCommit is unconditionally true, so a null point is not rejected here.
 */
using com.renvonix.geometry;

namespace com.renvonix.design
{
    public class PointSketchPointInfoHolder : SketchPointInfoHolder
    {
        private com.renvonix.constraint.IReferencePointUV point;

        public PointSketchPointInfoHolder(IDesignSketch sketch, PlaneXYZ sketchPlane, com.renvonix.constraint.IReferencePointUV point) : base(sketch, sketchPlane)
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
