/*
 * Drives the interactive creation and editing of hole features on a part. It picks a base plane
 * from the selection or the current plane, keeps a boundary condition through a
 * BoundaryConditionMediator helper, and holds one lazily built hole object per hole type, with
 * currentHole as the one being edited. For a new hole, onActivate seeds the plane and a blind end
 * condition. For an existing operation, updateCurrentOperation loads a copy of its hole and keeps
 * the old plane and condition for cancel. noteChanges pushes the helper's condition into
 * currentHole, canCommit gates the result, and newOperation commits the condition and sketch
 * session and returns an operation built from a copy of currentHole. On deactivation, per-type
 * sizes, the thread and the type index are saved in display units so the next activation starts
 * from them.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.design.client
{
 /**
 * <P>Title: com.renvonix.design.client.HoleMediator</P>
 * <P>Description:
 * Mediator class for creating or modifying holes in
 * parts.
 * </P>
 */
public sealed class HoleMediator : DesignStateMediator
{
        /// <summary>
        /// Interest areas name the input steps; three are built with an element type, FaceInstance
        /// or VertexInstance. The selection observer below ignores selections while the current
        /// interest area is SET_TOPOLOGY.
        /// </summary>
        public static readonly InterestArea SET_CENTER_POINT = new InterestArea("Set center point",typeof(FaceInstance));
        public static readonly InterestArea SET_VERTEX = new InterestArea("Set vertex",typeof(VertexInstance));
        public static readonly InterestArea SET_TOPOLOGY = new InterestArea("Set topology",typeof(FaceInstance));
	public static readonly InterestArea SET_SURFACE_OFFSET = new InterestArea("Set surface offset");
        public static readonly InterestArea SET_TYPE = new InterestArea("Set hole type");
        public static readonly InterestArea SET_DEPTH = new InterestArea("Set hole depth");
        public static readonly InterestArea SET_DEPTH_CONDITION = new InterestArea("Set hole depth");
     
        /// <summary>
        /// Default drill angle given to every drilled hole type until a value has been remembered
        /// from a built hole.
        /// </summary>
        private static readonly AngleUV DRILL_ANGLE = AngleUV.fromDegrees(118.0);
        /// <summary>
        /// Default sizes are in display units; each hole getter turns them into model units with
        /// displayToModelDistanceUnits when it first builds a hole.
        /// </summary>
        private const double COUNTER_DEPTH = 0.5;
        private const double COUNTER_DIAMETER = 0.9;
        private const double DIAMETER = 0.5;
        private const double MAJOR_DIAMETER = 0.75;
       
        /// <summary>
        /// Type indices 0 to 9 tie getHoleIndex, which maps a hole to its index, to getHoleByIndex,
        /// which maps an index back to the cached hole of that type; lastHoleIndex holds one of
        /// them, or -1 for none.
        /// </summary>
        private const int COUNTERBOREDDRILLED_HOLE	= 0;
        private const int COUNTERBORED_HOLE				= 1;
        private const int COUNTERDRILLEDDRILLED_HOLE	= 2;
        private const int COUNTERDRILLED_HOLE				= 3;
        private const int COUNTERSUNKDRILLED_HOLE			= 4;
        private const int COUNTERSUNK_HOLE				= 5;
        private const int SIMPLEDRILLED_HOLE				= 6;
        private const int SIMPLE_HOLE						= 7;
        private const int TAPEREDDRILLED_HOLE				= 8;
        private const int TAPERED_HOLE					= 9;
	/// <summary>
	/// One manager shared by every HoleMediator instance; a thread added to it while editing is
	/// tracked in nonLocalThread so onDeactivate can remove it again.
	/// </summary>
	private static readonly TappedThreadManager tappedThreadManager = 
	    TappedThreadManager.getInstance();

        /// <summary>
        /// Remembered per-type values in display units. rememberLastValues refreshes them from the
        /// built holes on deactivation, and the hole getters read them when building a hole anew.
        /// Each type keeps its own set, so a changed simple-hole diameter leaves the counterbored
        /// diameters as they were.
        /// </summary>
        private double lastCounterBoredDrilledCounterDiameter = COUNTER_DIAMETER;
        private double lastCounterBoredDrilledCounterDepth = COUNTER_DEPTH;
        private double lastCounterBoredDrilledDiameter = DIAMETER;
        private AngleUV lastCounterBoredDrilledDrillAngle = DRILL_ANGLE;
                                                        
        private double lastCounterBoredCounterDiameter = COUNTER_DIAMETER;
        private double lastCounterBoredCounterDepth = COUNTER_DEPTH;
        private double lastCounterBoredDiameter = DIAMETER;
                                                        
        private double lastCounterDrilledDrilledCounterDiameter = COUNTER_DIAMETER;
        private double lastCounterDrilledDrilledCounterDepth = COUNTER_DEPTH;
        private double lastCounterDrilledDrilledDiameter = DIAMETER;
        private AngleUV lastCounterDrilledDrilledDrillAngle = DRILL_ANGLE;
        private AngleUV lastCounterDrilledDrilledCounterDrillAngle = DRILL_ANGLE;
                                                        
        private double lastCounterDrilledCounterDiameter = COUNTER_DIAMETER;
        private double lastCounterDrilledCounterDepth = COUNTER_DEPTH;
        private double lastCounterDrilledDiameter = DIAMETER;
        private AngleUV lastCounterDrilledDrillAngle = DRILL_ANGLE;

        private double lastCounterSunkDrilledCounterDiameter = COUNTER_DIAMETER;
        private double lastCounterSunkDrilledDiameter = DIAMETER;
        private AngleUV lastCounterSunkDrilledDrillAngle = DRILL_ANGLE;


