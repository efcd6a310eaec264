/*
 * Drives a two-stage text tool for sketches: a location is picked, then the text figure's content,
 * angle, line spacing and character height are edited before commit. The text is either new or an
 * existing primitive loaded through setEditingPrimitive. Angle, spacing and height live both as
 * parametric parameters and as values on the TextFigureUV, and syncTextFigureWithParameters copies
 * the parameter values into the figure. A session change transaction is opened on activation and
 * after each commit, and is closed on commit or cancelled on cancel. Explode mode commits the
 * figure's actual geometry as a plain primitive instead of a text primitive.
 */
namespace com.renvonix.engineering.client {
    
    
    public class SketchTextMediator : BlockParameterMediator {
        
        /// <summary>
        /// Interest area for choosing the text position; commitPendingChanges returns the mediator
        /// to this stage after every commit.
        /// </summary>
        public static readonly com.renvonix.utils.InterestArea PICK_LOCATION_POINT = new com.renvonix.utils.InterestArea("PICK_LOCATION_POINT");
        
        /// <summary>
        /// Second interest area; canCommit and canExplode return true only while the mediator is in
        /// this stage.
        /// </summary>
        public static readonly com.renvonix.utils.InterestArea RELATIVE_LOCATION_POINT = new com.renvonix.utils.InterestArea("RELATIVE_LOCATION_POINT");
        
        /// <summary>
        /// Text primitive being re-edited; null for a new text, which is what isInEditingMode
        /// tests.
        /// </summary>
        private ITextPrimitive editingPrimitive;
        
        /// <summary>
        /// True when the edited primitive was found among the definition's guide primitives; passed
        /// as the guide flag on commit.
        /// </summary>
        private bool editingGuidePrimitive;
        
        /// <summary>
        /// Set by explode and cleared inside commitPendingChanges, so it switches canCommit to
        /// canExplode for a single commit.
        /// </summary>
        private bool isExplodingOnCommit;
        
        /// <summary>
        /// Working text figure; when editing, its transform is reset to identity and the placement
        /// is kept in textLocationPoint instead.
        /// </summary>
        private com.renvonix.geometry.TextFigureUV textFigure;
        
        /// <summary>
        /// Reference figure data and external constraints of the edited primitive, handed back to
        /// addTextPrimitive on commit; new text gets empty containers instead.
        /// </summary>
        private com.fenvovio.jgl.HashMap existingRefFigures;
        
        private com.fenvovio.jgl.Sequence existingExternalConstraints;
        
        private com.renvonix.geometry.PointUV textLocationPoint;
        
        /// <summary>
        /// The three parameters start null and are created on demand by onSetParameters from the
        /// figure's values; they are nulled again on cancel, deactivate and post-commit reset.
        /// </summary>
        private com.renvonix.parametrics.IAngleParameter textAngleParam;
        
        private com.renvonix.parametrics.IDoubleParameter lineSpacingParam;
        
        private com.renvonix.parametrics.IDoubleParameter charHeightParam;
        
        private BlockDefinitionContext context;
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public SketchTextMediator(BlockDefinitionContext context) : 
                base(context) {
            this.editingGuidePrimitive = false;
            this.isExplodingOnCommit = false;
            this.existingRefFigures = new com.fenvovio.jgl.HashMap();
            this.existingExternalConstraints = new com.fenvovio.jgl.Array();
            this.textLocationPoint = new com.renvonix.geometry.PointUV(0, 0);
            this.context = context;
        }
        
        /// <summary>
        /// Commits only when canApply allows it; otherwise the call does nothing.
        /// </summary>
        public virtual void apply() {
            if (this.canApply()) {
                this.commitPendingChanges();
            }
        }
        
        public override bool canApply() {
            return this.canCommit();
        }
        
