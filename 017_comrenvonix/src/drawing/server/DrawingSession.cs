/*
 * Server-side session that edits a drawing and keeps its drafting sub-sessions in step with it.
 * Each edit runs between startRecordingAndObserving and stopRecordingAndObserving, or is recorded
 * as one change object through recordSessionChange, so observers get modify or remove notes for
 * what changed. A map from block definitions to drafting sessions is shared by resetChanges,
 * setEntityLayers, updateAllVersions and closeSession. When versions update, that map is refilled
 * from every sheet and view, views pending deletion are cleaned up, and the BOM views and callouts
 * are refreshed. closeSession shuts down the workspace, the sub-sessions and the drafting
 * sessions, then clears every reference, so the session can't be used afterwards.
 */
namespace com.renvonix.drawing.server
{
    using System;
    using System.Runtime.InteropServices;
    using com.renvonix.admin;
    using com.renvonix.BOM;
    using com.renvonix.drawing;
    using com.renvonix.engineering;
    using com.renvonix.engineering.server;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.net;
    using com.renvonix.server;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using java.lang;

    [JavaInterfaces("5;com/renvonix/drawing/IDrawingSession;com/renvonix/drawing/server/IDrawingSessionReplicatedInternal;com/renvonix/engineering/server/IEngineeringSessionServerOnly;com/renvonix/engineering/IModifyDimensionSession;com/renvonix/engineering/server/IModifyDimensionSessionInternal;")]
    public partial class DrawingSession : EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
    {
        /// <summary>
        /// Layers of projected edges that carry no header properties of their own: visible edges
        /// go on the VISIBLE layer, visible tangent edges on TANGENT EDGES and hidden ones on
        /// HIDDEN, the layers the scene builder and the DWG export use for such edges.
        /// </summary>
        public const int PROJECTED_EDGE_VISIBLE_LAYER_ID = EntityLayer.VISIBLE_ID;
        public const int PROJECTED_EDGE_TANGENT_VISIBLE_LAYER_ID = EntityLayer.TANGENT_EDGES_ID;
        public const int PROJECTED_EDGE_OBSCURED_LAYER_ID = EntityLayer.HIDDEN_ID;