        private double lastCounterSunkCounterDiameter = COUNTER_DIAMETER;
        private double lastCounterSunkDiameter = DIAMETER;
                                                        
        private double lastSimpleHoleDiameter = DIAMETER;
                                                        
        private double lastSimpleDrilledDiameter = DIAMETER;
        private AngleUV lastSimpleDrilledDrillAngle = DRILL_ANGLE;
                                                        
        private double lastTaperedDrilledDiameter = DIAMETER;
        private double lastTaperedDrilledMajorDiameter = MAJOR_DIAMETER;
        private AngleUV lastTaperedDrilledDrillAngle = DRILL_ANGLE;
                                                        
        private double lastTaperedDiameter = DIAMETER;
        private double lastTaperedMajorDiameter = MAJOR_DIAMETER;
        /// <summary>
        /// Thread that newly built holes receive; setTappedThread, setCurrentHoleNoUpdate and
        /// rememberLastValues update it.
        /// </summary>
        private TappedThread lastTappedThread = null;
	/// <summary>
	/// Set only when updateCurrentOperation had to add an edited hole's thread to the shared
	/// manager; onDeactivate removes that thread from the manager and clears this field.
	/// </summary>
	private TappedThread nonLocalThread = null; 
        /// <summary>
        /// Type index of the hole that was current at the last deactivation; the starting -1 makes
        /// getCurrentHole begin with a simple hole.
        /// </summary>
        private int lastHoleIndex = -1;

        /// <summary>
        /// Holds the boundary condition that noteChanges copies into currentHole, plus the depth
        /// parameter, direction and root point set through it.
        /// </summary>
        BoundaryConditionMediator helper = null;

        /// <summary>
        /// One lazily built hole per type, reset to null on deactivation; currentHole refers to one
        /// of them or to a hole passed to setCurrentHole.
        /// </summary>
        private CounterBoredDrilledHole counterBoredDrilledHole = null;
        private CounterBoredHole counterBoredHole = null;
        private CounterDrilledDrilledHole counterDrilledDrilledHole = null;
        private CounterDrilledHole counterDrilledHole = null;
        private CounterSunkDrilledHole counterSunkDrilledHole = null;
        private CounterSunkHole counterSunkHole = null;
        private Hole currentHole = null;
        /// <summary>
        /// Set by setBasePlane; callers read and reset it through getBasePlaneChanged and
        /// setBasePlaneChanged, and onActivate resets it for a new hole.
        /// </summary>
        private bool isBasePlaneChanged = false;
        /// <summary>
        /// While true, canCommit refuses; only setIsEmpty changes it.
        /// </summary>
        private bool empty;
        /// <summary>
        /// False right after onActivate, true once newOperation or updateCurrentOperation has run.
        /// </summary>
        private bool editing;
        private bool isModifyingExistingHole = false;
        /// <summary>
        /// Re-entry guard for HoleSelectionObserver: a selection update that arrives while one is
        /// being handled is ignored.
        /// </summary>
        private bool isProcessingSelection = false;
        /// <summary>
        /// The sketch returned by committing the session in newOperation, or the existing
        /// operation's sketch in updateCurrentOperation; null for a new hole until then.
        /// </summary>
        private IDesignSketch locatingSketch = null;

        /// <summary>
        /// Captured by updateCurrentOperation so preCancelPendingChanges can restore them;
        /// newOperation and onDeactivate clear them.
        /// </summary>
        private IBoundaryCondition oldBoundaryCondition = null;
        private IRemotePlaneProducerXYZ oldBasePlane = null;
        private MatingInstance oldBasePlaneInstance = null;
        /// <summary>
        /// Plane the hole is placed on, with the picked instance; canCommit refuses while basePlane
        /// is null.
        /// </summary>
        private IRemotePlaneProducerXYZ basePlane = null;
        private MatingInstance basePlaneInstance = null;
        private SimpleDrilledHole simpleDrilledHole = null;
        private SimpleHole simpleHole = null;
        private TaperedDrilledHole taperedDrilledHole = null;
        private TaperedHole taperedHole = null;
        private SelectionObserver selectionObserver;

	/// <summary>
	/// Registers with the base mediator for IHoleOperation and creates the helper and selection
	/// observer, both bound to this instance; the observer is attached only in onActivate.
	/// </summary>
	public HoleMediator(DesignContext context)
	    : base(context, java.lang.Class.FromType(typeof(IHoleOperation)))
	{
	    helper = new BoundaryConditionMediator(this);
	    selectionObserver = new HoleSelectionObserver(this);
	}
        
        public override bool overrideUndo()
        {
            return false;
        }
      
        /// <summary>
        /// Every check must pass for a commit. The diameter check goes through getCurrentHole,
        /// which builds a hole if none exists. After it, a base plane must be set, the hole and its
        /// boundary condition must be valid, and the condition needs a root point producer. A depth
        /// that resolves to 0 or less, or an invalid helper state, also returns false.
        /// </summary>
        public override bool canCommit()
        {
	    // A thread that has a name but a zero length blocks the commit, so a chosen thread must be
	    // given a length first.
	    if (getTappedThread() != null &&
		getTappedThread().getName() != null && getThreadLength() == 0)
		    return false;
            if (getCurrentHole().getDiameter() <= 0)
               return false;
            if (basePlane == null)
                return false;
	    if (currentHole == null)
		return false;
	    if (!currentHole.isValid())
		return false;
	    if (isEmpty())
		return false;
            IBoundaryCondition boundaryCondition = currentHole.
		getBoundaryCondition();
	    if (boundaryCondition == null)
		return false;
	    if (boundaryCondition.getRootPointProducer() == null)
		return false;
	    if (!boundaryCondition.isValid())
		return false;
	    if (boundaryCondition.getActualDepth() <= 0)
		return false;
	    if (!helper.isValid())
		return false;
            return true;
        }