        /// <summary>
        /// Outside explode mode, commit needs the RELATIVE_LOCATION_POINT stage and a figure that
        /// reports isValid; during PICK_LOCATION_POINT it returns false even for a valid figure.
        /// </summary>
        public override bool canCommit() {
            bool result;
            if (this.isExplodingOnCommit) {
                result = this.canExplode();
            }
            else {
                int commitAllowed;
                if ((this.getCurrentInterestArea() != SketchTextMediator.RELATIVE_LOCATION_POINT) || 
                        (this.textFigure.isValid() == false)) {
                    commitAllowed = 0;
                }
                else {
                    commitAllowed = 1;
                }
                result = (commitAllowed != 0);
            }
            return result;
        }
        
        /// <summary>
        /// Same stage rule as canCommit, but asks the figure whether it can be exploded instead of
        /// whether it is valid.
        /// </summary>
        public virtual bool canExplode() {
            int explodeAllowed;
            if ((this.getCurrentInterestArea() != SketchTextMediator.RELATIVE_LOCATION_POINT) || 
                    (this.textFigure.canExplode() == false)) {
                explodeAllowed = 0;
            }
            else {
                explodeAllowed = 1;
            }
            return (explodeAllowed != 0);
        }
        
        /// <summary>
        /// The flag must be set before committing because canCommit and commitPendingChanges read
        /// it; editing mode goes through the base commit, a new text through apply and its canApply
        /// check.
        /// </summary>
        public virtual void explode() {
            this.isExplodingOnCommit = true;
            if (this.isInEditingMode()) {
                this.commit();
            }
            else {
                this.apply();
            }
        }
        
        public override void commitPendingChanges() {
            bool toggleGuide = true;
            // The base commit runs first; the explode or add branch then records its result while
            // the session change transaction is still open, and it is closed only at the end.
            base.commitPendingChanges();
            if (this.isExplodingOnCommit) {
                // Cleared at once so the next commit is an ordinary text commit again.
                this.isExplodingOnCommit = false;
                // The exploded geometry carries no text parameters, so the angle, spacing and
                // height parameters are removed.
                this.removeParameter(this.textAngleParam);
                this.removeParameter(this.lineSpacingParam);
                this.removeParameter(this.charHeightParam);
                EntityHeaderProperties headerProperties = new EntityHeaderProperties(this.context.getCurrentEntityLayerId(), null);
                com.renvonix.geometry.ComplexFigureUV explodedFigure = this.textFigure.getActualFigure();
                // The figure is held without placement, so the exploded geometry is translated by
                // textLocationPoint; a location of (10, 5) moves its origin to (10, 5).
                explodedFigure.applyTransform(com.renvonix.geometry.TransformUV.newTranslation(this.textLocationPoint));
                // Created on the current entity layer; the guide argument is the negation of
                // editingGuidePrimitive, since it is XORed with true.
                this.getSession().newPrimitive(explodedFigure, (this.editingGuidePrimitive ^ toggleGuide), false, true, headerProperties);
            }
            else {
                // The session receives a new TextFigureUV constructed from the working figure
                // rather than the field itself.
                com.renvonix.geometry.TextFigureUV textFigureCopy = new com.renvonix.geometry.TextFigureUV(this.textFigure);
                IBlockDefinitionSession session = this.getSession();
                com.renvonix.geometry.PointUV locationPoint = this.textLocationPoint;
                com.renvonix.parametrics.IAngleParameter angleParam = this.textAngleParam;
                com.renvonix.parametrics.IDoubleParameter spacingParam = this.lineSpacingParam;
                com.renvonix.parametrics.IDoubleParameter heightParam = this.charHeightParam;
                com.renvonix.geometry.TextFigureUV figure = textFigureCopy;
                java.lang.Integer primitiveId;
                // In editing mode the old primitive's ID is passed to the session; a new text
                // passes null.
                if (this.isInEditingMode()) {
                    primitiveId = new java.lang.Integer(this.editingPrimitive.getID());
                }
                else {
                    primitiveId = null;
                }
                bool isGuide = this.editingGuidePrimitive;
                com.fenvovio.jgl.HashMap refFigures;
                // Editing passes the saved reference figures and external constraints; a new text
                // gets fresh empty containers.
                if (this.isInEditingMode()) {
                    refFigures = this.existingRefFigures;
                }
                else {
                    refFigures = new com.fenvovio.jgl.HashMap();
                }
                com.fenvovio.jgl.Sequence externalConstraints;
                if (this.isInEditingMode()) {
                    externalConstraints = this.existingExternalConstraints;
                }
                else {
                    externalConstraints = new com.fenvovio.jgl.Array();
                }
                session.addTextPrimitive(locationPoint, angleParam, spacingParam, heightParam, figure, primitiveId, isGuide, refFigures, externalConstraints);
            }
            // Order: commit the parameter transaction, close the session change transaction, then
            // run the post-commit reset, whose onPostCommitReset opens the next change
            // transaction.
            this.commitCurrentTransaction();
            this.getSession().closeChangeTransaction();
            this.postCommitReset();
            // Returns to the first stage, ready for the next text.
            this.setCurrentInterestArea(SketchTextMediator.PICK_LOCATION_POINT);
        }
        