        private bool stateFlag;
        private DrawingWorkspace workspace;
        private const double LEADER_LENGTH = 15.0;
        private SerializedWorkspace copyWorkspace;
        private SerializedWorkspace initializeWorkspace;
        private DrawingSessionFactory sessionFactory;
        private Orb orb;
        private DrawingSheet activeSheet;
        private IBOMTableSession bomSession;
        /// <summary>
        /// Drafting session used while a view annotation is edited; closeSessionForAnnotation finds
        /// its entry in draftingSessions by identity and removes it.
        /// </summary>
        private DraftingSession draftingSessionForAnnotation;
        /// <summary>
        /// Set by removeAnnotation only when removeForEditing is true, read back through
        /// getAnnotationOwner, and cleared by closeSession.
        /// </summary>
        private DraftingComponent annotationOwner;
        /// <summary>
        /// Owner of the redline most recently removed, looked up by removeRedline before its change
        /// is recorded.
        /// </summary>
        private DraftingComponent redlineOwner;
        /// <summary>
        /// Re-entry guard for resetChanges: a nested call made while drafting sessions are being
        /// reset returns at once.
        /// </summary>
        private bool insideChange;
        /// <summary>
        /// When set, resetChanges skips the base reset for one call and then clears the flag.
        /// </summary>
        private bool isInsertingView;
        /// <summary>
        /// Read by updateAllVersions: if a BOM session exists, all BOM callouts are updated once,
        /// the flag is cleared, and the per-callout modify notes are skipped for that pass.
        /// </summary>
        private bool bomCalloutsUpdatePending;
        /// <summary>
        /// While set, canAutosave returns false.
        /// </summary>
        private bool designLoadingLock;
        // Set by loadDesignsInNewThread: designs of the views load on a background thread.
        private bool designsLoadInNewThread;
        // Set when a version that the drawing's BOM table uses is replaced.
        private bool bomVersionChanged;
        private EventNotifier designLoadNotifier;
        private const double VIEW_TITLE_TEXT_SIZE_FACTOR = 1.33333333;
        private Integer modifiedTemplateDefaultDimStyleId;
        private Sequence pendingNotes;
        private static readonly int[] EXCLUDE_SECTION_LETTERS = new int[] { 'I', 'O', 'Q' };
        /// <summary>
        /// Hex 0x19, which is 25.
        /// </summary>
        private const int GAP_BETWEEN_VIEWS = 0x19;
        private const string BACK_VIEW = "BACK";
        private const string LEFT_VIEW = "LEFT";
        private const string RIGHT_VIEW = "RIGHT";
        private const string TOP_VIEW = "TOP";
        private const string BOTTOM_VIEW = "BOTTOM";
        private const string TOP_LEFT_VIEW = "TOP_LEFT";
        private const string TOP_RIGHT_VIEW = "TOP_RIGHT";
        private const string BOTTOM_LEFT_VIEW = "BOTTOM_LEFT";
        private const string BOTTOM_RIGHT_VIEW = "BOTTOM_RIGHT";
        /// <summary>
        /// Keys are block definitions and values are their drafting sessions, as closeSession casts
        /// them. The map is set to null on close, so any later use fails.
        /// </summary>
        private HashMap draftingSessions;
        /// <summary>
        /// While set, canAutosave returns false.
        /// </summary>
        private bool autosaveSuspended;
        [NonSerialized, JavaFlags(130)]
        private HashMap repoIdentifierMinorVersionMap;
        [NonSerialized, JavaFlags(130)]
        private HashSet outdatedRvrs;
        [JavaFlags(33034), DllImport("OLE32", EntryPoint = "StgOpenStorage", CharSet=CharSet.Auto), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private static extern int openStorage([MarshalAs(UnmanagedType.BStr)] string name, int priorityStorage, int mode, int snbPtr, int reserved, out IStorage dummy);
        /// <summary>
        /// Background thread handle that stopLoadingThread aborts, joins and always resets to null;
        /// it is not serialized.
        /// </summary>
        [NonSerialized, JavaFlags(130)]
        private global::System.Threading.Thread designLoadingThread;
        [JavaFlags(4)]
        public DrawingSession(DrawingSessionFactory sessionFactory, UserContext userContext, int replicationFlags) : base(sessionFactory, userContext, null, 4, replicationFlags)
        {
            this.stateFlag = false;
            this.orb = Orb.getSingleton();
            this.bomCalloutsUpdatePending = false;
            this.designLoadingLock = false;
            this.designLoadNotifier = new EventNotifier();
            this.modifiedTemplateDefaultDimStyleId = null;
            this.pendingNotes = new com.fenvovio.jgl.Array();
            this.draftingSessions = new HashMap();
            this.autosaveSuspended = false;
            this.repoIdentifierMinorVersionMap = null;
            this.outdatedRvrs = new com.fenvovio.jgl.HashSet();
            this.designLoadingThread = null;
            this.sessionFactory = sessionFactory;
        }

        /// <summary>
        /// Factory entry that only calls the constructor.
        /// </summary>
        public static DrawingSession newInstance(DrawingSessionFactory sessionFactory, UserContext userContext, int replicationFlags)
        {
            return new DrawingSession(sessionFactory, userContext, replicationFlags);
        }

        /// <summary>
        /// Only the RENVONIX_ANNOTATION format is supported, and any other format returns null. Each
        /// annotation is copied shallowly, so nested objects are shared with the source annotation.
        /// </summary>
        public override object copyObjects(string format, Container collection)
        {
            // The format is compared without regard to case; any other format gives null, and
            // cutObjects treats that null as "nothing to delete".
            if (!StringImpl.equalsIgnoreCase("RENVONIX_ANNOTATION", format)) {
                return null;
            }
            Sequence results = new com.fenvovio.jgl.Array();
            ForwardIterator i = collection.start();
            while (!i.atEnd()) {
                object o = i.nextElement();
                // Elements that are not annotation holders are skipped, so a mixed or empty
                // collection yields a possibly empty sequence, never null.
                if (o is IAnnotationHolder) {
                    Annotation annotation = (Annotation) ((IAnnotationHolder) o).getAnnotation().MemberwiseClone();
                    results.add(new AnnotationHolder(annotation));
                }
            }
            return results;
        }

        public override object cutObjects(string format, Container collection)
        {
            // The container is narrowed once here so that the copy and the delete both see the
            // same narrowed collection.
            collection = this.orb.narrowContainer(collection);
            object copied = this.copyObjects(format, collection);
            // Deletion happens only after a successful copy: with an unsupported format nothing is
            // removed and null is returned.
            if (copied != null) {
                this.deleteObjects(collection);
            }
            return copied;
        }

        public override Class[] getCutCopyTypes()
        {
            int arraySize = 1;
            Class[] returnType = new Class[arraySize];
            // Annotation holders are the only type offered for cut and copy, matching what
            // copyObjects can produce.
            returnType[0] = Class.FromType(typeof(IAnnotationHolder));
            return returnType;
        }

        public override Class[] getDeleteTypes()
        {
            // Annotation holders, sheets and sheet inhabitants are the types offered for deletion.
            int arraySize = 3;
            Class[] returnType = new Class[arraySize];
            returnType[0] = Class.FromType(typeof(IAbstractAnnotationHolder));
            returnType[1] = Class.FromType(typeof(IDrawingSheet));
            returnType[2] = Class.FromType(typeof(ISheetInhabitant));
            return returnType;
        }

        public override string[] getPasteFormats()
        {
            // Two paste formats are listed, though copyObjects here produces only the annotation
            // one.
            int arraySize = 2;
            string[] returnType = new string[arraySize];
            returnType[0] = "RENVONIX_ANNOTATION";
            returnType[1] = "RENVONIX_GENERAL_TABLE";
            return returnType;
        }

        public override void deleteObjects(Container collection)
        {
            // Same as the two-argument overload with no busy-body context.
            this.deleteObjects(collection, null);
        }

        public override void deleteObjects(Container collection, IBusyBodyContextObject busyBodyContextObj)
        {
            // All removals are grouped in one recording and observation scope, so they are
            // observed as one batch.
            base.startRecordingAndObserving();
            ForwardIterator i = collection.start();
            while (!i.atEnd()) {
                object test = i.nextElement();
                // Each element goes to the first branch whose type it matches, so an object that
                // implements several of these interfaces is handled only by the earliest check.
                if (test is IAnnotationHolder) {
                    this.removeAnnotation((IAnnotationHolder) test);
                    continue;
                }
                if (test is IRedlineHolder) {
                    this.removeRedline((IRedlineHolder) test);
                    continue;
                }
                if (test is IDrawingSheet) {
                    this.removeSheet((IDrawingSheet) test);
                    continue;
                }
                if (test is IDrawingView) {
                    this.removeView((ISheetInhabitant) test);
                    continue;
                }
                // Any BOM view in the collection removes all BOM views, not just that one; a
                // second BOM view in the same collection calls removeBOMViews again.
                if (test is IBOMView) {
                    this.removeBOMViews();
                    continue;
                }
                if (test is IImageView) {
                    this.removeView((IImageView) test);
                    continue;
                }
                // An element of no handled type reports an error, and the loop goes on with the
                // remaining elements.
                ErrorHandling.errorFound();
            }
            base.stopRecordingAndObserving();
        }

        /// <summary>
        /// Each map entry pairs a drafting component with a DList of objects to delete from that
        /// component's drafting session.
        /// </summary>
        public virtual void deleteDraftingObjects(HashMap componentDeletablesMap, IBusyBodyContextObject busyBodyContextObj)
        {
            base.startRecordingAndObserving();
            ForwardIterator i = componentDeletablesMap.start();
            while (!i.atEnd()) {
                Pair pair = (Pair) i.nextElement();
                IDraftingComponent component = (IDraftingComponent) pair.first;
                DList deletablesList = (DList) pair.second;
                IDraftingSession draftingSession = this.getDraftingSessionForComponent(component);
                // Components with no drafting session, or with a null or empty list, are skipped,
                // and no extents are recorded for them.
                if (draftingSession != null && deletablesList != null && !deletablesList.isEmpty()) {
                    // The extent update is recorded before and after the delete so the component's
                    // drafting extents cover the change.
                    this.recordStartUpdateDraftingExtents(component);
                    draftingSession.deleteObjects(deletablesList, busyBodyContextObj);
                    this.recordEndUpdateDraftingExtents(component);
                }
            }
            base.stopRecordingAndObserving();
        }

        public override void resetChanges()
        {
            // While a reset is already running, a nested call does nothing.
            if (!this.insideChange) {
                this.insideChange = true;
                // Every drafting session is reset before this session's own state.
                ForwardIterator draftingSessionsIter = this.draftingSessions.start();
                while (!draftingSessionsIter.atEnd()) {
                    Pair draftingSessionPair = (Pair) draftingSessionsIter.nextElement();
                    DraftingSession ds = (DraftingSession) draftingSessionPair.second;
                    ds.resetChanges();
                }
                // After a view insertion the base reset is skipped once, and the flag is cleared
                // below either way.
                if (!this.isInsertingView) {
                    base.resetChanges();
                }
                this.insideChange = false;
                this.isInsertingView = false;
            }
        }

        public override void closeSession()
        {
            // Teardown runs only while a workspace exists, so a second close skips it and only
            // clears references again.
            if (this.workspace != null) {
                Container aversions = this.workspace.getAllVersions();
                // The workspace is terminated first, and sub-sessions from the broker are closed
                // after it; null entries are skipped.
                this.workspace.terminate();
                IEngineeringSessionBroker broker = base.getSessionBroker();
                ForwardIterator si = broker.getSubSessions().start();
                while (!si.atEnd()) {
                    IEngineeringSession e = (IEngineeringSession) si.nextElement();
                    if (e != null) {
                        e.closeSession();
                    }
                }
                broker = null;
                // Each drafting session is closed and then its block-definition key is terminated,
                // before the map is emptied.
                ForwardIterator i = this.draftingSessions.start();
                while (!i.atEnd()) {
                    Pair pair = (Pair) i.nextElement();
                    if (pair.second != null) {
                        ((DraftingSession) pair.second).closeSession();
                    }
                    if (pair.first != null) {
                        ((BlockDefinition) pair.first).terminate();
                    }
                }
                this.draftingSessions.clear();
            }
            // The base session is closed before these references are cleared, so the base close
            // can still reach them.
            base.closeSession();
            this.orb = null;
            this.activeSheet = null;
            this.draftingSessions = null;
            this.copyWorkspace = null;
            this.workspace = null;
            this.annotationOwner = null;
            this.redlineOwner = null;
            this.initializeWorkspace = null;
            this.sessionFactory = null;
            this.bomSession = null;
            this.draftingSessionForAnnotation = null;
        }

        public virtual void closeSessionForAnnotation()
        {
            // Finds the block definition key that maps to draftingSessionForAnnotation.
            object annotationSessionKey = null;
            // Linear search by reference equality; when draftingSessionForAnnotation is null
            // nothing matches and nothing is removed.
            ForwardIterator i = this.draftingSessions.start();
            while (!i.atEnd()) {
                Pair pair = (Pair) i.nextElement();
                if (this.draftingSessionForAnnotation != null && pair.second == this.draftingSessionForAnnotation) {
                    annotationSessionKey = pair.first;
                    break;
                }
            }
            if (annotationSessionKey != null) {
                this.draftingSessions.remove(annotationSessionKey);
            }
            // The edit-view-annotation modify note is posted even when no map entry was found.
            base.getObservationContext().newModifyNote(null, null, IDrawingSession.EDITVIEWANNOTATION);
        }

        public override bool canAutosave()
        {
            // Autosave is allowed only when it is not suspended and no design loading lock is
            // held.
            return this.autosaveSuspended || this.designLoadingLock ? false : true;
        }

        public override Sequence getExistingDatums()
        {
            // Datums are collected from each sheet's own annotation holders and from those of each
            // of its inhabitants, and the whole list is then sorted.
            Sequence sheets = this.workspace.getOwnedDrawing().getSheets();
            Sequence list = new com.fenvovio.jgl.Array();
            ForwardIterator si = sheets.start();
            while (!si.atEnd()) {
                DrawingSheet s = (DrawingSheet) si.nextElement();
                this.findAndAddExistingDatums(s.getAnnotationHolders(), list);
                ForwardIterator ii = s.getInhabitants().start();
                while (!ii.atEnd()) {
                    this.findAndAddExistingDatums(((DraftingComponent) ii.nextElement()).getAnnotationHolders(), list);
                }
            }
            this.sortNotations(list);
            return list;
        }

        public override void addAnnotation(Annotation annotation, Sequence annotationOwnerAndPointHolder, IPointProducerXYZ oldRootPointProducer, bool resetAnnotationOwner)
        {
            Drawing owned = this.workspace.getOwnedDrawingLocal();
            // The addition is recorded as one change item that holds the owner, point holder and
            // old root point producer. A "new" message is then posted to collaborating sessions.
            this.recordSessionChange(new AddAnnotationItem(this, annotation, annotationOwnerAndPointHolder, oldRootPointProducer, resetAnnotationOwner));
            this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW"));
        }

        public virtual void addDetailViewAnnotation(DetailViewAnnotation annotation, IDetailView detailView, bool updateView)
        {
            base.startRecordingAndObserving();
            // Default detailing options are set from the workspace before the annotation is added.
            annotation.setDefaultDetailingOptions(this.getWorkspaceLocal().getDetailingOptions());
            this.addAnnotation(annotation, null, null, true);
            ((DetailView) detailView).setDetailViewAnnotation(annotation);
            ((DetailView) detailView).updateAnnotationLeaders();
            if (updateView) {
                base.getObservationContext().newModifyNote(detailView, detailView.getSheet());
            }
            base.stopRecordingAndObserving();
        }

        public virtual void addPartialViewAnnotation(PartialViewAnnotation annotation, IDrawingView partialView)
        {
            DrawingView dv = (DrawingView) Orb.getSingleton().narrow(partialView);
            // When the view's bodies can't be loaded, nothing happens at all: the annotation is
            // not added and no note is sent.
            bool wasLoaded = this.loadBodiesForView(dv, false);
            if (wasLoaded) {
                base.startRecordingAndObserving();
                // The definition figure is copied, so mapping it by the inverted view-to-sheet
                // transform into view space leaves the annotation's own figure in sheet space.
                FigureUV uvFigure = annotation.getViewDefinitionFigure().copy();
                uvFigure.applyTransform(dv.viewToSheet().invert());
                dv.setClippingFigure(uvFigure);
                this.addAnnotation(annotation, null, null, true);
                // A rebuild note for this view is posted so it is redrawn with the new clipping
                // figure.
                base.getObservationContext().newModifyNote(dv, dv.getSheet(), IDrawingSession.REBUILDTHISVIEW);
                base.stopRecordingAndObserving();
            }
        }

        public virtual void addGeneralTable(IDrawingTable drgTable, IDrawingSheet drgSheet, PointUV position)
        {
            base.startRecordingAndObserving();
            // Adding a table is recorded as one change item with the sheet, the table and the UV
            // position.
            this.recordSessionChange(new AddGeneralTableChange(this, drgSheet, drgTable, position));
            base.stopRecordingAndObserving();
        }

        public override void addRedline(Redline redline)
        {
            Drawing drawing = this.workspace.getOwnedDrawingLocal();
            // Like addAnnotation, it records a single change item and then posts a message to
            // collaborating sessions.
            this.recordSessionChange(new AddRedlineItem(this, redline));
            this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_1"));
        }

        public virtual void addSectionViewAnnotation(SectionAnnotation annotation, ISectionView sectionView, bool updateDependentViews, bool projectView)
        {
            base.startRecordingAndObserving();
            // Detailing defaults are applied before the annotation is added, as in
            // addDetailViewAnnotation.
            annotation.setDefaultDetailingOptions(this.getWorkspaceLocal().getDetailingOptions());
            this.addAnnotation(annotation, null, null, true);
            SectionView realSectionView = (SectionView) this.orb.narrow(sectionView);
            realSectionView.setSectionViewAnnotation(annotation, projectView);
            // For an aligned section view, the origin is moved onto the axis through the reference
            // view's origin at the alignment vector's angle, replaced by its projection onto that
            // axis.
            if (realSectionView.isAligned()) {
                PointUV parentViewOrigin = realSectionView.getReferenceView().getProjectedWorldOrigin();
                PointUV realSectionViewOrigin = realSectionView.getProjectedWorldOrigin();
                AxisUV sectionCutAxis = new AxisUV(parentViewOrigin, realSectionView.getAlignmentVector().asAngle());
                PointUV newRealSectionViewOrigin = sectionCutAxis.getPointProjection(realSectionViewOrigin);
                realSectionView.setProjectedWorldOrigin(newRealSectionViewOrigin);
            }
            // Dependent views are refreshed from the reference view's holder for this annotation,
            // and a modify note is posted, only when requested.
            if (updateDependentViews) {
                this.updateDependentViews(realSectionView.getReferenceViewLocal().getAnnotationHolder(annotation), true);
                base.getObservationContext().newModifyNote(sectionView, sectionView.getSheet());
            }
            base.stopRecordingAndObserving();
        }

        public override IEngineeringSession createEmptyDesignSubSession()
        {
            // A failure to get a design session factory or to create the sub-session is wrapped
            // and passed to handleException, and null is returned.
            try {
                return ServerContext.getSingleton().allocateDesignSessionFactory(base.getUserContext()).newEmptySubSession(base.getUserContext(), this);
            } catch (global::System.Exception exc) {
                Throwable throwable;
                this.handleException(throwable = ThrowableWrapper.wrapThrowable(exc));
                return null;
            }
        }

        public override void removeAnnotation(IAnnotationHolder annotationHolder)
        {
            // Defaults to checking for a related view.
            this.removeAnnotation(annotationHolder, true);
        }

        public override void removeAnnotation(IAnnotationHolder annotationHolder, bool checkRelatedView)
        {
            // Defaults to a plain removal, not a removal for editing.
            this.removeAnnotation(annotationHolder, checkRelatedView, false);
        }

        public override void removeAnnotation(IAnnotationHolder annotationHolder, bool checkRelatedView, bool removeForEditing)
        {
            AnnotationHolder aHolder = (AnnotationHolder) annotationHolder;
            Annotation annotation = aHolder.getAnnotation();
            DraftingComponent annotationOwner = aHolder.getLocalOwner();
            if (removeForEditing) {
                this.annotationOwner = aHolder.getLocalOwner();
            }
            // An annotation that produces figures and is owned by a view may define a derived
            // view; if such a view is found, that view is removed instead and no annotation
            // removal is recorded here.
            if (checkRelatedView && (annotation is IFigureProducer) && (annotationOwner is IDrawingView)) {
                IDrawingView view = this.findViewByFigureProducer(annotation, (IDrawingView) annotationOwner);
                if (view != null) {
                    this.removeView(view);
                    return;
                }
            }
            // The holder, owner and editing flag go into one recorded change item.
            this.recordSessionChange(new RemoveAnnotationHolderItem(this, annotation, annotationOwner, aHolder, removeForEditing));
        }

        public override void removeRedline(IRedlineHolder redlineHolder)
        {
            // The holder is narrowed before its owner is looked up, and the owner is stored in the
            // redlineOwner field before the change is recorded.
            RedlineHolder rHolder = (RedlineHolder) this.orb.narrow(redlineHolder);
            Drawing drawing = this.workspace.getOwnedDrawingLocal();
            this.redlineOwner = this.getRedlineOwner(rHolder);
            DraftingComponent redlineOwner = this.redlineOwner;
            this.recordSessionChange(new RemoveRedlineHolderItem(this, rHolder, redlineOwner));
        }

        public override void setEntityLayers(Sequence entityLayers)
        {
            Drawing drawing = this.workspace.getOwnedDrawingLocal();
            // Locked layers are read before and after the new layers are applied, so the two sets
            // can be compared.
            Sequence oldLockedLayers = base.getEntityLayerManager().getLockedEntityLayers();
            drawing.setEntityLayers(entityLayers);
            Sequence lockedLayers = base.getEntityLayerManager().getLockedEntityLayers();
            // The loop walks a copy because it removes items from oldLockedLayers. Layers locked
            // both before and after are dropped from both lists. What is left: newly locked layers
            // in lockedLayers and newly unlocked layers in oldLockedLayers. Example: old locked
            // {A,B}, new locked {B,C} gives fix {C} and unfix {A}.
            Sequence removedLayers = (Sequence) oldLockedLayers.MemberwiseClone();
            ForwardIterator removedIter = removedLayers.start();
            while (!removedIter.atEnd()) {
                object removed = removedIter.nextElement();
                if (lockedLayers.contains(removed)) {
                    lockedLayers.remove(removed);
                    oldLockedLayers.remove(removed);
                }
            }
            // Each drafting session fixes primitives on newly locked layers and unfixes those on
            // newly unlocked layers.
            java.util.Enumeration iterateDefns = this.draftingSessions.elements();
            while (iterateDefns.hasMoreElements()) {
                BlockDefinitionSession sess = (BlockDefinitionSession) iterateDefns.nextElement();
                sess.fixPrimitivesOnLayers(lockedLayers);
                sess.unFixPrimitivesOnLayers(oldLockedLayers);
            }
            // One modify note for a new Profile announces the layer change.
            base.getObservationContext().newModifyNote(new Profile(), null);
        }

        public virtual void stopLoadingThread()
        {
            // Nothing is done when no loading thread is running.
            if (this.designLoadingThread != null) {
                try {
                    // The thread is aborted and then joined, so it has ended before the field is
                    // cleared. Exceptions from either call are swallowed, and the finally block
                    // clears the field even after the return.
                    this.designLoadingThread.Abort();
                    this.designLoadingThread.Join();
                    return;
                } catch (global::System.Exception exception) {
                } finally {
                    this.designLoadingThread = null;
                }
            }
        }

        public override void updateAllVersions()
        {
            // This outer observation scope is closed by the last line, so all notes from the
            // update are grouped together.
            base.getObservationContext().startObserving();
            // Views flagged as pending deletion are collected before the base update runs, so the
            // flags are read in their state before the update.
            Sequence toDeleteViews = new com.fenvovio.jgl.Array();
            Drawing drawing = this.workspace.getOwnedDrawingLocal();
            ForwardIterator sheetIter = drawing.getSheets().start();
            while (!sheetIter.atEnd()) {
                DrawingSheet sheet = (DrawingSheet) sheetIter.nextElement();
                ForwardIterator inhabitantsIter = sheet.getInhabitants().start();
                while (!inhabitantsIter.atEnd()) {
                    object o = inhabitantsIter.nextElement();
                    if (o is DrawingView) {
                        DrawingView view = (DrawingView) o;
                        if (view.getProjectionDataPendingDelete()) {
                            toDeleteViews.add(view);
                        }
                    }
                }
            }
            // After the base update, the drafting sessions are registered again for each sheet and
            // for each view on it.
            base.updateAllVersions();
            int highestBOMRowNumber = 0;
            Sequence allBOMViews_Sheets = new com.fenvovio.jgl.Array();
            sheetIter = drawing.getSheets().start();
            while (!sheetIter.atEnd()) {
                DrawingSheet sheet = (DrawingSheet) sheetIter.nextElement();
                this.addDraftingSession(sheet, null, sheet.getBlockDefinitionLocal(), false);
                ForwardIterator inhabitantsIter = sheet.getInhabitants().start();
                while (!inhabitantsIter.atEnd()) {
                    object o = inhabitantsIter.nextElement();
                    if (o is DrawingView) {
                        DrawingView view = (DrawingView) o;
                        this.addDraftingSession(sheet, view, view.getBlockDefinitionLocal(), false);
                        continue;
                    }
                    if (o is BOMView) {
                        BOMView bomView = (BOMView) o;
                        // Each BOM view is kept with its sheet for remove notes, and the largest
                        // last row number is tracked. Example: BOM views ending at rows 12 and 30
                        // give 30.
                        allBOMViews_Sheets.add(new Pair(bomView, sheet));
                        highestBOMRowNumber = java.lang.Math.max(highestBOMRowNumber, bomView.getLastRow());
                    }
                }
            }
            ForwardIterator viewIter = toDeleteViews.start();
            while (!viewIter.atEnd()) {
                DrawingView toDeleteView = (DrawingView) viewIter.nextElement();
                // Views pending deletion that have a drafting session drop outdated primitives and
                // topology references, and their dimensions are marked unresolved.
                DraftingSession session = (DraftingSession) this.getDraftingSessionForComponent(toDeleteView);
                if (session != null) {
                    toDeleteView.resetOutdatedPrimitives();
                    session.removeOutdatedTopologyReferences(false);
                    session.markUnresolvedDimensions();
                }
            }
            bool convertLOM = false;
            // Getting a BOM table session with true is tried only while the root session is
            // loading, when no BOM session exists, the drawing has a BOM table version, and the
            // workspace can't light-load.
            if (this.getRootSession().sessionLoading() && this.bomSession == null && drawing.getBomTableVersion() != null && !this.workspace.isLightLoadCapable()) {
                convertLOM = true;
                this.getBOMTableSession(true);
            }
            // When that attempt still leaves no BOM session, all BOM views are removed and a
            // remove note is posted for each view and sheet pair collected above.
            if (convertLOM && drawing.getBomTableVersion() != null && this.bomSession == null) {
                this.removeBOMViews();
                if (allBOMViews_Sheets != null && !allBOMViews_Sheets.isEmpty()) {
                    ForwardIterator omvsIter = allBOMViews_Sheets.start();
                    while (!omvsIter.atEnd()) {
                        Pair viewSheetPair = (Pair) omvsIter.nextElement();
                        base.getObservationContext().newRemoveNote(viewSheetPair.first, viewSheetPair.second);
                    }
                }
            }
            // BOM views are updated using the highest row number found across all sheets.
            this.updateBOMViewsIfNeeded(highestBOMRowNumber);
            if (this.bomSession == null) {
                this.getBOMTableSession(false);
            }
            bool doUpdate = true;
            // A pending callout update takes the place of the per-callout modify notes below, and
            // only one of the two paths runs.
            if (this.bomCalloutsUpdatePending && this.bomSession != null) {
                this.updateAllBOMCallouts(this.bomSession);
                this.bomCalloutsUpdatePending = false;
                doUpdate = false;
            }
            if (doUpdate && this.bomSession != null) {
                // Each BOM callout gets a modify note with its owner, inside its own observation
                // scope.
                Sequence bomCallouts = this.getAllBOMCallouts();
                base.getObservationContext().startObserving();
                if (bomCallouts != null && !bomCallouts.isEmpty()) {
                    ForwardIterator bomCalloutIter = bomCallouts.start();
                    while (!bomCalloutIter.atEnd()) {
                        IAnnotationHolder aHolder = (IAnnotationHolder) bomCalloutIter.nextElement();
                        base.getObservationContext().newModifyNote(aHolder, aHolder.getOwner());
                    }
                }
                base.getObservationContext().stopObserving();
            }
            base.getObservationContext().stopObserving();
        }

        public virtual bool areAnyViewsMarkupOnly()
        {
            // The answer comes from the drawing itself.
            return this.workspace.getOwnedDrawingLocal().areAnyViewsMarkupOnly();
        }

        public virtual IDraftingComponent getAnnotationOwner()
        {
            return this.annotationOwner;
        }

        public virtual IDrawingSheet getActiveSheet()
        {
            // Null until an active sheet has been set, and null again after closeSession.
            return (IDrawingSheet) this.activeSheet;
        }

        public virtual int getActiveSheetIndex()
        {
            // The index is looked up in the drawing's sheet list each time it is asked for, not
            // stored.
            return this.workspace.getOwnedDrawing().getIndexOfSheet((IDrawingSheet) this.activeSheet);
        }
    }
}
