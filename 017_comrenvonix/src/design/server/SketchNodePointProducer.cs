using System;
namespace com.renvonix.design.server
{
	
    /// <summary> Represents a point on a sketch plane from a node.</summary>
    /// <version>  1.0, Oct 2004.
    /// </version>
    /// <created>  Oct 27 2004</created>
    [Serializable()]
    public class SketchNodePointProducer : com.renvonix.geometry.IPointProducerXYZ
    {
        private com.renvonix.geometry.NodeUV node;
        private DesignSketch sketch;
        public SketchNodePointProducer(com.renvonix.geometry.NodeUV node, DesignSketch sketch)
        {
            this.node = node;
            this.sketch = sketch;
        }
        
        public virtual com.renvonix.geometry.NodeUV getNode()
        {
            return this.node;
        }
        
        // @see com.renvonix.geometry.IPointProducerXYZ#getPoint()
        public virtual com.renvonix.geometry.PointXYZ getPoint()
        {
            // the original node may be outdated 
            // so need to find the current updated node in the sketch definition
            com.fenvovio.jgl.ForwardIterator iterGuides = sketch.getDefinition().getGuidePrimitives().start();
            // The stored node is replaced by the first NodeUV among the guide primitives, not one
            // matched to the original node. If there is no guide node, the stored node is used.
            // The replacement is kept, so later calls start from it.
            while (!iterGuides.atEnd())
            {
                com.renvonix.engineering.server.BlockPrimitive prim = (com.renvonix.engineering.server.BlockPrimitive) iterGuides.nextElement();
                com.renvonix.geometry.FigureUV figure = prim.getFigure();
                if (figure is com.renvonix.geometry.NodeUV)
                {
                    node = (com.renvonix.geometry.NodeUV) figure;
                    break;
                }
            }
            return sketch.getPlane().mapUVtoXYZ(node.getStart());
        }
        
        public virtual IDesignSketch getSketch()
        {
            return this.sketch;
        }
    }
}