        public virtual bool isInEditingMode() {
            int editing;
            if ((this.editingPrimitive == null)) {
                editing = 0;
            }
            else {
                editing = 1;
            }
            return (editing != 0);
        }
        
        public virtual ITextPrimitive getEditingPrimitive() {
            return this.editingPrimitive;
        }
        
        /// <summary>
        /// Updates the figure and notes changes only when the value differs, so a repeated value
        /// raises no change notice.
        /// </summary>
        public virtual void setControlingDimension(int targetValue) {
            if ((this.textFigure.getControlingDimension() != targetValue)) {
                this.textFigure.setControlingDimension(targetValue);
                this.noteChanges();
            }
        }
        
        /// <summary>
        /// Ordinal string comparison; an identical string leaves the figure untouched and raises no
        /// change notice.
        /// </summary>
        public virtual void setText(string targetText) {
            string currentText = this.textFigure.getFigureText();
            if ((com.ms.vjsharp.lang.StringImpl.compareTo(currentText, targetText) != 0)) {
                this.textFigure.setFigureText(targetText);
                this.noteChanges();
            }
        }
        
        public virtual string getText() {
            string figureText = this.textFigure.getFigureText();
            return figureText;
        }
        
        /// <summary>
        /// Syncs parameter values into the figure first so callers see the current angle, spacing
        /// and height.
        /// </summary>
        public virtual com.renvonix.geometry.TextFigureUV getTextFigure() {
            SketchTextMediator self = this;
            self.syncTextFigureWithParameters();
            return this.textFigure;
        }
        
        /// <summary>
        /// Loads an existing text for editing: the figure and parameters come from the primitive,
        /// the stage moves to RELATIVE_LOCATION_POINT, and the primitive is removed from the
        /// session until commit passes its ID back to addTextPrimitive.
        /// </summary>
        public virtual void setEditingPrimitive(ITextPrimitive primitive) {
            this.editingPrimitive = primitive;
            this.textFigure = new com.renvonix.geometry.TextFigureUV(this.editingPrimitive.getTextFigure());
            this.textFigure.setFigureTransform(com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM);
            this.textLocationPoint = primitive.getTextLocationPoint();
            if (this.isInEditingMode()) {
                // The pending parameter transaction is discarded and a new one prepared before the
                // primitive's own parameters are adopted.
                this.discardCurrentTransaction();
                this.prepareCurrentTransaction();
                this.textAngleParam = this.editingPrimitive.getTextAngleParam();
                this.lineSpacingParam = this.editingPrimitive.getLineSpacingParam();
                this.charHeightParam = this.editingPrimitive.getCharHeightParam();
                this.textLocationPoint = this.editingPrimitive.getTextLocationPoint();
                this.setCurrentInterestArea(SketchTextMediator.RELATIVE_LOCATION_POINT);
            }
            // Guide status, reference figures and external constraints are collected before
            // removePrimitives runs below.
            com.fenvovio.jgl.Sequence guidePrimitives = this.getSession().getDefinition().getGuidePrimitives();
            this.editingGuidePrimitive = guidePrimitives.contains(primitive);
            this.existingRefFigures = primitive.getReferenceFiguresData();
            this.existingExternalConstraints = this.getSession().findExternalConstraints(primitive);
            this.getSession().removePrimitives(new com.fenvovio.jgl.Array(1, primitive), false, false, null, false);
            this.context.clearSelection();
            this.noteChanges();
        }
        
