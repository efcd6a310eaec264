/*
 * Records the edge and member chosen for an edge-end plane, together with a reversal flag. The
 * edge comes either with a face and its member or with a picked point. The reverse control is
 * shown while the angle, direction and distance inputs are hidden, and the flag stays editable
 * after construction. The edge doubles as the axis, so getAxis and getEdge return the same object.
 */
namespace com.renvonix.design {
    /// <summary>
    /// Summary description for EdgeEndPlaneInfoHolder.
    ///
    /// </summary>
    public class EdgeEndPlaneInfoHolder : PlaneInfoHolder {
        private com.renvonix.net.IRemote edge;
        
        private com.renvonix.net.IRemote face;
        
        private IMember edgeMember;
        
        private IMember faceMember;
        
        private bool isReversed;
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public com.renvonix.geometry.PointXYZ selectionPoint;
        
        /// <summary>
        /// Face-based form: selectionPoint stays null, so getSelectionPoint falls back to the
        /// edge's start point.
        /// </summary>
        public EdgeEndPlaneInfoHolder(IMember faceMember, com.renvonix.net.IRemote face, IMember edgeMember, com.renvonix.net.IRemote edge, bool isReversed) {
            this.edge = edge;
            this.face = face;
            this.edgeMember = edgeMember;
            this.faceMember = faceMember;
            this.isReversed = isReversed;
        }
        
        /// <summary>
        /// Point-based form: face and faceMember stay null, so their getters return null.
        /// </summary>
        public EdgeEndPlaneInfoHolder(IMember edgeMember, com.renvonix.net.IRemote edge, com.renvonix.geometry.PointXYZ selectionPoint, bool isReversed) {
            this.edge = edge;
            this.edgeMember = edgeMember;
            this.selectionPoint = selectionPoint;
            this.isReversed = isReversed;
        }
        
        public override bool canCommit() {
            // Reports ready to commit whichever constructor built the holder.
            return true;
        }
        
        public virtual com.renvonix.net.IRemote getAxis() {
            // Returns the same object as getEdge, because the edge serves as the plane's axis.
            return edge;
        }
        
        public virtual IMember getAxisMember() {
            return edgeMember;
        }
        
        public virtual com.renvonix.net.IRemote getEdge() {
            return edge;
        }
        
        public virtual IMember getEdgeMember() {
            return edgeMember;
        }
        
        public virtual com.renvonix.geometry.PointXYZ getSelectionPoint() {
            // Without a picked point the edge must be an IEdge, since the cast is what reads its
            // start point.
            return selectionPoint != null ? selectionPoint : ((com.renvonix.topology.IEdge)(edge)).getStartPoint();
        }
        
        public virtual com.renvonix.net.IRemote getFace() {
            return face;
        }
        
        public virtual IMember getFaceMember() {
            return faceMember;
        }
        
        public virtual bool getIsReversed() {
            return isReversed;
        }
        
        public override bool isAngleVisible() {
            return false;
        }
        
        public override bool isDirectionVisible() {
            return false;
        }
        
        public override bool isDistanceVisible() {
            return false;
        }
        
        public override bool isReverseVisible() {
            return true;
        }
        
        /// <summary>
        /// Lets the visible reverse control flip the flag after construction.
        /// </summary>
        public virtual void  setIsReversed(bool isReversed) {
            this.isReversed = isReversed;
        }
    }
}
