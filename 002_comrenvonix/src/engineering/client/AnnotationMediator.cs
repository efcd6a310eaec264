/*
 * Holds the annotation being created or edited and coordinates it with the engineering session.
 * Setters change the working annotation, mark it edited and call noteChanges, while interest areas
 * track which pick the user makes next. setupForModification starts a changing session and removes
 * the original. commitPendingChanges then adds the working annotation and stops the session, or
 * cancelPendingChanges puts the original back and cancels the transaction. Subclasses decide how
 * the working copy is built from a source holder.
 */
using System;
using ms = com.ms;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.drawing;
using com.renvonix.design;
using com.renvonix.design.client; 
using com.renvonix.client;
namespace com.renvonix.engineering.client {

    using com.renvonix.utils;
    using com.renvonix.geometry;
    using com.renvonix.drawing;
    using com.renvonix.client;
    using com.fenvovio.jgl;
    using com.renvonix.design.client;

    public abstract class AnnotationMediator : EngineeringMediator {
		
		/// <summary>
		/// Each interest area is a distinct instance compared by reference, so only these fields
		/// identify a pick phase.
		/// </summary>
		public static readonly InterestArea SELECT_TARGET = new InterestArea();
		public static readonly InterestArea SELECT_TARGET_NEW_NOTE = new InterestArea();
		public static readonly InterestArea SELECT_PLACEMENT = new InterestArea();
		public static readonly InterestArea SELECT_PLACEMENT_NEW_NOTE = new InterestArea();
		public static readonly InterestArea COMMIT_ANNOTATION = new InterestArea();
		public static readonly InterestArea PARTIAL_COMMIT_ANNOTATION = new InterestArea();
		public bool checkForEdit = true;
		/// <summary>
		/// Set by the setters when they change the annotation. isAnnotationEdited reads it as the
		/// fallback once the anchor and leader points match the source.
		/// </summary>
		public bool isEdited = false;
		private IAnnotationHolder sourceAnnotationHolder;
		private Annotation newAnnotation;
		private Sequence arrowStyles;
		private bool nb;
		[NonSerialized]
        private IAdapter faceInstance;
		/// <summary>
		/// Set once setupForModification has removed the original from the session.
		/// cancelPendingChanges re-adds the original only while this is true and nothing has been
		/// committed.
		/// </summary>
		[NonSerialized]
        private bool isOriginalAnnotationRemoved;
		[NonSerialized]
        private bool hasCommitted;
		/// <summary>
		/// Records that setupForModification opened a changing session, so commit stops that
		/// session and cancel cancels its transaction.
		/// </summary>
		[NonSerialized]
        private bool changingSessionStarted = false;
		private bool modificationMode = false;
		[NonSerialized]
        private InterestArea interestArea = new InterestArea();
		private bool confirm = false;
		/// <summary>
		/// The anchor that setupNewAnnotation gives fresh annotations; it starts at the XYZ origin.
		/// </summary>
		private PointHolderXYZ defaultPosition;
		private bool reInitializeAnnotation;
		private IPointProducerXYZ lastClickedLeaderPt;
		private PointHolderXYZ lastClickedAnchorPt;
		private IDraftingComponent annotationOwner;
		private Sequence annotationOwnerAndPointHolder;
		/// <summary>
		/// The first leader's target point of the annotation being modified. It is handed to
		/// addAnnotation on commit and cleared afterwards.
		/// </summary>
		private IPointProducerXYZ oldRootPointProducer;

		public abstract void  setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder);

