using com.renvonix.topology;
using System;

namespace com.renvonix.design {
/**
* PointInfoHolder subclass for AlongEdge Point types
* @version	$Revision: 1 $ 
*/
public class AtEdgeParameterPointInfoHolder : RatioInfoHolder {

   /**
    * Member of the selected edge
    */
   private IMember edgeMember;

   /**
    * Sketch Primitive (ie: CurveXYZ) or Edge of selected object
    */
   private IEdge edge;
   
   /**
    * Console Ready Constructor
    *
    * @param		edgeMember    IMember Proxy for the selected Edge Member
    * @param	   edge          Edge or SketchPrimitive for the selected Edge Member for checking straightness
    * @param	   ratio         location ratio along edge to match
    */
   public AtEdgeParameterPointInfoHolder(IMember edgeMember, 
                                   IEdge edge,
                                   double ratio) : base(ratio) {
      this.edgeMember = edgeMember;
      this.edge = edge;
   }


   /**
    * Returns true if this pair of information provides enough for 
    * a valid commit
    *
    * <p>For curve cases, the curve must be straight.
    * </p>
    *
    * @return	the can commit
    */
   public override bool canCommit() {
      // Returns false when there is no edge to check for straightness.
      if(edge == null) {
         return (false);
      }
      return edge.isStraight();
   }

   /**
    * Returns the edge.
    *
    * @return	the edge
    */

   public virtual IEdge getEdge() {
      return (edge);
   }

   /**
    * Returns the edge member.
    *
    * @return	the edge member
    */
   public virtual IMember getEdgeMember() {
      return (edgeMember);
   }

   /**
    * Always false for EdgePointInfoHolder
    *
    * @return	the boolean
    */
   public override bool isCoordinateOptionVisible() {
      return (false);
   }

}
}