        public virtual com.renvonix.geometry.PointUV getTextLocationPoint() {
            return this.textLocationPoint;
        }
        
        public virtual void setTextLocationPoint(com.renvonix.geometry.PointUV newLocationPoint) {
            this.textLocationPoint = newLocationPoint;
            this.noteChanges();
        }
        
        public virtual com.renvonix.parametrics.IAngleParameter getTextAngle() {
            return this.textAngleParam;
        }
        
        /// <summary>
        /// Each of the three setters ensures the parameters exist through setParameters, writes the
        /// new value with modifyParameterValue, then copies all three parameter values into the
        /// figure.
        /// </summary>
        public virtual void setTextAngle(object textAngle) {
            SketchTextMediator self = this;
            this.setParameters();
            this.modifyParameterValue(this.textAngleParam, textAngle);
            self.syncTextFigureWithParameters();
        }
        
        public virtual com.renvonix.parametrics.IDoubleParameter getLineSpacing() {
            return this.lineSpacingParam;
        }
        
        public virtual void setLineSpacing(object lineSpacing) {
            SketchTextMediator self = this;
            this.setParameters();
            this.modifyParameterValue(this.lineSpacingParam, lineSpacing);
            self.syncTextFigureWithParameters();
        }
        
        public virtual com.renvonix.parametrics.IDoubleParameter getCharHeight() {
            return this.charHeightParam;
        }
        
        public virtual void setCharHeight(object charHeight) {
            SketchTextMediator self = this;
            this.setParameters();
            this.modifyParameterValue(this.charHeightParam, charHeight);
            self.syncTextFigureWithParameters();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onActivate() {
            base.onActivate();
            if ((this.textFigure == null)) {
                this.textFigure = new com.renvonix.geometry.TextFigureUV();
            }
            this.context.getSession().openChangeTransaction();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void cancelPendingChanges() {
            this.textAngleParam = null;
            this.lineSpacingParam = null;
            this.charHeightParam = null;
            this.getSession().cancelChangeTransaction();
            this.discardCurrentTransaction();
            base.cancelPendingChanges();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDeactivate() {
            this.textAngleParam = null;
            this.lineSpacingParam = null;
            this.charHeightParam = null;
            base.onDeactivate();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onPostCommitReset() {
            this.textAngleParam = null;
            this.lineSpacingParam = null;
            this.charHeightParam = null;
            this.context.getSession().openChangeTransaction();
            base.onPostCommitReset();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onSetParameters() {
            base.onSetParameters();
            if ((this.textFigure != null)) {
                if ((this.textAngleParam == null)) {
                    this.textAngleParam = this.newAngleParameter(this.textFigure.getTextAngle());
                }
                if ((this.lineSpacingParam == null)) {
                    this.lineSpacingParam = this.newDistanceParameter(this.textFigure.getLineSpacing());
                }
                if ((this.charHeightParam == null)) {
                    this.charHeightParam = this.newDistanceParameter(this.textFigure.getCharacterHeight());
                }
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onResetParameters() {
            base.onResetParameters();
            this.textAngleParam = null;
            this.lineSpacingParam = null;
            this.charHeightParam = null;
            this.editingPrimitive = null;
            this.editingGuidePrimitive = false;
            this.existingRefFigures.clear();
            this.existingExternalConstraints.clear();
        }
        
        /// <summary>
        /// Runs onSetParameters first so none of the three parameters is null when read; the figure
        /// then takes the parameter values, making the parameters the source of the figure's
        /// settings.
        /// </summary>
        private void syncTextFigureWithParameters() {
            this.onSetParameters();
            this.textFigure.setTextAngle(this.textAngleParam.getAngle());
            this.textFigure.setLineSpacing(this.lineSpacingParam.getDoubleValue());
            this.textFigure.setCharacterHeight(this.charHeightParam.getDoubleValue());
        }
    }
}
