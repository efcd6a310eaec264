/*
 * Locates one 3D point on a sketch primitive, reached through an operation target proxy. getPoint
 * follows a chain of lookups: the proxy's target sketch, then its block definition, then the
 * primitive found by integer id. It evaluates the primitive's figure at the stored parameter
 * value, maps the result through the sketch plane and finally applies the proxy's transform. Any
 * missing link makes getPoint return null, which calculateGeometry turns into
 * PrimitiveUnavailableException. The producer depends on that single proxy and exposes no
 * parameters.
 */
using System;
namespace com.renvonix.design.server
{
	
    /// <summary> Produces an XYZ point from given a sketch proxy, a primitive id and a parameter value
    /// <p>Created: November 2005.
    /// 
    /// </summary>
    /// <version>  1.4, November 2005.
    /// </version>
    /// <created>  November 2005.
    /// </created>
    public class SketchFigurePointProducer : ReferenceGeometryProducer, com.renvonix.design.ISketchFigurePointProducer, com.renvonix.geometry.IPointProducerXYZ, com.renvonix.design.ISupportingDesignSketch
    {
        private com.renvonix.design.ops.OperationTargetProxy sketchProxy;
        private System.String primitiveId;
        /// <summary>
        /// Fixed at construction and passed unchanged to getParametricPoint.
        /// </summary>
        private double parameterValue;
        public SketchFigurePointProducer(com.renvonix.design.ops.OperationTargetProxy sketchProxy, System.String primitiveId, double parameterValue)
        {
            this.sketchProxy = sketchProxy;
            this.primitiveId = primitiveId;
            this.parameterValue = parameterValue;
        }
        
        // @see com.renvonix.design.server.ReferenceGeometryProducer#calculateGeometry()
        public override com.renvonix.geometry.IGeometryXYZ calculateGeometry()
        {
            com.renvonix.geometry.PointXYZ point = getPoint();
            if (point == null)
            {
                // Every null outcome of getPoint, whatever link of the chain failed, is reported
                // as the same exception naming the proxy.
                throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(sketchProxy);
            }
            return point;
        }
        
        // @see com.renvonix.design.server.ReferenceGeometryProducer#getAllProxies()
        public override com.fenvovio.jgl.Sequence getAllProxies()
        {
            com.fenvovio.jgl.Array proxies = new com.fenvovio.jgl.Array();
            // The sketch proxy is the only dependency reported.
            proxies.add(sketchProxy);
            return proxies;
        }
        
        // @see com.renvonix.design.server.SketchReferenceGeometryProducer#getAttributeName()
        public override System.String getAttributeName()
        {
            // A fixed name for this producer type.
            return "_SketchFigurePointProducer";
        }
        
        // @see com.renvonix.design.server.ReferenceGeometryProducer#getParameters()
        public override com.fenvovio.jgl.Sequence getParameters()
        {
            // Reports no parameters: a new, empty array on each call.
            return new com.fenvovio.jgl.Array();
        }
        
        // @see com.renvonix.design.ISupportingDesignSketch#getSupportingDesignSketch()
        public virtual IDesignSketch getSupportingDesignSketch()
        {
            System.Object target = sketchProxy.getProxiedTarget();
            IDesignSketch sketch;
            // A sketch is returned only when the target is a DesignSketch that designSketchExists
            // accepts; anything else gives null.
            if (target is DesignSketch && designSketchExists((DesignSketch) target))
            {
                sketch = (IDesignSketch) target;
            }
            else
            {
                sketch = null;
            }
            return sketch;
        }
        
        // @see com.renvonix.design.ISketchFigurePointProducer#getPoint()
        public virtual com.renvonix.geometry.PointXYZ getPoint()
        {
            com.renvonix.geometry.TransformXYZ t = sketchProxy.getTransform();
            System.Object target = sketchProxy.getProxiedTarget();
            DesignSketch sketch;
            com.renvonix.geometry.PointXYZ result;
            // The proxy refers to graphics and must have transform, unlike assembly proxies
            if (target is DesignSketch)
            {
                sketch = (DesignSketch) target;
                if (sketch == null)
                {
                    result = null;
                }
                else if (!designSketchExists(sketch))
                {
                    result = null;
                }
                else
                {
                    // The block definition can be null, in which case no point is produced.
                    com.renvonix.engineering.server.BlockDefinition definition = (com.renvonix.engineering.server.BlockDefinition) sketch.getBlockDefinition();
                    if (definition == null)
                    {
                        result = null;
                    }
                    else
                    {
                        // The id is stored as text and parsed on each call; text that is not a
                        // decimal integer makes parseInt throw instead of giving null.
                        com.renvonix.engineering.server.BlockPrimitive primitive = definition.findPrimitiveByID(java.lang.Integer.parseInt(primitiveId));
                        if (primitive == null)
                        {
                            result = null;
                        }
                        else
                        {
                            com.renvonix.geometry.FigureUV figure = primitive.getFigure();
                            // The figure is evaluated at the stored parameter in sketch UV space
                            // before anything is mapped to 3D.
                            com.renvonix.geometry.PointUV point = figure.getParametricPoint(parameterValue);
                            com.renvonix.geometry.PointXYZ pointXYZ = sketch.getPlane().mapUVtoXYZ(point);
                            // The proxy transform is applied after the plane mapping, so the
                            // result is in the proxy's frame rather than the sketch's own frame.
                            result = sketchProxy.getTransform().transform(pointXYZ);
                        }
                    }
                }
            }
            else
            {
                result = null;
            }
            return result;
        }
        
        // @see com.renvonix.design.ISketchFigurePointProducer#getSketchProxy()
        public virtual com.renvonix.design.ops.OperationTargetProxy getSketchProxy()
        {
            return sketchProxy;
        }
        
        // @see com.renvonix.design.ISketchFigurePointProducer#getParameterValue()
        public virtual double getParameterValue()
        {
            return parameterValue;
        }
        
        // @see com.renvonix.design.ISketchFigurePointProducer#getPrimitiveId()
        public virtual System.String getPrimitiveId()
        {
            return this.primitiveId;
        }
        
        public virtual IMember getSketchMember()
        {
            // Delegates to the proxy's original member.
            return sketchProxy.getMemberOriginal();
        }
    }
}
