/*
 * Represents a single UV point as a zero-length figure, stored in one OwnedPointHolderUV owned by
 * the node. The start, end, centroid, reference point and parametric point all return that one
 * stored point, so the node can sit among other figures that answer the same queries. Edits
 * through modifyNode, applyTransform, modifyFigure and translateNode write a new point into the
 * same holder.
 */
using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
public class NodeUV : SimpleFigureUV
{
   /** Nodes contain figures of zero length */
   public NodeUV()
   {
      // The holder has no point until modifyNode or the holder is set.
      this.nodeHolder = new OwnedPointHolderUV(this);
   }

   /** Nodes contain one point data */
   public NodeUV(PointUV node)
   {
      this.nodeHolder = new OwnedPointHolderUV(this);
      modifyNode(node);
   }
    
   public override void applyTransform(TransformUV transform)
   {
      // Transforms the stored point and writes it back into the same holder.
      modifyNode(transform.transform(this.nodeHolder.getPoint()));
   }

   public override FigureUV copy()
   {
      // The copy has its own holder with the same point.
      var retVal = new NodeUV(this.nodeHolder.getPoint());

      return retVal;
   }

   public override PointUV getCentroid()
   {
      var retVal = this.nodeHolder.getPoint();

      return retVal;
   }

   /** Return the curve length */
   public override double getLength()
   {
      // Always 0, yet isDegenerate still reports false.
      return 0.0d;
   }

   public override PointUV getEnd()
   {
      var retVal = this.nodeHolder.getPoint();

      return retVal;
   }
    
   public virtual IPointHolderUV getNodeHolder()
   {
      var retVal = this.nodeHolder;
        
      return retVal;
   }

   public override FigureUV getOffsetFigure(double distance, bool isOutside)
   {
      // No offset is produced, so callers receive null.
      FigureUV retVal = null;

      return retVal;
   }

   public override double getParameterAtPoint(PointUV candidatePoint)
   {
      // Every candidate maps to 0, matching the zero-width range.
      var result = 0.0;

      return result;
   }

   public override PointUV getParametricPoint(double parameter)
   {
      // The parameter is ignored; any value, even outside [0,0], returns the node point.
      var result = getNodeHolder().getPoint();

      return result;
   }

   public override double[] getParametricRange()
   {
      double[] ret = new double[2];

      // Both bounds are 0, so the range has no width.
      ret[0] = 0.0;
      ret[1] = 0.0;

      return ret;
   }

   public override Sequence getPointHolders()
   {
      // A one-entry list holding the only holder.
      var retVal = new Array(1, nodeHolder);

      return retVal;
   }

   public override PointUV getReferencePoint()
   {
      var retVal = this.nodeHolder.getPoint();

      return retVal;
   }

   public override Sequence getReferencePoints()
   {
      var retVal = new Array(1, this.getStart());

      return retVal;
   }

   public override PointUV getStart()
   {
      var retVal = this.nodeHolder.getPoint();

      return retVal;
    }

   public override Sequence getSelfIntersections()
   {
      var retVal = new Array(); // no self-intersections for a node

      return retVal;
   }

   /** Return the degenerate boolean: */
    public override bool isDegenerate()
   {
      // Unlike LineUV, zero length does not make a node degenerate.
      var retVal = false;

      return retVal;
   }

   public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
   {
      // The point is mapped into 3D through the plane and wrapped in a NodeXYZ.
      var retVal = new NodeXYZ(figurePlane.mapUVtoXYZ(this.nodeHolder.getPoint()));

      return retVal;
   }

   public override void modifyFigure(PointUV referencePoint)
   {
      // The reference point becomes the node's new position.
      modifyNode(referencePoint);
   }

  public virtual void modifyNode(PointUV node)
   {       
      // replace the node in the second point data
      nodeHolder.setPoint(node);
   }

   public virtual void setNodeHolder(OwnedPointHolderUV nodeHolder)
   {
      this.nodeHolder = nodeHolder;
      // The new holder is claimed by this node, then cached data is cleared.
      nodeHolder.setOwner(this);
      resetCachedData();
   }

   /** Translate the figure: */
   public virtual void translateNode(PointUV delta)
   {
      // get the current value of the node
      var curVal = nodeHolder.getPoint();

      // replace it with the translated version
      nodeHolder.setPoint(curVal.add(delta));
   }

   // Geometric data
   private OwnedPointHolderUV nodeHolder;

   public override void generateMeshData()
   {
		var pNode = nodeHolder.getPoint();
		// The point is repeated as two identical vertices with z set to 0, giving the same
		// six-float layout as a line segment.
		float[] initData = {
    		(float)(pNode.u), (float)(pNode.v), 0.0f,
            (float)(pNode.u), (float)(pNode.v), 0.0f
  		};

        this.buildSingleFaceMesh(initData);
    }
};
}
