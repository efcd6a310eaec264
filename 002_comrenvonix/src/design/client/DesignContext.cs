using System;
using java.io;
using java.lang;
using java.util;
using com.renvonix.collaboration;
using com.renvonix.design;
using com.renvonix.design.SM;
using com.renvonix.design.sketchXYZ;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.repository;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.client;
using com.renvonix.design.client.SM;

using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.repository.client;

using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;
using HashSet = com.fenvovio.jgl.HashSet;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.design.client
{
	/// <summary>
	/// Most queries here dereference currentSession, currentDesign or rootDesign. These stay null
	/// from construction until setRootSession runs, either directly or through one of the setEmpty
	/// methods, and onClose sets them back to null.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/design/IDesignContext;")]
	public class DesignContext : EngineeringContext, IDesignContext
	{
		/// <summary>
		/// Starts true; here only getMinimumMoveMode and setMinimumMoveMode touch it, so its effect
		/// lies with the callers that read it.
		/// </summary>
		private bool minimumMoveMode;
		/// <summary>
		/// Set by changeCurrentContextOfEdit before the root session is asked to switch, and read
		/// back through getSearchForDesign.
		/// </summary>
		private bool executeSearchForDesign;
		/// <summary>
		/// Index prefix that findConcatenatedInclusionPath places before the current design's own
		/// inclusion path. It stays null until setRootInclusionPath stores one, and while it is
		/// null no prefix is added.
		/// </summary>
		private Sequence rootDesignInclusionPath;
		/// <summary>
		/// Shared by the measurement tool and equation editor mediators, which both receive this
		/// same object in initializeMediators.
		/// </summary>
		private MediatorContext mediatorContext;
		/// <summary>
		/// Registry of part instances. addPart fills it and removePart trims it; updateInstances
		/// empties it when the inclusion lists must be rebuilt, and so does onClose. getAllParts
		/// and hasSolidBodies read it.
		/// </summary>
		private Sequence parts;
		/// <summary>
		/// Registry of sub-assembly instances, filled through addSubAssembly and cleared at the
		/// same points as parts; getAllDesigns lists these before the parts.
		/// </summary>
		private Sequence subAssemblies;
		/// <summary>
		/// Holds the current plane for observers added with addCurrentPlaneObserver.
		/// setCurrentPlane puts null here when the plane is hidden, so observers see no plane even
		/// though currentPlane keeps it.
		/// </summary>
		private Selection planeSelection;
		private Selection pointSelection;
		/// <summary>
		/// Relays hint text from setHint to the observers registered with addHintObserver.
		/// </summary>
		private HintHelper hintHelper;
		/// <summary>
		/// Supplies the entity layers returned by getEntityLayers.
		/// </summary>
		private EntityLayerManager layerManager;
		/// <summary>
		/// Local copy of the session's flag. setUpdateActivatedConfiguration writes both copies,
		/// and setCurrentSession reloads this one from each newly current session.
		/// </summary>
		private bool updateActivatedConfiguration;
		/// <summary>
		/// Command mediator now in use, or null. While it is a move, remove or offset face
		/// mediator, isMediatorPushpull is true and canEditObject refuses every target.
		/// </summary>
		private DesignMediator currentMediator;
		private DesignConfigurationMediator configurationMediator;
		private ChamferADMediator chamferADMediator;
		private ChamferDDMediator chamferDDMediator;
		private ExternalCosmeticThreadMediator externalCosmeticThreadMediator;
		private ChamferVertexMediator chamferVertexMediator;
		private CircularComponentPatternMediator circularComponentPatternMediator;
		private DraftMediator draftMediator;
		private DesignPartConfigurationMediator partConfigurationMediator;
		private DesignAssemblyConfigurationMediator assemblyConfigurationMediator;
		private DesignPropertiesMediatorFacade designPropertiesMediatorFacade;
		private ExtrudeSketchMediator extrudeSketchMediator;
		private FeatureCircularPatternMediator featureCircularPatternMediator;
		private FeatureLinearPatternMediator featureLinearPatternMediator;
		private TopologyLinearPatternMediator topologyLinearPatternMediator;
		private TopologyCircularPatternMediator topologyCircularPatternMediator;
		private FeatureMirrorPatternMediator featureMirrorPatternMediator;
		private FilletMediator filletMediator;
		private HoleMediator holeMediator;
		private InterferenceMediator interferenceMediator;
		private AssemblyBooleanMediator assemblyBooleanMediator;
		private SectioningMediator sectioningMediator;
		private LinearComponentPatternMediator linearComponentPatternMediator;
		private LoftMediator loftMediator;
		private DesignBooleanMediator designBooleanMediator;
		private MateMediator mateMediator;
		private EditMatingMediator editMatingMediator;
		private MoldCavityMediator moldCavityMediator;
		private PrecisePlacementMediator placementMediator;
		private PlaneSpecificationMediator planeSpecificationMediator;
		private PointSpecificationMediator pointSpecificationMediator;
		private AxisSpecificationMediator axisSpecificationMediator;
		private RevolveSketchMediator revolveSketchMediator;
		private ShellMediator shellMediator;
		private ScaleMediator scaleMediator;
		private SweepSketchMediator sweepSketchMediator;
		private DesignRedlineMediator redlineMediator;
		private CustomOrientationMediator customOrientationMediator;
		private MeasurementToolMediator measurementToolMediator;
		private EquationEditorMediator equationEditorMediator;
		private RemoveFaceMediator removeFaceMediator;
		private LookAtViewMediator lookAtViewMediator;
		private CheckBodyMediator checkBodyMediator;
		private OffsetFaceMediator offsetFaceMediator;
		private MoveFaceMediator moveFaceMediator;
		private InsertCatalogFeatureMediator insertCatalogFeatureMediator;
		private ExportCatalogFeatureMediator exportCatalogFeatureMediator;
		private CornerRoundMediator cornerRoundMediator;
		private TabMediator tabMediator;
		private ClosedCornerMediator closedCornerMediator;
		private DimpleMediator dimpleMediator;
		private FlangeMediator flangeMediator;
		private UnbendMediator unbendMediator;
		private RebendMediator rebendMediator;
		private CornerChamferMediator cornerChamferMediator;
		private PunchMediator punchMediator;
		private HelixMediator helixMediator;
		private InsertSurfaceMediator insertSurfaceMediator;
		private TrimModelMediator trimModelMediator;
		private ThickenSurfaceMediator thickenSurfaceMediator;
		private BigAssemblyPropertiesMediator bigAssemblyPropertiesMediator;
		private AssemblyExplodedViewEditStepsMediator explodedViewEditStepsMediator;
		private SketchOverlayMediator sketchOverlayMediator;
		private ContourFlangeMediator contourFlangeMediator;
		private ContourChildFlangeOverrideMediator contourChildFlangeOverrideMediator;
		private LoftedFlangeMediator loftedFlangeMediator;
		/// <summary>
		/// Maps an Integer transition type to its TransitionMediator. It is null until
		/// setTransitionMediatorMap runs, and getMeidatorForLoftedTransition returns null while it
		/// is.
		/// </summary>
		private HashMap transitionTypeMediatorMap;
		/// <summary>
		/// Instance tree built in setRootSession from the design owned by the root session's
		/// workspace; onClose terminates it and sets it to null.
		/// </summary>
		private DesignInstance rootDesign;
		private IDesignSession rootSession;
		/// <summary>
		/// Design instance that is the current context of edit. It equals rootDesign while the
		/// whole root is edited, and after setCurrentSession switches it is a sub-assembly, a part
		/// or a dedicated assembly.
		/// </summary>
		private DesignInstance currentDesign;
		/// <summary>
		/// Session observed for currentDesign: rootSession when editing the root, otherwise the
		/// sub-session that the root session returns for that design's version.
		/// </summary>
		private IDesignSession currentSession;
		/// <summary>
		/// Plane the current design treats as current; setCurrentPlane sets it from plane
		/// selections, plane removals and session switches.
		/// </summary>
		private PlaneInstance currentPlane;
		private PointInstance currentPoint;
		private bool switchToNextSession;
		/// <summary>
		/// Recomputed by updateFlattened from the current part's current state; canAutoSave refuses
		/// while it is true.
		/// </summary>
		private bool flattened;
		/// <summary>
		/// Observation notes buffered across design events until updateContext processes them as a
		/// batch; the finally block there clears this buffer after each processed batch.
		/// </summary>
		private Sequence pendingNotes;
		/// <summary>
		/// Selection to restore after a batch. It can be a snapshot taken at start-change, the
		/// changed selection seen at stop-change, or the insert-surface states added during the
		/// batch. Null means a single object is reselected instead.
		/// </summary>
		private Sequence pendingSelections;
		/// <summary>
		/// True from the start of a change until updateContext sees the stop-change event or drops
		/// the buffer. While it is true, autosave and rollover are refused and ordinary events only
		/// buffer their notes.
		/// </summary>
		private bool change;
		/// <summary>
		/// Set during a batch when a flatten state is added, removed or selected, so
		/// updateFlattened runs once after all notes are handled.
		/// </summary>
		private bool isFlattenChangedNotified;
		/// <summary>
		/// Guard that is true while the edit context is swapped within one batch. A second
		/// context-of-edit note in the same batch is skipped, and the finally block of
		/// updateContext clears the guard.
		/// </summary>
		private bool changingEditContext;
		/// <summary>
		/// Design that was current before the last context switch; setDesignBooleanAssemblyMode
		/// uses it to return from a dedicated assembly to its part.
		/// </summary>
		private DesignInstance lastEditedDesign;
		/// <summary>
		/// True while a part is edited through its dedicated assembly; it narrows selection, popup
		/// menus and the editing of sketches and feature states.
		/// </summary>
		private bool isDesignBooleanContext;
		/// <summary>
		/// Permission read once in the constructor. canEditObject and the configuration edit filter
		/// consult it, so a later change of permission is not seen by this context.
		/// </summary>
		private readonly bool mayUseDesignConfigurations;
		private bool showTriadDuringDrag;
		/// <summary>
		/// Collects dirty flags for one batch. updateContext records into it, commits it and resets
		/// it, and updateInstances passes it to the root design's update.
		/// </summary>
		private ChangeRecorder changeRecorder;

        /// <summary>
        /// Creates the context with no update thread broker.
        /// </summary>
        public DesignContext()
            : this(null)
        {
        }

        /// <summary>
        /// Field setup has to come before the initialize calls, because initializeMediators hands
        /// mediatorContext to the measurement and equation mediators. No session exists when
        /// construction ends, so setRootSession or a setEmpty method must follow before any call
        /// that reads currentSession.
        /// </summary>
        public DesignContext(IThreadBroker updateThreadBroker)
            : base(updateThreadBroker, "Design Workspace")
        {
            DesignContext me = this;

            minimumMoveMode = true;

            executeSearchForDesign = false;
            rootDesignInclusionPath = null;

            mediatorContext = new MediatorContext();
            parts = new Array();
            subAssemblies = new Array();
            planeSelection = new Selection();
            pointSelection = new Selection();
            hintHelper = new HintHelper(this);
            layerManager = new EntityLayerManager();
            updateActivatedConfiguration = true;

            transitionTypeMediatorMap = null;

            pendingNotes = new Array();
            change = false;
            isFlattenChangedNotified = false;
            changingEditContext = false;
            lastEditedDesign = null;

            mayUseDesignConfigurations = ClientContext.getSingleton().mayUseDesignConfigurations();

            showTriadDuringDrag = false;
            changeRecorder = new ChangeRecorder(this);

            // makeBaseContext runs first; the later calls register on the selection from
            // getCurrentSelection and the alerter from getEditAlerter of the base context.
            me.makeBaseContext();
            initializeMediators();
            me.initializeSelectionRouter();
            me.initializeEditFilters();
            me.initializeOptions();
        }
		
		/// <summary>
		/// Depth-first search under currentRoot for the inclusion that includes currentChild. With
		/// onlyBranch, the result is the top-level inclusion of currentRoot on that branch rather
		/// than the inclusion that holds the child. Parts hold no inclusions, so they return null.
		/// </summary>
		/// <summary>
		/// Qualifies the interest areas in which a whole part or sub-assembly is picked, rather
		/// than its topology.
		/// </summary>
		public static bool isPartOrSubAssembly()
		{
			// Returns true for every call and reads no state.
			return true;
		}

		/// <summary>
		/// Example: root A holds inclusion a0 for sub-assembly B, and B holds b1 for part P.
		/// Searching for P from A, a0's design B is not P, so the search recurses into B and finds
		/// b1. Back in A, tmp is b1, so the call returns a0 when onlyBranch is set and b1
		/// otherwise. Sub-inclusions are visited in getSubInclusions order and Equals decides a
		/// match, so when a design is included twice the first one found wins.
		/// </summary>
		public static InclusionInstance findInclusionWhichHoldsDesign(DesignInstance currentRoot, DesignInstance currentChild, bool onlyBranch)
		{
			
			if (currentRoot is PartInstance)
			{
				return null;
			}
			// Any root that is not a part is cast to AssemblyInstance; another DesignInstance type
			// would fail this cast.
			Sequence subInclusions = ((AssemblyInstance) currentRoot).getSubInclusions();
			InclusionInstance currentInclusion = null;
			InclusionInstance tmp = null;

            ForwardIterator subInclusionsIterator = subInclusions.start();
            while (!subInclusionsIterator.atEnd())
			{
				tmp = null;
                currentInclusion = ((InclusionInstance)subInclusionsIterator.nextElement());
                // Inclusions whose included design is null are passed over without recursion.
                if (currentInclusion.getIncludedDesign() != null)
				{
					if (currentInclusion.getIncludedDesign().Equals(currentChild))
					{
						tmp = currentInclusion;
					}
					else
					{
						tmp = findInclusionWhichHoldsDesign(currentInclusion.getIncludedDesign(), currentChild, onlyBranch);
					}
				}
				if (tmp != null)
				{
                    return onlyBranch ? currentInclusion : tmp;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Parts answer from their own current-edit flag. Topology and reference geometry answer
		/// through their owner: a part by that flag, an assembly by isCurrent. Every other object,
		/// including null, and any topology or geometry whose owner is null or of another type,
		/// counts as part of the current edit.
		/// </summary>
		public static bool isPartOfCurrentEdit(object tempObject)
		{
			if (tempObject is PartInstance)
			{
				return ((PartInstance) tempObject).isPartofCurrentEdit();
			}

		    if (tempObject is TopologyInstance || tempObject is ReferenceGeometryInstance)
		    {
		        DesignInstance owner = null;
		        if (tempObject is TopologyInstance)
		        {
		            owner = ((TopologyInstance) tempObject).getOwner();
		        }
		        else if (tempObject is ReferenceGeometryInstance)
		        {
		            owner = ((ReferenceGeometryInstance) tempObject).getOwner();
		        }
		        if (owner is PartInstance)
		        {
		            return ((PartInstance) owner).isPartofCurrentEdit();
		        }
		        if (owner is AssemblyInstance)
		        {
		            return ((AssemblyInstance) owner).isCurrent();
		        }
		    }
            return true;
		}
		
		/// <summary>
		/// Observers are called with the hint string as the argument each time setHint runs.
		/// </summary>
		public virtual void addHintObserver(Observer observer)
		{
            hintHelper.addObserver(observer);
		}
		
		/// <summary>
		/// The new observer is updated at once with the present plane selection, so it does not
		/// wait for the next plane change.
		/// </summary>
		public virtual void addCurrentPlaneObserver(SelectionObserver observer)
		{
            planeSelection.addObserver(observer);
			observer.updateSelectionObserver(planeSelection, null);
		}
		
		/// <summary>
		/// Checks run in a fixed order. An active push-pull face mediator blocks everything, the
		/// base context must then allow the target, and then rules by type apply. Any type not
		/// listed below is editable whenever the base allows it. For example, a sketch is editable
		/// only while a part is current, outside the design-boolean context, with concurrent
		/// feature edit allowed, and when its owner is the same workspace object as the current
		/// design's owner.
		/// </summary>
		public override bool canEditObject(System.Object target)
		{
		    bool returnValue = true;
		    DesignContext me = this;
		    if (isMediatorPushpull())
		    {
		        return false;
		    }
		    if (base.canEditObject(target))
		    {
		        // Without the advanced part modeling permission, surfaces, XYZ sketches and
		        // boolean, shell, thicken or trim states are refused before any other rule
		        // applies.
		        if (!ClientContext.getSingleton().mayUseAdvancedPartModeling() && me.targetIsAdvancedPartModelingObject(target))
		        {
		            return false;
		        }
		        else if (target is DesignSectionView)
		        {
		            DesignSectionView sectionView = (DesignSectionView) target;
		            // Only the section view that the current design reports as current is
		            // editable; other section views are refused even when the base allows them.
		            DesignSectionView current = getCurrentDesign().getDesign().getCurrentSectionView();
		            return sectionView.Equals(current);
		        }
		        else if (target is ReferenceGeometryInstance)
		        {
		            // Reference geometry needs a current owner and must report itself editable. It
		            // also needs concurrent feature edit, which updateFlattened turns off while
		            // the part is flattened.
		            return ((ReferenceGeometryInstance) target).getOwner().isCurrent() &&
		                   ((ReferenceGeometryInstance) target).isEditable() &&
		                   isAllowingConcurrentFeatureEdit();
		        }
		        else if (target is SurfaceInstance)
		        {
		            return ((SurfaceInstance) target).getOwner().isCurrent() &&
		                   ((SurfaceInstance) target).isEditable() &&
		                   isAllowingConcurrentFeatureEdit();
		        }
		        else if (target is DesignConfigurationInstance)
		        {
		            // Configurations need the permission sampled at construction, concurrent
		            // feature edit, and a design instance that is current.
		            if (!mayUseDesignConfigurations)
		            {
		                return false;
		            }
		            else if (!isAllowingConcurrentFeatureEdit())
		            {
		                return false;
		            }
		            return ((DesignConfigurationInstance) target).getDesignInstance().isCurrent();
		        }
		        else if (target is FaceInstance)
		        {
		            // Faces are editable only while a part, not an assembly, is the current
		            // design.
		            if (getIsEditingPart())
		            {
		                return true;
		            }
		            return false;
		        }
		        else if (target is IDesignState ||
		                 target is IDesignSketch ||
		                 target is IDesignSketchXYZ)
		        {
		            // Feature states and both kinds of sketch are refused outright while an
		            // assembly is current or while a part is edited through its dedicated
		            // assembly.
		            if (!getIsEditingPart())
		            {
		                return false;
		            }
		            else if (getIsDesignBooleanContext())
		            {
		                return false;
		            }
		            bool concurrentEditAllowed = isAllowingConcurrentFeatureEdit();
		            if (target is IDesignSketch)
		            {
		                IDesignWorkspace sketchOwner = ((IDesignComponent) target).getOwner();
		                IDesignWorkspace currentOwner = getCurrentDesign().getDesign().getOwner();
		                // The owners are compared by reference, so a sketch is refused unless its
		                // owner is the very same workspace object.
		                bool isCurrentContextOfEdit = sketchOwner == currentOwner;
		                return isCurrentContextOfEdit && concurrentEditAllowed;
		            }
		            if (target is IDesignSketchXYZ)
		            {
		                IDesignWorkspace sketchOwner = ((IDesignComponent) target).getOwner();
		                IDesignWorkspace currentOwner = getCurrentDesign().getDesign().getOwner();
		                bool isCurrentContextOfEdit = sketchOwner == currentOwner;
		                return isCurrentContextOfEdit && concurrentEditAllowed;
		            }
		            // A plain feature state needs only concurrent feature edit once the part and
		            // boolean checks have passed.
		            return concurrentEditAllowed;
		        }
		        else
		        {
		            returnValue = true;
		        }
		    }
		    else
		    {
		        returnValue = false;
		    }
		    return returnValue;
		}
		
		/// <summary>
		/// Restrictions apply only in the design-boolean context; outside it the base context alone
		/// decides. The local result is combined with the base result, so either one can refuse.
		/// </summary>
		public override bool canSelectObject(System.Object candidate)
		{
            bool returnValue = true;
		    if (getIsDesignBooleanContext())
		    {
		        if (candidate is TopologyInstance)
		        {
					// if in assembly/p-p edit mode, don't allow part topology selection unless the part is visible
		            TopologyInstance tempInstance = ((TopologyInstance) candidate);
		            DesignInstance owner = tempInstance.getOwner();
		            if (owner != null)
		            {
		                // A surface is selectable only while its owner's geometry is visible.
		                if (tempInstance is SurfaceInstance)
		                {
		                    if (!owner.isGeometryVisible())
		                    {
		                        returnValue = false;
		                    }
		                }
		                else if (tempInstance.getSurface() != null)
		                {
		                    // if it's your own surface, then you know you're editing the correct assy so allow
		                    returnValue = true;
		                }
		                else
		                {
		                    // Other topology is checked against the root of its owner's inclusion
		                    // chain. If the assembly owning that root inclusion is not a dedicated
		                    // assembly, the topology is refused. An owner with no inclusion, or a
		                    // chain without a root, stays selectable.
		                    InclusionInstance parentInclusion = owner.getOwner();
		                    if (parentInclusion != null)
		                    {
		                        InclusionInstance parentAssy = parentInclusion.getRoot();
		                        if (parentAssy != null && !parentAssy.getOwner().isDedicatedAssembly())
		                        {
		                            returnValue = false;
		                        }
		                    }
		                }
		            }
		        }
		        else if (candidate is ReferenceGeometryInstance)
		        {
					// if in assembly/p-p edit mode, don't allow part ref-geom selection
					ReferenceGeometryInstance tempInstance = ((ReferenceGeometryInstance) candidate);
					DesignInstance owner = tempInstance.getOwner();
		            // Reference geometry is refused only when it belongs to a part whose geometry
		            // is hidden; geometry owned by an assembly passes.
		            if (owner != null && owner is PartInstance && !owner.isGeometryVisible())
		            {
		                returnValue = false;
		            }
		        }
		    }
		    return returnValue && base.canSelectObject(candidate);
		}
		
		/// <summary>
		/// Rollover is refused while change is set, that is, from a start-change until
		/// updateContext handles the matching stop-change.
		/// </summary>
		public override bool canRolloverObject(System.Object candidate)
		{
			
			if (getChangeStarted())
			{
				return false;
			}
			return base.canRolloverObject(candidate);
		}
		
		/// <summary>
		/// In the design-boolean context an owner is found only for reference geometry and for
		/// topology that is a surface or lies on one. When that owner is a part with hidden
		/// geometry, no popup is shown. Plain edges or faces leave owner null and pass. After that,
		/// the current mediator can still veto, and the base context has the last word.
		/// </summary>
		public override bool canShowPopupMenu(object candidate)
		{
            bool returnValue = true;
			if (getIsDesignBooleanContext())
			{
				DesignInstance owner = null;
				
				if (candidate is ReferenceGeometryInstance)
				{
					ReferenceGeometryInstance tempInstance = ((ReferenceGeometryInstance) candidate);
					owner = tempInstance.getOwner();
				}
				else if (candidate is TopologyInstance)
				{
					TopologyInstance tempInstance = ((TopologyInstance) candidate);
					if (tempInstance is SurfaceInstance || tempInstance.getSurface() != null)
					{
						owner = tempInstance.getOwner();
					}
				}
				
				// if in assembly/p-p edit mode, don't allow part ref-geom selection
				if (owner != null && owner is PartInstance && !owner.isGeometryVisible())
				{
					returnValue = false;
				}
			}
			
			if (returnValue)
			{
                DesignMediator mediator = getCurrentMediator();
                if (mediator != null && !mediator.canShowPopup())
                {
                    return false;
                }
			}
            return returnValue && base.canShowPopupMenu(candidate);
		}
		
		/// <summary>
		/// Refuses while a change is open, when the current session declines autosave, or while the
		/// design is flattened. currentSession must already be set, because it is dereferenced
		/// without a null check.
		/// </summary>
		public override bool canAutoSave()
		{
			if (change)
			{
				return false;
			}
			
			if (!currentSession.canAutosave())
			{
				return false;
			}
			
			// a flattened design is not recorded by auto-save
			if (isFlattened())
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Translates the design into its index path from the root (see findInclusionPath) and
		/// hands it to the path overload.
		/// </summary>
		public virtual void  changeCurrentContextOfEdit(DesignInstance newCurrentDesign, bool executeSearch)
		{
            Sequence inclusionPath = findInclusionPath(newCurrentDesign);
            changeCurrentContextOfEdit(inclusionPath, executeSearch);
		}
        
        /// <summary>
        /// currentDesign does not change here. The local switch happens when updateContext later
        /// receives a note with the change-context-of-edit adjective and calls
        /// updateCurrentContextOfEdit. The search flag is stored first so that it is already set
        /// when that switch runs.
        /// </summary>
        public virtual void changeCurrentContextOfEdit(Sequence inclusionPath, bool executeSearch)
        {
			setSearchForDesign(executeSearch);
            rootSession.changeCurrentContextOfEdit(inclusionPath);
        }
		
		/// <summary>
		/// Resolves each target with a null member, which makes findTargetDesign pick the current
		/// design. Targets that resolve to null are dropped, and the rest keep their input order.
		/// </summary>
		public virtual Sequence findAllTargets(Sequence targets)
		{
            Array returnValue = new Array();

            ForwardIterator targetsIterator = targets.start();
            while (!targetsIterator.atEnd())
			{
                object theTarget = findTarget(null, targetsIterator.nextElement());
                if (theTarget != null)
				{
					returnValue.add(theTarget);
				}
			}
			return returnValue;
		}
		
		/// <summary>
		/// Produces the full path the current session expects: the root prefix followed by the
		/// current design's own indices. Example: a prefix of [2] and a design path of [0, 3] give
		/// [2, 0, 3]. With no prefix the result is just [0, 3], and with neither the result is
		/// empty.
		/// </summary>
		private Sequence findConcatenatedInclusionPath()
		{
			Array returnValue = new Array();

			Sequence designInclusionPath = findInclusionPath(currentDesign);
			Sequence rootInclusionPath = getRootInclusionPath();

			if (rootInclusionPath != null)
			{			
                ForwardIterator iter = rootInclusionPath.start();
                while (!iter.atEnd())
				{
					// Elements are cast to Integer, so both paths must hold only Integer indices.
					returnValue.pushBack(((Integer)iter.nextElement()));
				}				
			}
			
			if (designInclusionPath != null)
			{
                ForwardIterator iter = designInclusionPath.start();
                while (!iter.atEnd())
				{
					returnValue.pushBack(((Integer)iter.nextElement()));
				}
			}
			
			return returnValue;
		}
		
		/// <summary>
		/// Same concatenation as the private overload, but for any given design rather than
		/// currentDesign.
		/// </summary>
		public virtual Sequence findConcatenatedInclusionPath(DesignInstance design)
		{
			Array returnValue = new Array();

			Sequence designInclusionPath = findInclusionPath(design);
			Sequence rootInclusionPath = getRootInclusionPath();

			if (rootInclusionPath != null)
			{
                ForwardIterator iter = rootInclusionPath.start();
                while (!iter.atEnd())
				{
					returnValue.pushBack(((Integer)iter.nextElement()));
				}					
			}
			
			if (designInclusionPath != null)
			{
                ForwardIterator iter = designInclusionPath.start();
                while (!iter.atEnd())
				{
					returnValue.pushBack(((Integer)iter.nextElement()));
				}
			}
			
			return returnValue;
		}


        /// <summary>
        /// Walks up from lowerInstance and pushes each owning inclusion's Guid onto the front, so
        /// the result runs from the top down. Example: for part P in sub-assembly B in root A, the
        /// first step adds B's inclusion of P and the second puts A's inclusion of B in front of
        /// it. The walk stops at higherInstance or at an instance with no owner, so a
        /// higherInstance that is not an ancestor yields the whole path to the root.
        /// </summary>
        public virtual Sequence findGuidPath(DesignInstance lowerInstance, AssemblyInstance higherInstance)
		{
			DList listGuids = new DList();
			DesignInstance currentInstance = lowerInstance;

			while (currentInstance.getOwner() != null)
			{
				if (currentInstance == higherInstance)
				{
					return listGuids;
				}

				listGuids.pushFront(currentInstance.getOwner().getInclusion().getGuid());
				currentInstance = currentInstance.getOwner().getOwner();
			}

			return listGuids;
		}

		/// <summary>
		/// Builds the path recursively. The root returns an empty Array, and each level appends the
		/// index of its own inclusion within the parent's sub-inclusions. Example: root A has
		/// sub-inclusions [i0, i1, i2] with i2 including B, and B's [j0, j1] has j1 including P, so
		/// the path for P is [2, 1]. If the inclusion is not found among the parent's
		/// sub-inclusions, -1 is appended for that level.
		/// </summary>
		public virtual Sequence findInclusionPath(DesignInstance myDesign)
		{
            InclusionInstance owner = myDesign.getOwner();
            if (owner == null)
			{
				return new Array();
			}
			
            AssemblyInstance ownerDesign = owner.getOwner();
            Sequence ownerInclusions = ownerDesign.getSubInclusions();
			int iLimit = ownerInclusions.size();
			
			int counter = - 1;
			for (int i = 0; i < iLimit; i++)
			{
                InclusionInstance candidate = ((InclusionInstance)ownerInclusions.at(i));
                if (candidate.Equals(owner))
				{
					counter = i;
					break;
				}
			}
			
            // The parent's path is built first, so this level's index lands last.
            Sequence result = findInclusionPath(owner.getOwner());
			result.add(new Integer(counter));
			return result;
		}
		
		/// <summary>
		/// Part components and non-dedicated assembly components map to the root instance, and a
		/// dedicated assembly maps to the current design. A member is searched for under the root
		/// first and, in the design-boolean context only, under the current design as a second try.
		/// Any other component yields null.
		/// </summary>
		public virtual DesignInstance findInstanceForMember(IDesignComponent design)
		{
			bool considerInBooleanContext = true;
			DesignContext me = this;
			DesignInstance returnValue = null;
			if (design is IDesignPart)
			{
				returnValue = rootDesign;
			}
			else if (design is IDesignAssembly)
			{
				if (!((IDesignAssembly) design).isDedicatedAssembly())
				{
					returnValue = rootDesign;
				}
				else
				{
					returnValue = getCurrentDesign();
				}
			}
			else if (design is IDesignMember)
			{
				returnValue = me.findingInstanceForMember(rootDesign, (IDesignMember) design);
				if (returnValue == null && getIsDesignBooleanContext() == considerInBooleanContext)
				{
					returnValue = me.findingInstanceForMember(getCurrentDesign(), (IDesignMember) design);
				}
			}
			return returnValue;
		}
		
		/// <summary>
		/// Builds each design's ancestor chain from the root down, then walks both chains in step
		/// while they hold the same instance. Example: P1 in B in A and P2 directly in A give [A,
		/// B, P1] and [A, P2]; A matches, then B and P2 differ, so A is returned. If the last
		/// shared instance is a part, as when both arguments are the same part, or the chains share
		/// no root, the result is null.
		/// </summary>
		public virtual AssemblyInstance findLowestCommonAssembly(DesignInstance design1, DesignInstance design2)
		{
			Array firstPath = new Array();
			Array secondPath = new Array();
			firstPath.pushFront(design1);
			while (design1.getOwner() != null)
			{
				design1 = design1.getOwner().getOwner();
				firstPath.pushFront(design1);
			}
			secondPath.pushFront(design2);
			while (design2.getOwner() != null)
			{
				design2 = design2.getOwner().getOwner();
				secondPath.pushFront(design2);
			}
			
			ForwardIterator iter1 = firstPath.start();
			ForwardIterator iter2 = secondPath.start();
			bool notSame = false;
			DesignInstance current = null;
			DesignInstance d1, d2;
			while (!notSame && ! iter1.atEnd() && ! iter2.atEnd())
			{
				d1 = (DesignInstance)iter1.nextElement();
				d2 = (DesignInstance)iter2.nextElement();
				if (d1 != d2)
				{
					notSame = true;
				}
				else
				{
					current = d1;
				}
			}

			return current is AssemblyInstance ? (AssemblyInstance) current : null;
		}


		/// <summary>
		/// Descends one assembly level per call. The member's inclusion selects the included
		/// design; if that design is an assembly, the member's sub-member Guid picks the member to
		/// follow next, until a part is reached.
		/// </summary>
		public virtual PartInstance findPartInstanceFromMember(AssemblyInstance parentDesign, IDesignMember member)
		{

			InclusionInstance inclusion = parentDesign.findInclusion(member.getInclusion());
			DesignInstance candidateDesign = inclusion.getIncludedDesign();
			if (candidateDesign is PartInstance)
			{
				return (PartInstance) candidateDesign;
			}
            IDesignAssembly candidateAssy = ((AssemblyInstance)candidateDesign).getAssembly();
            IDesignMember subMember = candidateAssy.getMemberByGuid(member.getSubMemberGuid());
            return findPartInstanceFromMember((AssemblyInstance)candidateDesign, subMember);
		}
		
		/// <summary>
		/// Maps a design-level axis, plane, point or topology object to its client instance in the
		/// design chosen by findTargetDesign. Topology is mapped only when that design is a part,
		/// and any other target is returned unchanged. The local currentDesign hides the field of
		/// the same name.
		/// </summary>
		public virtual object findTarget(IMember member, object target)
		{
			DesignInstance currentDesign = findTargetDesign(member);
			if (target is IDesignAxis)
			{
				return currentDesign.findAxisInstance((IDesignAxis) target);
			}
			else if (target is IDesignPlane)
			{
				return currentDesign.findPlaneInstance((IDesignPlane) target);
			}
			else if (target is IDesignPoint)
			{
				return currentDesign.findPointInstance((IDesignPoint) target);
			}
			else if (target is ITopologyObject && currentDesign is PartInstance)
			{
				return ((PartInstance) currentDesign).findTopologyInstance((ITopologyObject) target);
			}
			else
			{
				return target;
			}
		}

		/// <summary>
		/// A design member first matches a registered part whose member equals it; if none does,
		/// findCorrectPartInstance searches along the current inclusion path. A sub-assembly member
		/// is looked up in the current design, which must then be an assembly. Any other member,
		/// including null, resolves to the current design.
		/// </summary>
		public virtual DesignInstance findTargetDesign(IMember member)
		{
			DesignContext me = this;
			DesignInstance returnValue = null;
			if (member is IDesignMember)
			{
				PartInstance candidate = ((PartInstance) Finding.detect(getAllParts(), new MemberPartInstancePredicate(this, member)));
				if (candidate == null)
				{
					candidate = me.findCorrectPartInstance((IDesignMember) member);
				}
				returnValue = candidate;
			}
			else if (member is IDesignSubAssemblyMember)
			{
				returnValue = ((AssemblyInstance) currentDesign).findSubAssembly((IDesignSubAssemblyMember) member);
			}
			else
			{
				returnValue = currentDesign;
			}
			return returnValue;
		}
		
		/// <summary>
		/// Follows a Guid path down from the current assembly. Each Guid is matched against the
		/// inclusion Guids of the assembly reached so far, and a matched assembly becomes the next
		/// level. Example: for path [g1, g2], current assembly A includes sub-assembly B under g1
		/// and B includes part P under g2, so P is returned. A current part, a null path or an
		/// empty path gives null.
		/// </summary>
		public virtual DesignInstance findRemoteDesign(Sequence inclusionGuidPath)
		{
            if (currentDesign is PartInstance || inclusionGuidPath == null || inclusionGuidPath.isEmpty())
			{
				return null;
			}
			
            AssemblyInstance localAssy = (AssemblyInstance) currentDesign;
            ForwardIterator iter = inclusionGuidPath.start();
			DesignInstance tempInstance = null;
			while (! iter.atEnd() && localAssy != null)
			{
                Guid guid = ((Guid)iter.nextElement());
                Sequence subInclusions = localAssy.getSubInclusions();
                ForwardIterator iter2 = subInclusions.start();
                while (!iter2.atEnd())
                {
                    InclusionInstance instance = (InclusionInstance)iter2.nextElement();
                    if (instance.getInclusion().getGuid() != null && instance.getInclusion().getGuid().Equals(guid))
                    {
                        tempInstance = instance.getIncludedDesign();
                        break;
                    }
				}
			    if (tempInstance is AssemblyInstance)
			    {
			        localAssy = (AssemblyInstance) tempInstance;
			    }
			}
            return tempInstance;
		}
		
		/// <summary>
		/// Looks the Guid up in the target design's Guid table. A plane is mapped to its plane
		/// instance in targetDesign, and a sketch of either kind is returned as the design object.
		/// Anything else, or a null targetDesign, gives null.
		/// </summary>
		public virtual object findRemoteTarget(DesignInstance targetDesign, Guid dependentGuid)
		{
            if (targetDesign != null)
			{
                IRemote dependent = targetDesign.getDesign().findInGuidTable(dependentGuid);

                if (dependent is IDesignPlane)
                {
                    return targetDesign.findPlaneInstance((IDesignPlane)dependent);
                }
                else if (dependent is IDesignSketch)
                {
                    return dependent;
                }
                else if (dependent is IDesignSketchXYZ)
                {
                    return dependent;
                }
			}
			return null;
		}
		
		/// <summary>
		/// Returns a MemberwiseClone of the registry rather than the field itself.
		/// </summary>
		public virtual Sequence getAllParts()
		{
			return (Sequence) parts.MemberwiseClone();
		}
		
		/// <summary>
		/// Unlike getAllParts, this walks the root design tree afresh on each call. The flags
		/// decide whether suppressed parts and parts with missing configurations are included, and
		/// rootDesign must be set.
		/// </summary>
		public virtual Sequence collectAllParts(bool includeSuppressed, bool includeMissingConfigurations)
		{
			Sequence returnValue = new Array();
			getRootDesign().collectAllParts(returnValue, includeSuppressed, includeMissingConfigurations);
			return returnValue;
		}
		
		/// <summary>
		/// Sub-assemblies come first, followed by the parts in registry order.
		/// </summary>
		public virtual Sequence getAllDesigns()
		{
			Sequence returnValue = (Sequence) subAssemblies.MemberwiseClone();

			ForwardIterator iter = parts.start();
            while (!iter.atEnd())
			{
				returnValue.add(iter.nextElement());
			}
			return returnValue;
		}
		
		public virtual IAssemblyExplodedView getAssemblyExplodedView()
		{
            IAssemblyExplodedView currentExplodedView = currentSession.getCurrentAssemblyExplodedView();
			return currentExplodedView;
		}
		
		public virtual IAssemblyExplodedViewSession getAssemblyExplodedViewSession()
		{
            IAssemblyExplodedViewSession returnValue = currentSession.getCurrentAssemblyExplodedViewSession();
			return returnValue;
		}
		
		/// <summary>
		/// Read from the root session above the current one, so editing a sub-design reports the
		/// same setting as the root.
		/// </summary>
		public virtual bool getAutoRegenerate()
		{
			return ((IDesignSession)currentSession.getRootSession()).getAutoRegenerate();
		}
		
		public virtual bool getUpdateActivatedConfiguration()
		{
			return updateActivatedConfiguration;
		}
		
		public virtual AxisSpecificationMediator getAxisSpecificationMediator()
		{
			return axisSpecificationMediator;
		}

        public virtual BigAssemblyPropertiesMediator getBigAssemblyPropertiesMediator()
		{
            return bigAssemblyPropertiesMediator;
		}
		
		/// <summary>
		/// Example: a current workspace factor of 2.0 and a root factor of 0.5 give a ratio of 4.0.
		/// </summary>
		public virtual double getCurrentToRootSessionModelUnitRatio()
		{
			return currentSession.getWorkspace().getDefaultUnitConversionFactor() / rootSession.getWorkspace().getDefaultUnitConversionFactor();
		}
		
		public virtual ChamferADMediator getChamferADMediator()
		{
            return chamferADMediator;
		}
		
		public virtual ChamferDDMediator getChamferDDMediator()
		{
            return chamferDDMediator;
		}
		
		public virtual ChamferVertexMediator getChamferVertexMediator()
		{
            return chamferVertexMediator;
		}
		
		public virtual bool getChangeStarted()
		{
			return change;
		}
		
		public virtual CircularComponentPatternMediator getCircularComponentPatternMediator()
		{
            return circularComponentPatternMediator;
		}
		
		public virtual ClosedCornerMediator getClosedCornerMediator()
		{
            return closedCornerMediator;
		}
		
		public virtual double getCurrentDefaultUnitConversionFactor()
		{
			return currentSession.getWorkspace().getDefaultUnitConversionFactor();
		}

        public virtual DimpleMediator getDimpleMediator()
		{
            return dimpleMediator;
		}

        public virtual HelixMediator getHelixMediator()
		{
            return helixMediator;
		}

		public virtual InsertSurfaceMediator getInsertSurfaceMediator()
		{
            return insertSurfaceMediator;
		}

		public virtual TrimModelMediator getTrimModelMediator()
		{
            return trimModelMediator;
		}

		public virtual ThickenSurfaceMediator getThickenSurfaceMediator()
		{
            return thickenSurfaceMediator;
		}

		public virtual PunchMediator getPunchMediator()
		{
            return punchMediator;
		}
		
		public virtual RemoveFaceMediator getRemoveFaceMediator()
		{
            return removeFaceMediator;
		}
		
		public virtual Sequence getRootInclusionPath()
		{
            return rootDesignInclusionPath;
		}

		public virtual DesignInstance getLastEditedDesign()
		{
			return lastEditedDesign;
		}
		
		public virtual OffsetFaceMediator getOffsetFaceMediator()
		{
            return offsetFaceMediator;
		}
		
		public virtual bool getMinimumMoveMode()
		{
			return minimumMoveMode;
		}
		
		public virtual MoveFaceMediator getMoveFaceMediator()
		{
            return moveFaceMediator;
		}
		
		public virtual InsertCatalogFeatureMediator getInsertCatalogFeatureMediator()
		{
            return insertCatalogFeatureMediator;
		}
		
		public virtual ExportCatalogFeatureMediator getExportCatalogFeatureMediator()
		{
            return exportCatalogFeatureMediator;
		}
		
		public virtual UnbendMediator getUnbendMediator()
		{
            return unbendMediator;
		}
		
		public virtual TabMediator getTabMediator()
		{
            return tabMediator;
		}
		
		public virtual LinearComponentPatternMediator getLinearComponentPatternMediator()
		{
            return linearComponentPatternMediator;
		}
		
		public virtual LookAtViewMediator getLookAtViewMediator()
		{
            return lookAtViewMediator;
		}
		
		public virtual CheckBodyMediator getCheckBodyMediator()
		{
            return checkBodyMediator;
		}
		
		public virtual DesignConfigurationMediator getConfigurationMediator()
		{
            return configurationMediator;
		}
		
		public virtual AssemblyExplodedViewEditStepsMediator getExplodedViewEditStepsMediator()
		{
            return explodedViewEditStepsMediator;
		}
		
		public virtual SketchOverlayMediator getSketchOverlayMediator()
		{
            return sketchOverlayMediator;
		}
		
		/// <summary>
		/// True when the root is being edited, or when the selected design is itself the current
		/// design.
		/// </summary>
		public virtual bool canEditPartSubAssy(DesignInstance selectedDesign)
		{
			int returnValue = currentDesign.Equals(rootDesign) || currentDesign.Equals(selectedDesign)?1:0;
			return returnValue != 0;
		}
		
		public virtual bool isChangingEditContext()
		{
			return changingEditContext;
		}
		
		public virtual bool isContextEditingAnyPartSubAssy()
		{
            bool considerInOpposite = true;
            // XOR with true negates the comparison, so the result is true whenever the current
            // design is anything other than the root.
            bool returnValue = currentDesign.Equals(rootDesign) ^ considerInOpposite;
			return returnValue;
		}
		
		public virtual bool isSheetMetal()
		{
			// Sheet metal is detected by the presence of a sheet metal anchor in the current
			// session.
			int returnValue = getCurrentSession().getSheetMetalAnchor() == null?0:1;
			return returnValue != 0;
		}
		
		public virtual bool getIsEditingPart()
		{
			return currentDesign is PartInstance;
		}
		
		public virtual bool getIsEditingSubAssy()
		{
			return currentDesign is AssemblyInstance;
		}
		
		public virtual CornerChamferMediator getCornerChamferMediator()
		{
            return cornerChamferMediator;
		}
		
		public virtual ExternalCosmeticThreadMediator getExternalCosmeticThreadMediator()
		{
            return externalCosmeticThreadMediator;
		}
		
		public virtual CornerRoundMediator getCornerRoundMediator()
		{
            return cornerRoundMediator;
		}
		
		public virtual DesignInstance getCurrentDesign()
		{
			return currentDesign;
		}
		
		public virtual int getCurrentLineStyleId()
		{
			return 0;
		}
		
		public override int getCurrentEntityLayerId()
		{
			return 0;
		}
		
		public override int getCurrentDimensionEntityLayerId()
		{
			return - 4;
		}
		
		public virtual PlaneInstance getCurrentPlane()
		{
			return currentPlane;
		}
		
		public virtual IDesignSession getCurrentSession()
		{
			return currentSession;
		}
		
		public virtual DesignMediator getCurrentMediator()
		{
			return currentMediator;
		}
		
		/// <summary>
		/// Only the move, remove and offset face mediators count; canEditObject refuses every
		/// target while one of them is current.
		/// </summary>
		public virtual bool isMediatorPushpull()
		{
			
			if (currentMediator != null)
			{
				if (currentMediator is MoveFaceMediator || currentMediator is RemoveFaceMediator || currentMediator is OffsetFaceMediator)
				{
					return true;
				}
			}
			return false;
		}

        public virtual CustomOrientationMediator getCustomOrientationMediator()
        {
            return customOrientationMediator;
        }

		public virtual DesignPartConfigurationMediator getDesignPartConfigurationMediator()
		{
            return partConfigurationMediator;
		}
		
		public virtual DesignAssemblyConfigurationMediator getDesignAssemblyConfigurationMediator()
		{
            return assemblyConfigurationMediator;
		}
		
		public virtual DesignPropertiesMediatorFacade getDesignPropertiesMediatorFacade()
		{
            return designPropertiesMediatorFacade;
		}

        public virtual DraftMediator getDraftMediator()
		{
            return draftMediator;
		}
		
		public virtual bool getSearchForDesign()
		{
			return executeSearchForDesign;
		}
		
		public virtual ExtrudeSketchMediator getExtrudeSketchMediator()
		{
            return extrudeSketchMediator;
		}
		
		public virtual FeatureCircularPatternMediator getFeatureCircularPatternMediator()
		{
            return featureCircularPatternMediator;
		}
		
		public virtual FeatureLinearPatternMediator getFeatureLinearPatternMediator()
		{
            return featureLinearPatternMediator;
		}
		
		public virtual TopologyLinearPatternMediator getTopologyLinearPatternMediator()
		{
            return topologyLinearPatternMediator;
		}
		
		public virtual TopologyCircularPatternMediator getTopologyCircularPatternMediator()
		{
            return topologyCircularPatternMediator;
		}
		
		public virtual FeatureMirrorPatternMediator getFeatureMirrorPatternMediator()
		{
            return featureMirrorPatternMediator;
		}
		
		public virtual FilletMediator getFilletMediator()
		{
            return filletMediator;
		}
		
		public virtual FlangeMediator getFlangeMediator()
		{
            return flangeMediator;
		}
		
		public virtual ContourFlangeMediator getContourFlangeMediator()
		{
            return contourFlangeMediator;
		}
		
		public virtual ContourChildFlangeOverrideMediator getContourChildFlangeOverrideMediator()
		{
            return contourChildFlangeOverrideMediator;
		}
		
		public virtual LoftedFlangeMediator getLoftedFlangeMediator()
		{
            return loftedFlangeMediator;
		}
		
		public virtual HoleMediator getHoleMediator()
		{
            return holeMediator;
		}

        public virtual InterferenceMediator getInterferenceMediator()
		{
            return interferenceMediator;
		}
		
		public virtual AssemblyBooleanMediator getAssemblyBooleanMediator()
		{
            return assemblyBooleanMediator;
		}

        public virtual SectioningMediator getSectioningMediator()
		{
            return sectioningMediator;
		}
		
		public override Sequence getEntityLayers()
		{
			return layerManager.getEntityLayers();
		}
		
		public virtual EquationEditorMediator getEquationEditorMediator()
		{
            return equationEditorMediator;
		}
		
		public virtual LoftMediator getLoftMediator()
		{
            return loftMediator;
		}
		
		public virtual DesignBooleanMediator getDesignBooleanMediator()
		{
            return designBooleanMediator;
		}
		
		public virtual MateMediator getMateMediator()
		{
            return mateMediator;
		}
		
		public virtual EditMatingMediator getEditMatingMediator()
		{
            return editMatingMediator;
		}
		
		public virtual MediatorContext getMediatorContext()
		{
			return mediatorContext;
		}
		
		public virtual MeasurementToolMediator getMeasurementToolMediator()
		{
            return measurementToolMediator;
		}
		
		public virtual MoldCavityMediator getMoldCavityMediator()
		{
            return moldCavityMediator;
		}
		
		/// <summary>
		/// Mating names come from the current assembly; the result is null while a part is current.
		/// </summary>
		public virtual string getNextMatingName(int type, int currentMatingIndex)
		{
			if (currentDesign is AssemblyInstance)
			{
				return ((AssemblyInstance) currentDesign).getNextMatingName(type, currentMatingIndex);
			}
			return null;
		}
		
		/// <summary>
		/// The operation factories come from the current session, so they follow whichever design
		/// is being edited.
		/// </summary>
		public virtual IDesignOperationFactory getOperationFactory()
		{
			return currentSession.getOperationFactory();
		}
		
		public virtual ISheetMetalOperationFactory getSheetMetalOperationFactory()
		{
			return currentSession.getSheetMetalOperationFactory();
		}
		
		public virtual PrecisePlacementMediator getPlacementMediator()
		{
            return placementMediator;
		}
		
		public virtual PlaneSpecificationMediator getPlaneSpecificationMediator()
		{
            return planeSpecificationMediator;
		}
		
		public virtual RebendMediator getRebendMediator()
		{
            return rebendMediator;
		}
		
		public virtual PointSpecificationMediator getPointSpecificationMediator()
		{
            return pointSpecificationMediator;
		}
		
		public override RedlineMediator getRedlineMediator()
		{
            return redlineMediator;
		}
		
		public virtual RevolveSketchMediator getRevolveSketchMediator()
		{
            return revolveSketchMediator;
		}

        public virtual DesignInstance getRootDesign()
		{
            return rootDesign;
		}

        public virtual IDesignSession getRootSession()
		{
            return rootSession;
		}
		
		public virtual ShellMediator getShellMediator()
		{
            return shellMediator;
		}

        public virtual ScaleMediator getScaleMediator()
		{
            return scaleMediator;
		}
		
		public virtual bool getIsDesignBooleanContext()
		{
			return isDesignBooleanContext;
		}
		
		public virtual void setIsDesignBooleanContext(bool isDesignBooleanContext)
		{
			this.isDesignBooleanContext = isDesignBooleanContext;
		}

        public virtual SweepSketchMediator getSweepSketchMediator()
		{
            return sweepSketchMediator;
		}
		
		public virtual bool getTriadVisibility()
		{
			return showTriadDuringDrag;
		}
		
		public virtual bool hasSolidBodies()
		{
            // Scans the registry copy from getAllParts and stops at the first part that has a
            // solid body; an empty registry gives false. The loop variable hides the currentDesign
            // field.
            Sequence parts = getAllParts();
            ForwardIterator partsIterator = parts.start();
            while (!partsIterator.atEnd())
			{
                PartInstance currentDesign = (PartInstance) partsIterator.get();
				if (currentDesign.getSolidBody() != null)
				{
					return true;
				}
                partsIterator.advance();
			}
		    return false;
		}
		
		/// <summary>
		/// Rescales the default format from current-session units to root units: the format's
		/// factor is divided by the current factor and multiplied by the root factor. Example: a
		/// factor of 10 with current 2.0 and root 0.5 gives 2.5. The object returned by
		/// getDefaultDistanceFormat is changed in place.
		/// </summary>
		public override MeasurementFormat getDefaultDistanceFormatForRootWorkspace()
		{
            MeasurementFormat returnValue = getDefaultDistanceFormat();
			returnValue.setConversionFactor(returnValue.getConversionFactor() / currentSession.getWorkspace().getDefaultUnitConversionFactor() * rootSession.getWorkspace().getDefaultUnitConversionFactor());
			return returnValue;
		}
		
		public virtual bool isFlattened()
		{
			return flattened;
		}
		
		/// <summary>
		/// Only an assembly root restricts names. The new name is compared, ignoring case, with the
		/// root's owner name whatever kind is being named, and with every sub-design of the same
		/// kind: parts with parts, assemblies with assemblies. Example: a root named Frame rejects
		/// frame for either kind, and a part named Bolt rejects a new part BOLT but not a new
		/// assembly BOLT. A part root or a null root accepts any name.
		/// </summary>
		public virtual bool isNewDesignNameValid(System.String newName, bool designIsPart)
		{
			if (rootDesign != null && rootDesign.isAssembly())
			{
				if (StringImpl.equalsIgnoreCase(newName, rootDesign.getDesign().getOwner().getName()))
				{
					return false;
				}
				
				
				// Every sub-inclusion of the root, at any depth, is gathered first and then
				// checked in turn; null entries are skipped.
				Sequence subInclusions = new Array();
				((AssemblyInstance) rootDesign).collectAllSubInclusions(subInclusions);
				Enumeration inclusions = subInclusions.elements();
				while (inclusions.hasMoreElements())
				{
					DesignInstance subDesign = (DesignInstance) inclusions.nextElement();
					if (subDesign != null)
					{
						if (designIsPart && subDesign.isPart() || !designIsPart && subDesign.isAssembly())
						{
							if (StringImpl.equalsIgnoreCase(newName, subDesign.getDesign().getOwner().getName()))
							{
								return false;
							}
						}
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Only the caller that flips change from false to true gets true, and only that caller
		/// should later call noteStopChange, as setAutoRegenerate does. Nested callers get false.
		/// </summary>
		public override bool noteStartChange()
		{
			if (!change)
			{
                getEngineeringSession().noteStartChange();
				change = true;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// The flag is not cleared here; it stays set until updateContext handles the stop-change
		/// event from the session.
		/// </summary>
		public override void  noteStopChange()
		{
			if (change)
			{
                getEngineeringSession().noteStopChange();
			}
		}
		
		/// <summary>
		/// Outside the root, the root workspace's Distance Format property is the starting point,
		/// repaired with the root factor. Otherwise, or when that property is absent, a fresh
		/// format comes from the distance factory. The factor passed on is the current factor over
		/// the root factor, times the format's own factor: current 2.0, root 0.5 and format 3.0
		/// give 12.0.
		/// </summary>
		public override void prepareDistanceMeasurementFormat(MeasurementFormat destinationFormat)
		{
			MeasurementFormat checkoutFormat = null;
			
            if (rootSession != currentSession)
            {
                checkoutFormat = (MeasurementFormat)rootSession.getWorkspace().getProperty("Distance Format");
            }
			if (checkoutFormat == null)
			{
				checkoutFormat = getDistanceFactory().newFormat();
			}
			else
			{
                checkoutFormat.repairFormat(rootSession.getWorkspace().getDefaultUnitConversionFactor());
			}
            double conversionFactor = currentSession.getWorkspace().getDefaultUnitConversionFactor() / rootSession.getWorkspace().getDefaultUnitConversionFactor() * checkoutFormat.getConversionFactor();
            int allFormatUnitIndex = checkoutFormat.getUnits();
            checkoutFormat.reconcileDistanceMeasurementFormat(destinationFormat, conversionFactor, allFormatUnitIndex);
		}
		
		/// <summary>
		/// A current design stored as a non-temporary file-system reference, which the repository
		/// provider manager accepts as a file reference, is checked in before the switch back to
		/// the root. Any exception is reported, and because it is thrown inside the try block it
		/// also skips the switch.
		/// </summary>
		public virtual void returnToEditingRoot()
		{
			DesignContext me = this;
			
			try
			{
				RepositoryVersionReference versionRef = currentDesign.getVersion();
				if (versionRef != null && !versionRef.isTemporaryReference())
				{
					RepositoryIdentifier id = versionRef.getRepositoryIdentifier();
					if ((id.type == RepositoryIdentifier.TYPE_FILE_SYSTEM) && RepositoryProviderManager.getSingleton().isWindowsFileReference(ClientContext.getSingleton().getUserContext(), versionRef))
					{
						RepositoryContext.getSingleton().checkInItem(versionRef, true);
					}
				}
				me.setCurrentSession(rootDesign, true, false, true);
			}
            catch (System.Exception exception)
			{
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.report(ex);
			}
		}
		
		public virtual void  removeHintObserver(Observer observer)
		{
			hintHelper.deleteObserver(observer);
		}
		
		public virtual void  removeCurrentPlaneObserver(SelectionObserver observer)
		{
            planeSelection.deleteObserver(observer);
		}
		
		/// <summary>
		/// Entering: when the info holder is in a design-boolean workspace and the current part has
		/// a dedicated assembly, the part is remembered and the context moves into that assembly
		/// without pushing an inclusion path. Leaving: the remembered part drops its dedicated
		/// assembly, is marked part of the current edit, and the context is rebuilt from the root
		/// session's path. A false return makes updateContext drop the post-batch broadcast and the
		/// reselection target.
		/// </summary>
		public virtual bool  setDesignBooleanAssemblyMode(IDesignBooleanInfoHolder designBooleanInfo)
		{
			bool considerInAssyMode = true;
			DesignContext me = this;
			bool modeChanged = false;
			
			if (designBooleanInfo.isInDesignBooleanWorkspace() == considerInAssyMode)
			{
                DesignInstance design = getCurrentDesign();

                if ((design != null) && (design is PartInstance))
                {
                    PartInstance part = (PartInstance) design;
                    // updateCurrentDedicatedAssembly(true) must run before
                    // getCurrentDedicatedAssembly is read; a part without a dedicated assembly
                    // leaves the mode unchanged.
                    part.updateCurrentDedicatedAssembly(true);
                    if (part.getCurrentDedicatedAssembly() != null)
                    {
                        modeChanged = true;

                        // switch on the context
                        changingEditContext = true;

                        // Because changingEditContext is now set, any later context-of-edit note
                        // in the same batch is skipped.
                        lastEditedDesign = currentDesign;
                        setIsDesignBooleanContext(true);
                        me.setCurrentSession(part.getCurrentDedicatedAssembly(), false, true, true);
                    }
                }
			}
			else
			{
                DesignInstance design = getLastEditedDesign();

                if ((design != null) && (design is PartInstance))
                {
                    modeChanged = true;
                    PartInstance part = (PartInstance) design;
                    part.updateCurrentDedicatedAssembly(false);
                    changingEditContext = true;
                    // lastEditedDesign now records the dedicated assembly being left.
                    lastEditedDesign = currentDesign;
                    setIsDesignBooleanContext(false);
                    part.setPartOfCurrentEdit(true);
                    updateCurrentContextOfEdit(true);
                }
			}
			return modeChanged;
		}
		
		/// <summary>
		/// Rebuilds the local context from the root session's client design path. Starting at the
		/// root, each Integer popped from the path selects a sub-inclusion, and the walk stops
		/// early once a part is reached. Example: path [2, 1] takes sub-inclusion 2 of the root,
		/// then sub-inclusion 1 of that assembly. A null path means the root. The configuration id
		/// of the last inclusion walked, if any, is activated in that design's sub-session before
		/// the switch.
		/// </summary>
		public virtual void updateCurrentContextOfEdit(bool forceTopologyUpdate)
		{
			DesignContext me = this;
			Integer theDesignConfigId = null;
			
			if (rootDesign != null)
			{
                Sequence subInclusionIdPath = getRootSession().getCurrentClientDesignPath();
                DesignInstance currentDesignInstance = null;
				if (subInclusionIdPath == null)
				{
                    currentDesignInstance = rootDesign;
				}
				else
				{
					DesignInstance currentDesign = rootDesign;
					InclusionInstance inclusionInstance = null;
					while (! subInclusionIdPath.isEmpty() && currentDesign is AssemblyInstance)
					{
                        Sequence subInclusions = ((AssemblyInstance)currentDesign).getSubInclusions();
						Integer indexOfNext = (Integer) subInclusionIdPath.popFront();
						inclusionInstance = (InclusionInstance) subInclusions.at(indexOfNext.intValue());
						currentDesign = inclusionInstance.getIncludedDesign();
					}
					currentDesignInstance = currentDesign;
					if (inclusionInstance != null)
					{
						theDesignConfigId = inclusionInstance.getDesignConfigurationId();
					}
				}
				// A part with a dedicated assembly is edited through that assembly: the part is
				// remembered in lastEditedDesign and the design-boolean context is entered.
				if (currentDesignInstance is PartInstance)
				{
                    PartInstance part = (PartInstance)currentDesignInstance;
                    part.updateCurrentDedicatedAssembly(true);
					AssemblyInstance dedicatedAssembly = part.getCurrentDedicatedAssembly();
					if (dedicatedAssembly != null)
					{
                        lastEditedDesign = currentDesignInstance;
						currentDesignInstance = dedicatedAssembly;
						setIsDesignBooleanContext(true);
					}
				}
				
				if (theDesignConfigId != null)
				{
					IDesignConfiguration activeDesignConfig = currentDesignInstance.getDesign().getConfigurationById(theDesignConfigId);
                    if (activeDesignConfig != null)
					{
						// The sub-session is chosen by the version of currentDesignInstance, which
						// is the dedicated assembly when the swap above took place.
						IDesignSession partOrAssySession = (IDesignSession) rootSession.getSubSessionForVersion(currentDesignInstance.getVersion());
                        // Activation runs inside a start/stop change pair on that session, and the
                        // finally block closes the pair even if activation throws.
                        partOrAssySession.noteStartChange();
						
						try
						{
                            partOrAssySession.setActiveDesignConfiguration(activeDesignConfig);
						}
						finally
						{
                            partOrAssySession.noteStopChange();
						}
					}
				}
				// The inclusion path is pushed and observers are not notified; topology refresh
				// follows the caller's flag.
				me.setCurrentSession(currentDesignInstance, true, forceTopologyUpdate, false);
			}
		}

		public virtual void setAutoRegenerate(bool autoRegenerate)
		{
			// Only a change that this call opened is closed, so a change already in progress is
			// left open for its owner.
			bool modeNoteObserver = noteStartChange();
			try
			{
				((IDesignSessionReplicated)currentSession.getRootSession()).setAutoRegenerate(autoRegenerate);
			}
			finally
			{
				if (modeNoteObserver)
				{
					noteStopChange();
				}
			}
		}
		
		/// <summary>
		/// Keeps the local copy and the current session in step; after a session switch the local
		/// value is reloaded from the new session instead.
		/// </summary>
		public virtual void setUpdateActivatedConfiguration(bool target)
		{
			updateActivatedConfiguration = target;
            currentSession.setUpdateActivatedConfiguration(target);
		}
		
		public virtual void setCurrentMediator(DesignMediator currentMediator)
		{
			this.currentMediator = currentMediator;
		}
		
		/// <summary>
		/// currentPlane keeps the plane even when it is hidden, but planeSelection receives null
		/// for a hidden or null plane, so plane observers only see a visible plane.
		/// </summary>
		public virtual void setCurrentPlane(PlaneInstance currentPlane)
		{
			this.currentPlane = currentPlane;
			planeSelection.add(currentPlane != null && currentPlane.isVisible()?currentPlane:null, true);
		}
		
		/// <summary>
		/// Switches with the inclusion path, topology refresh and notification all turned on.
		/// </summary>
		public virtual void setCurrentSession(DesignInstance design)
		{
			DesignContext me = this;
			me.setCurrentSession(design, true, true, true);
		}
		
		/// <summary>
		/// Builds a fresh empty assembly session from the client's session factory and makes it the
		/// root with all versions updated; the part variants below work the same way, with a sheet
		/// metal flag added.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void  setEmptyAssembly(System.String defaultName)
		{
			ClientContext clientContext = ClientContext.getSingleton();
			IDesignSessionFactory factory = clientContext.allocateDesignSessionFactory();
            IDesignSession newSession = factory.newEmptyAssemblySession(clientContext.getUserContext(), clientContext.getUserProfile(), defaultName, null);
			setRootSession(newSession, true);
		}

        [JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void  setEmptyPart(System.String defaultName)
		{
            // A plain part passes false for the sheet metal flag.
            setEmptyPart(defaultName, false);
		}

        [JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void  setEmptyPart(System.String defaultName, bool isSheetMetal)
		{
			ClientContext clientContext = ClientContext.getSingleton();
			IDesignSessionFactory factory = clientContext.allocateDesignSessionFactory();
            IDesignSession newSession = factory.newEmptyPartSession(clientContext.getUserContext(), clientContext.getUserProfile(), defaultName, isSheetMetal, null);
			setRootSession(newSession, true);
		}

        [JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void  setEmptySheetMetalPart(System.String defaultName)
		{
            setEmptyPart(defaultName, true);
		}
		
		/// <summary>
		/// Flattened means the current session owns a part whose current state has a flatten
		/// operation. An assembly, a part with no current state, or any other operation counts as
		/// not flattened.
		/// </summary>
		public virtual void updateFlattened()
		{
            bool considerInOpposite = true;
            flattened = false;
			
			IDesign owner = getCurrentSession().getWorkspace().getOwnedDesign();
			
			if (owner is IDesignPart)
			{
                IDesignState currentState = ((IDesignPart)owner).getCurrentState();
                if (currentState != null && currentState.getOperation() is IFlattenOperation)
				{
					flattened = true;
				}
			}
			
			// NOTE: if allowed to be in edit mode when flattened, changes to the design can cause
			// exceptions to be returned by the server that users don't understand.
            setAllowConcurrentFeatureEdit(flattened ^ considerInOpposite);
			
			// The change alerter is told after concurrent feature edit has been set to the
			// opposite of flattened.
			getChangeAlerter().noteChanges();
		}
		
		public virtual void setMinimumMoveMode(bool newminimumMoveMode)
		{
			minimumMoveMode = newminimumMoveMode;
		}
		
		public virtual void setHint(System.String hint)
		{
			hintHelper.setHint(hint);
		}
		
		/// <summary>
		/// The new prefix is pushed to the current session at once, joined with the current
		/// design's own path.
		/// </summary>
		public virtual void setRootInclusionPath(Sequence inputPath)
		{
			DesignContext me = this;
			rootDesignInclusionPath = inputPath;
			Sequence newClientInclusionPath = me.findConcatenatedInclusionPath();
			currentSession.setInclusionPath(newClientInclusionPath);
		}
		
		/// <summary>
		/// rootSession and rootDesign must be assigned before setCurrentSession, which compares the
		/// design with rootDesign to choose rootSession. That switch skips the inclusion path and
		/// notifies observers. The autosave restore runs only for restore items, and the final
		/// updateCurrentContextOfEdit moves into whatever sub-design the session records as
		/// current.
		/// </summary>
		public virtual void setRootSession(IDesignSession session, bool updateAllVersions)
		{
			DesignContext me = this;
			rootSession = session;
			rootDesign = DesignInstance.newInstance(this, null, session.getWorkspace().getOwnedDesign());
			setRootEngineeringSession(session, updateAllVersions);
			me.setCurrentSession(rootDesign, false, updateAllVersions, true);
			session.setSessionLoadingStatus(false);
			RepositoryVersionReference currentRef = session.getCurrentVersion();
			if (currentRef.IsRestoreItem())
			{
				autosaveContext.restoreAllVersions(session, true);
			}

            updateCurrentContextOfEdit(false);
		}
		
		public virtual void setSearchForDesign(bool newSearchForDesign)
		{
			executeSearchForDesign = newSearchForDesign;
		}
		
		public virtual void setTriadVisibility(bool triadVisible)
		{
			showTriadDuringDrag = triadVisible;
		}
		
		/// <summary>
		/// Begins batching on the base selection, the rollover selection and the plane selection
		/// together.
		/// </summary>
		public override void  startSelectingCurrent()
		{
			base.startSelectingCurrent();
			getRolloverSelection().startSelecting();
			planeSelection.startSelecting();
		}
		
		public override void  stopSelectingCurrent()
		{
			stopSelectingCurrent(true);
		}

		/// <summary>
		/// Ends batching in the reverse order; the selection is written to the log only once the
		/// current selection reports that it is no longer selecting.
		/// </summary>
		public override void  stopSelectingCurrent(bool clearViewport)
		{
			DesignContext me = this;
			planeSelection.stopSelecting();
			me.getRolloverSelection().stopSelecting();
			base.stopSelectingCurrent(clearViewport);

            Selection selection = me.getCurrentSelection();
            if (!selection.isSelecting())
			{
                me.dumpSelection("current", selection);
			}
		}
		
		public virtual void  switchToNextNotifiedSession()
		{
            this.switchToNextSession = true;
		}
		
		public virtual void setTransitionMediatorMap(HashMap map)
		{
			transitionTypeMediatorMap = map;
		}
		
		public virtual HashMap getTransitionMediatorMap()
		{
			return transitionTypeMediatorMap;
		}
		
		/// <summary>
		/// Returns null when no map is set or no mediator is stored for the type; a stored value
		/// that is not a TransitionMediator fails the cast.
		/// </summary>
		public virtual TransitionMediator getMeidatorForLoftedTransition(Integer transitionType)
		{
			if (transitionTypeMediatorMap == null)
			{
				return null;
			}
			System.Object meidator = transitionTypeMediatorMap.get(transitionType);
			return (TransitionMediator) meidator;
		}
		
		/// <summary>
		/// Adds to the registry read by getAllParts and hasSolidBodies; updateInstances clears that
		/// registry before the inclusion lists are rebuilt.
		/// </summary>
		[JavaFlags(0)]
		public virtual void addPart(PartInstance part)
		{
			parts.add(part);
		}
		
		[JavaFlags(0)]
		public virtual void addSubAssembly(AssemblyInstance assembly)
		{
			subAssemblies.add(assembly);
		}
		
		/// <summary>
		/// Removes one part from the registry and leaves the sub-assemblies alone.
		/// </summary>
		[JavaFlags(0)]
		public virtual void removePart(PartInstance part)
		{
			parts.remove(part);
		}

		/// <summary>
		/// Same key that the constructor passes to the base context.
		/// </summary>
		[JavaFlags(4)]
		public override string getPropertyKey()
		{
			return "Design Workspace";
		}
		
		/// <summary>
		/// Clears the registries and observers before the base context shuts down, then terminates
		/// the instance tree. Because the session and design fields are set to null afterwards, any
		/// later call that dereferences them throws.
		/// </summary>
		[JavaFlags(4)]
		public override void  onClose()
        {
            parts.clear();
            subAssemblies.clear();
            planeSelection.deleteObservers();
            planeSelection.clear();
            hintHelper.deleteObservers();
            base.onClose();
            if (rootDesign != null)
            {
                rootDesign.terminate();
            }
            currentSession = rootSession = null;
            currentDesign = rootDesign = null;
        }

        /// <summary>
        /// True when any buffered note adds a feature state whose operation inserts a surface.
        /// updateContext uses this to bracket the batch with insert-surface start and stop notes
        /// and with progress bars. A null sequence gives false.
        /// </summary>
        public virtual bool hasInsertSurfaceAddNote(Sequence pendingNotes)
        {
            if (pendingNotes != null)
            {
                ForwardIterator iter = pendingNotes.start();
                while (! iter.atEnd())
                {
                    ObservationNote observationNote = (ObservationNote)iter.nextElement();
                    object observationObject = observationNote.getObject();
                    if (observationNote.type == ObservationNote.ADD &&
                        observationObject is IDesignState &&
                        ((IDesignState)observationObject).getOperation() is IInsertSurfaceOperation)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Wraps a single insert-surface start or stop note in a LocalObservationSummary and passes
        /// it to this context's noteChanges.
        /// </summary>
        private void sendInsertSurfaceStartOrStopNote(bool isStartNote)
        {
            Sequence observations = new Array();
            observations.add((isStartNote ? ObservationNote.startInsertSurfaceUpdateNote(null, null) : ObservationNote.stopInsertSurfaceUpdateNote(null, null)));
            noteChanges(new LocalObservationSummary(this, observations));
        }
		
		/// <summary>
		/// Processes design events in batches. A start-change event opens a batch and snapshots the
		/// selection, and ordinary events only buffer their notes while a change is open. A
		/// stop-change event, or an ordinary event outside a change, processes the buffer.
		/// Processing locks model updates, routes each note through the change recorder, rebuilds
		/// instances if anything changed, then rebroadcasts the notes and restores a selection.
		/// </summary>
		[JavaFlags(4)]
		public override void  updateContext(IRemoteObservable observable, System.Object argument)
		{
			DesignContext me = this;
			// The base context sees every event before any filtering here.
			base.updateContext(observable, argument);
			if (currentSession != null && argument is IDesignEvent)
			{
				bool useCurrentSelection = true;
                // Returns right after opening the batch; the notes of this event are not buffered.
                if (me.changeStarted(argument))
				{
					change = true;
					pendingSelections = me.getCurrentSelectedElements();
					return ;
				}
                else if (me.changeStopped(argument))
				{
					change = false;
					Sequence currentSelections = me.getCurrentSelectedElements();
					// A non-empty selection that differs from the start snapshot is kept for
					// reselection, and the first selected element is then not used.
					if (currentSelections.size() > 0 && !currentSelections.Equals(pendingSelections))
					{
						pendingSelections = currentSelections;
						useCurrentSelection = false;
					}
				}
				else
				{
                    ForwardIterator observations = ((IDesignEvent)argument).getObservations().getAllNotes().start();
                    while (! observations.atEnd())
					{
                        ObservationNote note = (ObservationNote) observations.nextElement();
                        object onj = note.getObject();
                        // A parameter not owned by a design drops everything buffered so far,
                        // including notes already added from this event, skips the rest of the
                        // event and ends the open change; the now empty buffer then ends
                        // processing.
                        if (onj is IParameter && !(((IParameter) onj).getOwner() is IDesign))
						{
							pendingNotes.clear();
							change = false;
							break;
						}
						pendingNotes.add(note);
					}
					
					// While a change is still open, the buffered notes wait for the stop-change
					// event.
					if (change)
					{
						return ;
					}
				}
				
				if (pendingNotes.isEmpty())
				{
					return ;
				}

				bool keepExecuting = false;
				bool isActivatedSelectionNoted = false;
				object selectedObject = null;
				bool isMatingPreviewNotified = false;
                isFlattenChangedNotified = false;
				bool insertSurfaceNoteSent = false;
				
				// Model updates stay locked for the whole batch; the finally block unlocks them.
				currentSession.getRootSession().lockModelUpdate();
				int observationNoteSize = pendingNotes.size();
				IBusyBodyContextObject busyContext = me.getEngineeringSession().getBusyBodyContext();
				try
				{
					keepExecuting = true;
					// With no kept selection, the first selected element becomes the default
					// reselection target and any kept list is dropped.
					if (useCurrentSelection)
					{
						selectedObject = me.getCurrentFirstSelectedElement();
						pendingSelections = null;
					}
					startSelectingCurrent();
					isActivatedSelectionNoted = true;

					if (hasInsertSurfaceAddNote(pendingNotes))
					{
						me.sendInsertSurfaceStartOrStopNote(true);
						insertSurfaceNoteSent = true;
						// Each note gets an equal share of the bar. 100 is divided as integers
						// before rounding, so 4 notes give 25 each and 3 notes give 33 each, 99 in
						// total. A single note starts no bars.
						if (observationNoteSize > 1)
						{
                            int[] newBusyBars = new int[observationNoteSize];
							int eachBarPercentage = (int) System.Math.Round((float) (100 / observationNoteSize));
							for (int i = 0; i < observationNoteSize; i++)
							{
								newBusyBars[i] = eachBarPercentage;
							}
							BusyBodyManager.start(busyContext, newBusyBars);
                        }
					}
					ForwardIterator observations = pendingNotes.start();
					while (! observations.atEnd())
					{
						ObservationNote note = (ObservationNote) observations.nextElement();
						object eventObject = note.getObject();
						object source = note.getParent();
						object adjective = note.adjective;
						switch (note.type)
						{
							
							case ObservationNote.ADD: 
                                // A flatten state added in this batch makes updateFlattened run
                                // after the loop.
                                if (eventObject is IDesignState && ((IDesignState)eventObject).getOperation() is IFlattenOperation)
								{
									isFlattenChangedNotified = true;
								}
								// Added insert-surface states are queued for reselection, and the
								// progress bar advances with the state's name as its text.
								if (eventObject is IDesignState && ((IDesignState) eventObject).getOperation() is IInsertSurfaceOperation)
								{
									pendingSelections = pendingSelections != null ? pendingSelections : new Array();
									pendingSelections.add(eventObject);
									string insertOpLabel = LString.getLocalizedString("DLG_DesignSceneBuilder_747") + ((IDesignState) eventObject).getName();
									BusyBodyManager.consume(busyContext);
									BusyBodyManager.setProgressText(busyContext, insertOpLabel );
                                }
								if (eventObject is IMating && IEngineeringSession.PREVIEW.Equals(adjective))
								{
									isMatingPreviewNotified = true;
								}
								// Each added object that is not null replaces the reselection
								// target, so the last one added wins.
								changeRecorder.record(eventObject, note);
								
								if (eventObject != null)
								{
									selectedObject = eventObject;
								}
								break;

							case ObservationNote.MODIFY :
                            case ObservationNote.SELECT : 
                                IDesign targetDesign = currentDesign.getDesign();
								
								// Activating a configuration focuses its instance in the tree.
								if(eventObject is IDesignConfiguration && IDesignSession.CHANGEACTIVECONFIGURATON.Equals(adjective))
								{
									DesignConfigurationInstance newConfig = currentDesign.findDesignConfigurationInstance((IDesignConfiguration)eventObject);
									setFocusedTreeNodeObject(newConfig, true);
								}

								// When the context is already switching in this batch, continue
								// skips the rest of this note, including its record call.
								// Otherwise the previous design is remembered and the context is
								// rebuilt once.
								if (eventObject is Sequence && IDesignSession.CHANGECONTEXTOFEDIT.Equals(adjective))
								{
									if (isChangingEditContext())
									{
										continue;
									}
									changingEditContext = true;
									lastEditedDesign = currentDesign;
									updateCurrentContextOfEdit(false);
								}
								// A retain-selection transform or a mating preview suppresses
								// reselection after the batch.
								if (note.type == ObservationNote.SELECT && IEngineeringSession.TRANSFORM_RETAIN_SELECTION.Equals(adjective))
								{
									isMatingPreviewNotified = true;
								}
								if (eventObject is IMating && IEngineeringSession.PREVIEW.Equals(adjective))
								{
									isMatingPreviewNotified = true;
								}
								// When the boolean assembly mode did not change, the post-batch
								// broadcast is dropped and the reselection target is cleared.
								if (eventObject is IDesignBooleanInfoHolder && IDesignSession.EDITDESIGNBOOLEANASSEMBLY.Equals(adjective))
								{
									if (!setDesignBooleanAssemblyMode((IDesignBooleanInfoHolder) eventObject))
									{
										keepExecuting = false;
                                        selectedObject = null;
									}
								}
								// Reselection target rules, in order. A target that is already a
								// flatten state only sets the flatten flag. Otherwise, when the
								// first selected element is in use and the note's parent is the
								// current design, the note's object becomes the target. Failing
								// that, a design other than the current one becomes the target.
								if (selectedObject is IDesignState && ((IDesignState) selectedObject).getOperation() is IFlattenOperation)
								{
									isFlattenChangedNotified = true;
								}
                                else if (useCurrentSelection && targetDesign.Equals(source))
								{
                                    selectedObject = eventObject;
								}
								else if (eventObject is IDesign && !targetDesign.Equals(eventObject))
								{
                                    selectedObject = eventObject;
								}
								changeRecorder.record(eventObject, note);
								break;
							
							case ObservationNote.REMOVE :
                                // Removal flags flatten changes just as addition does, and it
                                // clears the reselection target.
                                if (eventObject is IDesignState && ((IDesignState) eventObject).getOperation() is IFlattenOperation)
								{
									isFlattenChangedNotified = true;
								}
								changeRecorder.record(eventObject, note);
								selectedObject = null;
								break;
							
							// A nested start or stop marker inside a batch skips the
							// change-alerter check and the rebroadcast in the finally block.
							case ObservationNote.START_CHANGE :
							case ObservationNote.STOP_CHANGE :
								keepExecuting = false;
								break;

							case ObservationNote.LOADING_COMPLETE :
								// When a light part is replaced by its full part, every matching
								// part instance is rebound before the note is recorded.
								if (IDesignSession.REPLACELIGHTPARTWITHPART.Equals(adjective) && eventObject is IDesignPart && source is IDesignPart)
								{
									me.replaceLightPartWithPart((IDesignPart) eventObject, (IDesignPart) source);
								}
								changeRecorder.record(eventObject, note);
								break;

                            // Note types not listed above clear the reselection target.
                            default:
								selectedObject = null;
								break;
						
						}
					}
					// Commit makes isAvailable true, so updateInstances consults
					// reinitializeInclusions instead of rebuilding the inclusion lists
					// unconditionally.
					changeRecorder.commit();
					
					if (isFlattenChangedNotified)
					{
						updateFlattened();
					}
					
					if (isMatingPreviewNotified)
					{
						pendingSelections = null;
						selectedObject = null;
					}
					
					if (changeRecorder.hasChanges())
					{
						// The selection is cleared before instances are rebuilt only when
						// something will be reselected afterwards.
						if (pendingSelections != null || selectedObject != null && me.isAutoSelectValid(selectedObject))
						{
							me.clearSelection();
						}
                        // A false force flag lets the recorder's flags limit what updateAll
                        // refreshes.
                        me.updateInstances(false);
					}
				}
				finally
				{
					// Cleanup runs even if processing threw: the recorder is reset, the progress
					// bars stop and model updates are unlocked.
					changeRecorder.reset();
					BusyBodyManager.stop(busyContext);
					
					currentSession.getRootSession().unlockModelUpdate();
					if (keepExecuting)
					{
						me.getChangeAlerter().check();
                        // The whole batch is rebroadcast to this context's observers as one
                        // summary.
                        this.noteChanges(new LocalObservationSummary(this, pendingNotes));
					}
					// With no kept list, the single target is selected only if it is not null and
					// not an exploded view. With a list, its front entry is selected first and
					// clears the selection, then each entry, the front included, is added without
					// clearing.
					if (pendingSelections == null)
					{
                        if (selectedObject != null && me.isAutoSelectValid(selectedObject))
						{
							me.select(selectedObject);
						}
					}
					else
					{
						me.select(pendingSelections.front(), true);
						ForwardIterator iter = pendingSelections.start();
						while (! iter.atEnd())
						{
							me.select(iter.nextElement(), false);
						}
					}
					
					if (isActivatedSelectionNoted)
					{
						stopSelectingCurrent();
					}

					if (insertSurfaceNoteSent)
					{
						me.sendInsertSurfaceStartOrStopNote(false);
					}
					
					// The buffer, the kept selection and the edit-context guard are cleared so the
					// next batch starts fresh, and the autosave context sees the event last.
					pendingNotes.clear();
					
					pendingSelections = null;
                    
                    changingEditContext = false;
                    autosaveContext.updateContext(argument);
				}
			}
		}
        
        /// <summary> 
        /// Validates if an object can be consider to auto-select after a refresh or update.
        /// Created particularly for AssemblyExplodedView which won't be selected after a refresh.
        /// </summary>
        /// <param name="inputObject">the object to check if it can be auto-selected.</param>
        /// <returns>true if the object should auto-select.</returns>
        private bool isAutoSelectValid(object inputObject)
        {
            if (inputObject is IAssemblyExplodedView)
            {
                return false;
            }
            return true;
        }

		/// <summary>
		/// Only the first note of the event decides. A START_CHANGE note later in an event falls
		/// through to the batch switch, where it suppresses the rebroadcast.
		/// </summary>
		private bool changeStarted(object argument)
		{
	        ObservationNote firstNote = (ObservationNote)((IDesignEvent)argument).getObservations().getAllNotes().at(0);
	        return firstNote.type == ObservationNote.START_CHANGE;
		}

        private bool changeStopped(object argument)
        {
            ObservationNote firstNote = (ObservationNote)((IDesignEvent)argument).getObservations().getAllNotes().at(0);
            return firstNote.type == ObservationNote.STOP_CHANGE;
        }
		
		/// <summary>
		/// Builds the chain of instances from the root down the current session's inclusion path,
		/// then searches it from the deepest level upward. A part on the chain matches when
		/// getMember(true) is the same object as member. An assembly on the chain matches any
		/// sub-part whose member is the same object or lists member among its sub-members. The
		/// match nearest the current design therefore wins, and no match gives null.
		/// </summary>
		private PartInstance findCorrectPartInstance(IDesignMember member)
		{
            Sequence subInclusions = currentSession.getInclusionPath();
            Sequence returnValue = new DList();
            DesignInstance candidateRoot = rootDesign;
            returnValue.pushBack(candidateRoot);
            
            ForwardIterator iter = subInclusions.start();
            while (! iter.atEnd())
			{
                Integer indexOfNext = (Integer)iter.nextElement();
                // Path indices are applied only while the chain has reached an assembly; once a
                // part is reached, the remaining indices are ignored.
                if (candidateRoot is AssemblyInstance)
				{
                    Sequence candidateInclusions = ((AssemblyInstance)candidateRoot).getSubInclusions();
                    InclusionInstance candidateInclusion = (InclusionInstance)candidateInclusions.at(indexOfNext.intValue());
                    candidateRoot = candidateInclusion.getIncludedDesign();
                    returnValue.pushBack(candidateRoot);
				}
			}
			
			while (! returnValue.isEmpty())
			{
                DesignInstance candidateDesign = (DesignInstance)returnValue.popBack();
                if (candidateDesign is PartInstance)
				{
                    if (((PartInstance)candidateDesign).getMember(true) == member)
                    {
                        return (PartInstance)candidateDesign;
                    }
				}
                else if (candidateDesign is AssemblyInstance)
                {
                    Sequence allParts = new Array();
                    ((AssemblyInstance)candidateDesign).collectAllSubParts(allParts);
                    ForwardIterator partsIterator = allParts.start();
                    while (!partsIterator.atEnd())
					{
                        PartInstance candidatePart = (PartInstance)partsIterator.nextElement();
                        IDesignMember candidateMember = candidatePart.getMember();
                        if (candidateMember == member)
						{
                            return candidatePart;
						}
						Sequence allMembers = new Array();
						candidateMember.getSubMembers(allMembers);
						if (allMembers.contains(member))
						{
							return candidatePart;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Depth-first through sub-inclusions in order, returning the first leaf whose member
		/// equals targetMember. Assemblies themselves are not compared, and a null instance or a
		/// null member gives null.
		/// </summary>
		private DesignInstance findingInstanceForMember(DesignInstance currentInstance, IDesignMember targetMember)
		{
			DesignContext me = this;
            if (currentInstance is AssemblyInstance)
            {
                AssemblyInstance currentAssy = (AssemblyInstance)currentInstance;
                Enumeration subInclusionsEnum = currentAssy.getSubInclusions().elements();
                while (subInclusionsEnum.hasMoreElements())
				{
                    InclusionInstance nextInclusion = (InclusionInstance)subInclusionsEnum.nextElement();
                    DesignInstance nextDesign = nextInclusion.getIncludedDesign();
                    DesignInstance subResult = me.findingInstanceForMember(nextDesign, targetMember);
                    if (subResult != null)
					{
						return subResult;
					}
				}
            }
            else if (currentInstance != null)
            {
                IDesignMember member = currentInstance.getMember();
                return member != null && member.Equals(targetMember) ? currentInstance : null;
            }
			return null;
		}

		/// <summary>
		/// The inclusion lists are rebuilt when the call is forced. An unforced call rebuilds them
		/// when the recorder is not committed, as for calls made outside a batch, or when its flags
		/// call for new inclusions. Example: a committed batch with only a constraint mating change
		/// has reinitializeInclusions false, so parts and subAssemblies are kept. The root is then
		/// updated for its active configuration, and setChanged marks this context changed.
		/// </summary>
		private void updateInstances(bool forceUpdate)
		{
			bool inclusionListRefreshRequested = !forceUpdate ? !changeRecorder.isAvailable() || changeRecorder.reinitializeInclusions() : forceUpdate;
			if (inclusionListRefreshRequested)
			{
				parts.clear();
				subAssemblies.clear();
			}
			if (rootDesign != null)
			{
                rootDesign.updateAll(rootDesign.getDesign().getActiveConfiguration().getId(), false, false, forceUpdate, changeRecorder);
            }
			setChanged();
		}
		
		/// <summary>
		/// Each sponsor turns a client instance of its class into the design object that the edit
		/// alerter tracks.
		/// </summary>
		private void initializeEditFilters()
		{
			StandardEditAlerter filter = getEditAlerter();
			filter.registerFilterSponsor(new AxisInstanceFactory(this, java.lang.Class.FromType(typeof(AxisInstance))));
			filter.registerFilterSponsor(new PlaneInstanceFactory(this, java.lang.Class.FromType(typeof(PlaneInstance))));
			filter.registerFilterSponsor(new PointInstanceFactory(this, java.lang.Class.FromType(typeof(PointInstance))));
			filter.registerFilterSponsor(new InclusionInstanceFactory(this, java.lang.Class.FromType(typeof(InclusionInstance))));
			filter.registerFilterSponsor(new DesignInstanceFactory(this, java.lang.Class.FromType(typeof(DesignInstance))));
			filter.registerFilterSponsor(new FaceInstanceFactory(this, java.lang.Class.FromType(typeof(FaceInstance))));
			filter.registerFilterSponsor(new EdgeInstanceFactory(this, java.lang.Class.FromType(typeof(EdgeInstance))));
			filter.registerFilterSponsor(new SurfaceInstanceFactory(this, java.lang.Class.FromType(typeof(SurfaceInstance))));
			filter.registerFilterSponsor(new DesignConfigurationInstanceFactory(this, java.lang.Class.FromType(typeof(DesignConfigurationInstance))));
		}

		/// <summary>
		/// Routes selection by type. Most types go straight to the current selection, while
		/// inclusions, feature states, sketches, planes and participant arrows use connectors that
		/// redirect the selection or add side effects.
		/// </summary>
		private void initializeSelectionRouter()
		{
			Selection select = getCurrentSelection();
            this.registerSelectionConnector(java.lang.Class.FromType(typeof(TopologyInstance)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(IAbstractAnnotationHolder)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(IDesignDimension)), new SelectionConnector(select, true));
			registerSelectionConnector(java.lang.Class.FromType(typeof(AxisInstance)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(PointInstance)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(IMating)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(DesignSectionView)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(IBlockPrimitive)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(IAssemblyExplodedView)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(ITrailSegment)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(DisplayAxis)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(InclusionInstance)), new InclusionInstanceSelectionConnector(this, select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(IDesignState)), new AnnotationSelectionConnector(this, select, false));
            registerSelectionConnector(java.lang.Class.FromType(typeof(IDesignSketch)), new SketchSelectionConnector(this, select, false));
            registerSelectionConnector(java.lang.Class.FromType(typeof(IDesignSketchXYZ)), new SketchXYZSelectionConnector(this, select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(PlaneInstance)), new PlaneSelectionConnector(this, select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(AssemblyInstance)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(PartInstance)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(ParticipantArrow)), new ParticipantSelectionConnector(this, select, true));
			registerSelectionConnector(java.lang.Class.FromType(typeof(SurfaceInstance)), new SelectionConnector(select, false));
			registerSelectionConnector(java.lang.Class.FromType(typeof(DesignConfigurationInstance)), new SelectionConnector(select, false));
		}
		
		/// <summary>
		/// Public and virtual; calling it again replaces each mediator with a new one and clears
		/// currentMediator.
		/// </summary>
		public virtual void initializeMediators()
		{
			currentMediator = null;
			
			configurationMediator = new DesignConfigurationMediator(this);
			chamferADMediator = new ChamferADMediator(this);
			chamferDDMediator = new ChamferDDMediator(this);
			externalCosmeticThreadMediator = new ExternalCosmeticThreadMediator(this);
			chamferVertexMediator = new ChamferVertexMediator(this);
			circularComponentPatternMediator = new CircularComponentPatternMediator(this);
			bigAssemblyPropertiesMediator = new BigAssemblyPropertiesMediator(this);
			designPropertiesMediatorFacade = new DesignPropertiesMediatorFacade(this);
			draftMediator = new DraftMediator(this);
			extrudeSketchMediator = new ExtrudeSketchMediator(this);
			featureCircularPatternMediator = new FeatureCircularPatternMediator(this);
			featureLinearPatternMediator = new FeatureLinearPatternMediator(this);
			topologyLinearPatternMediator = new TopologyLinearPatternMediator(this);
			topologyCircularPatternMediator = new TopologyCircularPatternMediator(this);
			featureMirrorPatternMediator = new FeatureMirrorPatternMediator(this);
			filletMediator = new FilletMediator(this);
			holeMediator = new HoleMediator(this);
			interferenceMediator = new InterferenceMediator(this);
			assemblyBooleanMediator = new AssemblyBooleanMediator(this);
			sectioningMediator = new SectioningMediator(this);
			linearComponentPatternMediator = new LinearComponentPatternMediator(this);
			loftMediator = new LoftMediator(this);
			designBooleanMediator = new DesignBooleanMediator(this);
			mateMediator = new MateMediator(this);
			editMatingMediator = new EditMatingMediator(this);
			moldCavityMediator = new MoldCavityMediator(this);
			partConfigurationMediator = new DesignPartConfigurationMediator(this);
			assemblyConfigurationMediator = new DesignAssemblyConfigurationMediator(this);
			placementMediator = new PrecisePlacementMediator(this);
			planeSpecificationMediator = new PlaneSpecificationMediator(this);
			pointSpecificationMediator = new PointSpecificationMediator(this);
			axisSpecificationMediator = new AxisSpecificationMediator(this);
			revolveSketchMediator = new RevolveSketchMediator(this);
			shellMediator = new ShellMediator(this);
			scaleMediator = new ScaleMediator(this);
			sweepSketchMediator = new SweepSketchMediator(this);
			redlineMediator = new DesignRedlineMediator(this);
            customOrientationMediator = new CustomOrientationMediator(this);
            // The measurement tool also receives a design-specific visitor.
            measurementToolMediator = new MeasurementToolMediator(this, mediatorContext, new DesignMeasurementToolVisitor());
			equationEditorMediator = new EquationEditorMediator(this, mediatorContext);
			removeFaceMediator = new RemoveFaceMediator(this);
			lookAtViewMediator = new LookAtViewMediator(this);
			checkBodyMediator = new CheckBodyMediator(this);
			offsetFaceMediator = new OffsetFaceMediator(this);
			moveFaceMediator = new MoveFaceMediator(this);
			insertCatalogFeatureMediator = new InsertCatalogFeatureMediator(this);
			exportCatalogFeatureMediator = new ExportCatalogFeatureMediator(this);
			cornerRoundMediator = new CornerRoundMediator(this);
			tabMediator = new TabMediator(this);
			closedCornerMediator = new ClosedCornerMediator(this);
			dimpleMediator = new DimpleMediator(this);
			flangeMediator = new FlangeMediator(this);
			unbendMediator = new UnbendMediator(this);
			rebendMediator = new RebendMediator(this);
			cornerChamferMediator = new CornerChamferMediator(this);
			punchMediator = new PunchMediator(this);
			helixMediator = new HelixMediator(this);
			insertSurfaceMediator = new InsertSurfaceMediator(this);
			trimModelMediator = new TrimModelMediator(this);
			thickenSurfaceMediator = new ThickenSurfaceMediator(this);
			explodedViewEditStepsMediator = new AssemblyExplodedViewEditStepsMediator(this);
			sketchOverlayMediator = new SketchOverlayMediator(this);
			contourFlangeMediator = new ContourFlangeMediator(this);
			contourChildFlangeOverrideMediator = new ContourChildFlangeOverrideMediator(this);
			loftedFlangeMediator = new LoftedFlangeMediator(this);
		}
		
		/// <summary>
		/// Seeds constraint display from the stored Show Constraints status.
		/// </summary>
		private void  initializeOptions()
		{
			setShowConstraints(getShowStatus("Show Constraints"));
		}

        /// <summary>
        /// Logs the selection for debugging. Any positive log level prints topology details, and
        /// level 3 or higher adds dumps of parts, assemblies, surfaces, states, sketches, reference
        /// geometry and configurations. Exceptions are logged rather than thrown, so a failed dump
        /// does not propagate into stopSelectingCurrent.
        /// </summary>
        [JavaFlags(18)]
        private void dumpSelection(System.String label, Selection selection)
        {
            try
            {
                int logLevel = ApplicationContext.getSingleton().getLogLevel();
                if (logLevel > 0)
                {
                    ApplicationContext.debug(label);
                    ForwardIterator iter = selection.getSelectedElements().start();
                    while (!iter.atEnd())
                    {
                        object element = iter.nextElement();
                        System.Console.Out.WriteLine("Selected Item:" + ApplicationContext.getShortClassNameAndHash(element));
                        ApplicationContext.debug("    " + element);
                        if (element is TopologyInstance)
                        {
                            ITopologyObject topology = ((TopologyInstance)element).getTopology();
                            bool printDebug = true;
                            if (element is SurfaceInstance)
                            {
                                SurfaceInstance surfaceInstance = (SurfaceInstance)element;
                                IDesign currentDesign = surfaceInstance.getOwner().getDesign();
                                IDesignSurface designSurface = surfaceInstance.getDesignSurface();
                                IDesignState designState = currentDesign.findDesignSurfaceState(designSurface);
                                // Surfaces whose state is suppressed or not applied get a
                                // separator line and skip the handle and autograph lines.
                                if (designState.isSuppressed() || !designState.isApplied())
                                {
                                    printDebug = false;
                                }
                                if (!printDebug)
                                {
                                    ApplicationContext.debug("<<----------------------------------->>");
                                }
                                ApplicationContext.debug("DesignState      = " + designState.getName());
                                ApplicationContext.debug("    stateID      = " + designState.getStateID());
                                ApplicationContext.debug("    isApplied    = " + designState.isApplied());
                                ApplicationContext.debug("    isSuppressed = " + designState.isSuppressed());
                                ApplicationContext.debug("    stateVersion = ...\n" + designState.getVersion());
                            }
                            if (printDebug)
                            {
                                // The handle is the topology object's hash code in hexadecimal.
                                ApplicationContext.debug("     handle = 0x" + (Integer.toHexString((((System.Object)topology) is System.String ? StringImpl.hashCode((System.String)(System.Object)topology) : ObjectImpl.hashCode(topology))) + ";  indexed autograph = " + topology.getAutograph() + "; stateID = " + topology.getStateID()));
                                System.String fullAutograph = topology.getFullAutograph();
                                ApplicationContext.debug("full autograph = " + fullAutograph);
                                System.String formatted = getCurrentSession().getHelperXYZ().formatFullAutographString(fullAutograph, "Formated Autograph:\n");
                                ApplicationContext.debug(formatted);
                            }
                        }
                        else if (logLevel >= 3)
                        {
                            if (element is PartInstance)
                            {
                                PartInstance partInstance = (PartInstance)element;
                                IDesignPart partDesign = (IDesignPart)partInstance.getDesign();
                                ISolidBody body = partDesign.getSolidBody();
                                if (body != null)
                                {
                                    ApplicationContext.debug("Topology Tables = \n" + body.getTopologyTables());
                                }
                            }
                            if (element is AssemblyInstance)
                            {
                                AssemblyInstance assyInst = (AssemblyInstance)element;
                                IDesignAssembly assy = (IDesignAssembly)assyInst.getDesign();
                                assy.dump(true);
                                // Each entry is a sequence of pairs of an inclusion and a string
                                // id, printed together on one line.
                                Sequence list = assy.getInclusionsWithMissingConfig(null, true);
                                if (list.size() > 0)
                                {
                                    System.Console.Out.WriteLine("Missing Inclusions (" + list.size() + ") ....");
                                    ForwardIterator e = list.start();
                                    while (e.hasMoreElements())
                                    {
                                        Sequence subList = (Sequence)e.get();
                                        System.Console.Out.Write("   ");
                                        ForwardIterator si = subList.start();
                                        while (si.hasMoreElements())
                                        {
                                            Pair p = (Pair)si.get();
                                            IDesignInclusion incl = (IDesignInclusion)p.first;
                                            System.String id = (System.String)p.second;
                                            System.String name = incl.getIncludedDesign().getOwner().getName();
                                            System.Console.Out.Write("(" + name + " - " + id + ") ");
                                            si.advance();
                                        }
                                        System.Console.Out.WriteLine("");
                                        e.advance();
                                    }
                                }
                            }
                            if (element is SurfaceInstance)
                            {
                                SurfaceInstance surfaceInstance = (SurfaceInstance)element;
                                IDesign currentDesign = surfaceInstance.getOwner().getDesign();
                                IDesignSurface designSurface = surfaceInstance.getDesignSurface();
                                IDesignState designState = currentDesign.findDesignSurfaceState(designSurface);
                                ApplicationContext.debug("<<----------------------------------->>");
                                ApplicationContext.debug("DesignState      = " + designState.getName());
                                ApplicationContext.debug("    stateID      = " + designState.getStateID());
                                ApplicationContext.debug("    isApplied    = " + designState.isApplied());
                                ApplicationContext.debug("    stateVersion = ...\n" + designState.getVersion());
                                ISolidBody tempBody = surfaceInstance.getSolidBody();
                                if (tempBody != null && designState.isApplied() && !designState.isSuppressed())
                                {
                                    ApplicationContext.debug("    surface body TimeStamp = " + tempBody.getTimeStamp());
                                }
                                designState.getOperation().debugDump();
                                ApplicationContext.debug(">>-----------------------------------<<");
                            }
                            else if (element is IDesignState)
                            {
                                ApplicationContext.debug("<<----------------------------------->>");
                                IDesignState designState = (IDesignState)element;
                                ApplicationContext.debug("DesignState           = " + designState.getName());
                                ApplicationContext.debug("              stateID = " + designState.getStateID());
                                ApplicationContext.debug("            isApplied = " + designState.isApplied());
                                ApplicationContext.debug("         isSuppressed = " + designState.isSuppressed());
                                if (element is IDesignPartState && ((IDesignPartState)element).getIsSolidBodyChanged())
                                {
                                    ApplicationContext.debug("    isSolidBodyChanged = true");
                                }
                                ApplicationContext.debug("         stateVersion = ...\n" + designState.getVersion());
                                if (designState != null)
                                {
                                    IDesign od = designState.getOwner().getOwnedDesign();
                                    if (od is IDesignPart)
                                    {
                                        ISolidBody tempBody = ((IDesignPart)od).getSolidBody();
                                        if (tempBody != null)
                                        {
                                            ApplicationContext.debug("    body TimeStamp = " + tempBody.getTimeStamp());
                                        }
                                    }
                                    designState.getOperation().debugDump();
                                }
                                ApplicationContext.debug(">>-----------------------------------<<");
                            }
                            else if (element is IDesignSketch)
                            {
                                IDesignSketch _sketch = (IDesignSketch)element;
                                ApplicationContext.debug("sketch : # display primitives = " + _sketch.countDisplayPrimitives());
                                ApplicationContext.debug("sketch : # guide primitives = " + _sketch.countGuidePrimitives());
                                ((com.renvonix.design.server.DesignSketch)_sketch).dump();
                            }
                            else if (element is IDesignSketchXYZ)
                            {
                                com.renvonix.design.sketchXYZ.IDesignSketchXYZ _sketch = (com.renvonix.design.sketchXYZ.IDesignSketchXYZ)element;
                                _sketch.debugDump();
                            }
                            else if (element is ReferenceGeometryInstance)
                            {
                                ReferenceGeometryInstance referenceGeometryInstance = (ReferenceGeometryInstance)element;
                                IDesign currentDesign = referenceGeometryInstance.getOwner().getDesign();
                                IDesignReferenceGeometry designReferenceGeometry = referenceGeometryInstance.getDesignReferenceGeometry();
                                IDesignState designState = currentDesign.findReferenceGeometryState(designReferenceGeometry);
                                ApplicationContext.debug("<<----------------------------------->>");
                                ApplicationContext.debug("DesignState      = " + designState.getName());
                                ApplicationContext.debug("    stateID      = " + designState.getStateID());
                                ApplicationContext.debug("    isApplied    = " + designState.isApplied());
                                ApplicationContext.debug("    isSuppressed = " + designState.isSuppressed());
                                ApplicationContext.debug("    stateVersion = ...\n" + designState.getVersion());
                                designState.getOperation().debugDump();
                                ApplicationContext.debug(">>-----------------------------------<<");
                            }
                            else if (element is DesignConfigurationInstance)
                            {
                                DesignConfigurationInstance configInstance = (DesignConfigurationInstance)element;
                                IDesignConfiguration configDesign = configInstance.getDesignConfiguration();
                                configDesign.debugDump();
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ApplicationContext.logException(ex);
            }
        }

		/// <summary>
		/// Collects every part, suppressed ones and those with missing configurations included, and
		/// points each instance of either the light or the loaded design at the loaded design.
		/// Topology is refreshed for each of them. Planes, axes and points are refreshed too, but
		/// only when the current design is an assembly with inter-design relations.
		/// </summary>
		private void replaceLightPartWithPart(IDesignPart lightDesign, IDesignPart loadedDesign)
		{
			Sequence allParts = collectAllParts(true, true);
			bool hasInterDesignRelations = false;
			DesignInstance design = getCurrentDesign();
			if (design != null)
			{
				IDesign ownedDesign = design.getDesign();
				if (ownedDesign != null && ownedDesign is IDesignAssembly)
				{
					hasInterDesignRelations = ((IDesignAssembly) ownedDesign).hasInterDesignRelations();
				}
			}
			ForwardIterator partsIterator = allParts.start();
			while (!partsIterator.atEnd())
			{
				PartInstance part = (PartInstance) partsIterator.nextElement();
				if (part.getDesign() == lightDesign || part.getDesign() == loadedDesign)
				{
					part.setDesign(loadedDesign);
					part.updateTopology();
					if (hasInterDesignRelations)
					{
						part.updatePlanes();
						part.updateAxes();
						part.updatePoints();
					}
				}
			}
		}
		
		/// <summary>
		/// Switches the edit context to design and does nothing when design is already current.
		/// Otherwise the old session loses its inclusion path, and a previous sub-session also
		/// stops being observed. The session for design is then found: the root session, or a
		/// sub-session by version, falling back to the root when none exists. Finally instances are
		/// rebuilt, selection and rollover are cleared, the first plane becomes current, and the
		/// engineering session follows.
		/// </summary>
		private void  setCurrentSession(DesignInstance design, bool setInclusionPath, bool refreshTopology, bool notify)
		{
            DesignContext me = this;
			// The root session keeps this observer; only sub-sessions are dropped.
			if (design != currentDesign && currentSession != null && currentSession != rootSession)
			{
                currentSession.deleteObserver(this);
			}
			if (design != currentDesign)
			{
				if (currentSession != null)
				{
                    // The old session's inclusion path is emptied before the switch.
                    currentSession.setInclusionPath(new Array());
				}
                if (design == rootDesign)
                {
                    currentSession = rootSession;
                }
                else
                {
                    currentSession = (IDesignSession) rootSession.getSubSessionForVersion(design.getVersion());
                }
				if (currentSession != null)
				{
					currentDesign = design;
				
					// This is added to help collaboration problem step 2... when a user is exploding
					// joints it's originating root assembly that has the assemblyExplodedViewSession
					// and therefore when the user changes editing context it is not cleared properly.
                    IEngineeringSession rootEss = currentSession.getRootSession();
					if (!(rootEss is IDrawingSession) && currentSession.getCurrentAssemblyExplodedViewSession() != null)
					{
                        currentSession.editAssemblyExplodedView(null, true);
					}
					
					// Do not call setDesign at this point or it will clear the map
					if (rootEss is IDesignSession && design is AssemblyInstance)
					{
						((AssemblyInstance) design).initMatingIdMap();
					}
					else
					{
						// For a drawing root or a non-assembly design, the instance is rebound to
						// the design owned by the new session's workspace.
						currentDesign.setDesign(currentSession.getWorkspace().getOwnedDesign());
					}
				}
				else
				{
					// No sub-session exists for the version, so the switch falls back to the root.
					currentSession = rootSession;
					currentDesign = rootDesign;
				}
                currentSession.addObserver(this);

				updateActivatedConfiguration = currentSession.getUpdateActivatedConfiguration();

				// refreshTopology becomes the force flag of updateInstances; an unforced call
				// still rebuilds the inclusion lists unless the recorder is committed.
				me.updateInstances(refreshTopology);
				startSelectingCurrent();

				// Selection and rollover are cleared between startSelectingCurrent and
				// stopSelectingCurrent.
				me.select(null);
				me.rollover(null);

				Sequence planes = currentDesign.getPlanes();
				// The first plane of the new design becomes current, or null when the design has
				// none.
				setCurrentPlane((planes.size() <= 0 ? null : (PlaneInstance) planes.front()));
				me.setCurrentEngineeringSession(currentSession);
				// The concatenated path is pushed only when asked: setRootSession skips it, while
				// updateCurrentContextOfEdit and the public overload ask for it.
				if (setInclusionPath)
				{
					Sequence newClientInclusionPath = me.findConcatenatedInclusionPath();
					currentSession.setInclusionPath(newClientInclusionPath);
				}
				setChanged();
				if (notify)
				{
					notifyObservers();
				}
				stopSelectingCurrent();
			}
		}
        
        /// <summary>
        /// Surfaces, XYZ sketches, and feature states whose operation is a boolean, shell,
        /// thicken-surface or trim-model operation count as advanced part modeling objects.
        /// </summary>
        private bool targetIsAdvancedPartModelingObject(object target)
        {
            
            if (target is SurfaceInstance)
            {
                return true;
            }
            if (target is IDesignSketchXYZ)
            {
                return true;
            }
            if (target is IDesignState)
            {
                IDesignOperation operation = ((IDesignState)target).getOperation();

                if (operation is IDesignBooleanOperation ||
                    operation is IShellOperation ||
                    operation is IThickenSurfaceOperation ||
                    operation is ITrimModelOperation)
                {
                    return true;
                }
            }
            return false;
        }
		
		/// <summary>
		/// A null sketch is ignored. Otherwise, when the sketch's plane producer is a design plane
		/// with an instance in the current design, that instance becomes the current plane.
		/// </summary>
		private void  updateSketchPlane(IDesignSketch sketch)
		{
			
			if (sketch != null)
			{
                IRemotePlaneProducerXYZ producer = sketch.getPlaneProducer();
                if (producer is IDesignPlane)
				{
					PlaneInstance match = currentDesign.findPlaneInstance((IDesignPlane) producer);
					if (match != null)
					{
						this.setCurrentPlane(match);
					}
				}
			}
		}

		/// <summary>
		/// Observable that carries hint text: setHint marks it changed and notifies observers with
		/// the hint as the argument.
		/// </summary>
		[JavaFlags(34)]
		private class HintHelper : Notable
		{
            [JavaFlags(32770)]private DesignContext context;
			
			[JavaFlags(0)]
			public virtual void setHint(System.String hint)
			{
				setChanged();
				notifyObservers(hint);
			}
			
			[JavaFlags(2)]
			public HintHelper(DesignContext u)
			{
				context = u;
			}
		}


		/// <summary>
		/// Event built from buffered notes. Each note is added to this summary with addNote, and
		/// getObservations returns the summary itself, so it can be read wherever an IDesignEvent
		/// is expected.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/design/IDesignEvent;")]
		[JavaFlags(34)]
		private class LocalObservationSummary : ObservationSummary, IDesignEvent
		{
            [JavaFlags(32770)]private DesignContext context;
			
			[JavaFlags(0)]
			public LocalObservationSummary(DesignContext u, Sequence pendingNotes)
			{
				context = u;
				ForwardIterator iter = pendingNotes.start();
                while (!iter.atEnd())
				{
					this.addNote((ObservationNote) iter.nextElement());
				}
			}
			
			public virtual ObservationSummary  getObservations()
			{
				return this;
			}
		}
		
		/// <summary>
		/// Record of what changed during one batch. updateContext calls record for each note, which
		/// routes the note by the runtime type of its object to one of the connectors below, and
		/// the connectors raise flags or add designs to sets. commit then marks the record ready,
		/// the query methods tell the instance update what to refresh, and reset clears everything
		/// in the finally block of updateContext.
		/// </summary>
		[JavaFlags(32)]
		public class ChangeRecorder
		{
			/// <summary>
			/// True between commit and reset; updateInstances treats an uncommitted recorder as
			/// unknown and rebuilds the inclusion lists.
			/// </summary>
			private bool committed;
			/// <summary>
			/// Raised by the full update connector for design notes that are not about light
			/// loading; it makes hasChanges and every update query report true.
			/// </summary>
			private bool forceUpdate;
			/// <summary>
			/// Dispatches recorded objects by type to the connectors registered in
			/// initializeUpdateRouters.
			/// </summary>
			private Router updateRouter;
			private bool addedConfiguration;
			private bool modifiedConfiguration;
			private bool removedConfiguration;
			/// <summary>
			/// Designs whose feature states were added, modified or removed during the batch;
			/// updateTopology checks membership for each design.
			/// </summary>
			private HashSet designsWithAddedState;
			private HashSet designsWithModifiedState;
			private HashSet designsWithRemovedState;
			/// <summary>
			/// Designs whose axes, planes or points changed; updateDesignGeometry checks membership
			/// for each design.
			/// </summary>
			private HashSet designsWithModifiedRefGeom;
			private bool addedSurface;
			private bool modifiedSurface;
			private bool removedSurface;
			private bool addedSketch;
			private bool modifiedSketch;
			private bool addedSketchXYZ;
			private bool modifiedSketchXYZ;
			private bool removedSketchXYZ;
			private bool removedSketch;
			private bool addedConstraintMating;
			private bool modifiedConstraintMating;
			private bool removedConstraintMating;
			private bool addedPatternMating;
			private bool modifiedPatternMating;
			private bool removedPatternMating;
			private bool addedDesignInclusion;
			private bool modifiedDesignInclusion;
			private bool removedDesignInclusion;
			private bool modifiedExplodedView;
			private bool modifiedDesignMember;
			private bool modifiedProfile;
			private bool modifiedInclusionVisibility;
			private bool modifiedInclusionConfiguration;
			private bool changedActiveConfiguration;
			private bool modifiedInclusionRefGeomVisibility;
			/// <summary>
			/// Raised when an assembly finishes light loading; it makes updateTransforms and
			/// hasChanges report true.
			/// </summary>
			private bool assemblyLightLoadingCompleted;
			[JavaFlags(32770)]private DesignContext context;

			[JavaFlags(0)]
            public ChangeRecorder(DesignContext parent)
			{
                context = parent;
                committed = false;
				forceUpdate = false;
				updateRouter = new Router();

				addedConfiguration = false;
				modifiedConfiguration = false;
				removedConfiguration = false;
				designsWithAddedState = new HashSet();
				designsWithModifiedState = new HashSet();
				designsWithRemovedState = new HashSet();
				designsWithModifiedRefGeom = new HashSet();
				
				addedSurface = false;
				modifiedSurface = false;
				removedSurface = false;
				
				addedSketch = false;
				modifiedSketch = false;
				addedSketchXYZ = false;
                modifiedSketchXYZ = false;
                removedSketchXYZ = false;
                removedSketch = false;
				
				addedConstraintMating = false;
				modifiedConstraintMating = false;
				removedConstraintMating = false;
				
				addedPatternMating = false;
				modifiedPatternMating = false;
				removedPatternMating = false;
				
				addedDesignInclusion = false;
				modifiedDesignInclusion = false;
				removedDesignInclusion = false;
				modifiedExplodedView = false;
				modifiedDesignMember = false;
                modifiedProfile = false;
				modifiedInclusionVisibility = false;
				modifiedInclusionConfiguration = false;
				changedActiveConfiguration = false;
                modifiedInclusionRefGeomVisibility = false;
				assemblyLightLoadingCompleted = false;
				
				initializeUpdateRouters();
			}
			
			[JavaFlags(0)]
			public virtual void  commit()
			{
				committed = true;
			}
			
			/// <summary>
			/// True when any flag is raised or any design set is non-empty; updateContext rebuilds
			/// instances only then.
			/// </summary>
			[JavaFlags(0)]
			public virtual bool hasChanges()
			{
		        if (forceUpdate
				    || addedConfiguration || modifiedConfiguration || removedConfiguration
		            || !designsWithAddedState.isEmpty() || !designsWithModifiedState.isEmpty() || !designsWithRemovedState.isEmpty()
                    || !designsWithModifiedRefGeom.isEmpty()
					|| addedSurface || modifiedSurface || removedSurface
					|| addedSketch || modifiedSketch || modifiedInclusionRefGeomVisibility
                    || addedSketchXYZ || modifiedSketchXYZ || removedSketchXYZ
                    || removedSketch
					|| addedConstraintMating || modifiedConstraintMating || removedConstraintMating
					|| addedPatternMating || modifiedPatternMating || removedPatternMating
					|| addedDesignInclusion || modifiedDesignInclusion || removedDesignInclusion
					|| modifiedExplodedView || modifiedDesignMember || modifiedProfile
					|| modifiedInclusionVisibility || modifiedInclusionConfiguration || changedActiveConfiguration
					|| assemblyLightLoadingCompleted)
				{
					return true;
				}
				return false;
			}
			
			[JavaFlags(0)]
			public virtual void  @record(object instance, object argument)
			{
				// The router picks the connector by the runtime type of instance.
				updateRouter.execute(instance, argument);
			}
			
			[JavaFlags(0)]
			public virtual void  reset()
			{
				forceUpdate = false;
				
				addedConfiguration = false;
				modifiedConfiguration = false;
				removedConfiguration = false;
				designsWithAddedState.clear();
				designsWithModifiedState.clear();
				designsWithRemovedState.clear();
				designsWithModifiedRefGeom.clear();
				
				addedSurface = false;
				modifiedSurface = false;
				removedSurface = false;
				
				addedSketch = false;
				modifiedSketch = false;
				addedSketchXYZ = false;
                modifiedSketchXYZ = false;
                removedSketchXYZ = false;
                removedSketch = false;

				addedConstraintMating = false;
				modifiedConstraintMating = false;
				removedConstraintMating = false;
				
				addedPatternMating = false;
				modifiedPatternMating = false;
				removedPatternMating = false;
				
				addedDesignInclusion = false;
				modifiedDesignInclusion = false;
				removedDesignInclusion = false;
				modifiedExplodedView = false;
				modifiedDesignMember = false;
                modifiedProfile = false;
				modifiedInclusionVisibility = false;
				modifiedInclusionConfiguration = false;
				changedActiveConfiguration = false;
				modifiedInclusionRefGeomVisibility = false;
				assemblyLightLoadingCompleted = false;

				committed = false;
			}
			
			[JavaFlags(0)]
			public virtual bool isAvailable()
			{
				return committed;
			}
			
			/// <summary>
			/// True when the change can add, remove or reorder instances: forced updates,
			/// configuration changes, pattern matings, added or removed inclusions, and changes to
			/// inclusion visibility or configuration. Example: a constraint mating change alone
			/// returns false and is left to updateTransforms, while a restored inclusion counts as
			/// added and returns true.
			/// </summary>
			[JavaFlags(0)]
			public virtual bool reinitializeInclusions()
			{
				int returnValue = (! forceUpdate && ! modifiedConfiguration && ! addedPatternMating && ! modifiedPatternMating && ! removedPatternMating && ! addedDesignInclusion && ! removedDesignInclusion && ! modifiedInclusionVisibility && ! modifiedInclusionConfiguration && ! changedActiveConfiguration && ! addedConfiguration && ! removedConfiguration)?0:1;
				return returnValue != 0;
			}
			
			[JavaFlags(0)]
			public virtual bool updateDesignGeometry(IDesign design)
			{
                // True when the design's topology must update or its reference geometry changed;
                // membership is tested by comparing get with null.
                int returnValue = !updateTopology(design) && designsWithModifiedRefGeom.get(design) == null ? 0:1;
				return returnValue != 0;
			}
			
			[JavaFlags(0)]
			public virtual bool updateDesignConfigurations()
			{
				// Added, modified or removed configurations, or a forced update, require the
				// configuration instances to update.
				int returnValue = (! forceUpdate && ! addedConfiguration && ! modifiedConfiguration && ! removedConfiguration)?0:1;
				return returnValue != 0;
			}
			
			[JavaFlags(0)]
			public virtual bool updateTopology(IDesign design)
			{
                // Decided per design: a forced update, or any added, modified or removed state
                // recorded for that design.
                int returnValue = !forceUpdate && designsWithAddedState.get(design) == null &&
                                  designsWithModifiedState.get(design) == null &&
                                  designsWithRemovedState.get(design) == null
                                      ? 0
                                      : 1;
				return returnValue != 0;
			}
			
			[JavaFlags(0)]
			public virtual bool updateTransforms()
			{
				// Transforms update for forced updates, configuration changes, constraint matings,
				// inclusions that were moved or otherwise modified, exploded view changes, member
				// transforms and completed light loads.
				int returnValue = (! forceUpdate && ! modifiedConfiguration && ! addedConstraintMating && ! modifiedConstraintMating && ! removedConstraintMating && ! modifiedDesignInclusion && ! modifiedExplodedView && ! modifiedDesignMember && ! assemblyLightLoadingCompleted)?0:1;
				return returnValue != 0;
			}
			
			/// <summary>
			/// One connector is registered per design object type.
			/// </summary>
			private void initializeUpdateRouters()
			{
				IRouteConnector connector = new FullUpdateConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesign)), connector);
				
				connector = new ConfigurationConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignConfiguration)), connector);
				
				connector = new StateConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignState)), connector);
				
				connector = new SurfaceConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignSurface)), connector);
				
				connector = new SketchConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignSketch)), connector);
				
				connector = new SketchXYZConnector(this);
                updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignSketchXYZ)), connector);
				
				connector = new ConstraintMatingConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IConstraintMating)), connector);
				
				connector = new PatternMatingConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IPatternMating)), connector);
				
				connector = new ExplodedViewConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IAssemblyExplodedView)), connector);
				
				connector = new MemberConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignMember)), connector);
				
				connector = new AxisConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignAxis)), connector);
				
				connector = new PlaneConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignPlane)), connector);
				
				connector = new PointConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignPoint)), connector);
				
				connector = new InclusionConnector(this);
				updateRouter.registerConnector(java.lang.Class.FromType(typeof(IDesignInclusion)), connector);

		        connector = new ProfileConnector(this);
                updateRouter.registerConnector(java.lang.Class.FromType(typeof(Profile)), connector);

                // Notes whose object is a java.lang.Boolean are routed to the geometry visibility
                // connector.
                connector = new GeometryVisibilityConnector(this);
                updateRouter.registerConnector(java.lang.Class.FromType(typeof(java.lang.Boolean)), connector);
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class FullUpdateConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public FullUpdateConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				/// <summary>
				/// Adjectives are compared by reference. A light-load note on an assembly only
				/// records completed loading, and a light-part replacement note changes nothing
				/// here because updateContext handles it. Any other design note forces a full
				/// update and prints a line to the console.
				/// </summary>
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
					if (note.adjective == IDesignSession.LIGHTLOAD)
					{
						if (instance is IDesignAssembly)
						{
							recorder.assemblyLightLoadingCompleted = true;
						}
					}
					else if (note.adjective == IDesignSession.REPLACELIGHTPARTWITHPART)
					{
						// nothing to update
					}
					else
					{
						recorder.forceUpdate = true;
						System.Console.Out.WriteLine("fullUpdateConnector executed for: " + instance + ", " + argument);
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class ConfigurationConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public ConfigurationConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				/// <summary>
				/// Every configuration note clears the selection first, even one whose type no
				/// branch records.
				/// </summary>
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					this.recorder.context.clearSelection();
					ObservationNote note = (ObservationNote) argument;
					if (note.type == ObservationNote.ADD)
					{
						recorder.addedConfiguration = true;
					}
					else if (note.type == ObservationNote.MODIFY)
					{
						recorder.modifiedConfiguration = true;
					}
					else if (note.type == ObservationNote.REMOVE)
					{
						recorder.removedConfiguration = true;
					}
					else if (note.type == ObservationNote.SELECT && note.adjective == IDesignSession.CHANGEACTIVECONFIGURATON)
					{
						// Only a SELECT whose adjective is the same object as
						// CHANGEACTIVECONFIGURATON counts as an activation.
						recorder.changedActiveConfiguration = true;
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class StateConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public StateConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				/// <summary>
				/// The design comes from the note's parent when that is a design, otherwise from
				/// the state's owner. SELECT is recorded as a modification, like MODIFY.
				/// </summary>
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
					IDesign design = null;
					if (note.getParent() != null && note.getParent() is IDesign)
					{
						design = (IDesign) note.getParent();
					}
					if (design == null)
					{
						IDesignState state = (IDesignState) instance;
						design = state.getOwner().getOwnedDesign();
					}
					if (design != null)
					{
			            if (note.type == ObservationNote.ADD)
						{
							recorder.designsWithAddedState.add(design);
						}
						else if (note.type == ObservationNote.MODIFY || note.type == ObservationNote.SELECT)
						{
							recorder.designsWithModifiedState.add(design);
						}
						else if (note.type == ObservationNote.REMOVE)
						{
							recorder.designsWithRemovedState.add(design);
						}
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class SurfaceConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public SurfaceConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
	                if (note.type == ObservationNote.ADD)
					{
						recorder.addedSurface = true;
					}
					else if (note.type == ObservationNote.MODIFY)
					{
						recorder.modifiedSurface = true;
					}
					else if (note.type == ObservationNote.REMOVE)
					{
						recorder.removedSurface = true;
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class SketchConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public SketchConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
					if (note.type == ObservationNote.ADD)
					{
						recorder.addedSketch = true;
					}
					else if (note.type == ObservationNote.MODIFY)
					{
						// A modified sketch that cannot be deleted also marks its parent design's
						// state as modified, which makes updateTopology true for that design; the
						// parent is cast to IDesign.
						recorder.modifiedSketch = true;
						IDesignSketch sketch = (IDesignSketch) instance;
						if (!((IDeletable) sketch).canDelete())
						{
							recorder.designsWithModifiedState.add((IDesign) note.getParent());
						}
					}
					else if (note.type == ObservationNote.REMOVE)
					{
						// Removing a sketch clears the selection before the flag is raised.
						recorder.context.clearSelection();
						recorder.removedSketch = true;
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class SketchXYZConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public SketchXYZConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
					if (note.type == ObservationNote.ADD)
					{
						recorder.addedSketchXYZ = true;
					}
					else if (note.type == ObservationNote.MODIFY)
					{
						recorder.modifiedSketchXYZ = true;
						IDesignSketchXYZ sketch = (IDesignSketchXYZ) instance;
						// Same rule as for planar sketches: an XYZ sketch that cannot be deleted
						// marks its parent design's state as modified.
						if (!sketch.canDelete())
						{
							recorder.designsWithModifiedState.add((IDesign) note.getParent());
						}
					}
					else if (note.type == ObservationNote.REMOVE)
					{
						recorder.context.clearSelection();
						recorder.removedSketchXYZ = true;
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class ConstraintMatingConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public ConstraintMatingConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				/// <summary>
				/// Constraint mating flags feed updateTransforms, not reinitializeInclusions.
				/// </summary>
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
					if (note.type == ObservationNote.ADD)
					{
						recorder.addedConstraintMating = true;
					}
					else if (note.type == ObservationNote.MODIFY)
					{
						recorder.modifiedConstraintMating = true;
					}
					else if (note.type == ObservationNote.REMOVE)
					{
						recorder.removedConstraintMating = true;
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class PatternMatingConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public PatternMatingConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				/// <summary>
				/// Pattern mating flags feed reinitializeInclusions, so any pattern mating change
				/// rebuilds the inclusion lists.
				/// </summary>
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
					if (note.type == ObservationNote.ADD)
					{
						recorder.addedPatternMating = true;
					}
					else if (note.type == ObservationNote.MODIFY)
					{
						recorder.modifiedPatternMating = true;
					}
					else if (note.type == ObservationNote.REMOVE)
					{
						recorder.removedPatternMating = true;
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class ExplodedViewConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public ExplodedViewConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				/// <summary>
				/// Only MODIFY and SELECT notes matter; adding or removing an exploded view records
				/// nothing here.
				/// </summary>
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
					if (note.type == ObservationNote.MODIFY || note.type == ObservationNote.SELECT)
					{
						recorder.modifiedExplodedView = true;
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class MemberConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public MemberConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
					// Only transform, preview and retain-selection adjectives, compared with
					// Equals, count as member changes.
					if (note.adjective.Equals(IEngineeringSession.TRANSFORM) || note.adjective.Equals(IEngineeringSession.PREVIEW) || note.adjective.Equals(IEngineeringSession.TRANSFORM_RETAIN_SELECTION))
					{
						recorder.modifiedDesignMember = true;
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class AxisConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public AxisConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					// Axis notes clear the selection, and the parent design, when one is given, is
					// marked for a reference geometry update.
					this.recorder.context.clearSelection();
					ObservationNote note = (ObservationNote) argument;
					IDesign design = null;
					if (note.getParent() != null && note.getParent() is IDesign)
					{
						design = (IDesign) note.getParent();
					}
					if (design != null)
					{
						recorder.designsWithModifiedRefGeom.add(design);
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class PlaneConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public PlaneConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					this.recorder.context.clearSelection();
					ObservationNote note = (ObservationNote) argument;
					IDesign design = null;
					if (note.getParent() != null && note.getParent() is IDesign)
					{
						design = (IDesign) note.getParent();
					}
					if (design != null)
					{
						recorder.designsWithModifiedRefGeom.add(design);
					}
					// After a plane removal, the front of the current design's plane list becomes
					// the current plane.
					if (note.type == ObservationNote.REMOVE)
					{
						recorder.context.setCurrentPlane((PlaneInstance) recorder.context.currentDesign.getPlanes().front());
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class PointConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public PointConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					// Unlike axis and plane notes, point notes leave the selection alone.
					ObservationNote note = (ObservationNote) argument;
					IDesign design = null;
					if (note.getParent() != null && note.getParent() is IDesign)
					{
						design = (IDesign) note.getParent();
					}
					if (design != null)
					{
						recorder.designsWithModifiedRefGeom.add(design);
					}
				}
			}

			[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
			[JavaFlags(32)]
			public class InclusionConnector : IRouteConnector
			{
				[JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public InclusionConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}
				
				public virtual void  execute(System.Object instance, System.Object argument)
				{
					ObservationNote note = (ObservationNote) argument;
					if (note.type == ObservationNote.ADD)
					{
						// An added inclusion clears the selection before the flag is raised.
						recorder.context.clearSelection();
						recorder.addedDesignInclusion = true;
					}
					else if (note.type == ObservationNote.MODIFY)
					{
						// MODIFY is split by adjective, compared by reference. Visibility and
						// instance-configuration changes rebuild the inclusions, and a restore
						// counts as an added inclusion. Anything else is a plain modification,
						// handled by updateTransforms.
						if (note.adjective == IEngineeringSession.VISIBILITY)
						{
							recorder.modifiedInclusionVisibility = true;
						}
						else if (note.adjective == IDesignSession.CHANGEINSTANCECONFIGURATION)
						{
							recorder.modifiedInclusionConfiguration = true;
						}
						else if (note.adjective == IEngineeringSession.RESTORE)
						{
							recorder.addedDesignInclusion = true;
						}
						else
						{
							recorder.modifiedDesignInclusion = true;
						}
					}
					else if (note.type == ObservationNote.REMOVE)
					{
						recorder.removedDesignInclusion = true;
					}
				}
			}

	        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
	        [JavaFlags(32)]
	        public class ProfileConnector : IRouteConnector
	        {
	            [JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public ProfileConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}

	            public virtual void execute(System.Object instance, System.Object argument)
	            {
	                ObservationNote note = (ObservationNote)argument;
	                if (note.type == ObservationNote.MODIFY)
	                {
	                    // Any profile modification refreshes the properties, but only a profile
	                    // holding a Default Units value also raises modifiedProfile.
	                    recorder.context.updateProperties();
	                    if (((Profile)instance).getValue("Default Units") != null)
	                    {
	                        recorder.modifiedProfile = true;
	                    }
	                }
	            }
	        }

	        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
	        [JavaFlags(32)]
	        public class GeometryVisibilityConnector : IRouteConnector
	        {
	            [JavaFlags(32770)]private DesignContext.ChangeRecorder recorder;

				public GeometryVisibilityConnector(DesignContext.ChangeRecorder recorder)
				{
					this.recorder = recorder;
				}

	            public virtual void execute(object instance, object argument)
	            {
	                ObservationNote note = (ObservationNote)argument;
	                // Only MODIFY notes with the geometry visibility adjective count.
	                if (note.type == ObservationNote.MODIFY && note.adjective == IDesignSession.CHANGEGEOMETRYVISIBILITY)
	                {
	                    recorder.modifiedInclusionRefGeomVisibility = true;
	                }
	            }
	        }
		}


		/// <summary>
		/// Used with Finding.detect in findTargetDesign to match a part instance whose member
		/// equals the stored member.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		[JavaFlags(32)]
		public class MemberPartInstancePredicate : UnaryPredicate
		{
	        [JavaFlags(32770)]private DesignContext context;
			[JavaFlags(16)]
			public readonly IMember member;

			public MemberPartInstancePredicate(DesignContext context, IMember member)
			{
				this.context = context;
				this.member = member;
			}
			
			public virtual bool execute(System.Object argument)
			{
				return member.Equals(((PartInstance) argument).getMember());
			}
		}


		/// <summary>
		/// Edit-filter sponsors like this one turn a selected client instance into the design
		/// object that the edit alerter works with; here an axis instance yields its design axis.
		/// </summary>
		[JavaFlags(32)]
		public class AxisInstanceFactory : FactorySponsor
		{
	        [JavaFlags(32770)]private DesignContext context;

			public AxisInstanceFactory(DesignContext context, java.lang.Class type) : base(type)
			{
				this.context = context;
			}
			
			public override System.Object newInstance(System.Object argument)
			{
				return ((AxisInstance) argument).getDesignAxis();
			}
		}


		[JavaFlags(32)]
		public class PlaneInstanceFactory : FactorySponsor
		{
	        [JavaFlags(32770)]private DesignContext context;

			public PlaneInstanceFactory(DesignContext context, java.lang.Class type) : base(type)
			{
				this.context = context;
			}
			
			public override System.Object newInstance(System.Object argument)
			{
				return ((PlaneInstance) argument).getDesignPlane();
			}
		}


		[JavaFlags(32)]
		public class PointInstanceFactory : FactorySponsor
		{
	        [JavaFlags(32770)]private DesignContext context;

			public PointInstanceFactory(DesignContext context, java.lang.Class type) : base(type)
			{
				this.context = context;
			}
			
			public override System.Object newInstance(System.Object argument)
			{
				return ((PointInstance) argument).getDesignPoint();
			}
		}

		[JavaFlags(32)]
		public class InclusionInstanceFactory : FactorySponsor
		{
	        [JavaFlags(32770)]private DesignContext context;

			public InclusionInstanceFactory(DesignContext context, java.lang.Class type) : base(type)
			{
				this.context = context;
			}
			
			public override System.Object newInstance(System.Object argument)
			{
				return ((InclusionInstance) argument).getInclusion();
			}
		}


		/// <summary>
		/// A design instance maps to the inclusion that holds it; the root, which has no owning
		/// inclusion, maps to null.
		/// </summary>
		[JavaFlags(32)]
		public class DesignInstanceFactory : FactorySponsor
		{
	        [JavaFlags(32770)]private DesignContext context;

			public DesignInstanceFactory(DesignContext context, java.lang.Class type) : base(type)
			{
				this.context = context;
			}
			
			public override System.Object newInstance(System.Object argument)
			{
                InclusionInstance owner = ((DesignInstance)argument).getOwner();
				return owner == null ? null : owner.getInclusion();
			}
		}


		/// <summary>
		/// A face maps to the inclusion of the part it belongs to, or null when that part is the
		/// root.
		/// </summary>
		[JavaFlags(32)]
		public class FaceInstanceFactory : FactorySponsor
		{
	        [JavaFlags(32770)]private DesignContext context;

			public FaceInstanceFactory(DesignContext context, java.lang.Class type) : base(type)
			{
				this.context = context;
			}
			
			public override System.Object newInstance(System.Object argument)
			{
                InclusionInstance owner = ((TopologyInstance)argument).getPart().getOwner();
				return owner == null ? null : owner.getInclusion();
			}
		}


		/// <summary>
		/// An edge maps the same way as a face: to the inclusion of its part, or null for a root
		/// part.
		/// </summary>
		[JavaFlags(32)]
		public class EdgeInstanceFactory : FactorySponsor
		{
	        [JavaFlags(32770)]private DesignContext context;

			public EdgeInstanceFactory(DesignContext context, java.lang.Class type) : base(type)
			{
				this.context = context;
			}
			
			public override System.Object newInstance(System.Object argument)
			{
                InclusionInstance owner = ((TopologyInstance)argument).getPart().getOwner();
				return owner == null ? null : owner.getInclusion();
			}
		}


		[JavaFlags(32)]
		public class SurfaceInstanceFactory : FactorySponsor
		{
			[JavaFlags(32770)]private DesignContext context;

			public SurfaceInstanceFactory(DesignContext context, java.lang.Class type) : base(type)
			{
				this.context = context;
			}
			
			public override System.Object newInstance(System.Object argument)
			{
				return ((SurfaceInstance) argument).getDesignSurface();
			}
		}


		[JavaFlags(32)]
		public class DesignConfigurationInstanceFactory : FactorySponsor
		{
	        [JavaFlags(32770)]private DesignContext context;

			public DesignConfigurationInstanceFactory(DesignContext context, java.lang.Class type) : base(type)
			{
				this.context = context;
			}
			
			/// <summary>
			/// Returns null without the design configuration permission, so configurations then
			/// yield no design object to track.
			/// </summary>
			public override System.Object newInstance(System.Object argument)
			{
				System.Object returnValue;
                if (!context.mayUseDesignConfigurations)
                {
                    returnValue = null;
                }
                else
                {
                    returnValue = ((DesignConfigurationInstance)argument).getDesignConfiguration();
				}
				return returnValue;
			}
		}


		/// <summary>
		/// Selecting an inclusion selects the design it includes instead.
		/// </summary>
		[JavaFlags(32)]
		public class InclusionInstanceSelectionConnector : SelectionConnector
		{
	        [JavaFlags(32770)]private DesignContext context;

			public InclusionInstanceSelectionConnector(DesignContext context, Selection selection, bool flag) : base(selection, flag)
			{
				this.context = context;
			}
			
			[JavaFlags(4)]
			public override void  routeSelect(Selection selection, System.Object instance, bool clearFirst)
			{
				InclusionInstance inclusion = (InclusionInstance) instance;
				base.routeSelect(selection, inclusion.getIncludedDesign(), clearFirst);
			}
		}


		[JavaFlags(32)]
		public class AnnotationSelectionConnector : SelectionConnector
		{
	        [JavaFlags(32770)]private DesignContext context;

			public AnnotationSelectionConnector(DesignContext context, Selection selection, bool flag) : base(selection, flag)
			{
				this.context = context;
			}
			
			/// <summary>
			/// A feature state that defines a sketch is replaced in the selection by that sketch,
			/// or else by its XYZ sketch. An insert-surface state is replaced by the current part's
			/// surface instance with the same state ID, falling back to the state itself. A
			/// plane-creating state is selected as it is and also moves the current plane: to its
			/// own plane when applied, to the design's first plane when pending.
			/// </summary>
			[JavaFlags(4)]
			public override void  routeSelect(Selection selection, System.Object instance, bool clearFirst)
			{
				IDesignState annotationOwner = (IDesignState) instance;
				IDesignSketch definedSketch = annotationOwner.getDefinedSketch();
				IDesignSketchXYZ definedSketchXYZ = annotationOwner.getDefinedSketchXYZ();
				if (definedSketch == null && definedSketchXYZ == null)
				{
                    IDesignOperation op = annotationOwner.getOperation();
                    if (op is IInsertSurfaceOperation)
					{
                        DesignInstance currentPart = context.getCurrentDesign();
						if (currentPart is PartInstance)
						{
                            Sequence surfaces = ((PartInstance)currentPart).getSurfaces();
							bool found = false;
							ForwardIterator iter = surfaces.start();
							while (! iter.atEnd())
							{
								SurfaceInstance surfaceInstance = (SurfaceInstance) iter.get();
								if (surfaceInstance.getStateID() == annotationOwner.getStateID())
								{
									found = true;
									base.routeSelect(selection, surfaceInstance, clearFirst);
									break;
								}
                                iter.advance();
							}
							if (!found)
							{
								base.routeSelect(selection, annotationOwner, clearFirst);
							}
						}
						else
						{
							base.routeSelect(selection, annotationOwner, clearFirst);
						}
                    }
                    else if (op is IDesignPlaneOperation)
					{
                        IDesignPlane plane = ((IDesignPlaneOperation)op).getPlane();
						PlaneInstance matching = context.getCurrentDesign().findPlaneInstance(plane);
						base.routeSelect(selection, annotationOwner, clearFirst);
						if (annotationOwner.isApplied())
						{
							context.setCurrentPlane(matching);
						}
						else if (annotationOwner.isPending())
						{
							Sequence planes = context.currentDesign.getPlanes();
							context.setCurrentPlane((planes.size() <= 0 ? null : (PlaneInstance) planes.front()));
						}
					}
					else
					{
						base.routeSelect(selection, annotationOwner, clearFirst);
                    }
				}
				else if (definedSketch != null)
				{
					base.routeSelect(selection, definedSketch, clearFirst);
					// The sketch plane follows only when a clearing selection leaves exactly one
					// element; otherwise null is passed and updateSketchPlane does nothing.
					context.updateSketchPlane(!clearFirst || context.countCurrentSelectedElements() != 1?null:definedSketch);
				}
				else
				{
                    base.routeSelect(selection, definedSketchXYZ, clearFirst);
                }
			}
		}


		[JavaFlags(32)]
		public class SketchSelectionConnector : SelectionConnector
		{
	        [JavaFlags(32770)]private DesignContext context;

			public SketchSelectionConnector(DesignContext context, Selection selection, bool flag) : base(selection, flag)
			{
				this.context = context;
			}
			
			[JavaFlags(4)]
			public override void  routeSelect(Selection selection, System.Object instance, bool clearFirst)
			{
				base.routeSelect(selection, instance, clearFirst);
				// Same rule as for sketches reached through their state: the plane follows only a
				// clearing selection that leaves a single element.
				context.updateSketchPlane(!clearFirst || context.countCurrentSelectedElements() != 1?null:(IDesignSketch) instance);
			}
		}

		[JavaFlags(32)]
		public class SketchXYZSelectionConnector : SelectionConnector
		{
	        [JavaFlags(32770)]private DesignContext context;

			public SketchXYZSelectionConnector(DesignContext context, Selection selection, bool flag) : base(selection, flag)
			{
				this.context = context;
			}
			
			[JavaFlags(4)]
			public override void  routeSelect(Selection selection, System.Object instance, bool clearFirst)
			{
				base.routeSelect(selection, instance, clearFirst);
			}
		}

		[JavaFlags(32)]
		public class PlaneSelectionConnector : SelectionConnector
		{
	        [JavaFlags(32770)]private DesignContext context;

			public PlaneSelectionConnector(DesignContext context, Selection selection, bool flag) : base(selection, flag)
			{
				this.context = context;
			}
			
			/// <summary>
			/// Selecting a plane also makes it the current plane; planeSelection then holds it only
			/// if it is visible.
			/// </summary>
			[JavaFlags(4)]
			public override void  routeSelect(Selection selection, System.Object instance, bool clearFirst)
			{
				base.routeSelect(selection, instance, clearFirst);
				context.setCurrentPlane((PlaneInstance) instance);
			}
		}


		[JavaFlags(32)]
		public class ParticipantSelectionConnector : SelectionConnector
		{
	        [JavaFlags(32770)]private DesignContext context;

			public ParticipantSelectionConnector(DesignContext context, Selection selection, bool flag) : base(selection, flag)
			{
				this.context = context;
			}
			
			/// <summary>
			/// Only arrows owned by the local peer's endpoint are selected; arrows owned by other
			/// peers are passed over without selecting anything.
			/// </summary>
			[JavaFlags(4)]
			public override void  routeSelect(Selection selection, System.Object instance, bool clearFirst)
			{
				ParticipantArrow arrow = (ParticipantArrow) instance;
				if (Orb.getSingleton().getLocalPeerEndPoint().Equals(arrow.getOwner()))
				{
					base.routeSelect(selection, instance, clearFirst);
				}
			}
		}
	}
}
