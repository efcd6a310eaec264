/*
 * Undoable change items for a drawing session: moving an annotation (its anchor, a leader end, a
 * detail-view leader or a section label's text), moving inhabitants between sheets, changing a
 * sheet's scale, name, size and template, offsetting a table or sheet inhabitant, and pasting into
 * a table cell. Each class keeps the values it needs to undo, either from its constructor or by
 * reading the current state before changing it. implementUnapply puts that state back, so it only
 * makes sense after implementApply on the same instance. Most changes then post modify, add or
 * remove notes to the session's observation context. The offset changes undo by rerunning the same
 * session routine with the offset scaled by -1.
 */
using System.ComponentModel;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.admin;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.predicates;
using com.fenvovio.jgl.algorithms;
using System.Collections.Generic;
using Enumeration = java.util.Enumeration;


namespace com.renvonix.drawing.server{
    public partial class DrawingSession : EngineeringSession, IDrawingSession
    {
        public partial class MoveAnnotationChange : ChangeItem
        {
            /// <summary>
            /// Saves the old anchor, then runs up to two edits. When a leader is chosen and the
            /// annotation is not a hole, detail view or section annotation, it retargets that
            /// leader and may move the holder to a new owner. After that it either changes a
            /// detail-view leader (moveType 2), a section text offset (moveType 4 or 5), or shifts
            /// the anchor by the displacement. It finishes with view updates and a transform note.
            /// The old-state fields written here are what implementUnapply reads.
            /// </summary>
            [JavaFlags(4)]
            public override object implementApply()
            {
                // The anchor is always saved, because implementUnapply restores it whenever
                // neither the detail-view nor the section-text branch applies.
                this.oldAnchor = this.annotation.getAnchorPoint();
                bool isHole = this.annotation is HoleAnnotation;
                bool isDetailView = this.annotation is DetailViewAnnotation;
                bool isSection = this.annotation is SectionAnnotation;
                // Cleared on each apply. It stays null unless the leader branch runs, and while it
                // is null the later invalidation of the previous owner's extents is skipped.
                this.previousOwner = null;
                // This branch runs only when leaderIndex is 0 or more. Hole, detail-view and
                // section annotations are excluded here even when they have a leader index.
                if (((this.moveInfo.leaderIndex >= 0) && !isHole) && (!isDetailView && !isSection))
                {
                    Leader leader = (Leader) this.annotation.getLeaders().at(this.moveInfo.leaderIndex);
                    // Both the producer object and its current point are kept. Unapply reattaches
                    // the same producer to the leader, and for projected-edge holders it first
                    // resets the producer's point to the saved value.
                    this.oldRootPointProducer = leader.getToPoint();
                    this.oldRootPoint = this.oldRootPointProducer.getPoint();
                    // Both the plain and the cached header properties are captured before the
                    // leader changes, so unapply can write back each set.
                    this.oldEntityHeaderProperites = this.annotation.getHeaderProperties();
                    this.oldCachedEntityHeaderProperties = this.annotation.getCachedHeaderProperties();
                    this.previousOwner = (DraftingComponent) this.holder.getOwner();
                    DraftingComponent annotationOwner = (DraftingComponent) this.moveInfo.annotationOwner;
                    // The holder moves only when the move names an owner that differs from the
                    // current one. A null annotationOwner leaves the holder where it is.
                    if ((annotationOwner != null) && (this.previousOwner != annotationOwner))
                    {
                        this.previousOwner.removeAbstractAnnotationHolder(this.holder);
                        annotationOwner.addAbstractAnnotationHolder(this.holder);
                    }
                    // An explicit target holder takes priority over leaderDisplacement. After it
                    // is attached, the annotation's cached header properties are restored onto it.
                    if (this.moveInfo.pointHolderXYZ != null)
                    {
                        ((Leader) this.annotation.getLeaders().at(this.moveInfo.leaderIndex)).setToPoint(this.moveInfo.pointHolderXYZ);
                        this.annotation.restoreCachedHeaderProperties();
                    }
                    else
                    {
                        // The new root is the old root plus leaderDisplacement. For example,
                        // (10,0,0) plus (2,3,0) gives (12,3,0).
                        PointXYZ newPoint = this.oldRootPoint.add(this.moveInfo.leaderDisplacement);
                        // A projected-edge holder is moved in place, and stays on the leader, only
                        // when cached header properties exist. In every other case a plain
                        // PointHolderXYZ at the new point replaces the producer on the leader.
                        if ((this.oldCachedEntityHeaderProperties != null) && (this.oldRootPointProducer is IAtProjectedEdgeParameterPointHolderXYZ))
                        {
                            IAtProjectedEdgeParameterPointHolderXYZ projectedHolder = (IAtProjectedEdgeParameterPointHolderXYZ) this.oldRootPointProducer;
                            projectedHolder.setPoint(newPoint);
                        }
                        else
                        {
                            ((Leader) this.annotation.getLeaders().at(this.moveInfo.leaderIndex)).setToPoint(new PointHolderXYZ(newPoint));
                        }
                    }
                    // Thread callouts record their default-position flag, major and chamfer face
                    // and edge indices, and state ID before any of them change, so unapply can
                    // restore each one.
                    if (this.annotation is ExternalThreadCallout)
                    {
                        ExternalThreadCallout callout = (ExternalThreadCallout) this.annotation;
                        IPointHolderXYZ pointHolder = this.moveInfo.pointHolderXYZ;
                        this.oldIsDefaultPosition = callout.isDefaultPosition();
                        this.oldMajorFaceIndex = callout.getMajorFaceIndex();
                        this.oldMajorEdgeIndex = callout.getMajorEdgeIndex();
                        this.oldChamferFaceIndex = callout.getChamferFaceIndex();
                        this.oldChamferEdgeIndex = callout.getChamferEdgeIndex();
                        this.oldStateID = callout.getStateID();
                        // Topology indices survive only when the owner is unchanged, is a
                        // DrawingView, and the new holder is an
                        // AtProjectedEdgeParameterPointHolderXYZ. A null pointHolder, which is the
                        // displacement path, always clears them. So does a null annotationOwner
                        // while previousOwner is set.
                        if (((this.previousOwner != annotationOwner) || !(annotationOwner is DrawingView)) || !(pointHolder is AtProjectedEdgeParameterPointHolderXYZ))
                        {
                            callout.resetTopologyIndices();
                        }
                        // Any leader move on a callout takes it out of its default position.
                        callout.setIsDefaultPosition(false);
                    }
                }
                // moveType 2 on a detail view changes only the leader angle and length. The anchor
                // stays where it is.
                if (isDetailView && (this.moveInfo.moveType == 2))
                {
                    DetailViewAnnotation detailAnnotation = (DetailViewAnnotation) this.annotation;
                    this.oldLeaderAngle = detailAnnotation.getLeaderAngle();
                    this.oldLeaderLength = detailAnnotation.getLeaderLength();
                    detailAnnotation.setLeaderAngle(this.moveInfo.leaderAngle);
                    detailAnnotation.setLeaderLength(this.moveInfo.leaderLength);
                }
                else if (isSection && ((this.moveInfo.moveType == 4) || (this.moveInfo.moveType == 5)))
                {
                    SectionAnnotation sectionAnnotation = (SectionAnnotation) this.annotation;
                    // moveType 4 targets the start text offset and moveType 5 the end one. The
                    // current value is stored in a new VectorUV before the setter replaces it.
                    if (this.moveInfo.moveType == 4)
                    {
                        this.oldTextOffset = new VectorUV(sectionAnnotation.getStartTextOffset());
                        sectionAnnotation.setStartTextOffset(this.moveInfo.startTextOffset);
                    }
                    else
                    {
                        this.oldTextOffset = new VectorUV(sectionAnnotation.getEndTextOffset());
                        sectionAnnotation.setEndTextOffset(this.moveInfo.endTextOffset);
                    }
                }
                else
                {
                    // Every other case shifts the anchor by displacement. This includes
                    // annotations that just had a leader moved, holes, and detail or section
                    // annotations with other moveTypes. For example, anchor (5,5,0) plus (1,-2,0)
                    // gives (6,3,0).
                    this.annotation.setAnchorPoint(new PointHolderXYZ(this.oldAnchor.getPoint().add(this.moveInfo.displacement)));
                }
                // The follow-up work below needs a DrawingView local owner. For any other owner
                // only the final transform note is posted.
                if (this.holder.getLocalOwner() is DrawingView)
                {
                    DrawingView localOwner = (DrawingView) this.holder.getLocalOwner();
                    if (isHole)
                    {
                        if (this.annotation.hasLeader())
                        {
                            // A hole's current leader target is saved before updateToPoint
                            // recomputes it from the view's plane, transform, scale and clippers.
                            // Unapply puts this saved target back.
                            this.oldRootPointProducer = ((Leader) this.annotation.getAllLeaders().front()).getToPoint();
                        }
                        ((HoleAnnotation) this.annotation).updateToPoint(localOwner.getPlane(), localOwner.viewToSheet(), localOwner.getDesignUnitAdjustedScale(), localOwner.getTransformedClipperSet());
                    }
                    // The view now holding the annotation gets its extents invalidated. A
                    // different previous DrawingView is invalidated too, since the annotation left
                    // it.
                    localOwner.invalidateExtents();
                    if ((this.previousOwner != null) && (this.previousOwner != localOwner) && (this.previousOwner is DrawingView))
                    {
                        ((DrawingView) this.previousOwner).invalidateExtents();
                    }
                    // Dependent views are refreshed for anchor and leader moves but not for
                    // moveTypes 2, 4 and 5.
                    if (((this.moveInfo.moveType != 2) && (this.moveInfo.moveType != 4)) && (this.moveInfo.moveType != 5))
                    {
                        session.updateDependentViews(holder, this.annotation is DetailViewAnnotation);
                    }
                    if (this.annotation is PartialViewAnnotation)
                    {
                        // Partial views need their bodies loaded. If loading fails, the method
                        // returns early and skips the clipping update and the final transform
                        // note.
                        bool bodiesLoaded = session.loadBodiesForView(localOwner, false);
                        if (!bodiesLoaded)
                        {
                            return null;
                        }
                        PartialViewAnnotation partialAnnotation = (PartialViewAnnotation) this.annotation;
                        FigureUV viewDefinitionFigure = partialAnnotation.getViewDefinitionFigure();
                        if (viewDefinitionFigure != null)
                        {
                            // The inverted viewToSheet transform is applied to the result of
                            // copy(), not to the figure the annotation returned. A null figure
                            // goes to setClippingFigure unchanged.
                            viewDefinitionFigure = viewDefinitionFigure.copy();
                            viewDefinitionFigure.applyTransform(localOwner.viewToSheet().invert());
                        }
                        localOwner.setClippingFigure(viewDefinitionFigure);
                        session.getObservationContext().newModifyNote(localOwner, localOwner.getSheet());
                    }
                }
                // The transform note against the active sheet is the last step on every path that
                // reaches this point.
                session.getObservationContext().newModifyNote(holder, session.activeSheet, IDrawingSession.TRANSFORM);
                return null;
            }