        public void forceUpdate()
        {
            noteChanges();
        }

        public IRemotePlaneProducerXYZ getBasePlane()
        {
            return basePlane;
        }

        public MatingInstance getBasePlaneInstance()
        {
            return basePlaneInstance;
        }

	/// <summary>
	/// Looks up the instance for a plane member and producer through the context; the cast assumes
	/// findTarget yields a MatingInstance, and any other non-null result throws.
	/// </summary>
	public MatingInstance getCatalogBasePlaneInstance(
	IRemotePlaneProducerXYZ basePlaneRemote, IMember basePlaneMember)
	{
	    return (MatingInstance)getContext().findTarget(basePlaneMember,
		basePlaneRemote);
	}

        public BoundaryConditionMediator getBoundaryConditionMediator()
        {
            return helper;
        }

        /// <summary>
        /// Returns the cached hole of this type. On the first call, it builds the hole from the
        /// remembered display-unit values converted to model units, plus the helper's current
        /// boundary condition. It then gives the hole the remembered thread if one exists. The
        /// other hole getters follow the same pattern for their own types.
        /// </summary>
        public CounterBoredDrilledHole getCounterBoredDrilledHole()
        {
            if (counterBoredDrilledHole == null)
            {
                counterBoredDrilledHole = new CounterBoredDrilledHole(
                    displayToModelDistanceUnits(lastCounterBoredDrilledCounterDiameter),
                    displayToModelDistanceUnits(lastCounterBoredDrilledCounterDepth),
                    displayToModelDistanceUnits(lastCounterBoredDrilledDiameter),
                    lastCounterBoredDrilledDrillAngle,
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
		    counterBoredDrilledHole.setTappedThread(lastTappedThread);
                }
            }
            return counterBoredDrilledHole;
        }

        public CounterBoredHole getCounterBoredHole()
        {
            if (counterBoredHole == null)
            {
                counterBoredHole = new CounterBoredHole(
                    displayToModelDistanceUnits(lastCounterBoredCounterDiameter),
                    displayToModelDistanceUnits(lastCounterBoredCounterDepth),
                    displayToModelDistanceUnits(lastCounterBoredDiameter),
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
		    counterBoredHole.setTappedThread(lastTappedThread);
                }
                
            }
            return counterBoredHole;
        }

        public CounterDrilledDrilledHole getCounterDrilledDrilledHole()
        {
            if (counterDrilledDrilledHole == null)
            {
                // The argument order differs from the field order: counter diameter, counter depth
                // and counter drill angle come before the main diameter and drill angle.
                counterDrilledDrilledHole = new CounterDrilledDrilledHole(
                    displayToModelDistanceUnits(lastCounterDrilledDrilledCounterDiameter),
                    displayToModelDistanceUnits(lastCounterDrilledDrilledCounterDepth),
                    lastCounterDrilledDrilledCounterDrillAngle,
                    displayToModelDistanceUnits(lastCounterDrilledDrilledDiameter),
                    lastCounterDrilledDrilledDrillAngle,
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
		    counterDrilledDrilledHole.setTappedThread(lastTappedThread);
                }
                
            }
            return counterDrilledDrilledHole;
        }

        public CounterDrilledHole getCounterDrilledHole()
        {
            if (counterDrilledHole == null)
            {
                counterDrilledHole = new CounterDrilledHole(
                    displayToModelDistanceUnits(lastCounterDrilledCounterDiameter),
                    displayToModelDistanceUnits(lastCounterDrilledCounterDepth),
                    displayToModelDistanceUnits(lastCounterDrilledDiameter),
                    lastCounterDrilledDrillAngle,
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
		    counterDrilledHole.setTappedThread(lastTappedThread);
                }
                
            }
            return counterDrilledHole;
        }

        public CounterSunkDrilledHole getCounterSunkDrilledHole()
        {
            if (counterSunkDrilledHole == null)
            {
                // The counter-sink angle is not remembered but chosen by the unit mode at build
                // time: 90 degrees when the current mode is MM, 82 degrees for any other mode.
                counterSunkDrilledHole = new CounterSunkDrilledHole(
                    displayToModelDistanceUnits(
                    lastCounterSunkDrilledCounterDiameter),
                    displayToModelDistanceUnits(lastCounterSunkDrilledDiameter),
                    lastCounterSunkDrilledDrillAngle,
                    getContext().getUnitOptions().getCurrentUnitMode() ==
                    UnitOptions.Unit.MM ?
                    AngleUV.fromDegrees(90.0) :
                    AngleUV.fromDegrees(82.0),
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
		    counterSunkDrilledHole.setTappedThread(lastTappedThread);
                }
            }
            return counterSunkDrilledHole;
        }

        public CounterSunkHole getCounterSunkHole()
        {
            if (counterSunkHole == null)
            {
                // Same unit-mode rule for the counter-sink angle as getCounterSunkDrilledHole: 90
                // degrees in MM mode, otherwise 82.
                counterSunkHole = new CounterSunkHole(
                    displayToModelDistanceUnits(lastCounterSunkCounterDiameter),
                    displayToModelDistanceUnits(lastCounterSunkDiameter),
                    getContext().getUnitOptions().getCurrentUnitMode() ==
                    UnitOptions.Unit.MM ?
		    AngleUV.fromDegrees(90.0) :
		    AngleUV.fromDegrees(82.0),
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
		    counterSunkHole.setTappedThread(lastTappedThread);
                }
                
            }
            return counterSunkHole;
        }

        /// <summary>
        /// The hole getters capture whatever condition the helper holds when they build a hole;
        /// noteChanges later refreshes currentHole with the newer one.
        /// </summary>
        public IBoundaryCondition getCurrentBoundaryCondition()
        {
            return helper.getBoundaryCondition();
        }