		public AnnotationMediator(EngineeringContext context) : 
				base(context) {
            this.checkForEdit = true;
            this.isEdited = false;
            this.changingSessionStarted = false;
            this.modificationMode = false;
            this.interestArea = new InterestArea();
            this.confirm = false;
            this.defaultPosition = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);
            this.reInitializeAnnotation = false;
            this.lastClickedLeaderPt = null;
            this.lastClickedAnchorPt = null;
            this.annotationOwner = null;
            this.annotationOwnerAndPointHolder = null;
            this.oldRootPointProducer = null;
    }
		
		/// <summary>
		/// Needs a working annotation plus either leaders whose endpoints are all valid or an
		/// anchor point. A leader annotation with a degenerate leader still passes if it has an
		/// anchor.
		/// </summary>
		public override bool canCommit() {
            AnnotationMediator thiz = this;
            bool result;
            if (null == this.newAnnotation) {
                result = false;
            }
            else {
                int i0;
                if (this.newAnnotation.hasLeader() && thiz.hasValidLeader()) {
                    i0 = 1;
                }
                else {
                    if (null != ((AbstractAnnotation)this.newAnnotation).getAnchorPoint()) {
                        i0 = 1;
                    }
                    else {
                        i0 = 0;
                    }
                }
                result = 0 != i0;
            }
            return result;
        }
		
		public virtual void  commitCurrentAnnotation() {
    }
		
		/// <summary>
		/// Reports a change when the anchor differs from the last clicked one, or when both
		/// versions have leaders and the first leader target differs; otherwise it falls back to
		/// isEdited. Needs a source holder and a last clicked anchor point, because both are
		/// dereferenced.
		/// </summary>
		public virtual bool isAnnotationEdited() {
            IAnnotationHolder sourceAnnotationHolder = this.getSourceAnnotationHolder();
            Annotation sourceAnnotation = sourceAnnotationHolder.getAnnotation();
            Annotation newAnnotation = this.getAnnotation();
            bool result;
            if (false == sourceAnnotation.getAnchorPoint().getPoint().Equals(this.getLastClickedAnchorPt().getPoint())) {
                result = true;
            }
            else {
                if (sourceAnnotation.hasLeader() && newAnnotation.hasLeader()) {
                    PointXYZ sourceToPoint = ((Leader)sourceAnnotation.getLeaders().front()).getToPoint().getPoint();
                    PointXYZ newToPoint = this.getLastClickedLeaderPt().getPoint();
                    if (false == sourceToPoint.Equals(newToPoint)) {
                        result = true;
                    }
                    else {
                        result = this.isEdited;
                    }
                }
                else {
                    result = this.isEdited;
                }
            }
            return result;
        }
		
    public virtual bool isConfirm() {
        return this.confirm;
    }
		
    public virtual bool isEditingTextNote() {
        return this.newAnnotation is TextNote;
    }

		
    public virtual bool isForDesigns() {
        return (this.getEngineeringContext() is DesignContext);
    }

		
    /// <summary>
    /// True only in a design context while the interest area is COMMIT_ANNOTATION.
    /// </summary>
    public virtual bool isValidAnnotationForDesigns() {
        int i0;
        if (false == this.isForDesigns() || (this.getCurrentInterestArea() != AnnotationMediator.COMMIT_ANNOTATION)) {
            i0 = 0;
        }
        else {
            i0 = 1;
        }
        return 0 != i0;
    }

		
    public virtual bool disableSmartAnchor() {
        return this.nb;
    }

		
    public virtual Annotation getAnnotation() {
        return this.newAnnotation;
    }
		
    public virtual IDraftingComponent getAnnotationOwner() {
        return this.annotationOwner;
    }

		
    public virtual int getAlignment() {
        return 0;
    }
		
    public virtual PointHolderXYZ getDefaultPosition() {
        return this.defaultPosition;
    }

		
    public virtual bool getHasCommitted() {
        return this.hasCommitted;
    }
		
    public virtual PointHolderXYZ getLastClickedAnchorPt() {
        return this.lastClickedAnchorPt;
    }

		
    public virtual IPointProducerXYZ getLastClickedLeaderPt() {
        return this.lastClickedLeaderPt;
    }
		
    public virtual bool getReInitializeAnnotation() {
        return this.reInitializeAnnotation;
    }

		
    public virtual IAnnotationHolder getSourceAnnotationHolder() {
        return this.sourceAnnotationHolder;
    }

		
    public virtual IAdapter getFaceInstance() {
        return this.faceInstance;
    }

		
    public virtual bool isModifyingAnnotation() {
        return this.modificationMode;
    }

		
    public virtual void  setAnnotationOwner(IDraftingComponent annotationOwner) {
        this.annotationOwner = annotationOwner;
    }

		public virtual void  setAnnotationOwnerAndPointHolder(Sequence annotationOwnerAndPointHolder) {
        this.annotationOwnerAndPointHolder = annotationOwnerAndPointHolder;
    }

		
    public virtual void  setArrowHeadStyle(int arrowStyle) {
        Annotation annotation = this.getAnnotation();
        // The arrowhead is cloned before it is changed, so any annotation sharing this arrowhead
        // object, such as the source of a shallow clone, keeps its old style.
        ArrowHead arrowHead = (ArrowHead) annotation.getArrowHead().MemberwiseClone();
        // As in the other setters, nothing is marked edited when the value is unchanged.
        if (arrowHead.getArrowStyle() != arrowStyle) {
            arrowHead.setArrowStyle(arrowStyle);
            annotation.setArrowHead(arrowHead);
            this.isEdited = true;
            this.noteChanges();
        }
    }
		
    public virtual void  setArrowStyles(Sequence arrowStyles) {
        this.arrowStyles = arrowStyles;
    }

		
    public virtual void  setAttachmentPointIndex(int index) {
        Annotation annotation = this.getAnnotation();
        if (annotation.getAttachmentPointIndex() != index) {
            annotation.setAttachmentPointIndex(index);
            // The leader point is recomputed from the anchor because the attachment point the
            // leader hangs from has moved.
            annotation.updateLeaderPoint(annotation.getAnchorPoint());
            this.isEdited = true;
            this.noteChanges();
        }
    }

    public virtual void  setBentLeader(bool bentLeader) {
        if (this.getAnnotation().bentLeader() != bentLeader) {
            this.getAnnotation().setBentLeader(bentLeader);
            this.isEdited = true;
            this.noteChanges();
        }
    }

		
    public virtual void  setCheckForEdit(bool checkForEdit) {
        this.checkForEdit = checkForEdit;
    }

		
    /// <summary>
    /// Both flags move together. setNewAnnotation passes false, so a later cancel can re-add an
    /// original only while no commit has happened.
    /// </summary>
    public virtual void  setCommitStatus(bool commitStatus) {
        AnnotationMediator thiz = this;
        this.setHasCommitted(commitStatus);
        thiz.setIsOriginalAnnotationRemoved(commitStatus);
    }

		
    public virtual void  setConfirm(bool confirm) {
        this.confirm = confirm;
    }

		
    public override void  setCurrentInterestArea(InterestArea currentInterestArea) {
        this.interestArea = currentInterestArea;
        base.setCurrentInterestArea(currentInterestArea);
    }
		
    public virtual void  setDefaultPosition(PointHolderXYZ defaultPosition) {
        this.defaultPosition = defaultPosition;
    }
		
    public virtual void  setDisableSmartAnchor(bool disableSmartAnchor) {
        this.nb = disableSmartAnchor;
    }

		
    public virtual void  setFaceInstance(IAdapter faceInstance) {
        this.faceInstance = faceInstance;
    }

		
    public virtual void  setHasCommitted(bool hasCommitted) {
        this.hasCommitted = hasCommitted;
    }

		
    public virtual void  setIsEdited(bool isEdited) {
        this.isEdited = isEdited;
    }


    public virtual void  setLastClickedAnchorPt(PointHolderXYZ lastClickedAnchorPt) {
        this.lastClickedAnchorPt = lastClickedAnchorPt;
    }

		
    public virtual void  setLastClickedLeaderPt(IPointProducerXYZ lastClickedLeaderPt) {
        this.lastClickedLeaderPt = lastClickedLeaderPt;
    }

		
    /// <summary>
    /// Every leader gets the same start point. noteChanges runs even when there is no working
    /// annotation or leader.
    /// </summary>
    public virtual void  setLeaderFromPoint(IPointProducerXYZ targetPoint) {
        if (null != this.newAnnotation && this.newAnnotation.hasLeader()) {
            ForwardIterator iterator = this.newAnnotation.getLeaders().start();
            while (false == iterator.atEnd()) {
                Leader leader = (Leader)iterator.nextElement();
                leader.setFromPoint(targetPoint);
            }
        }
        this.noteChanges();
    }

		
    public virtual void  setModificationMode(bool modificationMode) {
        this.modificationMode = modificationMode;
    }

		 
    /// <summary>
    /// A mediator kept by the context serves every page that opens on it: unless it is modifying
    /// an existing annotation, the page starts on a new annotation and not on one left from an
    /// earlier use.
    /// </summary>
    public virtual void  ensureCleanAnnotation() {
        if (!this.modificationMode) {
            // Passing null makes the subclass build a fresh annotation of its own type and clear
            // isEdited.
            this.setSourceAnnotationHolder(null);
        }
    }

    public virtual void  setReInitializeAnnotation(bool reInitializeAnnotation) {

        this.reInitializeAnnotation = reInitializeAnnotation;
    }

		
    /// <summary>
    /// Acts only when the leader visibility actually changes.
    /// </summary>
    public virtual void  setShowLeader(bool showLeader) {
        Annotation annotation = this.getAnnotation();
        if (annotation.hasLeader() != showLeader) {
            Sequence leaders = annotation.getLeaders();
            // An existing first leader gets any missing endpoint filled from the anchor. With no
            // leader, a new one runs from anchor to anchor, which hasValidLeader rejects as zero
            // length until a real target is picked.
            if (null != leaders && false == leaders.isEmpty()) {
                Leader leader = (Leader)leaders.front();
                if (null == leader.getToPoint()) {
                    leader.setToPoint(annotation.getAnchorPoint());
                }
                if (null == leader.getFromPoint()) {
                    leader.setFromPoint(annotation.getAnchorPoint());
                }
            }
            else {
                Leader leader = new Leader(annotation.getArrowHead());
                leader.setFromPoint(annotation.getAnchorPoint());
                leader.setToPoint(annotation.getAnchorPoint());
                    annotation.getLeaders().clear();
                annotation.addLeader(leader);
            }
            annotation.setHasLeader(showLeader);
            // Picks the next pick phase. Design contexts, non-text annotations and confirmed text
            // notes use SELECT_PLACEMENT or SELECT_TARGET, while an unconfirmed text note uses the
            // NEW_NOTE variants. Example: turning a leader on for a new, unconfirmed text note
            // gives SELECT_TARGET_NEW_NOTE.
            if (this.isForDesigns() || !this.isEditingTextNote()) {
                this.setCurrentInterestArea(!showLeader? AnnotationMediator.SELECT_PLACEMENT : AnnotationMediator.SELECT_TARGET);
            }
            else if (this.isConfirm()) {
                this.setCurrentInterestArea(!showLeader? AnnotationMediator.SELECT_PLACEMENT : AnnotationMediator.SELECT_TARGET);
            }
            else {
                this.setCurrentInterestArea(!showLeader? AnnotationMediator.SELECT_PLACEMENT_NEW_NOTE : AnnotationMediator.SELECT_TARGET_NEW_NOTE);
            }
            this.isEdited = true;
            this.noteChanges();
        }
    }

		
    public virtual void  setSmartAnchor(bool smartAnchor) {
        Annotation annotation = this.getAnnotation();
        if (annotation.smartAnchor() != smartAnchor) {
            annotation.setSmartAnchor(smartAnchor);
            this.isEdited = true;
            this.noteChanges();
        }
    }

		
    /// <summary>
    /// The session starts changing before the original is removed, so cancelPendingChanges can
    /// cancel the removal with the transaction and re-add the source annotation. The holder's
    /// annotation is first replaced with a shallow clone, and setSourceAnnotationHolder then builds
    /// the working copy from that clone.
    /// </summary>
    public virtual void  setupForModification(IAnnotationHolder sourceAnnotationHolder) {
        sourceAnnotationHolder.setAnnotation((Annotation)sourceAnnotationHolder.getAnnotation().MemberwiseClone());
        this.setSourceAnnotationHolder(sourceAnnotationHolder);
        this.hasCommitted = false;
            this.getEngineeringSession().startChangingSession();
        Annotation annotation = sourceAnnotationHolder.getAnnotation();
        if (null != annotation.getCachedHeaderProperties() && annotation.hasLeader()) {
            this.oldRootPointProducer = ((Leader)annotation.getLeaders().front()).getToPoint();
        }
            this.getEngineeringSession().removeAnnotation(sourceAnnotationHolder, true, true);
        this.isOriginalAnnotationRemoved = true;
        this.changingSessionStarted = true;
        this.modificationMode = true;
    }

		
    /// <summary>
    /// Undoes an unfinished edit. When nothing was committed, the work is bracketed by
    /// noteStartChange and noteStopChange and a removed original is added back. A started changing
    /// session is cancelled either way, and the per-edit owner and point data are cleared at the
    /// end.
    /// </summary>
    public override void  cancelPendingChanges() {
        bool commited = this.getHasCommitted();
        if (false == commited) {
                this.getEngineeringSession().noteStartChange();
        }
        if (null != this.sourceAnnotationHolder && this.isOriginalAnnotationRemoved && false == commited) {
                this.getEngineeringSession().addAnnotation(this.sourceAnnotationHolder.getAnnotation(), null, null, true);
        }
        if (this.changingSessionStarted) {
                this.getEngineeringSession().cancelChangeTransaction();
        }
        if (false == commited) {
                this.getEngineeringSession().noteStopChange();
        }
        this.changingSessionStarted = false;
        this.confirm = false;
        this.annotationOwner = null;
        this.oldRootPointProducer = null;
        this.annotationOwnerAndPointHolder = null;
    }

		
    /// <summary>
    /// Adds the working annotation with its owner data and old leader target, clears the selection,
    /// and stops any changing session opened by setupForModification. Setting hasCommitted means a
    /// later cancel neither re-adds the original nor brackets change notes.
    /// </summary>
    public override void  commitPendingChanges() {
            this.getEngineeringSession().addAnnotation(this.newAnnotation, this.annotationOwnerAndPointHolder, this.oldRootPointProducer, true);
        this.getEngineeringContext().clearSelection();
        if (this.changingSessionStarted) {
                this.getEngineeringSession().stopChangingSession();
        }
        this.hasCommitted = true;
        this.changingSessionStarted = false;
        this.confirm = false;
        this.annotationOwner = null;
        this.oldRootPointProducer = null;
        this.annotationOwnerAndPointHolder = null;
    }

		public virtual void  internalSetNewAnnotation(Annotation newAnnotation) {
        this.newAnnotation = newAnnotation;
    }

		public virtual void  internalSetSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder) {
        this.sourceAnnotationHolder = sourceAnnotationHolder;
    }

		/// <summary>
		/// Builds the follow-on annotation from the current one's leader roots and anchor point, so
		/// a working annotation with an anchor is required. With initAnnotation or in a design
		/// context, the anchor moves to the default position. Smart anchor becomes the negation of
		/// disableSmartAnchor: false XOR true gives true.
		/// </summary>
		public virtual void  setupNewAnnotation(bool initAnnotation) {
        bool value = true;
        Annotation newAnnotation = this.getAnnotation();
        Annotation annotation = newAnnotation.copyTransform(newAnnotation.getLeadersRoots(), newAnnotation.getAnchorPoint().getPoint());
        if (false == annotation.hasLeader()) {
            annotation.setLeaders(new Array());
        }
        if (initAnnotation || this.isForDesigns()) {
            annotation.setAnchorPoint(this.getDefaultPosition());
            annotation.setSmartAnchor(this.disableSmartAnchor() ^ value);
        }
        // A leader annotation starts with the target pick and a leaderless one with placement.
        this.setCurrentInterestArea(!annotation.hasLeader()? AnnotationMediator.SELECT_PLACEMENT : AnnotationMediator.SELECT_TARGET);
        this.setNewAnnotation(annotation);
    }

		
    /// <summary>
    /// Clearing the commit status and the source holder makes the new annotation count as a
    /// creation. Subclass canCommit then takes the interest-area branch instead of the edited
    /// check.
    /// </summary>
    public virtual void  setNewAnnotation(Annotation annotation) {
        this.setCommitStatus(false);
        this.internalSetSourceAnnotationHolder(null);
        this.internalSetNewAnnotation(annotation);
        this.noteChanges();
    }

		
    /// <summary>
    /// Every activation starts at target selection, whatever the annotation's leader state.
    /// </summary>
    public override void  onActivate() {
        base.onActivate();
        this.setCurrentInterestArea(AnnotationMediator.SELECT_TARGET);
    }

		
    public override void  onDeactivate() {
        base.onDeactivate();
        // Leaving modification mode here lets the next ensureCleanAnnotation replace the
        // annotation.
        this.modificationMode = false;
    }

		/// <summary>
		/// True when every leader has both endpoints, at least Double.MIN_VALUE apart. That
		/// constant is the smallest positive double, so only endpoints at exactly the same point
		/// fail. An empty leader list passes.
		/// </summary>
		private bool hasValidLeader() {
            bool result = true;
            ForwardIterator iterator = this.newAnnotation.getLeaders().start();
            while (false == iterator.atEnd()) {
                Leader leader = (Leader)iterator.get();
                if (null == leader.getToPoint() || null == leader.getFromPoint() || leader.getToPoint().getPoint().distance(leader.getFromPoint().getPoint()) < java.lang.Double.MIN_VALUE) {
                    result = false;
                }
                iterator.advance();
            }
            return result;
        }

		private void  setIsOriginalAnnotationRemoved(bool isOriginalAnnotationRemoved) {
        this.isOriginalAnnotationRemoved = isOriginalAnnotationRemoved;
    }
	}
}
