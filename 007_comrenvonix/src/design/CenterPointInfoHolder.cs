using com.renvonix.topology;
using System;

namespace com.renvonix.design {
/**
* Subclass of PointInfoHolder for CenterPoint data
* @version	$Revision: 1 $
*/
public class CenterPointInfoHolder : PointInfoHolder {
    
   /**
    * Member publisher of the selected edge
    */
   private IMember edgeMember;

   /**
    * Sketch Primitive (ie: CircleXYZ) or Edge of selected object
    */
   private IEdge edge;
    
   /**
    * Console Ready constructor
    * 
    * @param edgeMember		IMember that maintains proxy of selected IEdge
    * @param edge	  		IEdge or SketchPrimitive of selected IEdge for checking edge type
    */
   public CenterPointInfoHolder(IMember edgeMember, 
                                IEdge edge) {
      this.edgeMember = edgeMember;
      this.edge = edge;
   }

   /**
    * Always false for CenterPointInfoHolder
    *
    * @return	the boolean
    */
   public override bool isCoordinateOptionVisible() {
      return (false);
   }

   /**
    * Always false for CenterPointInfoHolder
    *
    * @return	the boolean
    */
   public override bool isRatioOptionVisible() {
      return (false);
   }

   /**
    * Returns if this pair of information provides enough for 
    * a valid commit
    *
    * <p>Only circular edges are valid
    * </p>
    *
    * @return	the can commit
    */
   public override bool canCommit() {
      // Only circular edges have a center; a null edge gives false rather than an exception.
      return ((edge != null) && edge.isCircular());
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
    * Returns the edge.
    *
    * @return	the edge
    */
   public virtual IEdge getEdge() {
      return (edge);
   }
}
}
