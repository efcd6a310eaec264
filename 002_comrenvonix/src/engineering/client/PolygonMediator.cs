namespace com.renvonix.engineering.client {
    
    
    /**
     * Mediator for creating polygons.
     */
    public class PolygonMediator : BlockIntersectionMediator {
        
        private int sides;
        
        private bool circumscribe;
        
        private com.renvonix.constraint.IReferencePointUV refCenter;
        
        private com.renvonix.constraint.IReferencePointUV refRadius;
        
        private bool display;
        
        private bool changesOpen;
        
        private IPolygonInferences polygonInferences;
        
        public PolygonMediator(BlockDefinitionContext context) : 
                base(context) {
            // A new polygon starts with six sides and is displayed. The circumscribe flag keeps
            // its default of false.
            sides = 6;
            display = true;
        }
        
        /**
         * @return True if the polygon can be committed.
         */
        public override bool canCommit() {
            // Sides must lie between 3 and 720 inclusive, and both the center and the radius point
            // must be set. For example, 2 sides or 721 sides blocks the commit, and so does a
            // polygon with only its center picked.
            return ((sides >= 3) 
                        && ((sides <= 720) 
                        && ((refCenter != null) && (refRadius != null))));
        }
        
        /**
         * @return Center position of the polygon
         */
        public virtual com.renvonix.constraint.IReferencePointUV getCenter() {
            return refCenter;
        }
        
        /**
         * @return True if polygon will be circumscribed
         */
        public virtual bool getCircumscribe() {
            return circumscribe;
        }
        
        /**
         * @return Number of sides of the polygon.
         */
        public virtual int getSides() {
            return sides;
        }
        
        /**
         * @return Radius of the polygon
         */
        public virtual com.renvonix.constraint.IReferencePointUV getRadius() {
            return refRadius;
        }
        
        /**
         * @return True if display is made visible
         */
        public virtual bool isDisplay() {
            return display;
        }
        
        /**
         * Set whether polygon will be circumscribed
         * 
         * @param circumscribe
         */
        public virtual void setCircumscribe(bool circumscribe) {
            if (this.circumscribe != circumscribe) {
                this.circumscribe = circumscribe;
                noteChanges();
            }
        }
        
        /**
         * Set whether polygon should be displayed
         * 
         * @param isDisplay
         */
        public virtual void setIsDisplay(bool isDisplay) {
            // Unlike the other setters, this notes changes even when the value is unchanged.
            display = isDisplay;
            noteChanges();
        }
        
        /**
         * Set number of sides of the polygon
         * 
         * @param sides
         */
        public virtual void setSides(int sides) {
            if (this.sides != sides) {
                this.sides = sides;
                noteChanges();
            }
        }
        
        /**
         * Set the center point location for this polygon
         * 
         * @param refCenter point on polygon
         */
        public virtual void setCenter(com.renvonix.constraint.IReferencePointUV refCenter) {
            // When no center is held yet, any value is taken, null included, and changes are
            // noted. Otherwise an equal point is ignored, so no change notification is raised.
            if (((this.refCenter == null) 
                        || (this.refCenter.Equals(refCenter) == false))) {
                this.refCenter = refCenter;
                noteChanges();
            }
        }
        
        /**
         * Set the polygon inferences
         * 
         * @param polygonInferences
         */
        public virtual void setPolygonInferences(IPolygonInferences polygonInferences) {
            this.polygonInferences = polygonInferences;
        }
        
        /**
         * Set the radius point location for this polygon
         * 
         * @param refRadius point on polygon
         */
        public virtual void setRadius(com.renvonix.constraint.IReferencePointUV refRadius) {
            // The radius follows the same rule as the center. The first assignment always notes
            // changes, and later equal points are skipped.
            if (((this.refRadius == null) 
                        || (this.refRadius.Equals(refRadius) == false))) {
                this.refRadius = refRadius;
                noteChanges();
            }
        }
        
        /// <summary>
        /// This is the entry point for creating the polygon. It simply runs the commit sequence.
        /// </summary>
        public virtual void commitPolygon() {
            commitPendingChanges();
        }
        
        public override void commitPendingChanges() {
            base.commitPendingChanges();
            // The polygon is added inside the change transaction opened by reInitialize. The layer
            // comes from the context's current entity layer.
            IBlockPrimitive blockPrimitive = this.getSession().addPolygon(this.refCenter, this.refRadius, this.getSides(), this.getCircumscribe(), this.isDisplay(), false, new EntityHeaderProperties( this.getContext().getCurrentEntityLayerId(), null) );
            // Inference processing is optional. It runs before the transaction closes, so any
            // constraints it adds fall in the same change.
            if ((polygonInferences != null)) {
                polygonInferences.processInferences(blockPrimitive);
            }
            this.getSession().closeChangeTransaction();
            // Reinitializing opens a fresh transaction and clears both points, so the mediator is
            // ready for the next polygon. This is also why canCommit is false again until new
            // points are picked.
            this.reInitialize();
            this.noteChanges();
        }
        
        public override void onActivate() {
            base.onActivate();
            this.reInitialize();
        }
        
        public override void onDeactivate() {
            // A transaction left open since activation or the last commit is cancelled, so a
            // half-built polygon is discarded. The session is checked first because it may already
            // be gone.
            if ((this.changesOpen && (this.getSession() != null))) {
                this.getSession().cancelChangeTransaction();
            }
            base.onDeactivate();
        }
        
        /// <summary>
        /// The session must be present here, because it is cast and used without a null check.
        /// Sides and circumscribe are kept, so the next polygon reuses them.
        /// </summary>
        private void reInitialize() {
            this.getSession().openChangeTransaction();
            this.changesOpen = true;
            this.display = true;
            refCenter = null;
            refRadius = null;
        }
        
        /**
         * PolygonInferences interface
         */
        public interface IPolygonInferences {
            
            /**
             * Method to process inferences on the polygon primitive
             * 1. Coincident constraints between the sketch origin and the
             *    polygon center point.
             * 2. Coincident constraints between the sketch axes and the
             *    mid point of its sides.
             * 
             * @param primtive
             */
            void processInferences(IBlockPrimitive primtive);
        }
    }
}
