/*
 * Mediates the creation and editing of datum annotations. setSourceAnnotationHolder either copies
 * an existing annotation for editing or starts a blank one. setName accepts only notations the
 * session validates, and canCommit decides when the pending annotation may be saved.
 * commitCurrentAnnotation writes the last clicked anchor and leader points into the annotation and
 * commits it. Unless an existing annotation is being modified, it then prepares the next datum
 * through setupNewAnnotation, with the session's next notation.
 */
using ms = com.ms;
using System;
namespace com.renvonix.engineering.client
{
    public class DatumMediator : com.renvonix.engineering.client.AnnotationMediator
    {
        public DatumMediator(com.renvonix.engineering.client.EngineeringContext context) : base(context)
        {
        }
        public override bool canCommit()
        {
            {
                // An empty name blocks the commit, while a null name does not. When a source
                // annotation is edited outside design mode, a commit is allowed only after an
                // edit. Otherwise the interest area must be COMMIT_ANNOTATION or the annotation
                // must be valid for designs.
                if (base.canCommit())
                {
                    string datumName = this.getName();
                    if (datumName != null && datumName.Length == 0)
                    {
                        return false;
                    }
                    if (!this.isForDesigns() && this.getSourceAnnotationHolder() != null)
                    {
                        return this.isAnnotationEdited();
                    }
                    if (this.getCurrentInterestArea() == COMMIT_ANNOTATION || this.isValidAnnotationForDesigns())
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public override void commitCurrentAnnotation()
        {
            if (this.canCommit())
            {
                com.renvonix.engineering.Annotation newAnno = this.getAnnotation();
                com.renvonix.geometry.PointHolderXYZ lastClickedAnchorPt = this.getLastClickedAnchorPt();
                // Clicked points are copied in before commitPendingChanges so the committed
                // annotation carries them. Only the first leader is updated.
                if (lastClickedAnchorPt != null)
                {
                    newAnno.setAnchorPoint(lastClickedAnchorPt);
                }
                if (newAnno.hasLeader())
                {
                    com.renvonix.geometry.IPointProducerXYZ lastClickedLeaderPt = this.getLastClickedLeaderPt();
                    if (lastClickedLeaderPt != null)
                    {
                        ((com.renvonix.engineering.Leader)newAnno.getLeaders().front()).setToPoint(lastClickedLeaderPt);
                    }
                }
                this.commitPendingChanges();
                // After a new datum is committed, the next one starts as a transformed copy of it
                // that keeps its leaders.
                if (!this.isModifyingAnnotation())
                {
                    this.setupNewAnnotation(false);
                }
            }
        }
        public virtual void ensureCleanAnnotation()
        {
            // A missing annotation, or a null or empty name, triggers a fresh, initialised
            // annotation.
            string datumName = this.getAnnotation() != null ? ((com.renvonix.engineering.DatumAnnotation)this.getAnnotation()).getName() : null;
            if (datumName == null || datumName.Length == 0)
            {
                this.setupNewAnnotation(true);
            }
        }
        public virtual string getName()
        {
            return ((com.renvonix.engineering.DatumAnnotation)this.getAnnotation()).getName();
        }
        public virtual bool setName(string name)
        {
            {
                // An invalid notation is rejected and leaves the name unchanged. An accepted one
                // marks the mediator as edited and reports the change.
                if (this.getEngineeringSession().isDatumNotationValid(name))
                {
                    ((com.renvonix.engineering.DatumAnnotation)this.getAnnotation()).setName(name);
                    this.@isEdited = true;
                    this.noteChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public override void setSourceAnnotationHolder(com.renvonix.engineering.IAnnotationHolder sourceAnnotationHolder)
        {
            this.internalSetSourceAnnotationHolder(sourceAnnotationHolder);
            if (sourceAnnotationHolder != null)
            {
                com.renvonix.engineering.Annotation source = sourceAnnotationHolder.getAnnotation();
                // MemberwiseClone makes a shallow copy, so edits work on a separate annotation
                // object whose reference fields still point at the source's objects.
                this.internalSetNewAnnotation((com.renvonix.engineering.Annotation)source.MemberwiseClone());
                if (!this.isForDesigns())
                {
                    // Outside design mode, the source's anchor and first leader target become the
                    // last clicked points, so a commit applies them again.
                    this.setLastClickedAnchorPt((com.renvonix.geometry.PointHolderXYZ)source.getAnchorPoint());
                    if (source.hasLeader())
                    {
                        this.setLastClickedLeaderPt(((com.renvonix.engineering.Leader)source.getLeaders().front()).getToPoint());
                    }
                }
            }
            else
            {
                this.internalSetNewAnnotation(new com.renvonix.engineering.DatumAnnotation(this.getEngineeringContext().getAnnotationOptions(), com.renvonix.engineering.client.DatumMediator.getHeaderProperties(this.getEngineeringContext())));
            }
            // Reset in both branches, so a freshly loaded annotation does not count as edited.
            this.@isEdited = false;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void setupNewAnnotation(bool initAnnotation)
        {
            com.renvonix.engineering.DatumAnnotation existingAnno = (com.renvonix.engineering.DatumAnnotation)this.getAnnotation();
            com.renvonix.engineering.DatumAnnotation newAnno = null;
            // True builds a new annotation at the default position, with smart anchoring unless it
            // is disabled. False requires an existing annotation and copies it, moving it to the
            // default position only for designs.
            if (initAnnotation)
            {
                newAnno = new com.renvonix.engineering.DatumAnnotation(this.getEngineeringContext().getAnnotationOptions(), com.renvonix.engineering.client.DatumMediator.getHeaderProperties(this.getEngineeringContext()));
                newAnno.setAnchorPoint(this.getDefaultPosition());
                newAnno.setSmartAnchor(this.disableSmartAnchor() == false);
            }
            else
            {
                newAnno = (com.renvonix.engineering.DatumAnnotation)existingAnno.copyTransform(existingAnno.getLeadersRoots(), existingAnno.getAnchorPoint().getPoint());
                if (this.isForDesigns())
                {
                    newAnno.setAnchorPoint(this.getDefaultPosition());
                    newAnno.setAnchorPoint(this.getDefaultPosition());
                    newAnno.setSmartAnchor(this.disableSmartAnchor() == false);
                }
            }
            // A leaderless annotation gets an empty leader list; otherwise the first leader is
            // pointed at the anchor. The interest area follows from this: placement without a
            // leader, target selection with one.
            if (newAnno.hasLeader() == false)
            {
                newAnno.setLeaders(new com.fenvovio.jgl.Array());
            }
            else
            {
                ((com.renvonix.engineering.Leader)newAnno.getLeaders().front()).setToPoint(newAnno.getAnchorPoint());
            }
            newAnno.setName(this.getEngineeringSession().getNextDatumNotation());
            this.setCurrentInterestArea(!newAnno.hasLeader() ? com.renvonix.engineering.client.AnnotationMediator.SELECT_PLACEMENT : com.renvonix.engineering.client.AnnotationMediator.SELECT_TARGET);
            this.setNewAnnotation(newAnno);
        }
        static com.renvonix.engineering.EntityHeaderProperties getHeaderProperties(com.renvonix.engineering.client.EngineeringContext context)
        {
            {
                // The header uses the context's current entity layer, with null as the second
                // argument.
                return new com.renvonix.engineering.EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
            }
        }
    }
}
