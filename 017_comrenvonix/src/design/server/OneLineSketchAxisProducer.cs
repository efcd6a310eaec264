/*
 * Builds a reference axis from a line in a sketch, optionally shifted sideways within the sketch
 * plane. The primitive found through primitiveProxy must have a LineUV figure; each end point is
 * moved by offsetDistance along the line's perpendicular and mapped from UV into the sketch's
 * actual plane. calculateGeometry returns the result as an AxisXYZ, rethrowing TopologyException
 * and returning null on any other exception. getLine computes the same shifted segment and
 * lengthens it by 30% of its length at each end for display, returning null on any exception.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.fenvovio.jgl;
using com.renvonix.parametrics;
using Array = com.fenvovio.jgl.Array;


namespace com.renvonix.design.server {
    [ Serializable()]    
    public class OneLineSketchAxisProducer : SketchReferenceGeometryProducer,
      IOneLineSketchAxisProducer
    {
        //********* Members *********
        private OperationTargetProxy primitiveProxy = null;
        /// <summary>
        /// Sideways distance in sketch UV units; 0 keeps the axis on the line itself and a negative
        /// value moves it the opposite way along the perpendicular.
        /// </summary>
        private double offsetDistance = 0.0;
        private readonly double EXPAND_RATIO;


        //********* Constructors *********
        public OneLineSketchAxisProducer(OperationTargetProxy sketchProxy, PlaneXYZ sketchPlane, 
        	OperationTargetProxy primitiveProxy, double offsetDistance)
            : base(sketchProxy, sketchPlane)
        {
            EXPAND_RATIO = 1.30;
            this.primitiveProxy = primitiveProxy;
            this.offsetDistance = offsetDistance;
        }

        //********* Overrides *********

        public virtual void setPrimitiveProxy(OperationTargetProxy primitiveProxy) {
            // Replacing the proxy changes which primitive later calls of calculateGeometry and
            // getLine read.
            this.primitiveProxy = primitiveProxy;
        }

        public override IGeometryXYZ calculateGeometry()  {
	        try{
				PlaneXYZ newActualPlane = getActualPlane();
				IBlockPrimitive primitive = findPrimitive(primitiveProxy);
				// The cast throws InvalidCastException if the figure is not a LineUV, which the
				// catch below turns into null.
				LineUV line = (LineUV) primitive.getFigure();
				return new AxisXYZ(newActualPlane.mapUVtoXYZ(getOffsetPoint(line, line.getStart(), offsetDistance)), 
					newActualPlane.mapUVtoXYZ(getOffsetPoint(line, line.getEnd(), offsetDistance)));
			}
			catch( System.Exception t){
				// Topology errors are passed on to the caller; every other exception yields null.
				if(t is TopologyException)
					throw (TopologyException)t;
				return null;
			}
        }

        public override Sequence getAllProxies() {
            // Only the primitive proxy is listed; the sketch proxy given to the constructor goes
            // to the base class.
            return new Array(1, primitiveProxy);
        }

        public override System.String getAttributeName(){
            return "_OneLineSketchAxisProducer";
        }

        public override Sequence getParameters()
	    {
            return new Array();
        }

        /** calculate the line here. the line is visualized in the GUI.
         * we use lines to visualize some things, like edges or references edges.
         * we visualize points as stars or axes as arrows. 
         * */
        public override LineXYZ getLine() {
            try {
	            PlaneXYZ plane = getActualPlane();
	            IBlockPrimitive primitive = findPrimitive(primitiveProxy);
	            LineUV line = (LineUV) primitive.getFigure();
	            PointXYZ startPositionXYZ = plane.mapUVtoXYZ(getOffsetPoint(line, line.getStart(), offsetDistance));
	            PointXYZ endPositionXYZ = plane.mapUVtoXYZ(getOffsetPoint(line, line.getEnd(), offsetDistance));
	            double edgeLength = startPositionXYZ.distance(endPositionXYZ);
                double offset = edgeLength * (EXPAND_RATIO - 1);
				// Same extension as for an edge axis: a shifted segment 10 long becomes a line
				// starting 3 before its start and ending 3 past its end.
				VectorXYZ lineVectorXYZ = endPositionXYZ.subtract(startPositionXYZ).asVector().normalize().scale(offset);
				PointXYZ newEnds = startPositionXYZ.subtract(lineVectorXYZ.asPoint());
				PointXYZ newEndE = endPositionXYZ.add(lineVectorXYZ.asPoint());
	            return new LineXYZ(newEnds, newEndE);
	        }catch (System.Exception t){
				return null;
			}
        }
        
        // ************************************
        // interface methods
        // ************************************
        
        public virtual double getOffsetDistance() {
            return offsetDistance;
        }

        public virtual IBlockPrimitive getPrimitive() {
	        try{ return findPrimitive(primitiveProxy); }
	        catch(TopologyException i){	return null; }
        }

        public virtual OperationTargetProxy getPrimitiveProxy() {            
            return primitiveProxy;
        }

        //############################################ 
        // private methods
        //############################################ 
        private PointUV getOffsetPoint(LineUV line, PointUV oldPoint, double offset) {
            // Both ends are shifted by the same perpendicular vector, so the resulting segment
            // stays parallel to the original line and keeps its length.
            LineUV perpLine = line.getPerpendicularLine();
            // Normalizing first makes offset an actual distance whatever the length of the
            // perpendicular line.
            VectorUV normalized = perpLine.asAxis().direction.normalize();
            VectorUV scaled = normalized.scale(offset);
            return oldPoint.offset(scaled);
        }
    }//End of OneLineSketchAxisProducer
}
