using System;
namespace com.renvonix.design
{
    /// Specialized data holder for AxisXYZ and SketchAxis based axis creation
    /// including
    /// <ol>
    /// <li>Sketch XY Axis</li>
    /// <li>UV Axis</li>
    /// <li>Sketch Normal Axis</li>
    /// <li>Point Sketch UV</li>
    /// <li>Point Normal Sketch</li>
    /// <li>Point In Sketch</li>
    /// <li>Middle of Sketch Edges</li>
    /// </ol>
    ///
    public abstract class SketchAxisInfoHolder : AxisInfoHolder
    {
        /// <summary>
        /// Base for axes that come from a sketch. Its subclasses keep its rule that axes have no
        /// angle or distance inputs.
        /// </summary>
        private IDesignSketch sketch;
        /// <summary>
        /// The plane is not serialized, so after deserialization getSketchPlane returns null unless
        /// the plane is set again.
        /// </summary>
        [NonSerialized]
        private com.renvonix.geometry.PlaneXYZ sketchPlane;

        public SketchAxisInfoHolder(IDesignSketch sketch, com.renvonix.geometry.PlaneXYZ sketchPlane)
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