        /// <summary>
        /// Lazily picks the current hole: first the type in lastHoleIndex, then a simple hole when
        /// the index is -1 or outside 0 to 9. For example, deactivating with a tapered hole stores
        /// 9, so the next activation starts with getTaperedHole built from the remembered tapered
        /// sizes.
        /// </summary>
        public Hole getCurrentHole()
        {
            if (currentHole == null)
            {
                currentHole = getHoleByIndex(lastHoleIndex);
                if (currentHole == null)
                {
                    currentHole = getSimpleHole();
		    if (lastTappedThread != null)
                    {
                        currentHole.setTappedThread(lastTappedThread);
                    }
                }
            }
            return currentHole;
        }

        public bool getIsModifyingExistingHole()
        {
            return isModifyingExistingHole;
        }

        public SimpleDrilledHole getSimpleDrilledHole()
        {
            if (simpleDrilledHole == null)
            {
                simpleDrilledHole = new SimpleDrilledHole(
                    displayToModelDistanceUnits(lastSimpleDrilledDiameter),
                    lastSimpleDrilledDrillAngle,
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
		   simpleDrilledHole.setTappedThread(lastTappedThread);
                }
                
            }
            return simpleDrilledHole;
        }

        public SimpleHole getSimpleHole()
        {
            if (simpleHole == null)
            {
                simpleHole = new SimpleHole(
                    displayToModelDistanceUnits(lastSimpleHoleDiameter),
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
	       	    simpleHole.setTappedThread(lastTappedThread);
                }
            }
            return simpleHole;
        }

        public TaperedDrilledHole getTaperedDrilledHole()
        {
            if (taperedDrilledHole == null)
            {
                // The major diameter is passed before the diameter, as in getTaperedHole.
                taperedDrilledHole = new TaperedDrilledHole(
                    displayToModelDistanceUnits(lastTaperedDrilledMajorDiameter),
                    displayToModelDistanceUnits(lastTaperedDrilledDiameter),
		    lastTaperedDrilledDrillAngle,
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
		    taperedDrilledHole.setTappedThread(lastTappedThread);
                }
            }
            return taperedDrilledHole;
        }

        public TaperedHole getTaperedHole()
        {
            if (taperedHole == null)
            {
                taperedHole = new TaperedHole(
                    displayToModelDistanceUnits(lastTaperedMajorDiameter),
                    displayToModelDistanceUnits(lastTaperedDiameter),
                    getCurrentBoundaryCondition());
		if (lastTappedThread != null)
                {
		    taperedHole.setTappedThread(lastTappedThread);
                }                
            }
            return taperedHole;
        }

	/// <summary>
	/// Until a current hole exists, the remembered thread is reported instead of the hole's own.
	/// </summary>
	public TappedThread getTappedThread()
	{
	    return (currentHole == null) ? lastTappedThread :
		currentHole.getTappedThread();
	}

	/// <summary>
	/// Reports 0 when there is no current hole; otherwise it reports the hole's own setting.
	/// </summary>
	public int getThreadDiameterSource()
	{
	    return (currentHole != null) ?
		currentHole.getThreadDiameterSource() :
		0;
	}

	/// <summary>
	/// Falls back in order: the current hole's thread length, then the remembered thread's length,
	/// then 0.0 when neither thread exists; canCommit treats that 0 as missing when the thread has
	/// a name.
	/// </summary>
	public double getThreadLength()
	{
	    return (currentHole == null || currentHole.getTappedThread() == null) ?
		((lastTappedThread != null) ? lastTappedThread.getThreadLength() :
		 0.0) : currentHole.getTappedThread().getThreadLength();
	}

        public TappedThreadManager getTappedThreadManager()
        {
	    return tappedThreadManager;
        }

        /// <summary>
        /// While active, copies the helper's boundary condition into currentHole before calling the
        /// base implementation, so the hole carries the latest depth and direction. A null
        /// condition leaves the hole's previous one in place.
        /// </summary>
        public override void noteChanges(Object @object)
        {
            if (isActive())
            {
                // update current hole boundary condition. 
		if (currentHole != null)
                {
		    IBoundaryCondition bc = getCurrentBoundaryCondition();
		    if (bc != null)
                    {
			currentHole.setBoundaryCondition(bc);
                    }
                }
            }
            base.noteChanges(@object);
        }

        /// <summary>
        /// Marks the plane as changed and notifies at once, before any boundary-condition change
        /// the caller makes next, as onActivate does.
        /// </summary>
        public void setBasePlane(IRemotePlaneProducerXYZ basePlane,
			  MatingInstance basePlaneInstance)
        {
            this.basePlane = basePlane;
            this.basePlaneInstance = basePlaneInstance;
            isBasePlaneChanged = true;
            noteChanges();
        }

        /// <summary>
        /// Notifying form of setCurrentHoleNoUpdate.
        /// </summary>
        public void setCurrentHole(Hole currentHole)
        {
            setCurrentHoleNoUpdate(currentHole);
            noteChanges();
        }

        /// <summary>
        /// Also makes the hole's thread the remembered one so holes built later inherit it; a null
        /// hole throws here because its thread is read.
        /// </summary>
        public void setCurrentHoleNoUpdate(Hole currentHole)
        {
            this.currentHole = currentHole;
            lastTappedThread = currentHole.getTappedThread();
        }

        public void setIsModifyingExistingHole(bool isModifyingExistingHole)
        {
            this.isModifyingExistingHole = isModifyingExistingHole;
        }

