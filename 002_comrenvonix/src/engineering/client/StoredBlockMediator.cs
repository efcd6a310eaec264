/*
 * Places a stored block definition as a new block instance, or edits an existing instance's scale,
 * rotation and tagged field values. The setters for position, rotation and scales note changes
 * only when the value differs, and getInstanceTransform combines them with the snap point into one
 * transform. On commit, a new instance is created on the current layer and its design tagged
 * fields are updated through the drafting session, while an existing instance is modified in
 * place. For an existing instance, the tagged field values are recorded when it is set, so
 * cancelApply can write them back.
 */
namespace com.renvonix.engineering.client {
    
    
    public class StoredBlockMediator : BlockDefinitionMediator {
        
        private IBlockDefinition blockDefinition;
        
        private IBlockInstance blockInstance;
        
        /// <summary>
        /// Values of the instance's tagged fields captured by setBlockInstance, in iteration order;
        /// recovery consumes them from the front.
        /// </summary>
        private com.fenvovio.jgl.Sequence originalTaggedFieldInstanceValues;
        
        private com.renvonix.geometry.PointUV positionPoint;
        
        private com.renvonix.geometry.AngleUV rotationAngle;
        
        private com.fenvovio.jgl.Sequence taggedFieldInstances;
        
        private double xScale;
        
        private double yScale;
        
        /// <summary>
        /// Uniform factor combined with both scales; unlike the other setters, setScalingFactor
        /// raises no change notice.
        /// </summary>
        private double scalingFactor;
        
        public StoredBlockMediator(BlockDefinitionContext context) : 
                base(context) {
            this.originalTaggedFieldInstanceValues = new com.fenvovio.jgl.Array();
            this.positionPoint = new com.renvonix.geometry.PointUV(0, 0);
            this.rotationAngle = com.renvonix.geometry.AngleUV.ZERO;
            this.taggedFieldInstances = new com.fenvovio.jgl.Array();
            this.xScale = 1.0;
            this.yScale = 1.0;
            this.scalingFactor = 1.0;
        }
        
        /// <summary>
        /// Commits only when a definition is set, but deactivates in every case.
        /// </summary>
        public virtual void apply() {
            if (this.canCommit()) {
                this.commitPendingChanges();
            }
            this.deactivate();
        }
        
        /// <summary>
        /// Restores the recorded field values only while active, then cancels and deactivates.
        /// </summary>
        public virtual void cancelApply() {
            StoredBlockMediator self = this;
            if (this.isActive()) {
                self.recoverOriginalTaggedFieldInstanceValues();
            }
            this.cancelPendingChanges();
            this.deactivate();
        }
        
        /// <summary>
        /// Commit requires only a block definition; a null blockInstance means a new instance will
        /// be created.
        /// </summary>
        public override bool canCommit() {
            int commitAllowed;
            if ((this.blockDefinition == null)) {
                commitAllowed = 0;
            }
            else {
                commitAllowed = 1;
            }
            return (commitAllowed != 0);
        }
        
        /// <summary>
        /// Steps in array order: move the definition's snap point to the origin, apply the x/y
        /// scales, the uniform factor and the rotation about that origin, then translate to the
        /// position point. For example, with snap (2, 3), x scale 2, factor 1, zero rotation and
        /// position (10, 0), point (3, 3) goes to (1, 0), then (2, 0), then (12, 0).
        /// </summary>
        public virtual com.renvonix.geometry.TransformUV getInstanceTransform() {
            com.renvonix.geometry.TransformUV[] transforms = new com.renvonix.geometry.TransformUV[5];
            transforms[0] = com.renvonix.geometry.TransformUV.newTranslation((-(this.blockDefinition.getSnapPoint().u)), (-(this.blockDefinition.getSnapPoint().v)));
            transforms[1] = com.renvonix.geometry.TransformUV.newScale(this.getXScale(), this.getYScale());
            transforms[2] = com.renvonix.geometry.TransformUV.newScale(this.scalingFactor);
            transforms[3] = com.renvonix.geometry.TransformUV.newRotation(this.getRotationAngle());
            transforms[4] = com.renvonix.geometry.TransformUV.newTranslation(this.getPositionPoint());
            return com.renvonix.geometry.TransformUV.newConcatenation(transforms);
        }
        
        public virtual IBlockDefinition getBlockDefinition() {
            return this.blockDefinition;
        }
        