            /// <summary>
            /// Reverses implementApply using the fields it saved. First it restores the detail
            /// leader, the section text offset or the anchor. For leader moves it then puts back
            /// the owner, the leader target, the header properties and the callout fields. Finally
            /// it refreshes extents, the hole leader and partial-view clipping, and posts the same
            /// notes. It must not run before an apply on this instance, because those fields would
            /// be unset.
            /// </summary>
            [JavaFlags(4)]
            public override object implementUnapply()
            {
                if ((this.annotation is DetailViewAnnotation) && (this.moveInfo.moveType == 2))
                {
                    DetailViewAnnotation detailAnnotation = (DetailViewAnnotation) this.annotation;
                    detailAnnotation.setLeaderAngle(this.oldLeaderAngle);
                    detailAnnotation.setLeaderLength(this.oldLeaderLength);
                }
                else if ((this.annotation is SectionAnnotation) && ((this.moveInfo.moveType == 4) || (this.moveInfo.moveType == 5)))
                {
                    SectionAnnotation sectionAnnotation = (SectionAnnotation) this.annotation;
                    if (this.moveInfo.moveType == 4)
                    {
                        sectionAnnotation.setStartTextOffset(this.oldTextOffset);
                    }
                    else
                    {
                        sectionAnnotation.setEndTextOffset(this.oldTextOffset);
                    }
                }
                else
                {
                    // Reattaches the anchor holder object saved by apply, not a new holder built
                    // from its point.
                    this.annotation.setAnchorPoint(this.oldAnchor);
                }
                bool isHole = this.annotation is HoleAnnotation;
                bool isDetailView = this.annotation is DetailViewAnnotation;
                bool isSection = this.annotation is SectionAnnotation;
                // The same condition as in apply, so the leader, owner and header fields used
                // below were written there.
                if (((this.moveInfo.leaderIndex >= 0) && !isHole) && (!isDetailView && !isSection))
                {
                    DraftingComponent owner = (DraftingComponent) this.holder.getOwner();
                    // If apply re-parented the holder, it is moved from its current owner back to
                    // previousOwner.
                    if (this.previousOwner != owner)
                    {
                        owner.removeAbstractAnnotationHolder(this.holder);
                        this.previousOwner.addAbstractAnnotationHolder(this.holder);
                    }
                    // Apply moved a projected-edge producer in place, so its point is reset to the
                    // saved root before the producer goes back on the leader.
                    if ((this.oldCachedEntityHeaderProperties != null) && (this.oldRootPointProducer is IAtProjectedEdgeParameterPointHolderXYZ))
                    {
                        ((IAtProjectedEdgeParameterPointHolderXYZ) this.oldRootPointProducer).setPoint(this.oldRootPoint);
                    }
                    ((Leader) this.annotation.getLeaders().at(this.moveInfo.leaderIndex)).setToPoint(this.oldRootPointProducer);
                    this.annotation.setHeaderProperties(this.oldEntityHeaderProperites);
                    this.annotation.setCachedHeaderProperties(this.oldCachedEntityHeaderProperties);
                    // Restores each callout field captured in apply, which undoes both the
                    // default-position change and any cleared topology indices.
                    if (this.annotation is ExternalThreadCallout)
                    {
                        ExternalThreadCallout callout = (ExternalThreadCallout) this.annotation;
                        callout.setIsDefaultPosition(this.oldIsDefaultPosition);
                        callout.setMajorFaceIndex(this.oldMajorFaceIndex);
                        callout.setMajorEdgeIndex(this.oldMajorEdgeIndex);
                        callout.setChamferEdgeIndex(this.oldChamferEdgeIndex);
                        callout.setChamferFaceIndex(this.oldChamferFaceIndex);
                        callout.setStateID(this.oldStateID);
                    }
                }
                DraftingComponent localOwner = this.holder.getLocalOwner();
                if (localOwner is DrawingView)
                {
                    DrawingView view = (DrawingView) localOwner;
                    view.invalidateExtents();
                    // previousOwner is only non-null when the leader branch ran in apply, so this
                    // second invalidation applies only to leader moves that changed the owner.
                    if ((this.previousOwner != null) && (this.previousOwner != view) && (this.previousOwner is DrawingView))
                    {
                        ((DrawingView) this.previousOwner).invalidateExtents();
                    }
                    // Hole leaders get back the target saved before updateToPoint. Unlike apply,
                    // updateToPoint is not rerun.
                    if (isHole && this.annotation.hasLeader())
                    {
                        ((Leader) this.annotation.getAllLeaders().front()).setToPoint(this.oldRootPointProducer);
                    }
                    // Clipping is rebuilt from the restored annotation in the same way as in
                    // apply, but without first loading bodies.
                    if (this.annotation is PartialViewAnnotation)
                    {
                        PartialViewAnnotation partialAnnotation = (PartialViewAnnotation) this.annotation;
                        FigureUV viewDefinitionFigure = partialAnnotation.getViewDefinitionFigure();
                        if (viewDefinitionFigure != null)
                        {
                            viewDefinitionFigure = viewDefinitionFigure.copy();
                            viewDefinitionFigure.applyTransform(view.viewToSheet().invert());
                        }
                        view.setClippingFigure(viewDefinitionFigure);
                        session.getObservationContext().newModifyNote(view, view.getSheet());
                    }
                }
                // The same moveType rule as in apply: detail-leader and section-text moves do not
                // refresh dependent views.
                if (((this.moveInfo.moveType != 2) && (this.moveInfo.moveType != 4)) && (this.moveInfo.moveType != 5))
                {
                    session.updateDependentViews(holder, this.annotation is DetailViewAnnotation);
                }
                session.getObservationContext().newModifyNote(holder, session.activeSheet, IDrawingSession.TRANSFORM);
                return null;
            }