	/// <summary>
	/// Scales a non-null thread by the inverse of the context's default unit conversion factor, so
	/// a factor of 2 gives 0.5. It then attaches the thread to the current hole, building one if
	/// needed, and remembers it. A null thread is passed on unscaled and also becomes the
	/// remembered one.
	/// </summary>
	public void setTappedThread(TappedThread tappedThread)
	{
	    if (tappedThread != null)
	    {
	        tappedThread.setModelUnitsConversionFactor(
		1.0 / getContext().getCurrentDefaultUnitConversionFactor());
	    }
	    getCurrentHole().setTappedThread(tappedThread);
	    lastTappedThread = tappedThread;
	}

        /// <summary>
        /// Ignored unless the current hole already has a thread; setThreadLength follows the same
        /// rule.
        /// </summary>
        public void setThreadDiameterSource(int threadDiameterSource)
	{
	    if (currentHole != null &&
		    currentHole.getTappedThread() != null)
	    currentHole.setThreadDiameterSource(threadDiameterSource);
	}

	public void setThreadLength(double threadLength)
	{
	    if (currentHole != null &&
		    currentHole.getTappedThread() != null)
	    currentHole.getTappedThread().setThreadLength(threadLength);
	}

        public bool getBasePlaneChanged()
        {
                return isBasePlaneChanged;
        }

        public void setBasePlaneChanged(bool isBasePlaneChanged)
        {
            this.isBasePlaneChanged = isBasePlaneChanged;
        }

        public bool isEmpty()
        {
            return empty;
        }

        public bool isEditing()
        {
            return editing;
        }

	 public void setIsEmpty(bool isEmpty)
	 {
	     this.empty = isEmpty;
	 }

	/// <summary>
	/// XOR with true inverts the flag: a negative depth reports false, a non-negative depth reports
	/// true, and no boundary condition reports false.
	/// </summary>
	public bool getIsPlaneReversed()
	{
	    bool defaultValue = true; 
	    IBoundaryCondition bc = getBoundaryConditionMediator().
	    getBoundaryCondition();
	    return bc != null && (bc.getIsDepthNegative() ^ defaultValue);
	}

	/// <summary>
	/// Inverse of getIsPlaneReversed: passing true asks the helper for a non-reversed depth, since
	/// true XOR true is false, and then notifies.
	/// </summary>
	public void setIsPlaneReversed(bool isPlaneReversed)
	{
	    bool defaultValue = true; 
	    getBoundaryConditionMediator().
	    setIsDepthReversed(isPlaneReversed ^ defaultValue);
	    noteChanges();
	}

	public IDesignSketch getLocatingSketch()
	{
	    return locatingSketch;
	}

        /// <summary>
        /// Marks the mediator as editing and builds the hole operation from the committed helper
        /// condition and sketch.
        /// </summary>
        public override ITopologyOperation newOperation()
        {
            oldBasePlane = null;        // don't need this value anymore...
            oldBasePlaneInstance = null;
            oldBoundaryCondition = null;
            editing = true;
            helper.commitBoundaryCondition();
            locatingSketch = getSession().commitSketchSession();
            // Commit order matters: the boundary condition is committed first, then the sketch
            // session. The sketch the session returns is kept as the locating sketch. The hole is
            // copied with copy(), so later changes on currentHole stay out of the operation.
            return getFactory().newHoleOperation(locatingSketch,
		currentHole.copy());
        }

        /// <summary>
        /// Order matters here. rememberLastValues runs while the cached holes and currentHole still
        /// exist, because it reads them; only afterwards are they set to null. The observer is then
        /// detached, and any thread that updateCurrentOperation added to the shared manager is
        /// removed before the base class deactivates.
        /// </summary>
        public override void onDeactivate()
        {
            basePlane = oldBasePlane = null;
            oldBasePlaneInstance = null;
            oldBoundaryCondition = null;
            helper.clear();
            rememberLastValues();
            counterBoredDrilledHole = null;
            counterBoredHole = null;
            counterDrilledDrilledHole = null;
            counterDrilledHole = null;
            counterSunkDrilledHole = null;
            counterSunkHole = null;
            currentHole = null;
            simpleDrilledHole = null;
            simpleHole = null;
            taperedDrilledHole = null;
            taperedHole = null;
            getContext().removeCurrentSelectionObserver(selectionObserver);
	    if (nonLocalThread != null)
	    {
	        tappedThreadManager.removeTappedThread(nonLocalThread);
	        nonLocalThread = null;
	    }
            base.onDeactivate();
        }

        /// <summary>
        /// Attaches the selection observer on each activation. With no current operation, a new
        /// hole is being placed. The base plane comes from the first selected element when it is a
        /// usable face or a design plane; otherwise it comes from the context's current plane. Each
        /// branch installs a fresh blind end condition and aims its direction along the plane
        /// normal, with the root point at the origin.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            editing = false;
            setIsActive(true);
            getContext().addCurrentSelectionObserver(selectionObserver);
            
