/*
 * Holds an edge, the member it came from and an optional picked point. Commit readiness depends
 * only on the edge's straightness, and the angle and distance inputs are hidden.
 */
namespace com.renvonix.design {
    /// <summary>
    /// Summary description for EdgeEndAxisInfoHolder.
    ///
    /// </summary>
    public class EdgeEndAxisInfoHolder : AxisInfoHolder {
        private IMember edgeMember;
        
        private com.renvonix.topology.IEdge edge;
        
        private com.renvonix.geometry.PointXYZ selectionPoint;
        
        public EdgeEndAxisInfoHolder(IMember edgeMember, com.renvonix.topology.IEdge edge, com.renvonix.geometry.PointXYZ selectionPoint) {
            this.edge = edge;
            this.edgeMember = edgeMember;
            this.selectionPoint = selectionPoint;
        }
        
        public override bool canCommit() {
            // Commits when no edge is set or when the edge is straight, so a curved edge blocks
            // commit.
            return !(edge != null) || edge.isStraight();
        }
        
        public virtual com.renvonix.topology.IEdge getEdge() {
            return edge;
        }
        
        public virtual IMember getEdgeMember() {
            return edgeMember;
        }
        
        public virtual com.renvonix.geometry.PointXYZ getSelectionPoint() {
            // Falls back to the edge's start point when no point was picked, so callers get a
            // point whenever an edge is set.
            return selectionPoint != null ? selectionPoint : edge.getStartPoint();
        }
        
        public override bool isAngleVisible() {
            return false;
        }
        
        public override bool isDistanceVisible() {
            return false;
        }
    }
}
