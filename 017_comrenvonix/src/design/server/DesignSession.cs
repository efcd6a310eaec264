/*
 * Runs the server side of editing one design workspace. It routes deletions, undo and redo, dirty
 * checks, annotation and redline changes, and exploded-view and sketch editing. Undo, redo and the
 * can-undo checks go first to an open sketch session, then to a 3D sketch session, then to the
 * current exploded-view session, and reach the base engineering session only when none of these is
 * set. Deletions run inside one recording-and-observing bracket and are dispatched by type;
 * matings and exploded views are collected and removed in batches after the loop. Sketch and
 * exploded-view sub-sessions are created on first request and cached in maps keyed by the narrowed
 * object, so later requests for the same object reuse them.
 */
using System;
using System.Threading;
using com.renvonix.net;
using com.fenvovio.jgl;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.admin;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design.ops;
using com.renvonix.design.light;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.repository;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.design.server
{
    // USERLAND
    /// <remarks>
    /// This is a collection of user-land objects accessed from every client
    /// that wants to work on the Design part.
    /// </remarks>
    [JavaInterfaces("1;com/renvonix/design/server/IDesignSessionServerOnly;")]
    public partial class DesignSession : EngineeringSession, IDesignSessionServerOnly
    {
        private const String HOSTNAME_PROPERTY = "Hostname";
        private const String USER_PROPERTY = "User";
        private const String WORKSPACE_NAME_PROPERTY = "Workspace Name";
        private const int TRANSFORM_ROTATION = 0;
        private const int TRANSFORM_GENERAL = 1;
        private const String LEGACY_FLANGE_WARNING = "LegacyFlangeWarning";

        /// <summary>
        /// Backing value for getInclusionPath, which hands out a copy of this sequence, or a new
        /// empty array while it is still null.
        /// </summary>
        private Sequence inclusionPath = null;
        /// <summary>
        /// Cleared in the constructor and set through setCurrentClientDesignPath whenever
        /// changeCurrentContextOfEdit accepts a new context.
        /// </summary>
        private Sequence currentClientDesignPath = null;
        /// <summary>
        /// Holds a clone of the last path accepted by changeCurrentContextOfEdit; that method
        /// compares against it by reference to decide whether the context changed.
        /// </summary>
        private Sequence inclusionPathOfCurrentEdit = null;

        /// <summary>
        /// When non-null and no sketch session is open, this session takes undo, redo and the
        /// can-undo checks, and clearDirty clears it as well.
        /// </summary>
        private AssemblyExplodedViewSession currentAssemblyExplodedViewSession = null;

        private bool hasDimensionsToReassociate = false;

        private DesignBooleanInfoHolder currentDesignBooleanInfoHolder = null;

        /// <summary>
        /// Assigned once, as the last step of the constructor, and passed through to the base
        /// session as well.
        /// </summary>
        private readonly DesignSessionFactory sessionFactory;

        private com.renvonix.design.DesignSectionView unappliedSectionView = null;

        /// <summary>
        /// Turns remote interface references into local server objects; removals and the
        /// exploded-view and sketch lookups depend on these narrowing calls.
        /// </summary>
        private Orb orb;
        /// <summary>
        /// Compared by reference with an object's owner in isDeletionValid, so only objects owned
        /// by this exact workspace pass those checks.
        /// </summary>
        private DesignWorkspace workspace;
        /// <summary>
        /// getConstituentsMissingConfigMessages returns without adding any message while this is
        /// null.
        /// </summary>
        private Design design;
        private DesignOperationFactory operationFactory;
        private SheetMetalOperationFactory sheetMetalOperationFactory;
        private DesignGeometryFactory geometryFactory;

        private IDesignMember rootMember;

        private SerializedWorkspace copyWorkspace;
        private int sketchCounter;
        private bool dimensionUpdateRequired;
        private bool autoRegenerate;
        /// <summary>
        /// Created empty in the constructor.
        /// </summary>
        private HashSet sessionsToUpdate;
        private bool updateActivatedConfiguration;
        private GeometryProducerFactoryMaker geometryProducerFactoryMaker;
        /// <summary>
        /// Maps each narrowed AssemblyExplodedView to its AssemblyExplodedViewSession, so editing
        /// the same view again reuses its session and undo history.
        /// </summary>
        private HashMap assemblyExplodedViewSessionMap;
        /// <summary>
        /// Holds both DesignSketchSession and SketchXYZSession values, each keyed by the sketch
        /// object it was created for.
        /// </summary>
        private HashMap sketchSessionMap;
        /// <summary>
        /// While this is set, isDirty and isDirtyAfterAutosave report true whatever the base
        /// session says, and undo and redo go to this session first.
        /// </summary>
        private DesignSketchSession currentSketchSession;
        private com.renvonix.design.server.sketchXYZ.SketchXYZSession currentSketchXYZSession;

        // do not serialize
        [NonSerialized]
        private DesignSketch lastImplementedDesignSketch;

        // no need to serialize
        [NonSerialized]
        private OperationTargetProxy lastCatalogFeatureBasePlaneProxy;
        /// <summary>
        /// The attribute applies only to the field that follows it, so each field excluded from
        /// serialization carries its own copy.
        /// </summary>
        [NonSerialized]
        private OperationTargetProxy lastCatalogFeatureAlignmentRefProxy;

        private OperationTargetProxy currentSketchPlaneProxy;

        private string newSketchName;

        private SerializedWorkspace initializeWorkspace;

        // do not serialize
        [NonSerialized]
        private bool performActionLocally;

        private EventNotifier lightLoadNotifier;
        private bool lightLoadingLock;
        private bool assemblyLightLoadMode;
        private string filePath;
        private bool isSurfFMSession;
        private int dependencyTreeLevel;
        /// <summary>
        /// Starts as null, with the aborted flag below set to false, in the constructor.
        /// </summary>
        private Thread loadThread;
        private bool loadThreadAborted;

        /// <summary>
        /// Sets the session defaults. Auto-regeneration, updating the activated configuration and
        /// local actions all start on; the maps and sets start empty; there is no current edit
        /// path. The constant 2 is always passed to the base constructor.
        /// </summary>
        public DesignSession(DesignSessionFactory sessionFactory, 
            com.renvonix.admin.UserContext userContext, 
            IEngineeringSession parentSession, 
            int replicationFlags)
            : base(sessionFactory, userContext, parentSession, 2, replicationFlags)
        {
            // initialize all class variables
            currentClientDesignPath = null;
            inclusionPathOfCurrentEdit = null;

            // Every session shares the process-wide Orb instance for narrowing remote references.
            orb = Orb.getSingleton();

            autoRegenerate = true;

            sessionsToUpdate = new HashSet();

            updateActivatedConfiguration = true;

            // The producer factory maker is built with a reference back to this session, so the
            // session must exist before the maker is created.
            geometryProducerFactoryMaker = new GeometryProducerFactoryMaker(this);

            assemblyExplodedViewSessionMap = new HashMap();
            sketchSessionMap = new HashMap();

            lastCatalogFeatureBasePlaneProxy = null;
            lastCatalogFeatureAlignmentRefProxy = null;

            performActionLocally = true;

            lightLoadNotifier = new EventNotifier();
            lightLoadingLock = false;

            isSurfFMSession = false;
            dependencyTreeLevel = 0;

            loadThread = null;
            loadThreadAborted = false;

            this.sessionFactory = sessionFactory;
        }// end constructor with parameters

        /// <summary>
        /// Plain factory: builds the session from the same four arguments and does no further
        /// setup.
        /// </summary>
        public static DesignSession newInstance(DesignSessionFactory sessionFactory,
           UserContext userContext,
           IEngineeringSession parentSession,
           int replicationFlags)
        {
            DesignSession iFismCS = new DesignSession(sessionFactory, userContext
                , parentSession, replicationFlags);
            return iFismCS;
        }

        /// <summary>
        /// Shorthand that always asks for the design to be regenerated after the light bodies load.
        /// </summary>
        public virtual bool loadLightPartBodies(java.lang.Integer configurationID)
        {
            return loadLightPartBodies(true, configurationID);
        }

        /// <summary>
        /// Passes false for the first and fourth flags of the internal loader, and returns its
        /// success result unchanged.
        /// </summary>
        public virtual bool loadLightPartBodies(bool regenerateDesign, java.lang.Integer configurationID)
        {
            DesignSession dsession = this;

            bool success = dsession.loadLightPartBodiesInternal(
                false, regenerateDesign, configurationID, false);
            return success;
        }

        // override from EngineeringSession
        public override java.lang.Class[] getDeleteTypes()
        {
            // The five types reported as deletable through this session; deleteObjects below also
            // dispatches several other design types.
            java.lang.Class[] array_0 = { java.lang.Class.FromType(typeof(IAbstractAnnotationHolder)), 
											java.lang.Class.FromType(typeof(IDesignDeletable)), 
											java.lang.Class.FromType(typeof(IDesignInclusion)), 
											java.lang.Class.FromType(typeof(IMating)), 
											java.lang.Class.FromType(typeof(DesignSectionView)) };
            return array_0;
        }

        // override from EngineeringSession
        public override void deleteObjects(Container collection)
        {
            // Deletes without a busy-body context.
            deleteObjects(collection, null);
        }

        // override from EngineeringSession
        public override void deleteObjects(Container collection
            , IBusyBodyContextObject busyBodyContextObj)
        {
            // Opens the recording bracket that the final stopRecordingAndObserving call closes, so
            // every removal below is captured as one recorded change.
            this.startRecordingAndObserving();

            // Both batches stay null until the first matching object is seen, so the batch
            // removals after the loop run only when there is something to remove.
            Sequence matingCollection = null;
            Sequence assemblyExpSeq = null;

            ForwardIterator iter = collection.start();
            while (!iter.atEnd())
            {
                Object object_Renamed = iter.nextElement();
                // This test stands apart from the else-if chain. An object that is an annotation
                // holder loses its annotation and may also be handled by one of the typed branches
                // below.
                if (object_Renamed is IAnnotationHolder)
                {
                    removeAnnotation((IAnnotationHolder)object_Renamed);
                }
                if (object_Renamed is IRedlineHolder)
                {
                    removeRedline((IRedlineHolder)object_Renamed);
                }
                else if (object_Renamed is IDesignAxis)
                {
                    removeAxis((IDesignAxis)object_Renamed);
                }
                else if (object_Renamed is IDesignPlane)
                {
                    removePlane((IDesignPlane)object_Renamed);
                }
                else if (object_Renamed is IDesignPoint)
                {
                    removePoint((IDesignPoint)object_Renamed);
                }
                else if (object_Renamed is IDesignSurface)
                {
                    removeSurface((IDesignSurface)object_Renamed);
                }
                else if (object_Renamed is IDesignState)
                {
                    removeState((IDesignState)object_Renamed);
                }
                else if (object_Renamed is IDesignSketch)
                {
                    removeSketch((IDesignSketch)object_Renamed);
                }
                else if (object_Renamed is com.renvonix.design.sketchXYZ.IDesignSketchXYZ)
                {
                    removeSketchXYZ((com.renvonix.design.sketchXYZ.IDesignSketchXYZ)object_Renamed);
                }
                else if (object_Renamed is IDesignInclusion)
                {
                    removeInclusion((IDesignInclusion)object_Renamed);
                }
                else if (object_Renamed is IAssemblyExplodedView)
                {
                    // Exploded views are gathered rather than removed one at a time, then passed
                    // together to removeAssemblyExplodedViews once every object has been visited.
                    if (assemblyExpSeq == null)
                    {
                        assemblyExpSeq = new Array();
                    }
                    assemblyExpSeq.add(object_Renamed);
                }
                else if (object_Renamed is IMating)
                {
                    // Matings are batched the same way and removed in a single removeMatings call,
                    // with false as its flag.
                    if (matingCollection == null)
                    {
                        matingCollection = new Array();
                    }
                    matingCollection.add(object_Renamed);
                }
                else if (object_Renamed is DesignSectionView)
                {
                    removeSectionView((DesignSectionView)object_Renamed);
                }
                else if (object_Renamed is DesignConfiguration)
                {
                    removeDesignConfiguration((DesignConfiguration)object_Renamed);
                }
                else if (!(object_Renamed is IAnnotationHolder))
                {
                    ErrorHandling.errorFound();
                }
            }
            if (matingCollection != null)
            {
                removeMatings(matingCollection, false);
            }
            if (assemblyExpSeq != null)
            {
                removeAssemblyExplodedViews(assemblyExpSeq);
            }
            this.stopRecordingAndObserving();
        }

        // override from IDesignSession
        public override bool canRedo()
        {
            // Checks the sub-sessions in the same order undoChange and redoChange use: 2D sketch,
            // then 3D sketch, then exploded view, then the base session.
            bool result;
            if (currentSketchSession != null)
            {
                result = currentSketchSession.canRedo();
            }
            else if (currentSketchXYZSession != null)
            {
                result = currentSketchXYZSession.canRedo();
            }
            else if (currentAssemblyExplodedViewSession != null)
            {
                result = currentAssemblyExplodedViewSession.canRedo();
            }
            else
            {
                result = base.canRedo();
            }
            return result;
        }

        // override from IDesignSession
        public override bool canUndo()
        {
            // Mirrors canRedo, with the same precedence, so the undo state always describes the
            // session that undoChange would act on.
            bool result;
            if (currentSketchSession != null)
            {
                result = currentSketchSession.canUndo();
            }
            else if (currentSketchXYZSession != null)
            {
                result = currentSketchXYZSession.canUndo();
            }
            else if (currentAssemblyExplodedViewSession != null)
            {
                result = currentAssemblyExplodedViewSession.canUndo();
            }
            else
            {
                result = base.canUndo();
            }
            return result;
        }

        // override from IDesignSession
        public virtual void changeCurrentContextOfEdit(Sequence inputInclusionPath)
        {
            DesignSession dsession = this;

            // Compared by reference against the stored clone. Passing the same non-null sequence
            // twice re-runs the switch both times, because the stored value is a different object;
            // passing null twice is skipped the second time.
            if (inputInclusionPath != inclusionPathOfCurrentEdit)
            {
                // Pending sessions are brought up to date before the context moves, so their
                // changes are applied under the context they were made in.
                dsession.updatePendingSessions();

                // Keeps a shallow MemberwiseClone so that later changes to the caller's sequence
                // object do not alter the stored context; null is stored as null.
                inclusionPathOfCurrentEdit = inputInclusionPath != null ? (Sequence)inputInclusionPath.MemberwiseClone() : null;
                setCurrentClientDesignPath(inputInclusionPath);
                // Observers receive a modify note tagged CHANGECONTEXTOFEDIT carrying the caller's
                // path.
                getObservationContext().newModifyNote(inputInclusionPath, null, IDesignSession.CHANGECONTEXTOFEDIT);
            }
        }// end changeCurrentContextOfEdit method

        // override from IDesignSession
        public override void clearDirty()
        {
            // Only the exploded-view sub-session is cleared here; any open sketch session keeps
            // isDirty reporting true.
            if (currentAssemblyExplodedViewSession != null)
            {
                currentAssemblyExplodedViewSession.clearDirty();
            }

            base.clearDirty();
        }

        // override from IDesignSessionServerOnly
        public override void redoChange()
        {
            // Sends the redo to the first open sub-session, in the same order canRedo checks them.
            if (currentSketchSession != null)
            {
                currentSketchSession.redoChange();
            }
            else if (currentSketchXYZSession != null)
            {
                currentSketchXYZSession.redoChange();
            }
            else if (currentAssemblyExplodedViewSession != null)
            {
                currentAssemblyExplodedViewSession.redoChange();
            }
            else
            {
                base.redoChange();
            }
        }

        // override from IDesignSessionServerOnly
        public override void undoChange()
        {
            // Sends the undo to the first open sub-session, in the same order canUndo checks them.
            if (currentSketchSession != null)
            {
                currentSketchSession.undoChange();
            }
            else if (currentSketchXYZSession != null)
            {
                currentSketchXYZSession.undoChange();
            }
            else if (currentAssemblyExplodedViewSession != null)
            {
                currentAssemblyExplodedViewSession.undoChange();
            }
            else
            {
                base.undoChange();
            }
        }

        /// <summary>
        /// Collects solid bodies and transforms for the blank members and for the tool members. It
        /// hands the four parallel sequences to the topology context, which writes the named files
        /// and returns the success flag.
        /// </summary>
        public virtual bool generateAssemblyBooleanFiles(Sequence fileNames,
            Sequence blankMembers,
            Sequence toolMembers,
            bool unionBlanks)
        {
            DesignSession dsession = this;

            Sequence blankBodies = new Array();
            Sequence blankTransforms = new Array();
            // Fills the two sequences in step, so the body at index i pairs with the transform at
            // index i.
            dsession.getSolidBodiesAndTransforms(blankMembers, blankBodies, blankTransforms);

            Sequence toolBodies = new Array();
            Sequence toolTransforms = new Array();
            dsession.getSolidBodiesAndTransforms(toolMembers, toolBodies, toolTransforms);

            bool proceed = false;
            proceed = workspace.getTopologyContext().generateAssemblyBooleanFiles(
                blankBodies,
                blankTransforms,
                toolBodies,
                toolTransforms,
                fileNames,
                unionBlanks);
            return proceed;
        }//end method

        /// <summary>
        /// Each element must be a DesignMember, because of the cast. A member's override body is
        /// used when it has one, otherwise its own solid body.
        /// </summary>
        private void getSolidBodiesAndTransforms(Sequence members,
            Sequence solidBodies,
            Sequence transformations)
        {
            ForwardIterator iter = members.start();
            while (!iter.atEnd())
            {
                DesignMember cmpnt = (DesignMember)iter.nextElement();
                ISolidBody sbdy = (!cmpnt.hasOverride()) ? cmpnt.getSolidBody() : cmpnt.getOverride();
                // A light body is swapped for its loaded solid body, which can be null if it is
                // not loaded.
                if (sbdy is com.renvonix.design.light.LightPartWorkspace.LightSolidBody)
                {
                    sbdy = ((com.renvonix.design.light.LightPartWorkspace.LightSolidBody)sbdy).getLoadedSolidBody();
                }

                // A body and its transform are added together or both skipped. With three members
                // where the second has no body, the result is two bodies and two transforms from
                // the first and third members, still index-aligned.
                if (sbdy != null)
                {
                    solidBodies.add(sbdy);
                    transformations.add(cmpnt.getTransform());
                }
            }
        }// end method

        // override from IDesignSessionServerOnly
        public override Sequence getExistingDatums()
        {
            // Collects the name of every datum annotation on the design's annotation holders,
            // skipping other annotation kinds, then sorts the names before returning them.
            Sequence holders = design.getAnnotationHolders();
            Sequence names = new Array();
            ForwardIterator fitr = holders.start();
            while (!fitr.atEnd())
            {
                AnnotationHolder aholder = (AnnotationHolder)fitr.nextElement();
                if (aholder.getAnnotation() is DatumAnnotation)
                {
                    names.add(((DatumAnnotation)aholder.getAnnotation()).getName());
                }
            }

            sortNotations(names);

            return names;
        }// end getExistingDatums method

        // override from IDesignSessionServerOnly
        public override bool isDirty()
        {
            bool result;
            // Dirty whenever a 2D or 3D sketch session is open, even if the base session has no
            // changes; an open exploded-view session alone does not count.
            if (currentSketchSession == null
                && currentSketchXYZSession == null
                && !base.isDirty())
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        // override from IDesignSessionServerOnly
        public override bool isDirtyAfterAutosave()
        {
            // Same rule as isDirty, but against the base session's state since the last autosave.
            bool result;
            if (currentSketchSession == null
                && currentSketchXYZSession == null
                && !base.isDirtyAfterAutosave())
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        // override from EngineeringSession
        public override bool isDeletionValid(Object object_Renamed)
        {
            // Starts as allowed. Nothing may be deleted while an exploded view is current; with a
            // null object or no workspace the result stays true.
            bool result = true;
            if (getCurrentAssemblyExplodedView() == null)
            {
                if (object_Renamed != null && workspace != null)
                {
                    IDesignWorkspace owner = null;
                    // Reference geometry, surfaces, part states and both sketch kinds may be
                    // deleted only when they belong to this session's own workspace; types not
                    // listed here stay allowed.
                    if (object_Renamed is DesignReferenceGeometry)
                    {
                        owner = ((DesignReferenceGeometry)object_Renamed).getOwner();
                        result = (workspace == owner);
                    }
                    else if (object_Renamed is DesignSurface)
                    {
                        owner = ((DesignSurface)object_Renamed).getOwner();
                        result = (workspace == owner);
                    }
                    else if (object_Renamed is IDesignPartState)
                    {
                        owner = ((IDesignPartState)object_Renamed).getOwner();
                        result = (workspace == owner);
                    }
                    else if (object_Renamed is IDesignInclusion)
                    {
                        // Inclusions are not checked for ownership, only for being the blank part.
                        IDesignInclusion annotationHolder = (IDesignInclusion)object_Renamed;

                        // don't allow the deleting of the blank part.
                        if (annotationHolder.isBlankPart() == true)
                            result = false;
                        else
                            result = true;
                    }
                    else if (object_Renamed is IDesignSketch)
                    {
                        owner = ((IDesignSketch)object_Renamed).getOwner();
                        result = (workspace == owner);
                    }
                    else if (object_Renamed is com.renvonix.design.sketchXYZ.IDesignSketchXYZ)
                    {
                        owner = ((com.renvonix.design.sketchXYZ.IDesignSketchXYZ)object_Renamed).getOwner();
                        result = (workspace == owner);
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }


        /**
         * Checks to see whether or not the assembly exploded view passed in
         * is being edited in a design rather then having been made current or
         * active.
         *
        @param inputExplodedView
        @return returns true if the assembly exploded view is being currently edited
        */
        public virtual bool isEditingAssemblyExplodedView(IAssemblyExplodedView inputExplodedView)
        {
            // True only when the owning design is an assembly and its current exploded view equals
            // the given view after narrowing; parts always give false.
            AssemblyExplodedView currentExplodedView = (AssemblyExplodedView)orb.narrow(inputExplodedView);

            Design owningDesign = getWorkspaceLocal().getOwnedDesignLocal();

            if (owningDesign is DesignAssembly && currentExplodedView.Equals(((DesignAssembly)owningDesign).getCurrentAssemblyExplodedView()) == true)
                return true;
            else
                return false;
        }//end isEditingAssemblyExplodedView method

        // override from DesignSessionServerOnly
        public override Sequence getConstituentsFailedLoading()
        {
            // Adds to the base session's list the failures reported by the session of each
            // included workspace; included workspaces with no design session add nothing.
            Sequence failedFiles = base.getConstituentsFailedLoading();
            ForwardIterator fitr = getWorkspace().getIncludedWorkspaces().start();
            DesignWorkspace curDesignWorkspace = null;
            IDesignSession curDesignSession = null;
            while (!fitr.atEnd())
            {
                curDesignWorkspace = (DesignWorkspace)fitr.nextElement();
                curDesignSession = curDesignWorkspace.getDesignSession();
                if (curDesignSession != null)
                {
                    ForwardIterator fitr2 = curDesignSession.getConstituentsFailedLoading().start();
                    while (!fitr2.atEnd())
                    {
                        failedFiles.add(fitr2.nextElement());
                    }
                }
            }
            return failedFiles;
        }// end getConstituentsFailedLoading method

        // override from IEngineeringSessionServerOnly
        public override void addAnnotation(Annotation annotation,
                                           Sequence annotationOwnerAndPointHolder,
                                           IPointProducerXYZ oldRootPointProducer,
                                           bool resetAnnotationOwner)
        {
            // Records a change item holding only the annotation, then posts a notice to the
            // collaboration session; the other parameters are not read here.
            recordSessionChange(new NewAnnotationItem(this, annotation));
            getCollaborationSessionAgent().postSessionMessage(
                new LStringWithArguments("SERVER_OPERATION__NEW"));
        }//end method

        // override from DesignSessionServerOnly
        /**
         * Test a ray defined by an AxisXYZ.  This is used for the fixed axis feature
         */
        public virtual bool axisHitsDesign(AxisXYZ axis)
        {
            // Only a part that has a solid body can be hit; assemblies and parts without a body
            // give false at once.
            Design design = getWorkspaceLocal().getOwnedDesignLocal();
            if (design is DesignPart == false)
                return false;

            SolidBody solidBody = ((DesignPart)design).getSolidBodyLocal();
            if (solidBody == null)
                return false;

            VectorXYZ rayDir = axis.direction;
            PointXYZ rayOrigin = axis.origin;

            // The holder receives the intersection point, which is not used; only whether a hit
            // happened matters.
            PointXYZ pnt = PointXYZ.ORIGIN_XYZ;
            PointHolderXYZ pholder = new PointHolderXYZ(pnt);
            ForwardIterator fitr = solidBody.getFaces().start();
            while (!fitr.atEnd())
            {
                // Reading with get does not move the iterator, hence the explicit advance at the
                // end of the loop body. The first face the ray meets ends the search with true.
                IFace face = (IFace)fitr.@get();
                bool hitSuccess = face.getIntersectionPoint(rayOrigin, rayDir, false, pholder);
                if (hitSuccess)
                {
                    return true;    // we hit something
                }
                fitr.advance();
            }

            return false;   // ray is cast into nothingness
        }//endmethod

        // override from IEngineeringSessionServerOnly
        public override void addRedline(Redline redline)
        {
            // Same pattern as addAnnotation: record a change item, then post a collaboration
            // message.
            recordSessionChange(new NewRedlineItem(this, redline));
            getCollaborationSessionAgent().postSessionMessage(
                new LStringWithArguments("SERVER_OPERATION__NEW_1"));
        }//end method

        // override from IEngineeringSessionServerOnly
        public override void removeAnnotation(IAnnotationHolder annotationHolder)
        {
            // Defaults checkRelatedView to true.
            removeAnnotation(annotationHolder, true);
        }

        // override from IEngineeringSessionServerOnly
        public override void removeAnnotation(IAnnotationHolder annotationHolder
            , bool checkRelatedView)
        {
            // Defaults removeForEditing to false.
            removeAnnotation(annotationHolder, checkRelatedView, false);
        }

        // used for editing purposes
        // override from IEngineeringSessionServerOnly
        public override void removeAnnotation(IAnnotationHolder annotationHolder
            , bool checkRelatedView, bool removeForEditing)
        {
            // Nothing is recorded or posted when the holder does not narrow to a local
            // AnnotationHolder; the two flags are not read by this overload.
            AnnotationHolder lAnnotationHolder = (AnnotationHolder)orb.narrow(annotationHolder);
            if (lAnnotationHolder != null)
            {
                recordSessionChange(new RemoveAnnotationItem(this, lAnnotationHolder));
                getCollaborationSessionAgent().postSessionMessage(
                    new LStringWithArguments("SERVER_OPERATION__REMOVE"));
            }//endif AnnotationHolder is found.
        }//end method

        // override from IEngineeringSessionServerOnly
        public override void removeRedline(IRedlineHolder redlineHolder)
        {
            // As with annotations, a holder that does not narrow to a local RedlineHolder is
            // silently ignored.
            RedlineHolder lRedlineHolder = (RedlineHolder)orb.narrow(redlineHolder);
            if (lRedlineHolder != null)
            {
                recordSessionChange(new RemoveRedlineItem(this, lRedlineHolder));
                getCollaborationSessionAgent().postSessionMessage(
                    new LStringWithArguments("SERVER_OPERATION__REMOVE_1"));
            }//endif RedlineHolder is found.
        }//end method

        // override from DesignSessionServerOnly
        public virtual bool canInsertVersion(RepositoryVersionReference version)
        {
            DesignSession dsession = this;
            // The version must be insertable into the current workspace's version and, unless this
            // is the root session, into the root workspace's version as well. Only then, and only
            // for a non-root session, is the root design's inclusion tree checked with an
            // InclusionPathPredicate. For the root session a single canInsert check decides.
            RepositoryReference currentVersion = workspace
                .getCurrentVersion().getRepositoryItemReference();
            DesignWorkspace rootWorkspace = ((DesignSession)getRootSession()).getWorkspaceLocal();
            bool result = dsession.canInsert(workspace.getCurrentVersion(), null, version)
                && ((workspace.Equals(rootWorkspace)) ||
                dsession.canInsert(rootWorkspace.getCurrentVersion(), null, version));
            if (result && !workspace.Equals(rootWorkspace))
            {
                Design rootDesign = (Design)rootWorkspace.getOwnedDesign();
                result = rootDesign.processInclusions(
                    new InclusionPathPredicate(this, currentVersion, version));
            }
            return result;
        }//end method

        // override from IDesignSessionServerOnly
        public virtual void cleanUpDesign()
        {
            design.cleanUp();
        }

        // override from EngineeringSessionServerOnly
        public override void closeParameterTransaction()
        {
            // Applies the open parameter transaction. An undo item is recorded only when the
            // resulting change context exists and reports that it can be undone, so empty or
            // non-undoable applications leave no history entry.
            ParameterTransaction parameterTransaction = (ParameterTransaction)
                getCurrentParameterTransaction();

            ChangeContext changeContext
                = applyParameterChanges(parameterTransaction);

            ParameterTable parameterTable = getParameterTable();

            if (changeContext != null && changeContext.canUndo())
            {
                recordSessionChange(new ParameterChangeItem(this, changeContext,
                    parameterTable, parameterTransaction));
            }
        }//end closeParameterTransaction method

        // override from IDesignSessionServerOnly
        public virtual void editAssemblyExplodedView(
            IAssemblyExplodedView inputExplodedView, bool notifyFlag)
        {
            DesignSession dsession = this;
            // Has effect only for assemblies; on a part the call does nothing and sends no
            // notification.
            if (getWorkspaceLocal().getOwnedDesign() is DesignAssembly)
            {
                if (inputExplodedView != null)
                {
                    AssemblyExplodedView aexpView = (AssemblyExplodedView)orb.narrow(
                        inputExplodedView);

                    // Reuses the cached session for this view, or creates one and caches it, so
                    // undo history for a view survives switching away and back.
                    currentAssemblyExplodedViewSession = (AssemblyExplodedViewSession)
                        assemblyExplodedViewSessionMap.get(aexpView);

                    if (currentAssemblyExplodedViewSession == null)
                    {
                        currentAssemblyExplodedViewSession =
                            dsession.newAssemblyExplodedViewSessionInternal(aexpView);

                        assemblyExplodedViewSessionMap.add(aexpView,
                            currentAssemblyExplodedViewSession);
                    }

                    dsession.setCurrentAssemblyExplodedView(aexpView);

                    DesignAssembly designAssembly = (DesignAssembly)
                        getWorkspaceLocal().getOwnedDesignLocal();

                    if (aexpView != null)
                    {
                        // Refreshes the view against every member of the assembly, so members
                        // added since the view was last edited are included.
                        aexpView.updateExplodedView(designAssembly.getAllMembers());
                    }

                    if (notifyFlag == true)
                        getObservationContext().newSelectNote(inputExplodedView,
                            IDesignSession.CHANGECURRENTASSEMBLYEXPLODEDVIEW);
                }
                else
                {
                    // Leaving edit mode clears both the sub-session and the assembly's current
                    // view. The note carries the view that was being edited, or null if none was.
                    AssemblyExplodedView exp = null;
                    if (currentAssemblyExplodedViewSession != null)
                    {
                        exp = (AssemblyExplodedView)currentAssemblyExplodedViewSession.getAssemblyExplodedView();
                        currentAssemblyExplodedViewSession = null;
                        dsession.setCurrentAssemblyExplodedView(null);
                    }

                    if (notifyFlag)
                        getObservationContext().newSelectNote(exp,
                            IDesignSession.CHANGECURRENTASSEMBLYEXPLODEDVIEW);
                }
            }
        }

        // override from IDesignSessionServerOnly
        public virtual bool getAutoRegenerate()
        {
            return autoRegenerate;
        }

        // override from IDesignSessionServerOnly
        public virtual bool getUpdateActivatedConfiguration()
        {
            return updateActivatedConfiguration;
        }

        public virtual void addGuidForRemote(IRemote original, Guid newGuid)
        {
            // Silently does nothing when the workspace owns no local design.
            Design lDesign = workspace.getOwnedDesignLocal();
            if (lDesign != null) lDesign.addToGuidTable(original, newGuid);
        }//end addGuidForRemote method

        // override from IDesignSessionServerOnly
        public override void getConstituentsMissingConfigMessages(Sequence messageArray)
        {
            // Reports for the whole design, in every configuration.
            this.getConstituentsMissingConfigMessages(messageArray, null);
        }

        // override from IDesignSessionServerOnly
        public virtual void getConstituentsMissingConfigMessages(Sequence messageArray, IDesignInclusion targetInclusion)
        {
            // Leaves the configuration unset.
            this.getConstituentsMissingConfigMessages(messageArray, targetInclusion, null);
        }

        // override from IDesignSessionServerOnly
        public virtual void getConstituentsMissingConfigMessages(Sequence messageArray, IDesignInclusion targetInclusion, java.lang.Integer configurationID)
        {
            // Without a design there is nothing to report and messageArray is left unchanged.
            if (this.design == null)
                return;

            Sequence fullPathList = null;

            // A null target scans the whole design. A given inclusion is checked alone, and the
            // design is then cast to DesignAssembly, so a target is only valid for an assembly.
            if (targetInclusion == null)
            {
                fullPathList = this.design.getInclusionsWithMissingConfig(configurationID, true);
            }
            else
            {
                Sequence includedMembers = new Array();
                includedMembers.add(targetInclusion);
                DesignAssembly assy = (DesignAssembly)design;
                fullPathList = assy.getInclusionsWithMissingConfig(configurationID, true, null, includedMembers);
            }

            ForwardIterator itr = fullPathList.start();

            while (itr.hasMoreElements())
            {
                // Each entry is an inclusion path of (inclusion, configuration) pairs, from the
                // top down; the last pair names the member whose configuration is missing.
                Array inclusionPath = (com.fenvovio.jgl.Array)itr.get();

                int pathCount = inclusionPath.size();
                Pair memberConfigPair = (Pair)inclusionPath.at(pathCount - 1);
                IDesignInclusion cmpnt = (IDesignInclusion)memberConfigPair.first;

                String confName = Convert.ToString(memberConfigPair.second);

                // Each missing member produces a location header, a line with its file and
                // configuration, an assembly-path header, and one line per path level.
                messageArray.add(LString.getLocalizedString("DLG_LOCATION_MSG") + ":");

                String extension = "";
                // If the item type or extension cannot be found, the extension stays empty and the
                // line ends up as name, a bare dot, then " - " and the configuration.
                try
                {
                    int itemType = cmpnt.getVersion().getItemType();
                    cmpnt.getVersion();
                    extension = RepositoryReference.getFileExtensionFromItemType(itemType);
                }
                catch (Exception)
                {
                }

                messageArray.add("      "
                    + cmpnt.getVersion().toDisplayString() + "." + extension
                    + " - " + confName);

                messageArray.add(LString.getLocalizedString("DLG_ASSEMBLY_PATH_MSG") + ":");

                // The indentation grows by two spaces before each level is written, so the first
                // level gets six spaces before "+", the second eight, and so on.
                String tabspace = "    ";

                ForwardIterator ps = inclusionPath.start();
                while (ps.hasMoreElements())
                {
                    tabspace += "  ";

                    Pair pair = (Pair)ps.get();

                    IDesignInclusion include = (IDesignInclusion)pair.first;

                    // A pair with no inclusion is written as a single space in place of the file
                    // name.
                    String fileName = " ";

                    if (include != null)
                    {
                        fileName = include.getIncludedDesign().getOwner().getName();
                    }

                    String confString = Convert.ToString(pair.second);

                    String msg = tabspace + "+ " + fileName + " - " + confString;

                    messageArray.add(msg);
                    ps.advance();
                }

                itr.advance();
            }
        }//end getConstituentsMissingConfigMessages method

        // override from DesignSessionServerOnly
        public virtual IAssemblyExplodedView getCurrentAssemblyExplodedView()
        {
            // Non-assembly designs never have an exploded view, so this gives null for parts.
            Design design = workspace.getOwnedDesignLocal();
            IAssemblyExplodedView result;
            if (design is DesignAssembly)
            {
                result = ((DesignAssembly)design).getCurrentAssemblyExplodedView();
            }
            else
            {
                result = null;
            }
            return result;
        }

        // override from DesignSessionServerOnly
        public virtual IDesignSketchSession getCurrentSketchSession()
        {
            return currentSketchSession;
        }

        public virtual com.renvonix.design.sketchXYZ.ISketchXYZSession getCurrentSketchXYZSession()
        {
            return currentSketchXYZSession;
        }

        // override from DesignSessionServerOnly
        public virtual IDesignSketchSession getSketchSessionForSketch(IDesignSketch sketch)
        {
            // Creates a sketch session on first request and caches it. setupSketchSession runs on
            // every call, including cache hits, so a regenerated sketch is picked up again.
            DesignSketch narrowDesignSketch = (DesignSketch)orb.narrow(sketch);
            DesignSketchSession lDesignSketchSession = (DesignSketchSession)sketchSessionMap.get(narrowDesignSketch);
            if (lDesignSketchSession == null)
            {
                lDesignSketchSession = DesignSketchSession.newInstance(this, narrowDesignSketch);
                sketchSessionMap.put(narrowDesignSketch, lDesignSketchSession);
            }
            /* This is to recapture sketchSession from sketch, if the sketch has been regenerated */
            lDesignSketchSession.setupSketchSession(narrowDesignSketch
                , narrowDesignSketch.getPlane(), true);

            return lDesignSketchSession;
        }//end method


        public virtual com.renvonix.design.sketchXYZ.ISketchXYZSession getSketchXYZSessionForSketch(com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch)
        {
            // Same caching as the 2D case, sharing the same map, but the sketch is cast directly
            // rather than narrowed through the orb.
            com.renvonix.design.server.sketchXYZ.DesignSketchXYZ narrowDesignSketch = (com.renvonix.design.server.sketchXYZ.DesignSketchXYZ)sketch;
            com.renvonix.design.server.sketchXYZ.SketchXYZSession lDesignSketchSession = (com.renvonix.design.server.sketchXYZ.SketchXYZSession)sketchSessionMap.get(narrowDesignSketch);
            if (lDesignSketchSession == null)
            {
                lDesignSketchSession = com.renvonix.design.server.sketchXYZ.SketchXYZSession.newInstance(this, narrowDesignSketch);
                sketchSessionMap.put(narrowDesignSketch, lDesignSketchSession);
            }
            /* This is to recapture sketchSession from sketch, if the sketch has been regenerated */
            lDesignSketchSession.setupSketchSession(narrowDesignSketch);

            return lDesignSketchSession;
        }//end method


        // override from DesignSessionServerOnly
        public virtual Sequence getInclusionPath()
        {
            Sequence result;
            // Never returns null. Callers get a new empty array or a shallow copy, so changing the
            // result does not change the stored path.
            if (this.inclusionPath == null)
            {
                result = new Array();
            }
            else
            {
                result = (Sequence)this.inclusionPath.MemberwiseClone();
            }
            return result;
        }
    }//end class

}//end com.renvonix.design.server