            if (getCurrentOperation() == null)
            {
                isBasePlaneChanged = false;
		locatingSketch = null;
		Sequence selection = getContext().getCurrentSelectedElements();
		if (selection != null && !selection.isEmpty())
                {
		    if ((selection.front() is FaceInstance))
                    {
			FaceInstance fi = (FaceInstance)selection.front();
			// Faces that carry a surface are dropped from the selection and cannot become the base
			// plane; a face without a normal plane stays selected but is not used.
			if (fi.getSurface() == null)
                        {
			    IFace face = fi.getFace();
			    if (face.hasNormalPlane())
                            {
				PlaneXYZ normalPlane = face.getNormalPlane();
				// The face itself serves as the plane producer; its normal plane only supplies the
				// direction.
				setBasePlane(face, fi);
				helper.setBoundaryCondition(
				getSession().newBlindEndCondition(
                    null,
                    null,
                    null,
				    true));
				getBoundaryConditionMediator().
				    setDirectionAndRootPoint(
					new VectorHolderXYZ(normalPlane.normal),
					new PointHolderXYZ(PointXYZ.ORIGIN_XYZ),
					true);
                            }
		       } 
		       else
                        {
			    // Eliminate all surfaces 
			   selection.remove(fi);
                        }
                    }
		       // Also reached after a surface face was removed, so a plane instance that was
		       // behind it in the selection can still be used.
		       if(!selection.isEmpty() && selection.front() is PlaneInstance)
                        {
			    PlaneInstance pi = (PlaneInstance)selection.front();
			    IDesignPlane designPlane = pi.getDesignPlane();
			    setBasePlane(designPlane, pi);
			    helper.setBoundaryCondition(
			        getSession().newBlindEndCondition(
                    null,
                    null,
                    null,
				    true));
			    getBoundaryConditionMediator().
			        setDirectionAndRootPoint(
				    new VectorHolderXYZ(
				        designPlane.getPlane().normal),
				    new PointHolderXYZ(PointXYZ.ORIGIN_XYZ),
				    true);
                        }
                }
                // Fallback when the selection gave no usable plane, including a null or empty
                // selection.
                if (getBasePlane() == null)
                {
                    IDesignPlane designPlane = getContext().getCurrentPlane().
			getDesignPlane();
                    setBasePlane(designPlane, getContext().getCurrentPlane());
                    helper.setBoundaryCondition(
			getSession().newBlindEndCondition(
                null,
                null,
                null,
			    true));
                    getBoundaryConditionMediator().
                       	setDirectionAndRootPoint(
			    new VectorHolderXYZ(
				designPlane.getPlane().normal),
			    new PointHolderXYZ(PointXYZ.ORIGIN_XYZ),
			    true);
                }
            }
        }

        /// <summary>
        /// Clears the depth parameter that onSetParameters handed to the helper.
        /// </summary>
        public override void onResetParameters()
        {
            base.onResetParameters();
            helper.setDepthParameter(null);
        }

        /// <summary>
        /// For an existing hole operation, hands its depth parameter to the helper; a null
        /// operation or a null depth leaves the helper as it was.
        /// </summary>
        public override void onSetParameters()
        {
            base.onSetParameters();
            IHoleOperation holeOperation =
		(IHoleOperation)getCurrentOperation();
            if (holeOperation != null)
            {
                IDoubleParameter depthParameter = holeOperation.getHole().
		    getBoundaryCondition().getDepth();
                if (depthParameter != null)
                {
                    helper.setDepthParameter(depthParameter);
                }
            }
        }

        /// <summary>
        /// Loads an existing hole operation for editing. The base plane instance comes from the
        /// context and stays null when the target is not a MatingInstance. The old condition and
        /// plane are stored for preCancelPendingChanges, and the operation's own boundary condition
        /// is then given to the helper.
        /// </summary>
        public override void updateCurrentOperation()
        {
            editing = true;
            IHoleOperation holeOperation =
		(IHoleOperation)getCurrentOperation();
            setLocatingSketch(holeOperation.getSketch());
            IDesignMember basePlaneMember = holeOperation.getSketch().getPlaneMember();
            IRemotePlaneProducerXYZ basePlane = holeOperation.getSketch().getPlaneProducer();
            Object temp = getContext().findTarget(basePlaneMember, basePlane);
            MatingInstance basePlaneInstance = null;
            if (temp is MatingInstance)
                basePlaneInstance = (MatingInstance)temp;
            setBasePlane(basePlane, basePlaneInstance);
            
            Hole editedHole = holeOperation.getHole().copy();
            // Two copies are taken: editedHole serves the diameter check and the thread lookup,
            // and a second copy becomes the current hole. A copy with a diameter of 0 or less is
            // not installed, and the cached holes stay as they were.
            if (editedHole.getDiameter() > 0)
            {
                setupHoles(holeOperation.getHole().copy());
            }
            setIsModifyingExistingHole(true);
            oldBoundaryCondition = holeOperation.getHole().getBoundaryCondition();
            oldBasePlane = holeOperation.getSketch().getPlaneProducer();
            oldBasePlaneInstance = basePlaneInstance;
            helper.setBoundaryCondition(
		holeOperation.getHole().getBoundaryCondition());
	    TappedThread tt = editedHole.getTappedThread();
	    // A thread the shared manager does not already hold is added to it and recorded in
	    // nonLocalThread, so onDeactivate removes it again.
	    if (tt != null)
	    {
	        if (!tappedThreadManager.isInternalThreadAvailble(tt))
	        {
		    tappedThreadManager.addTappedThread(tt);
		    nonLocalThread = tt;
	        }
	    }
        }

        /// <summary>
        /// Skips onSetParameters when the base class already reports the parameters as set.
        /// </summary>
        public override void setParameters()
        {
            if(!getAreParametersSet())
            {
                onSetParameters();
            }
        }

        /// <summary>
        /// Stores the edited hole in the cache field of each hole type it is an instance of, so the
        /// hole getters return it. It then makes the hole current without notifying.
        /// </summary>
        private void setupHoles(Hole editedHole)
        {
            if (editedHole is CounterBoredDrilledHole)
            {
                counterBoredDrilledHole = (CounterBoredDrilledHole)editedHole;
            }
            if (editedHole is CounterBoredHole)
            {
                counterBoredHole = (CounterBoredHole)editedHole;
            }
            if (editedHole is CounterDrilledDrilledHole)
            {
                counterDrilledDrilledHole = (CounterDrilledDrilledHole)editedHole;
            }
            if (editedHole is CounterDrilledHole)
            {
                counterDrilledHole = (CounterDrilledHole)editedHole;
            }
            if (editedHole is CounterSunkDrilledHole)
            {
                counterSunkDrilledHole = (CounterSunkDrilledHole)editedHole;
            }
            if (editedHole is CounterSunkHole)
            {
                counterSunkHole = (CounterSunkHole)editedHole;
            }
            if (editedHole is SimpleDrilledHole)
            {
                simpleDrilledHole = (SimpleDrilledHole)editedHole;
            }
            if (editedHole is SimpleHole)
            {
                simpleHole = (SimpleHole)editedHole;
            }
            if (editedHole is TaperedDrilledHole)
            {
                taperedDrilledHole = (TaperedDrilledHole)editedHole;
            }
            if (editedHole is TaperedHole)
            {
                taperedHole = (TaperedHole)editedHole;
            }
            setCurrentHoleNoUpdate(editedHole);
        }

        /// <summary>
        /// Restores the plane and boundary condition captured by updateCurrentOperation;
        /// setBasePlane notifies before the hole's condition is put back. For a new hole these
        /// fields are null.
        /// </summary>
        public override void preCancelPendingChanges()
        {
            setBasePlane(oldBasePlane, oldBasePlaneInstance);
            currentHole.setBoundaryCondition(oldBoundaryCondition);
        }

        private void setLocatingSketch(IDesignSketch locatingSketch)
        {
            this.locatingSketch = locatingSketch;
        }

        /// <summary>
        /// Copies each built hole's sizes and angles back into its remembered fields, converting
        /// model units to display units; types never built keep their earlier values. It reads
        /// currentHole for the thread and type index, which is why onDeactivate calls it before
        /// clearing currentHole.
        /// </summary>
        private void rememberLastValues()
        {
            if (counterBoredDrilledHole != null)
            {
                lastCounterBoredDrilledCounterDiameter = modelToDisplayDistanceUnits(
                    counterBoredDrilledHole.getCBoreDiameter());
                lastCounterBoredDrilledCounterDepth = modelToDisplayDistanceUnits(
                    counterBoredDrilledHole.getCBoreDepth());
                lastCounterBoredDrilledDiameter =  modelToDisplayDistanceUnits(
                    counterBoredDrilledHole.getDiameter());
                lastCounterBoredDrilledDrillAngle =
		    counterBoredDrilledHole.getAngle();                        
            }
            if (counterBoredHole != null)
            {
                lastCounterBoredCounterDiameter = modelToDisplayDistanceUnits(
                    counterBoredHole.getCBoreDiameter());
                lastCounterBoredCounterDepth = modelToDisplayDistanceUnits(
                counterBoredHole.getCBoreDepth());
                lastCounterBoredDiameter = modelToDisplayDistanceUnits(
                counterBoredHole.getDiameter());
            }
            if (counterDrilledDrilledHole != null)
            {
                lastCounterDrilledDrilledCounterDiameter =
		    modelToDisplayDistanceUnits(
                    counterDrilledDrilledHole.getCounterDrillDiameter());
                lastCounterDrilledDrilledCounterDepth =
		    modelToDisplayDistanceUnits(
                    counterDrilledDrilledHole.getCounterDrillDepth());
                lastCounterDrilledDrilledDiameter =
		    modelToDisplayDistanceUnits(
                    counterDrilledDrilledHole.getDiameter());
                lastCounterDrilledDrilledCounterDrillAngle =
		    counterDrilledDrilledHole.getCounterDrillAngle();
                lastCounterDrilledDrilledDrillAngle =
		    counterDrilledDrilledHole.getDrillAngle();
            }
            if (counterDrilledHole != null)
            {
                lastCounterDrilledCounterDiameter =
		    modelToDisplayDistanceUnits(
                counterDrilledHole.getCounterDrillDiameter());
                lastCounterDrilledCounterDepth =
                    modelToDisplayDistanceUnits(
                counterDrilledHole.getCounterDrillDepth());
                lastCounterDrilledDiameter =
		    modelToDisplayDistanceUnits(
                counterDrilledHole.getDiameter());
                lastCounterDrilledDrillAngle =
		    counterDrilledHole.getCounterDrillAngle();
            }
            if (counterSunkDrilledHole != null)
            {
                lastCounterSunkDrilledCounterDiameter =
		    modelToDisplayDistanceUnits(
                    counterSunkDrilledHole.getCounterSinkDiameter());
                lastCounterSunkDrilledDiameter =
		    modelToDisplayDistanceUnits(
                    counterSunkDrilledHole.getDiameter());
                lastCounterSunkDrilledDrillAngle =
		    counterSunkDrilledHole.getAngle();
            }
            if (counterSunkHole != null)
            {
                lastCounterSunkCounterDiameter = modelToDisplayDistanceUnits(
                    counterSunkHole.getCounterSinkDiameter());
                lastCounterSunkDiameter = modelToDisplayDistanceUnits(
                    counterSunkHole.getDiameter());
            }
            if (simpleHole != null)
            {
                lastSimpleHoleDiameter = modelToDisplayDistanceUnits(
                    simpleHole.getDiameter());
                
            }
            if (simpleDrilledHole != null)
            {
                lastSimpleDrilledDiameter = modelToDisplayDistanceUnits(
                    simpleDrilledHole.getDiameter());
                lastSimpleDrilledDrillAngle =
		    simpleDrilledHole.getAngle();
                
            }
            if (taperedDrilledHole != null)
            {
                lastTaperedDrilledDiameter = modelToDisplayDistanceUnits(
                    taperedDrilledHole.getDiameter());
                lastTaperedDrilledMajorDiameter =
		    modelToDisplayDistanceUnits(
                    taperedDrilledHole.getMajorDiameter());
                lastTaperedDrilledDrillAngle =
		    taperedDrilledHole.getDrillAngle();
            }
            if (taperedHole != null)
            {
                lastTaperedDiameter = modelToDisplayDistanceUnits(
                    taperedHole.getDiameter());
                lastTaperedMajorDiameter = modelToDisplayDistanceUnits(
                    taperedHole.getMajorDiameter());
            }
            this.lastTappedThread = currentHole.getTappedThread();
            lastHoleIndex = getHoleIndex(currentHole);
        }

        /// <summary>
        /// Maps a type index to that type's lazily built hole; -1 or any other value outside 0 to 9
        /// gives null.
        /// </summary>
        private Hole getHoleByIndex(int index)
        {
            switch (index)
            {
                case COUNTERBOREDDRILLED_HOLE :
                    return getCounterBoredDrilledHole();
                    
                case COUNTERBORED_HOLE :
                    return getCounterBoredHole();
                    
                case COUNTERDRILLEDDRILLED_HOLE :
                    return getCounterDrilledDrilledHole();
                    
                case COUNTERDRILLED_HOLE :
                    return getCounterDrilledHole();
                    
                case COUNTERSUNKDRILLED_HOLE :
                    return getCounterSunkDrilledHole();
                    
                case COUNTERSUNK_HOLE :
                    return getCounterSunkHole();
                    
                case SIMPLEDRILLED_HOLE :
                    return getSimpleDrilledHole();
                    
                case SIMPLE_HOLE :
                    return getSimpleHole();
                    
                case TAPEREDDRILLED_HOLE :
                    return getTaperedDrilledHole();
                    
                case TAPERED_HOLE :
                    return getTaperedHole();
                    
                default :
                    return null;
            }
        }

        /// <summary>
        /// The first matching type test wins, so the order of these checks decides the index for a
        /// hole that passes more than one; anything unmatched gives -1.
        /// </summary>
        private int getHoleIndex(Hole hole)
        {
            if (hole is CounterBoredDrilledHole)
            {
                return COUNTERBOREDDRILLED_HOLE;
            }
            else if (hole  is CounterBoredHole)
            {
                return COUNTERBORED_HOLE;
            }
            else if (hole  is CounterDrilledDrilledHole)
            {
                return COUNTERDRILLEDDRILLED_HOLE;
            }
            else if (hole  is CounterDrilledHole)
            {
                return COUNTERDRILLED_HOLE;
            }
            else if (hole  is CounterSunkDrilledHole)
            {
                return COUNTERSUNKDRILLED_HOLE;
            }
            else if (hole  is CounterSunkHole)
            {
                return COUNTERSUNK_HOLE;
            }
            else if (hole  is SimpleDrilledHole)
            {
                return SIMPLEDRILLED_HOLE;
            }
            else if (hole  is SimpleHole)
            {
                return SIMPLE_HOLE;
            }
            else if (hole  is TaperedDrilledHole)
            {
                return TAPEREDDRILLED_HOLE;
            }
            else if (hole  is TaperedHole)
            {
                return TAPERED_HOLE;
            }
            else
            {
                return -1;
            }
        }


