/*
 * Builds the 3D figure of one sketch primitive, reached through an operation target proxy and an
 * integer primitive id. calculateGeometry follows the same chain as the figure point producer:
 * target sketch, block definition, then the primitive. It maps the primitive's UV figure through
 * the sketch plane and then applies the proxy transform. Unlike that producer, it throws
 * PrimitiveUnavailableException at the first missing link instead of returning null. It reports
 * the single proxy as its only dependency and has no parameters.
 */
using System;
namespace com.renvonix.design.server
{
	
    /// <summary> Produces a figure from a sketch proxy and a primitive ID.
    /// 
    /// Created: August 2005.
    /// </summary>
    /// <version>  1.3, August 2005.
    /// </version>
    /// <created>  August 2005.
    /// </created>
    public class SketchFigureProducer : ReferenceGeometryProducer, com.renvonix.design.ISketchFigureProducer, com.renvonix.design.ISupportingDesignSketch
    {
        private com.renvonix.design.ops.OperationTargetProxy sketchProxy;
        private System.String primitiveId;
        /// <summary>
        /// Both values are fixed for the life of the producer; the primitive is looked up again on
        /// each calculation.
        /// </summary>
        public SketchFigureProducer(com.renvonix.design.ops.OperationTargetProxy sketchProxy, System.String primitiveId)
        {
            this.sketchProxy = sketchProxy;
            this.primitiveId = primitiveId;
        }

        public override com.renvonix.geometry.IGeometryXYZ calculateGeometry()
        {
            // Any target that is not a DesignSketch ends in the exception in the else branch.
            System.Object sketchTarget = sketchProxy.getProxiedTarget();
            DesignSketch designSketch;
            com.renvonix.geometry.IGeometryXYZ geometry;
            if (sketchTarget is DesignSketch)
            {
                designSketch = (DesignSketch) sketchTarget;
                if (designSketch == null)
                {
                    // Cant represent graphics without a sketch.
                    throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(sketchProxy);
                }
                if (!designSketchExists(designSketch))
                {
                    // The design sketch has gone bad; has been deleted or and error has occurred
                    // on the sketch 
                    throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(sketchProxy);
                }
                com.renvonix.engineering.server.BlockDefinition blockDefinition = (com.renvonix.engineering.server.BlockDefinition) designSketch.getBlockDefinition();
                // might have gone null if the sketch has gone bad; for instance if it was in
                // error and the construction graphics got reset.
                if (blockDefinition == null)
                {
                    throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(sketchProxy);
                }
                // parseInt throws on an id that is not a decimal integer, before the null check
                // below can apply.
                com.renvonix.engineering.server.BlockPrimitive primitive = blockDefinition.findPrimitiveByID(java.lang.Integer.parseInt(primitiveId));
                if (primitive == null)
                {
                    throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(sketchProxy);
                }
                // The cast requires the primitive's figure to be a SimpleFigureUV; any other
                // figure type throws InvalidCastException.
                com.renvonix.geometry.SimpleFigureUV figureUV = (com.renvonix.geometry.SimpleFigureUV) primitive.getFigure();
                // A new XYZ figure is produced from the sketch plane, and the transform is then
                // applied to it.
                com.renvonix.geometry.FigureXYZ figureXYZ = figureUV.mapToFigureXYZ(designSketch.getPlane());
                com.renvonix.geometry.TransformXYZ transXYZ = sketchProxy.getTransform();
                // The return value is not used, so the transformed figure returned is figureXYZ
                // itself.
                figureXYZ.applyTransform(transXYZ);
                geometry = figureXYZ;
            }
            else
            {
                throw new SketchReferenceGeometryProducer.PrimitiveUnavailableException(sketchProxy);
            }
            return geometry;
        }

        // @see com.renvonix.design.ReferenceGeometryProducer#getAllProxies()
        public override com.fenvovio.jgl.Sequence getAllProxies()
        {
            // The sketch proxy is the only dependency reported.
            com.fenvovio.jgl.Array proxies = new com.fenvovio.jgl.Array();
            proxies.add(sketchProxy);
            return proxies;
        }

        // @see com.renvonix.design.server.SketchReferenceGeometryProducer#getAttributeName()
        public override System.String getAttributeName()
        {
            return "_SketchFigureProducer";
        }

        // @see com.renvonix.design.ISupportingDesignSketch#getSupportingDesignSketch()
        public virtual IDesignSketch getSupportingDesignSketch()
        {
            System.Object target = sketchProxy.getProxiedTarget();
            IDesignSketch sketch;
            // Returns null unless the target is a DesignSketch that designSketchExists accepts.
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

        // @see com.renvonix.design.server.ReferenceGeometryProducer#getParameters()
        public override com.fenvovio.jgl.Sequence getParameters()
        {
            // A new, empty array on each call.
            return new com.fenvovio.jgl.Array();
        }

        // @see com.renvonix.design.ISketchFigureProducer#getPrimitiveId()
        public virtual System.String getPrimitiveId()
        {
            return this.primitiveId;
        }

        // @see com.renvonix.design.ISketchFigureProducer#getSketchProxy()
        public virtual com.renvonix.design.ops.OperationTargetProxy getSketchProxy()
        {
            return this.sketchProxy;
        }
        
        public virtual IMember getSketchMember()
        {
            // Delegates to the proxy's original member.
            return sketchProxy.getMemberOriginal();
        }
    }
}