        public virtual com.renvonix.geometry.AngleUV getRotationAngle() {
            return this.rotationAngle;
        }
        
        public virtual com.fenvovio.jgl.Sequence getTaggedFieldInstances() {
            return this.taggedFieldInstances;
        }
        
        public virtual com.renvonix.geometry.PointUV getPositionPoint() {
            return this.positionPoint;
        }
        
        public virtual double getXScale() {
            return this.xScale;
        }
        
        public virtual double getYScale() {
            return this.yScale;
        }
        
        public virtual void setBlockDefinition(IBlockDefinition blockDefinition) {
            this.blockDefinition = blockDefinition;
        }
        
        /// <summary>
        /// Records the current tagged field values so they can be restored on cancel; any earlier
        /// recording is discarded first.
        /// </summary>
        public virtual void setBlockInstance(IBlockInstance blockInstance) {
            this.blockInstance = blockInstance;
            this.originalTaggedFieldInstanceValues.clear();
            com.fenvovio.jgl.ForwardIterator iterator = blockInstance.getTaggedFieldInstances().start();
            for (; iterator.hasMoreElements(); ) {
                this.originalTaggedFieldInstanceValues.add(((TaggedFieldInstance)(iterator.nextElement())).getValue());
            }
        }
        
        public virtual void setRotationAngle(com.renvonix.geometry.AngleUV angle) {
            if ((this.rotationAngle.Equals(angle) == false)) {
                this.rotationAngle = angle;
                this.noteChanges();
            }
        }
        
        public virtual void setTaggedFieldInstances(com.fenvovio.jgl.Sequence taggedFieldInstances) {
            this.taggedFieldInstances = taggedFieldInstances;
        }
        
        public virtual void setPositionPoint(com.renvonix.geometry.PointUV positionPoint) {
            if ((this.positionPoint.Equals(positionPoint) == false)) {
                this.positionPoint = positionPoint;
                this.noteChanges();
            }
        }
        
        public virtual void setScalingFactor(double scalingFactor) {
            this.scalingFactor = scalingFactor;
        }
        
        public virtual void setXScale(double xScale) {
            if ((this.xScale != xScale)) {
                this.xScale = xScale;
                this.noteChanges();
            }
        }
        
        public virtual void setYScale(double yScale) {
            if ((this.yScale != yScale)) {
                this.yScale = yScale;
                this.noteChanges();
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void commitPendingChanges() {
            // A null blockInstance selects creation; the scales passed are products with
            // scalingFactor, so x scale 2 and factor 0.5 give 1.0.
            if ((this.blockInstance == null)) {
                EntityHeaderProperties headerProperties = new EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null);
                IBlockInstance instance = this.getSession().newBlockInstance(this.blockDefinition, this.positionPoint, (this.xScale * this.scalingFactor), (this.yScale * this.scalingFactor), this.rotationAngle, this.taggedFieldInstances, headerProperties);
                // The session is cast to a drafting session to refresh the new instance's design
                // tagged fields for the active sheet and drafting component.
                com.renvonix.drawing.IDrawingSession drawingSession = ((com.renvonix.drawing.IDraftingSession)(this.getSession())).getDrawingSession();
                drawingSession.updateDesignTaggedFields(drawingSession.getActiveSheet(), instance, ((com.renvonix.drawing.IDraftingSession)(this.getSession())).getActiveDraftingComponent());
            }
            else {
                // An existing instance is updated with the current scales, rotation and tagged
                // field sequence.
                this.getSession().modifyBlockInstance(this.blockInstance, this.getXScale(), this.getYScale(), this.getRotationAngle(), this.getTaggedFieldInstances());
            }
        }
        
        /// <summary>
        /// Runs only for an existing instance with recorded values; each field takes the next value
        /// popped from the front, so values are consumed in the order they were recorded.
        /// </summary>
        private void recoverOriginalTaggedFieldInstanceValues() {
            if (((this.blockInstance != null) 
                        && (this.originalTaggedFieldInstanceValues.isEmpty() == false))) {
                com.fenvovio.jgl.ForwardIterator iterator = this.blockInstance.getTaggedFieldInstances().start();
                for (; iterator.hasMoreElements(); ) {
                    TaggedFieldInstance fieldInstance = ((TaggedFieldInstance)(iterator.nextElement()));
                    fieldInstance.setValue(((string)(this.originalTaggedFieldInstanceValues.popFront())));
                }
            }
        }
    }
}
