/*
 * Abstract base for points placed in a sketch. It keeps the sketch and its plane for subclasses
 * and hides the angle and distance options.
 */
using System;

using com.renvonix.geometry;

namespace com.renvonix.design
{
    public abstract class SketchPointInfoHolder : PointInfoHolder
    {
        private IDesignSketch sketch;
        /// <summary>
        /// NonSerialized keeps the plane out of serialization. A deserialized holder therefore
        /// returns null from getSketchPlane while still holding the sketch.
        /// </summary>
        [NonSerialized]
        private com.renvonix.geometry.PlaneXYZ sketchPlane;

        public SketchPointInfoHolder(IDesignSketch sketch, com.renvonix.geometry.PlaneXYZ sketchPlane)
        {
            this.sketch = sketch;
            this.sketchPlane = sketchPlane;
        }

        public virtual IDesignSketch getSketch()
        {
            return sketch;
        }

        public virtual com.renvonix.geometry.PlaneXYZ getSketchPlane()
        {
            return sketchPlane;
        }

        ///
        /// <returns>false
        /// </returns>
        override public bool isAngleVisible()
        {
            return false;
        }

        ///
        /// <returns>false
        /// </returns>
        override public bool isDistanceVisible()
        {
            return false;
        }
    }
}
