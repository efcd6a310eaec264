/*
 * Builds a reference axis from an edge or an existing design axis reached through axisProxy.
 * calculateGeometry returns the source's axis moved by the proxy transform and lets resolution
 * errors propagate. getLine builds the line shown in the GUI: for an edge it transforms both end
 * points and extends each end outward by 30% of the edge length, and for a design axis it returns
 * that axis's own line. Any other source, or a TopologyException, gives null.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server {
    [ Serializable()]    
    public class OneEdgeAxisProducer : ReferenceGeometryProducer, IOneEdgeAxisProducer
    {
        //********* Members *********
        private OperationTargetProxy axisProxy;        // Path for finding your edge
        /// <summary>
        /// At 1.30 each end is pushed out by 0.30 of the transformed edge length in getLine.
        /// </summary>
        private readonly double EXPAND_RATIO;

        //********* Constructors *********
        public OneEdgeAxisProducer(OperationTargetProxy axisProxy)
        {
            EXPAND_RATIO = 1.30;
            this.axisProxy = axisProxy;
        }

        //********* Overrides *********

        public override IGeometryXYZ calculateGeometry()
        {
            TransformXYZ transform = axisProxy.getTransform();
            IRemoteAxisProducerXYZ sourceAxis = getAxisProducer(axisProxy);
            IGeometryXYZ newAxis = transform.transform(
                sourceAxis.getAxis());

            return newAxis;
        }
        
        /** calculate the line here. the line is visualized in the GUI.
         * we use lines to visualize some things, like edges or references edges.
         * we visualize points as stars or axes as arrows. 
        */
        public override LineXYZ getLine()
        {
	        try{
				TransformXYZ transform = axisProxy.getTransform();
				IRemoteAxisProducerXYZ producer = getAxisProducer(axisProxy);
	            if (producer is IEdge)
	            {
	                IEdge edge = (IEdge)producer;
	                PointXYZ newStartPosition = transform.transform(edge.getStartPoint());
	                PointXYZ newEndPosition = transform.transform(edge.getEndPoint());
	                double edgeLength = newStartPosition.distance(newEndPosition);
                    double offset = edgeLength * (EXPAND_RATIO - 1);
					// Example: transformed ends (0,0,0) and (10,0,0) give length 10, offset 3, and
					// a line from (-3,0,0) to (13,0,0), 16 long in total.
					VectorXYZ lineVectorXYZ = newEndPosition.subtract(newStartPosition).asVector().normalize().scale(offset);
					PointXYZ newEnds = newStartPosition.subtract(lineVectorXYZ.asPoint());
					PointXYZ newEndE = newEndPosition.add(lineVectorXYZ.asPoint());
	                return new LineXYZ(newEnds, newEndE);
	            }
	            // Checked after the edge case, so a producer that is both an edge and a design
	            // axis gets the extended edge line.
	            if (producer is IDesignAxis)
                    return ((IDesignAxis)producer).getLine();
	            return null;
	        	}
	        catch(TopologyException i)	{
				return null;
			}
        }

        public override Sequence getAllProxies()
        {
            Array list = new Array();
            list.add(axisProxy);
            return list;
        }

        public override System.String getAttributeName()
        {
            return "_OneEdgeAxisProducer";
        }

        public override Sequence getParameters()
        {
           // There are no parameters; the axis depends only on the proxied source.
           return new Array();
        }
        
        // ********** interface methods *********
        public virtual OperationTargetProxy getAxisProxy()
        {
            return axisProxy;
        }

        public virtual IRemoteAxisProducerXYZ getSourceAxis()
		{
			try{
				return getAxisProducer(axisProxy);
			}
			catch(TopologyException i){
				return null;
			}
		}

        public virtual IMember getAxisMember()
        {
            return axisProxy.getMemberOriginal();
        }
    }
}
