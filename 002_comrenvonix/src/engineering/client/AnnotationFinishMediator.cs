/*
 * Edits finish annotations: it decides when the current annotation may be committed and writes the
 * last clicked anchor and leader points into it before committing. It also exposes the
 * annotation's flip-text flag and rotation angle. setSourceAnnotationHolder sets up the working
 * copy, either as a shallow clone of an existing annotation or as a fresh FinishAnnotation on the
 * current layer, and clears isEdited. canCommit and the commit path then read that state.
 */
using System;
namespace com.renvonix.engineering.client {
    
    using com.renvonix.geometry;
    using com.fenvovio.jgl;
    
    
    public class AnnotationFinishMediator : AnnotationMediator {
        
        public AnnotationFinishMediator(EngineeringContext context) : 
                base(context) {
        }
        
        /// <summary>
        /// Editing an existing annotation outside a design context commits only if something
        /// changed. Otherwise isValidAnnotationForDesigns also requires COMMIT_ANNOTATION, so the
        /// decision rests on that interest area alone.
        /// </summary>
        public override bool canCommit() {
            bool result;
            bool isAnnotationForEdit = !this.isForDesigns() && (this.getSourceAnnotationHolder() != null);
            if (isAnnotationForEdit) {
                result = this.isAnnotationEdited();
            }
            else {
                if ((this.getCurrentInterestArea() == COMMIT_ANNOTATION) || this.isValidAnnotationForDesigns()) {
                    result = true;
                }
                else {
                    result = false;
                }
            }
            return result;
        }
        
        public override void  commitCurrentAnnotation() {
            if (this.canCommit()) {
                Annotation newAnnotation = this.getAnnotation();
                PointHolderXYZ lastClickedAnchorPt = this.getLastClickedAnchorPt();
                // The stored click points override the annotation's own points, and only the first
                // leader receives the leader point.
                if (null != lastClickedAnchorPt) {
                    newAnnotation.setAnchorPoint(lastClickedAnchorPt);
                }
                if (newAnnotation.hasLeader()) {
                    IPointProducerXYZ lastClickedLeaderPt = this.getLastClickedLeaderPt();
                    if (null != lastClickedLeaderPt) {
                        ((Leader) newAnnotation.getLeaders().front()).setToPoint(lastClickedLeaderPt);
                    }
                }
                this.commitPendingChanges();
                // Outside modification mode a follow-on annotation is prepared at once; it keeps
                // the current anchor unless the context is a design context.
                if (false == this.isModifyingAnnotation()) {
                    this.setupNewAnnotation(false);
                }
            }
        }
        
        /// <summary>
        /// Unlike the base version, this resets even in modification mode and moves the anchor to
        /// the default position.
        /// </summary>
        public virtual void  ensureCleanAnnotation() {
            this.setupNewAnnotation(true);
        }
        
        /// <summary>
        /// Annotations other than FinishAnnotation report false.
        /// </summary>
        public virtual bool getFlipText() {
            bool value;
            if (this.getAnnotation() is FinishAnnotation) {
                value = ((FinishAnnotation) this.getAnnotation()).getFlipText();
            }
            else {
                value = false;
            }
            return value;
        }
        
        public virtual AngleUV getRotationAngle() {
            return this.getAnnotation().getRotationAngle();
        }
        
        public virtual void  setFlipText(bool flipText) {
            if (this.getAnnotation() is FinishAnnotation) {
                ((FinishAnnotation) this.getAnnotation()).setFlipText(flipText);
            }
            this.noteChanges();
        }
        
        public virtual void  setRotationAngle(AngleUV rotationAngle) {
            this.getAnnotation().setRotationAngle(rotationAngle);
            this.noteChanges();
        }
        
        public override void  setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder) {
            this.internalSetSourceAnnotationHolder(sourceAnnotationHolder);
            if (null != sourceAnnotationHolder) {
                Annotation annotation = sourceAnnotationHolder.getAnnotation();
                // MemberwiseClone is shallow, so top-level fields can change without touching the
                // source annotation, while leaders and points stay shared with it.
                this.internalSetNewAnnotation((Annotation) annotation.MemberwiseClone());
                // Seeding the click points from the source means isAnnotationEdited sees no point
                // change until the user picks new ones.
                if (false == this.isForDesigns()) {
                    this.setLastClickedAnchorPt((PointHolderXYZ)annotation.getAnchorPoint());
                    if (annotation.hasLeader()) {
                        this.setLastClickedLeaderPt(((Leader) annotation.getLeaders().front()).getToPoint());
                    }
                }
            }
            else {
                this.internalSetNewAnnotation(new FinishAnnotation(this.getEngineeringContext().getAnnotationOptions(), getHeaderProperties(this.getEngineeringContext())));
            }
            this.isEdited = false;
        }
        
        private static EntityHeaderProperties getHeaderProperties(EngineeringContext context) {
            return new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
        }
    }
}
