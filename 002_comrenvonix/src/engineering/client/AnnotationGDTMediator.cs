/*
 * Edits GDT annotations with the same commit flow as the finish mediator. canCommit gates
 * commitCurrentAnnotation, which copies the last clicked points into the annotation, commits it
 * and prepares a follow-on one. setSourceAnnotationHolder builds the working copy from an existing
 * holder or creates a new GDTAnnotation. getDatumCollection supplies the datum labels already
 * present in the session.
 */
using System;
namespace com.renvonix.engineering.client {
    
    using com.renvonix.geometry;
    using com.fenvovio.jgl;
    
    
    public class AnnotationGDTMediator : AnnotationMediator {
        
        public AnnotationGDTMediator(EngineeringContext context) : 
                base(context) {
        }
        
        /// <summary>
        /// Edits of an existing annotation outside a design context commit only when changed. Any
        /// other case needs the COMMIT_ANNOTATION interest area, which isValidAnnotationForDesigns
        /// also checks.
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
                // A null click point leaves the annotation's own anchor or leader target in place.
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
                if (false == this.isModifyingAnnotation()) {
                    this.setupNewAnnotation(false);
                }
            }
        }
        
        public virtual void  ensureCleanAnnotation() {
            this.setupNewAnnotation(true);
        }
        
        /// <summary>
        /// Removes repeated labels and keeps first-occurrence order: existing datums A, B, A give
        /// A, B. Each element must be a string. The contains check scans the whole list, so the
        /// cost grows with the square of the label count.
        /// </summary>
        public virtual Sequence getDatumCollection() {
            Sequence collection = new Array();
            Sequence existingDatums = this.getEngineeringSession().getExistingDatums();
            ForwardIterator i = existingDatums.start();
            while (false == i.atEnd()) {
                string datumLabel = (String)i.nextElement();
                if (false == collection.contains(datumLabel)) {
                    collection.add(datumLabel);
                }
            }
            return collection;
        }
        
        public override void  setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder) {
            this.internalSetSourceAnnotationHolder(sourceAnnotationHolder);
            if (null != sourceAnnotationHolder) {
                Annotation annotation = sourceAnnotationHolder.getAnnotation();
                // A shallow copy: fields can change without touching the source, but leaders and
                // points are shared with it.
                this.internalSetNewAnnotation((Annotation) annotation.MemberwiseClone());
                if (false == this.isForDesigns()) {
                    this.setLastClickedAnchorPt((PointHolderXYZ)annotation.getAnchorPoint());
                    if (annotation.hasLeader()) {
                        this.setLastClickedLeaderPt(((Leader) annotation.getLeaders().front()).getToPoint());
                    }
                }
            }
            else {
                // A new annotation takes the context's annotation and unit options and is placed
                // on the current entity layer.
                this.internalSetNewAnnotation(new GDTAnnotation(this.getEngineeringContext().getAnnotationOptions(), this.getEngineeringContext().getUnitOptions(), getHeaderProperties(this.getEngineeringContext())));
            }
            // Cleared so that isAnnotationEdited starts from the point comparison alone.
            this.isEdited = false;
        }
        
        private static EntityHeaderProperties getHeaderProperties(EngineeringContext context) {
            return new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
        }
    }
}
