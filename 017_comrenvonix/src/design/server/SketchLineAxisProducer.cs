/*
 * Produces a 3D axis from a line primitive in a design sketch. The constructor asserts that the
 * primitive's figure is a LineUV. getAxis reads the line afresh on each call and maps its start
 * and end through the sketch plane, so the axis runs from start to end.
 */
using System;
namespace com.renvonix.design.server
{
	
    /// <summary> Represents an axis constructed from a sketch line</summary>
    /// <version>  1.0, Oct 2004.
    /// </version>
    /// <created>  Oct 27 2004</created>
    [Serializable()]
    public class SketchLineAxisProducer:com.renvonix.design.ISketchLineAxisProducer
    {
        private DesignSketch sketch;
        private com.renvonix.engineering.server.BlockPrimitive primitive;
        public SketchLineAxisProducer(DesignSketch sketch, com.renvonix.engineering.server.BlockPrimitive primitive)
        {
            this.sketch = sketch;
            this.primitive = primitive;
            // getAxis relies on this check when it casts the figure to LineUV.
            com.renvonix.utils.ErrorHandling.assert((primitive.getFigure() is com.renvonix.geometry.LineUV));
        }
        
        // @see com.renvonix.design.ISketchLineAxisProducer#getAxis()
        public virtual com.renvonix.geometry.AxisXYZ getAxis()
        {
            // The figure is read on every call, so the axis follows later edits to the primitive.
            com.renvonix.geometry.LineUV line = (com.renvonix.geometry.LineUV) primitive.getFigure();
            com.renvonix.geometry.PointUV startUV = line.getStart();
            com.renvonix.geometry.PointUV endUV = line.getEnd();
            com.renvonix.geometry.PlaneXYZ plane = sketch.getPlane();
            // The axis is built from the start point to the end point, which fixes its direction.
            return new com.renvonix.geometry.AxisXYZ(plane.mapUVtoXYZ(startUV), plane.mapUVtoXYZ(endUV));
        }
        
        // @see com.renvonix.design.ISketchLineAxisProducer#getPrimitive()
        public virtual com.renvonix.engineering.IBlockPrimitive getPrimitive()
        {
            return this.primitive;
        }
        
        // @see com.renvonix.design.ISketchLineAxisProducer#getSketch()
        public virtual IDesignSketch getSketch()
        {
            return this.sketch;
        }
    }
}