            /// <summary>
            /// Only stores the session, annotation, move description and holder, and sets
            /// sectionAnnotationTransform to the identity transform. All old-state fields are
            /// filled later by implementApply.
            /// </summary>
            public MoveAnnotationChange(DrawingSession session, Annotation annotation, AnnotationMoveInfoHolder moveInfo, AnnotationHolder holder)
            {
                this.session = session;
                if (session == null)
                {
                    ObjectImpl.getClass(session);
                }
                this.annotation = annotation;
                this.moveInfo = moveInfo;
                this.holder = holder;
                this.sectionAnnotationTransform = TransformUV.IDENTITY_TRANSFORM;
            }

            [JavaFlags(0xfc0005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0xfc0001)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Moves a group of sheet inhabitants from sourceSheet to targetSheet as one change.
        /// Aligned views not listed as kept lose their alignment. When a DrawingView triggered the
        /// move, the design-tag fields on the sheets are updated.
        /// </summary>
        [InnerAttribute, JavaFlags(0x20)]
        public class MoveSheetInhabitantsChange : ChangeItem
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
            private DrawingSession drawingSession;
            /// <summary>
            /// Aligned inhabitants listed here keep their alignment flag through both apply and
            /// unapply.
            /// </summary>
            [JavaFlags(0x10)]
            public readonly Sequence keptAlignedInhabitants;
            /// <summary>
            /// Only a DrawingView here causes design-tag and design-version handling. Any other
            /// kind skips that part.
            /// </summary>
            [JavaFlags(0x10)]
            public readonly ISheetInhabitant triggeringInhabitant;
            [JavaFlags(0x10)]
            public readonly Sequence movedInhabitants;
            [JavaFlags(0x10)]
            public readonly DrawingSheet sourceSheet;
            [JavaFlags(0x10)]
            public readonly DrawingSheet targetSheet;

            [JavaFlags(4)]
            public override object implementApply()
            {
                // For each inhabitant: remove it from the source, point it at the target, add it
                // to the target, then post a remove note for the source and an add note for the
                // target.
                ForwardIterator iterator = this.movedInhabitants.start();
                while (!iterator.atEnd())
                {
                    SheetInhabitant inhabitant = (SheetInhabitant) iterator.nextElement();
                    this.sourceSheet.remove(inhabitant);
                    inhabitant.setSheet(this.targetSheet);
                    this.targetSheet.add(inhabitant);
                    // Aligned views not in keptAlignedInhabitants have their alignment set to
                    // false when moved.
                    if ((inhabitant is IAlignedView) && !this.keptAlignedInhabitants.contains(inhabitant))
                    {
                        ((AlignedView) inhabitant).setAlignment(false);
                    }
                    drawingSession.getObservationContext().newRemoveNote(inhabitant, this.sourceSheet);
                    drawingSession.getObservationContext().newAddNote(inhabitant, this.targetSheet);
                }
                if (this.triggeringInhabitant is DrawingView)
                {
                    DrawingView dview = (DrawingView) this.triggeringInhabitant;
                    // The source sheet's design-tag fields are reset only when
                    // shouldResetDesignTagFields approves it for the triggering view.
                    if (drawingSession.shouldResetDesignTagFields(this.sourceSheet, dview))
                    {
                        drawingSession.resetDesignTagFields(this.sourceSheet);
                    }
                    // A target sheet with no design version takes the view's design version and
                    // active configuration ID, then has its design-tagged fields updated. A sheet
                    // that already has a version is left unchanged.
                    if (this.targetSheet.getDesignVersion() == null)
                    {
                        this.targetSheet.setDesignVersion(dview.getDesignVersion());
                        this.targetSheet.setDesignVersionConfigID(new Integer(dview.getActiveConfigurationID()));
                        drawingSession.updateDesignTaggedFields(this.targetSheet, null, null);
                    }
                }
                return null;
            }

            /// <summary>
            /// Mirrors implementApply with the source and target swapped. Aligned views that were
            /// not kept get their alignment set back to true, and the source sheet takes the view's
            /// design version only if it has none.
            /// </summary>
            [JavaFlags(4)]
            public override object implementUnapply()
            {
                ForwardIterator iterator = this.movedInhabitants.start();
                while (!iterator.atEnd())
                {
                    SheetInhabitant inhabitant = (SheetInhabitant) iterator.nextElement();
                    this.targetSheet.remove(inhabitant);
                    inhabitant.setSheet(this.sourceSheet);
                    this.sourceSheet.add(inhabitant);
                    if ((inhabitant is IAlignedView) && !this.keptAlignedInhabitants.contains(inhabitant))
                    {
                        ((AlignedView) inhabitant).setAlignment(true);
                    }
                    drawingSession.getObservationContext().newRemoveNote(inhabitant, this.targetSheet);
                    drawingSession.getObservationContext().newAddNote(inhabitant, this.sourceSheet);
                }
                if (this.triggeringInhabitant is DrawingView)
                {
                    DrawingView dview = (DrawingView) this.triggeringInhabitant;
                    if (drawingSession.shouldResetDesignTagFields(this.targetSheet, dview))
                    {
                        drawingSession.resetDesignTagFields(this.targetSheet);
                    }
                    if (this.sourceSheet.getDesignVersion() == null)
                    {
                        this.sourceSheet.setDesignVersion(dview.getDesignVersion());
                        this.sourceSheet.setDesignVersionConfigID(new Integer(dview.getActiveConfigurationID()));
                        drawingSession.updateDesignTaggedFields(this.sourceSheet, null, null);
                    }
                }
                return null;
            }

            /// <summary>
            /// Stores references only. The contents of movedInhabitants and keptAlignedInhabitants
            /// at apply time decide what moves and what keeps alignment.
            /// </summary>
            public MoveSheetInhabitantsChange(DrawingSession drawingSession, Sequence movedInhabitants, DrawingSheet sourceSheet, DrawingSheet targetSheet, Sequence keptAlignedInhabitants, ISheetInhabitant triggeringInhabitant)
            {
                this.drawingSession = drawingSession;
                if (drawingSession == null)
                {
                    ObjectImpl.getClass(drawingSession);
                }
                this.movedInhabitants = movedInhabitants;
                this.sourceSheet = sourceSheet;
                this.targetSheet = targetSheet;
                this.keptAlignedInhabitants = keptAlignedInhabitants;
                this.triggeringInhabitant = triggeringInhabitant;
            }

            [JavaFlags(0xfc0005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0xfc0001)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Replaces a sheet's scale, name, size, blank-sheet settings and template in one change.
        /// When a template is given, it also adds and modifies dimension styles in the workspace
        /// and sets the session's template default style ID.
        /// </summary>
        [InnerAttribute, JavaFlags(0x20)]
        public class ModifySheetChange : ChangeItem
        {
            /// <summary>
            /// The fields ending in Old are filled in the constructor from the sheet's state at
            /// that moment. The change must therefore be built before anything else modifies the
            /// sheet.
            /// </summary>
            private double scaleNumeratorOld;
            private double scaleDenominatorOld;
            private string sheetNameOld;
            private ExtentUV sheetSizeOld;
            private int sheetBlankIndexOld;
            private bool sheetUseBlankSheetOld;
            private string sheetTemplateStringReferenceOld;
            private BlockInstance templateInstanceIdOld;
            private Sequence templateInhabitantsOld;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
            private DrawingSession drawingSession;
            [JavaFlags(0x10)]
            public readonly int blankSheetIndex;
            /// <summary>
            /// Looked up by templateDefaultDimStyleId only when modifyExistingDimStyles is set. A
            /// match becomes the session's default style ID unless a newly added style overrides
            /// it.
            /// </summary>
            [JavaFlags(0x10)]
            public readonly HashMap existingDimStyleIds;
            /// <summary>
            /// Its keys form the set passed to modifyDimensionStyles and
            /// updateDimensionsAndHoleAnnotations when existing styles are modified.
            /// </summary>
            [JavaFlags(0x10)]
            public readonly OrderedMap modifiedDimStyles;
            [JavaFlags(0x10)]
            public readonly Drawing drawing;
            [JavaFlags(0x10)]
            public readonly UserContext blockUserContext;
            [JavaFlags(0x10)]
            public readonly double scaleDenominator;
            [JavaFlags(0x10)]
            public readonly double scaleNumerator;
            [JavaFlags(0x10)]
            public readonly string sheetName;
            [JavaFlags(0x10)]
            public readonly ExtentUV sheetSize;
            [JavaFlags(0x10)]
            public readonly DrawingSheet sheet;
            [JavaFlags(0x10)]
            public readonly Sequence templateInhabitants;
            [JavaFlags(0x10)]
            public readonly Integer templateDefaultDimStyleId;
            [JavaFlags(0x10)]
            public readonly RepositoryVersionReference templateReference;
            [JavaFlags(0x10)]
            public readonly OrderedMap addedDimStyles;
            [JavaFlags(0x10)]
            public readonly bool modifyExistingDimStyles;
            [JavaFlags(0x10)]
            public readonly bool useBlankSheet;
            [JavaFlags(0x10)]
            public readonly UserContext imageUserContext;

            [JavaFlags(4)]
            public override object implementApply()
            {
                // With a template, each image view of that template version is rebuilt on this
                // sheet with its projected origin, scale and image. The rebuilt views are set
                // together with the template's block definition and inhabitants. Without a
                // template, the current template is removed.
                if (this.templateReference != null)
                {
                    Sequence sequence = drawingSession.getWorkspaceLocal().getImageViewsForVersionLocal(this.templateReference, this.imageUserContext);
                    Sequence copiedImageViews = new DList();
                    ForwardIterator iterator = sequence.start();
                    while (iterator.hasMoreElements())
                    {
                        ImageView view = (ImageView) iterator.nextElement();
                        // A new ImageView is built with this sheet as its sheet argument, instead
                        // of placing the view object returned for the template version.
                        ImageView element = new ImageView(this.sheet, view.getProjectedWorldOrigin(), view.getScaleNumerator(), view.getScaleDenominator(), null, view.getSerializableImage());
                        copiedImageViews.add(element);
                    }
                    this.sheet.setTemplate(drawingSession.workspace.getBlockDefinitionForVersionLocal(this.templateReference, this.blockUserContext), this.templateInhabitants, copiedImageViews);
                }
                else
                {
                    this.sheet.removeTemplate();
                }
                this.sheet.setScaleNumerator(this.scaleNumerator);
                this.sheet.setScaleDenominator(this.scaleDenominator);
                this.sheet.setName(this.sheetName);
                this.sheet.setDrawingSheetSize(this.sheetSize);
                // The string reference is derived from templateReference so it matches the
                // template set above. It is null when there is no template.
                this.sheet.setTemplateStringReference((this.templateReference != null) ? this.templateReference.toArchivableString() : null);
                this.sheet.setBlankSheetIndex(this.blankSheetIndex);
                this.sheet.setUseBlankSheet(this.useBlankSheet);
                if (this.templateReference != null)
                {
                    // The session default is cleared first. It is then set from the existing-style
                    // mapping and finally from the added-style mapping, so an added style wins
                    // when both give an ID.
                    drawingSession.modifiedTemplateDefaultDimStyleId = null;
                    // hash stays null unless existing styles are modified, and that null is what
                    // modifyDimensionStyles and updateDimensionsAndHoleAnnotations receive.
                    HashSet hash = null;
                    if (this.modifyExistingDimStyles)
                    {
                        Enumeration enumeration = this.modifiedDimStyles.keys();
                        hash = new HashSet();
                        while (enumeration.hasMoreElements())
                        {
                            hash.add(enumeration.nextElement());
                        }
                        // For example, if templateDefaultDimStyleId is 7 and existingDimStyleIds
                        // maps 7 to 12, the session default becomes 12 unless the added-style
                        // result also has an entry for 7.
                        Integer oldId = (Integer) this.existingDimStyleIds.get(this.templateDefaultDimStyleId);
                        if (oldId != null)
                        {
                            drawingSession.modifiedTemplateDefaultDimStyleId = oldId;
                        }
                    }
                    // The result of adding the template's styles is searched by the template
                    // default style ID to find a newer default.
                    HashMap addedStyleIds = drawingSession.getWorkspaceLocal().addDimensionStyles(this.addedDimStyles);
                    Integer newId = (Integer) addedStyleIds.get(this.templateDefaultDimStyleId);
                    if (newId != null)
                    {
                        drawingSession.modifiedTemplateDefaultDimStyleId = newId;
                    }
                    drawingSession.getWorkspaceLocal().modifyDimensionStyles(this.modifiedDimStyles, hash);
                    drawingSession.updateDimensionsAndHoleAnnotations(hash);
                }
                drawingSession.getObservationContext().newModifyNote(this.sheet, this.drawing);
                return null;
            }

            /// <summary>
            /// Restores the scalar sheet settings saved in the constructor, removes whatever
            /// template apply set, and reattaches the old template block instance if one was found.
            /// </summary>
            [JavaFlags(4)]
            public override object implementUnapply()
            {
                this.sheet.setScaleNumerator(this.scaleNumeratorOld);
                this.sheet.setScaleDenominator(this.scaleDenominatorOld);
                this.sheet.setName(this.sheetNameOld);
                this.sheet.setDrawingSheetSize(this.sheetSizeOld);
                this.sheet.setTemplateStringReference(this.sheetTemplateStringReferenceOld);
                this.sheet.setBlankSheetIndex(this.sheetBlankIndexOld);
                this.sheet.setUseBlankSheet(this.sheetUseBlankSheetOld);
                this.sheet.removeTemplate();
                // The old instance is re-added to the sheet's block definition, and the sheet
                // takes its ID. If none was found at construction, the sheet is left without a
                // template.
                if (this.templateInstanceIdOld != null)
                {
                    this.sheet.getBlockDefinitionLocal().addInstance(this.templateInstanceIdOld);
                    this.sheet.setTemplateInstanceId(this.templateInstanceIdOld.getID());
                }
                drawingSession.getObservationContext().newModifyNote(this.sheet, this.drawing);
                return null;
            }

            public ModifySheetChange(DrawingSession drawingSession, DrawingSheet sheet, RepositoryVersionReference templateReference, UserContext imageUserContext, UserContext blockUserContext, Sequence templateInhabitants, double scaleNumerator, double scaleDenominator, string sheetName, ExtentUV sheetSize, int blankSheetIndex, bool useBlankSheet, bool modifyExistingDimStyles, OrderedMap modifiedDimStyles, HashMap existingDimStyleIds, Integer templateDefaultDimStyleId, OrderedMap addedDimStyles, Drawing drawing)
            {
                this.drawingSession = drawingSession;
                if (drawingSession == null)
                {
                    ObjectImpl.getClass(drawingSession);
                }
                this.sheet = sheet;
                this.templateReference = templateReference;
                this.imageUserContext = imageUserContext;
                this.blockUserContext = blockUserContext;
                this.templateInhabitants = templateInhabitants;
                this.scaleNumerator = scaleNumerator;
                this.scaleDenominator = scaleDenominator;
                this.sheetName = sheetName;
                this.sheetSize = sheetSize;
                this.blankSheetIndex = blankSheetIndex;
                this.useBlankSheet = useBlankSheet;
                this.modifyExistingDimStyles = modifyExistingDimStyles;
                this.modifiedDimStyles = modifiedDimStyles;
                this.existingDimStyleIds = existingDimStyleIds;
                this.templateDefaultDimStyleId = templateDefaultDimStyleId;
                this.addedDimStyles = addedDimStyles;
                this.drawing = drawing;
                this.scaleNumeratorOld = this.sheet.getScaleNumerator();
                this.scaleDenominatorOld = this.sheet.getScaleDenominator();
                this.sheetNameOld = this.sheet.getName();
                this.sheetSizeOld = this.sheet.getDrawingSheetSize();
                this.sheetBlankIndexOld = this.sheet.getBlankSheetIndex();
                this.sheetUseBlankSheetOld = this.sheet.getUseBlankSheet();
                this.sheetTemplateStringReferenceOld = this.sheet.getTemplateStringReference();
                // The current template instance object is looked up by the sheet's instance ID
                // now, so unapply can re-add that same object after removeTemplate.
                this.templateInstanceIdOld = this.sheet.getBlockDefinitionLocal().findInstanceById(this.sheet.getTemplateInstanceId());
                this.templateInhabitantsOld = this.sheet.getTemplateInhabitants();
            }

            [JavaFlags(0xfc0005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0xfc0001)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Shifts a drawing table by offset through the session. Undo passes the offset scaled by
        /// -1, so (3,-1) becomes (-3,1).
        /// </summary>
        [JavaFlags(0x20), InnerAttribute]
        public class OffsetDrawingTableChange : ChangeItem
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
            private DrawingSession drawingSession;
            [JavaFlags(0x10)]
            public readonly IDrawingTable table;
            [JavaFlags(0x10)]
            public readonly VectorUV offset;

            [JavaFlags(4)]
            public override object implementApply()
            {
                // The stored IDrawingTable is cast to DrawingTable, so any other implementation
                // fails here with a cast exception.
                drawingSession.implementOffsetDrawingTable((DrawingTable) this.table, this.offset);
                return null;
            }

            [JavaFlags(4)]
            public override object implementUnapply()
            {
                drawingSession.implementOffsetDrawingTable((DrawingTable) this.table, this.offset.scale(-1.0));
                return null;
            }

            public OffsetDrawingTableChange(DrawingSession drawingSession, IDrawingTable table, VectorUV offset)
            {
                this.drawingSession = drawingSession;
                if (drawingSession == null)
                {
                    ObjectImpl.getClass(drawingSession);
                }
                this.table = table;
                this.offset = offset;
            }

            [JavaFlags(0xfc0005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0xfc0001)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Offsets a sheet inhabitant through the session. Undo passes the offset scaled by -1, and
        /// moveFlag is passed unchanged in both directions.
        /// </summary>
        [JavaFlags(0x20), InnerAttribute]
        public class OffsetSheetInhabitantChange : ChangeItem
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
            private DrawingSession drawingSession;
            [JavaFlags(0x10)]
            public readonly SheetInhabitant inhabitant;
            [JavaFlags(0x10)]
            public readonly PointUV offset;
            [JavaFlags(0x10)]
            public readonly bool moveFlag;

            [JavaFlags(4)]
            public override object implementApply()
            {
                drawingSession.implementOffsetSheetInhabitant(this.inhabitant, this.offset, this.moveFlag);
                return null;
            }

            [JavaFlags(4)]
            public override object implementUnapply()
            {
                drawingSession.implementOffsetSheetInhabitant(this.inhabitant, this.offset.scale(-1.0), this.moveFlag);
                return null;
            }

            public OffsetSheetInhabitantChange(DrawingSession drawingSession, SheetInhabitant inhabitant, PointUV offset, bool moveFlag)
            {
                this.drawingSession = drawingSession;
                if (drawingSession == null)
                {
                    ObjectImpl.getClass(drawingSession);
                }
                this.inhabitant = inhabitant;
                this.offset = offset;
                this.moveFlag = moveFlag;
            }

            [JavaFlags(0xfc0005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0xfc0001)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [JavaFlags(0x20), InnerAttribute]
        public partial class PasteTableCellContentsChange : ChangeItem
        {
            /// <summary>
            /// Sets a table cell's text and vertical alignment. The old values come from the
            /// caller, not from the table, so they must be read before this change is built.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
            private DrawingSession drawingSession;
            [JavaFlags(0x10)]
            public readonly TableCellContent cellContent;
            [JavaFlags(0x10)]
            public readonly IDrawingTable table;
            [JavaFlags(0x10)]
            public readonly string oldText;
            [JavaFlags(0x10)]
            public readonly int oldVerticalAlignment;
            [JavaFlags(0x10)]
            public readonly string newText;
            [JavaFlags(0x10)]
            public readonly int newVerticalAlignment;
            [JavaFlags(0x10)]
            public readonly TableCell cell;

            [JavaFlags(4)]
            public override object implementApply()
            {
                // The text is set before the alignment, and unapply follows the same order with
                // the old values.
                drawingSession.implementSetTableCellContent((DrawingTable) this.table, this.cellContent, this.newText);
                drawingSession.implementSetTableCellVerticalAlignment(this.cell, (DrawingTable) this.table, this.newVerticalAlignment);
                return null;
            }

            [JavaFlags(4)]
            public override object implementUnapply()
            {
                drawingSession.implementSetTableCellContent((DrawingTable) this.table, this.cellContent, this.oldText);
                drawingSession.implementSetTableCellVerticalAlignment(this.cell, (DrawingTable) this.table, this.oldVerticalAlignment);
                return null;
            }

            /// <summary>
            /// The argument order is table, content, new text, cell, new alignment, then old text
            /// and old alignment. Swapping the text pairs would turn apply into undo.
            /// </summary>
            public PasteTableCellContentsChange(DrawingSession drawingSession, IDrawingTable table, TableCellContent cellContent, string newText, TableCell cell, int newVerticalAlignment, string oldText, int oldVerticalAlignment)
            {
                this.drawingSession = drawingSession;
                if (drawingSession == null)
                {
                    ObjectImpl.getClass(drawingSession);
                }
                this.table = table;
                this.cellContent = cellContent;
                this.newText = newText;
                this.cell = cell;
                this.newVerticalAlignment = newVerticalAlignment;
                this.oldText = oldText;
                this.oldVerticalAlignment = oldVerticalAlignment;
            }
        }
    }
}
