/*
 * Turns a design sketch's 2D figure into 3D points by mapping UV coordinates through the sketch's
 * plane. The centroid is the center of the whole figure's extents, and getPoint simply returns it.
 * The critical points are the start point of each closed figure followed by the start point of
 * each open figure. Nothing is cached: the plane and figure are read from the sketch on every
 * call, so results follow later edits to the sketch.
 */
using System;
namespace com.renvonix.design.server
{
	
    /// <summary> Represents the centroid of a sketch figure</summary>
    /// <version>  1.0, Oct 2004.
    /// </version>
    /// <created>  Oct 27 2004</created>
    [Serializable()]
    public class SketchCentroidProducerXYZ:com.renvonix.design.ISketchCentroidProducerXYZ
    {
        /// <summary>
        /// The only state held; every result is computed from this sketch's current plane and
        /// figure.
        /// </summary>
        private DesignSketch sketch;
        public SketchCentroidProducerXYZ(DesignSketch sketch)
        {
            this.sketch = sketch;
        }
        
        // @see com.renvonix.design.ISketchCentroidProducerXYZ#getCentroid()
        public virtual com.renvonix.geometry.PointXYZ getCentroid()
        {
            com.renvonix.geometry.PlaneXYZ plane = sketch.getPlane();
            com.renvonix.geometry.FigureUV figure = sketch.getFigure();
            com.renvonix.geometry.ExtentUV extents = figure.getExtents();
            com.renvonix.geometry.PointUV centerUV = extents.getCenter();
            // The center is found in sketch UV coordinates and mapped to XYZ only at the end.
            return plane.mapUVtoXYZ(centerUV);
        }
        
        // @see com.renvonix.design.ISketchCentroidProducerXYZ#getCriticalPoints()
        public virtual com.fenvovio.jgl.Sequence getCriticalPoints()
        {
            com.renvonix.geometry.PlaneXYZ plane = sketch.getPlane();
            com.renvonix.geometry.FigureUV figure = sketch.getFigure();
            // Only the start point of each sub-figure is reported, so a figure yields exactly one
            // critical point.
            com.fenvovio.jgl.Sequence closedFigures = figure.getClosedFigures();
            com.fenvovio.jgl.Sequence openFigures = figure.getOpenFigures();
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
            // Closed figures are added before open ones, which fixes the order of the result.
            com.fenvovio.jgl.ForwardIterator cfi = closedFigures.start();
            while (cfi.hasMoreElements())
            {
                com.renvonix.geometry.FigureUV cfigure = (com.renvonix.geometry.FigureUV) cfi.get();
                com.renvonix.geometry.PointUV startPoint = cfigure.getStart();
                result.add(plane.mapUVtoXYZ(startPoint));
                cfi.advance();
            }
            com.fenvovio.jgl.ForwardIterator ofi = openFigures.start();
            while (ofi.hasMoreElements())
            {
                com.renvonix.geometry.FigureUV ofigure = (com.renvonix.geometry.FigureUV) ofi.get();
                com.renvonix.geometry.PointUV startPoint = ofigure.getStart();
                result.add(plane.mapUVtoXYZ(startPoint));
                ofi.advance();
            }
            return result;
        }

        /// <summary>
        /// Lets this producer act as a point source; it returns the extents center.
        /// </summary>
        public com.renvonix.geometry.PointXYZ getPoint()
        {
            return this.getCentroid();
        }
        
        public DesignSketch getSketch()
        {
            return this.sketch;
        }
    }
}