/// <summary>
/// Listens to selection changes for the enclosing mediator, which attaches it in onActivate and
/// detaches it in onDeactivate.
/// </summary>
public class HoleSelectionObserver : SelectionObserver
{
public HoleSelectionObserver(HoleMediator enclosingInstance)
{
	InitBlock(enclosingInstance);
}
private void  InitBlock(HoleMediator enclosingInstance)
{
	this.enclosingInstance = enclosingInstance;
}
private HoleMediator enclosingInstance;
public HoleMediator getEnclosingInstance()
{
	return enclosingInstance;
}
/// <summary>
/// Handles only non-empty selections outside the SET_TOPOLOGY step, and only when no other
/// selection is being handled. The first element decides: a surfaceless face with a normal plane,
/// or a design plane instance, becomes the base plane. Its direction follows that plane's normal,
/// with the root point at the origin. Unlike onActivate, the boundary condition itself is kept,
/// while faces with a surface are removed from the selection.
/// </summary>
public override void  updateSelectionObserver(Selection selection, Object argument)
{
		if (getEnclosingInstance().getCurrentInterestArea() != SET_TOPOLOGY && !getEnclosingInstance().isProcessingSelection && !selection.getSelectedElements().isEmpty())
		{
			// only listen when we are not in SET_TOPOLOGY state
			getEnclosingInstance().isProcessingSelection = true;
			Object selected = selection.getSelectedElements().front();
			// clean up the selection
			if ((selected is FaceInstance))
			{
				// we have to watch for surfaces...
				if (((FaceInstance) selected).getSurface() == null)
				{
					IFace face = ((FaceInstance) selected).getFace();
					if (face.hasNormalPlane())
					{
						// setBasePlane notifies at once; the noteChanges call after the checks
						// notifies again with the whole selection.
						getEnclosingInstance().setBasePlane(face, (FaceInstance) selected);
						getEnclosingInstance().getBoundaryConditionMediator().setDirectionAndRootPoint(
						new VectorHolderXYZ(face.getNormalPlane().normal), 
						new PointHolderXYZ(PointXYZ.ORIGIN_XYZ),
						true);
					}
				}
				else
                        {
					selection.remove(selected);
                        }
			}
			if (selected is PlaneInstance)
			{
				IDesignPlane designPlane = ((PlaneInstance) selected).getDesignPlane();
				getEnclosingInstance().setBasePlane(designPlane, (PlaneInstance) selected);
				getEnclosingInstance().getBoundaryConditionMediator().setDirectionAndRootPoint(
				new VectorHolderXYZ(designPlane.getPlane().normal),
				new PointHolderXYZ(PointXYZ.ORIGIN_XYZ),
				true);
			}
			// Runs for every handled selection, even when no element was accepted, for example a
			// vertex pick; the guard is released only after this call.
			getEnclosingInstance().noteChanges(selection);
			getEnclosingInstance().isProcessingSelection = false;
		}
	}
}
        
}
}
