/*
 * Runs an interactive 3D sketch edit as a context on the engineering context stack, wrapping one
 * sketch session from the current design session. On push it takes a session: it modifies the
 * single selected 3D sketch when asked to, starts a new sketch otherwise, or joins the sketch
 * already in progress when collaborating without the baton. It then wires selection routing, edit
 * and undo handlers onto that session, and on pop it undoes the wiring and drops the session.
 * Design objects picked by the user are turned into sketch primitives through the session. Each
 * pick point is remembered against the selected object as a helper point. The working plane is
 * kept in step with a current coordinate system.
 */
namespace com.renvonix.design.client.sketchXYZ{

using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.utils;

using com.fenvovio.jgl;


public class SketchXYZContext : EngineeringContext, ISketchConstraintContext
{
	/// <summary>
	/// Rotation about the Y axis (0,1,0) by 180.0, built once and shared by every instance.
	/// </summary>
	public static readonly TransformXYZ PLANE_FLIP_TRANSFORM = TransformXYZ.getRotationTransform(new VectorXYZ(0, 1, 0), 180.0);

	#region Instance Variables

	/**
	 * @associates <{ISketchXYZSession}>
	 * @link aggregation
	 */
	private ISketchXYZSession session;
	/// <summary>
	/// Stays true until onFirstTime registers the selection connectors, so they are registered once
	/// per instance however often it is pushed.
	/// </summary>
	private bool firstTime = true;
	/// <summary>
	/// When true and exactly one 3D sketch is selected at push time, that sketch is modified
	/// instead of a new one being created.
	/// </summary>
	private bool editSelectedSketch;
	/// <summary>
	/// Holds the clearFirst flag of the latest updateHelperPoint call; while true,
	/// HelperPointObserver leaves helperPointMap alone.
	/// </summary>
	private bool clearHelperPoints;
	/// <summary>
	/// Starts as the XY plane, is replaced through setWorkingPlane or setCCS, and is set to null on
	/// pop.
	/// </summary>
	private PlaneXYZ workingPlane;
	private CoordinateSystemXYZ currentCoordinateSystem;
	private Sequence displayed2DSketches = new Array();
	private DesignContext designContext;
	private IDesignSketchXYZ currentDesignSketch;
	/// <summary>
	/// Mediator that was current when the context was last popped; it is reactivated on the next
	/// push.
	/// </summary>
	private Mediator lastMediator;
	private MediatorContext mediatorContext = new MediatorContext();
	private DefinePlaneXYZMediator definePlaneXYZMediator;
	private ConstraintXYZMediator constraintXYZMediator;
	private FilletXYZMediator filletXYZMediator;
	private BSplineXYZEndConditionsMediator bSplineXYZEndConditionsMediator;
	private SketchFromFileMediator sketchFromFileMediator;
	/// <summary>
	/// Pick point from the latest select call, or null; updateHelperPoint copies it into
	/// helperPointMap.
	/// </summary>
	private PointXYZ helperPoint;
	/// <summary>
	/// Maps a selected object to the pick point it was selected with; getHelperPoint reads it.
	/// </summary>
	private HashMap helperPointMap = new HashMap();
	private CustomEditHandler customEditHandler;
	private CustomChangeHandler customChangeHandler;
	private SelectionRebroadcaster primitiveRebroadcaster;
	private SelectionObserver helperPointObserver;
	private FactorySponsor refPointToNodePrimitiveSponsor;

	// hold for constraint symbols
	private ConstraintSymbolConsort constraintSymbolConsort;
	#endregion

	#region Constructor(s)

	/**
	 * Constructs a new SketchXYZContext
	 **/
	public SketchXYZContext(DesignContext designContext, bool editSelectedSketch)
	{
		// Rebroadcasts only IFigurePrimitiveXYZ selections; attached on push, detached on pop and
		// while in dimension mode.
		primitiveRebroadcaster = new StandardRebroadcaster(this, java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)));
		helperPointObserver = new HelperPointObserver(this);
		// Registered on the edit alerter during push so reference points are replaced by the
		// session's node primitive for them.
		refPointToNodePrimitiveSponsor = new ReferencePointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointXYZ)));
		this.designContext = designContext;
		this.editSelectedSketch = editSelectedSketch;
		workingPlane = PlaneXYZ.PLANE_XY;
		// The coordinate system starts as the XY plane's transform, so working plane and CCS agree
		// until setCCS or setWorkingPlane changes one of them.
		currentCoordinateSystem = new CoordinateSystemXYZ(workingPlane.asTransform());
		// keeps track of all constraint symbols
		constraintSymbolConsort = new ConstraintSymbolConsort(this);
		// Only this mediator receives the shared mediatorContext, whose current mediator is saved
		// and deactivated on pop.
		definePlaneXYZMediator = new DefinePlaneXYZMediator(this, mediatorContext);
		constraintXYZMediator = new ConstraintXYZMediator(this);
		filletXYZMediator = new FilletXYZMediator(this);
		bSplineXYZEndConditionsMediator = new BSplineXYZEndConditionsMediator(this);
		sketchFromFileMediator = new SketchFromFileMediator(this);
		// Same key string that getPropertyKey returns.
		setUserProfileKey("Design Workspace");
	}
	#endregion

	#region Public Methods

	#region utilty methods

	/**
	 * @roseuid 3DDF210C0169
	 */
	public virtual void cancel()
	{
		// popContext can run onPopContext, which sets session to null through
		// setSketchSession(null); the local copy keeps the session reachable so it can still be
		// cleared and cancelled afterwards.
		ISketchXYZSession local = session;
		popContext();
		if (local != null)
		{
			local.clearTemporaryNodePrimitives();
			local.cancel();
		}
	}
	/**
	 * @roseuid 3D80C18B012A
	 */
	public virtual TransformXYZ ccsToWorld()
	{
		return currentCoordinateSystem.getTransform();
	}
	/**
	 * @roseuid 3DDF210C0169
	 */
	public virtual void commit()
	{
		// The session is committed only when the base context exists and either no collaboration
		// is running or this client holds the baton; otherwise the context is simply popped.
		EngineeringContext context = getBaseContext();
		if (context != null)
		{
			if (!context.isCollaborating() || context.isCollaborating() && context.isBatonHolder())
			{
				// noteStartChange reports whether this call opened a change bracket; it is closed
				// in finally, and only if opened here, so a nested or failing commit does not
				// close a bracket owned by someone else.
				bool started = context.noteStartChange();
				try
				{
					if (session != null)
					{
						// Temporary node primitives and unused helper primitives are removed first
						// so they are not part of what gets committed.
						session.clearTemporaryNodePrimitives();
						session.removeUnusedHelperPrimitives();
						session.commit();
					}
				}
				finally
				{
					if (started)
					{
						context.noteStopChange();
					}
				}
			}
		}
		popContext();
	}
	/**
	 * @roseuid 3D3091160230
	 */
	public virtual void flipWorkingPlane()
	{
		PointXYZ origin = workingPlane.origin;
		VectorXYZ uvector = workingPlane.getUvector();
		VectorXYZ vvector = workingPlane.getVvector();
		PlaneXYZ newPlane = new PlaneXYZ(origin, uvector, vvector);
		this.setWorkingPlane(newPlane);
	}
	/**
	 * @roseuid 3DE9145B0008
	 */
	public virtual object findTarget(object target)
	{
		// Returns the target only if it still belongs to the current session, as a normal or
		// construction primitive of the sketch or as one of its reference points; everything else
		// yields null. A session must be set, as getSession() is dereferenced.
		if (target is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)
		{
			com.renvonix.design.sketchXYZ.ISketchXYZ sketch = getSession().getSketch();
			return ((sketch.getNormalPrimitives().contains(target) || sketch.getConstructionPrimitives().contains(target))) ? target : null;
		}
		else if (target is com.renvonix.constraint.IReferencePointXYZ)
		{
			Sequence refPoints = getSession().getReferencePoints();
			return (refPoints.contains(target)) ? target : null;
		}
		return null;
	}
	/**
	 * @roseuid 3DBAF34D0075
	 */
	public virtual object getAnnotationOwner()
	{
		return null;
	}
	/**
	 * @roseuid 3D7ED37203E6
	 */
	public virtual DesignInstance getCurrentDesignInstance()
	{
		return designContext.getCurrentDesign();
	}
	public override int getCurrentEntityLayerId()
	{
		return designContext.getCurrentEntityLayerId();
	}
	public override int getCurrentDimensionEntityLayerId()
	{
        return designContext.getCurrentDimensionEntityLayerId();
	}
	public virtual IDesignSketchXYZ getCurrentDesignSketch()
	{
		return currentDesignSketch;
	}
	public override Sequence getEntityLayers()
	{
		return designContext.getEntityLayers();
	}
	public override string getPropertyKey() 
	{
		return "Design Workspace";
	}
	/**
	 * @roseuid 3D6A68B60075
	 */
	public virtual com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ findPrimitiveForObject(object source, bool display, bool rememberAssociation, bool isHelper)
	{
		// Unpacks the source into the member it belongs to and the remote object that defines it;
		// subID stays -1 except for a sketch block primitive, where it carries that primitive's
		// ID.
		if (source == null) { return null; }
		IRemote member = null;
		IRemote src = null;
		int subID = -1;
		if (source is TopologyInstance)
		{
			member = ((TopologyInstance) source).getMember();
			src = ((TopologyInstance) source).getTopology();
		}
		else if (source is AxisInstance)
		{
			member = ((AxisInstance) source).getMember();
			src = ((AxisInstance) source).getDesignAxis();
		}
		else if (source is PointInstance)
		{
			member = ((PointInstance) source).getMember();
			src = ((PointInstance) source).getDesignPoint();
		}
		else if (source is SketchBlockPrimitive)
		{
			member = ((SketchBlockPrimitive) source).sketch.getPlaneMember();
			src = ((SketchBlockPrimitive) source).sketch;
			subID = ((SketchBlockPrimitive) source).primitive.getID();
		}
		// Unrecognised source types leave src null and give null without calling the session.
		// Example: an AxisInstance passes its member, its design axis and subID -1.
		return (src == null) ? null : (com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) getSession().findPrimitiveForObject(member, src, subID, display, rememberAssociation, isHelper);
	}
	/// <summary>
	/// Handles only topology and axes; topology is resolved with pickPoint so the session can pick
	/// an edge end, while an axis uses the plain lookup and ignores pickPoint.
	/// </summary>
	public virtual com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ findPrimitiveWithEdgeEndAxisProducer(object source, PointXYZ pickPoint, bool display, bool rememberAssociation, bool isHelper)
	{
		if (source == null) { return null; }
		IRemote member = null;
		IRemote src = null;
		if (source is TopologyInstance)
		{
			member = ((TopologyInstance) source).getMember();
			src = ((TopologyInstance) source).getTopology();
			return (src == null) ? null : (com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) getSession().findPrimitiveWithEdgeEndAxisProducer(member, src, pickPoint, display, rememberAssociation, isHelper);
		}
		else if (source is AxisInstance)
		{
			member = ((AxisInstance) source).getMember();
			src = ((AxisInstance) source).getDesignAxis();
			return (src == null) ? null : (com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) getSession().findPrimitiveForObject(member, src, display, rememberAssociation, isHelper);
		}
		return null;
	}
	public virtual double getPreviewUnitConversionFactor()
	{
		return 1.0;
	}
	public virtual bool getInsertReferenceDimensionsWithParenthesis()
	{
		return true;
	}
	/**
	 * @roseuid 3DF6DEEE021B
	 */
	public virtual PlaneXYZ getWorkingPlane()
	{
		return workingPlane;
	}
	public override AnnotationOptions getAnnotationOptions()
	{
		return this.getSession().getParameterSession().getAnnotationOptions();
	}
	public virtual double getArrowHeadScale()
	{
		return 1.0;
	}
	/**
	 * @roseuid 3D45D79BB29A
	 */
	public virtual CoordinateSystemXYZ getCCS()
	{
		return currentCoordinateSystem;
	}
	// for constraint symbols
	public virtual ConstraintSymbolConsort getConstraintSymbolConsort()
	{
		return constraintSymbolConsort;
	}
	public virtual Alerter getCustomChangeAlerter()
	{
		return customChangeHandler;
	}
	public virtual BSplineXYZEndConditionsMediator getBSplineXYZEndConditionsMediator()
	{
		return bSplineXYZEndConditionsMediator;
	}
	public virtual SketchFromFileMediator getSketchFromFileMediator()
	{
		return sketchFromFileMediator;
	}
	public virtual ConstraintXYZMediator getConstraintXYZMediator()
	{
		return constraintXYZMediator;
	}
	public virtual DefinePlaneXYZMediator getDefinePlaneXYZMediator()
	{
		return definePlaneXYZMediator;
	}
	public virtual FilletXYZMediator getFilletXYZMediator()
	{
		return filletXYZMediator;
	}
	public virtual com.renvonix.design.sketchXYZ.ISketchXYZ getDefinition()
	{
		return (session == null) ? null : session.getSketch();
	}
	public virtual TransformXYZ getGridTransform()
	{
		// Maps the working plane through the current design instance transform before turning it
		// into the grid transform.
		PlaneXYZ plane = getTransform().transform(workingPlane);
		return plane.asTransform();
	}
	/**
	 *initial implementation does not correctly handle the situation where the plane is not one of the coordinate planes
	 */
	public virtual int getActiveWorkingPlaneID()
	{
		// Compares the working plane normal with the CCS axes in the order Z, X, Y and takes the
		// first parallel match. Example: a normal of (0,0,1) with an identity CCS gives 1, a
		// normal along X gives 2, along Y gives 3, and any other direction falls back to 1.
		VectorXYZ normal = workingPlane.normal;
		if (currentCoordinateSystem.getZAxis().direction.isParallel(normal))
		{
			return 1;
		}
		else if (currentCoordinateSystem.getXAxis().direction.isParallel(normal))
		{
			return 2;
		}
		else if (currentCoordinateSystem.getYAxis().direction.isParallel(normal))
		{
			return 3;
		}
		else
		{
			return 1;
		}
	}
	public virtual PointXYZ getHelperPoint(object selectedObject)
	{
		// Null when no pick point was recorded for the object.
		return (PointXYZ) helperPointMap.get(selectedObject);
	}
	public virtual MediatorContext getMediatorContext()
	{
		return mediatorContext;
	}
	public virtual Selection getPrimitiveSelection()
	{
		return primitiveRebroadcaster.getRebroadcastSelection();
	}
	public virtual Sequence getSelectedPrimitives()
	{
		return primitiveRebroadcaster.getRebroadcastSelection().getSelectedElements();
	}
	public virtual ISketchXYZSession getSession()
	{
		return session;
	}
	public virtual ISketchConstraintSession getSketchConstraintSession()
	{
		// The cast throws if the session does not also implement ISketchConstraintSession; a null
		// session gives null.
		return (ISketchConstraintSession) session;
	}
	/** This is in the ISketchConstraintContext interface */
	public virtual ISketchConstraintSession /* @internal */ getSketchSession()
	{
		return (ISketchConstraintSession) this.getSession();
	}
	public virtual Sequence getDisplayed2DSketches()
	{
		return displayed2DSketches;
	}
	/**
	 * @roseuid 3D7B2E920397
	 */
	public virtual TransformXYZ getTransform()
	{
		// Depends on designContext having a current design.
		return getCurrentDesignInstance().getTransform();
	}
	public override UnitOptions getUnitOptions()
	{
		return this.getSession().getParameterSession().getUnitOptions();
	}
	/**
	 * @roseuid 3DDF210B02BF
	 */
	public virtual bool isActive()
	{
		// True from the push that installs a session until onPopContext clears it.
		return (session == null) ? false : true;
	}
	public virtual void leaveDimensionMode()
	{
		/* push out context selection */
		addCurrentSelectionObserver(primitiveRebroadcaster);
	}
	public virtual com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ newPrimitiveForObject(object source, bool display, bool rememberAssociation, bool isHelper)
	{
		return newPrimitiveForObject(source, display, rememberAssociation, isHelper, null);
	}
	/**
	 * @roseuid 3D6A68B60075
	 */
	public virtual com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ newPrimitiveForObject(object source, bool display, bool rememberAssociation, bool isHelper, com.renvonix.geometry.PointXYZ pickPoint)
	{
		if (source == null) { return null; }
		IDesignSketch group = null;
		IRemote member = null;
		IRemote src = null;
		if (source is TopologyInstance)
		{
			// don't allow sectioned topology
			if (rememberAssociation && ((TopologyInstance) source).getTopology().isSectioned()) { return null; }
			member = ((TopologyInstance) source).getMember();
			src = ((TopologyInstance) source).getTopology();
		}
		else if (source is PlaneInstance)
		{
			member = ((PlaneInstance) source).getMember();
			src = ((PlaneInstance) source).getDesignPlane();
		}
		else if (source is AxisInstance)
		{
			member = ((AxisInstance) source).getMember();
			src = ((AxisInstance) source).getDesignAxis();
		}
		else if (source is PointInstance)
		{
			member = ((PointInstance) source).getMember();
			src = ((PointInstance) source).getDesignPoint();
		}
		else if (source is SketchBlockPrimitive)
		{
			// Sketch block sources have no member; the owning sketch travels as group instead.
			member = null;
			src = ((SketchBlockPrimitive) source).primitive;
			group = ((SketchBlockPrimitive) source).sketch;
		}
		else if (source is SketchBlockPoint)
		{
			member = null;
			src = ((SketchBlockPoint) source).blockPoint;
			group = ((SketchBlockPoint) source).sketch;
		}
		// Member may be null here, and the cast lets null through. Example: a PlaneInstance sends
		// its member and design plane with group null, together with the pick point.
		return (src != null && isValidSelection(member, src)) 
			? getSession().newPrimitiveForObject((IMember) member, src, pickPoint, display, rememberAssociation, isHelper, group) 
			: null;
	}
    public override void prepareDistanceMeasurementFormat(MeasurementFormat format)
	{
		designContext.prepareDistanceMeasurementFormat(format);
	}
	public virtual void pushContextNow()
	{
		pushContext(designContext);
	}
	public override void select(object obj, PointXYZ pickPoint, bool clearFirst)
	{
		// Stored before base.select so that updateHelperPoint, reached through
		// HelperPointSelectionConnector.routeSelect, can read it if routing happens during that
		// call.
		this.helperPoint = pickPoint;
		base.select(obj, pickPoint, clearFirst);
	}
	/**
	 * @roseuid 3D80C18B012A
	 */
	public virtual void setCCS(TransformXYZ transform)
	{
		// The working plane follows the new CCS XY plane, so setWorkingPlane raises change notice
		// only if that plane differs.
		currentCoordinateSystem.setTransform(transform);
		setWorkingPlane(currentCoordinateSystem.getXYPlane());
	}
	public virtual void setWorkingPlane(PlaneXYZ workingPlane)
	{
		// Null and equal planes are ignored; observers get the replaced plane as the change
		// argument.
		if (workingPlane != null && !workingPlane.Equals(this.workingPlane))
		{
			PlaneXYZ oldOne = this.workingPlane;
			this.workingPlane = workingPlane;
			noteChanges(oldOne);
		}
	}
	public virtual void setupForDimensionMode()
	{
		/* hide context selection */
		removeCurrentSelectionObserver(primitiveRebroadcaster);
		// Clears the selection after detaching the rebroadcaster, so whatever was selected before
		// is not pushed out again.
		clearSelection();
	}
	public virtual void updateHelperPoint(Selection selection, object instance, bool clearFirst)
	{
		// The assignment records clearFirst for HelperPointObserver and also tests it; a clearing
		// selection empties the map before the new entry is added.
		if (clearHelperPoints = clearFirst)
		{
			helperPointMap.clear();
		}
		// Without a pick point the map is left unchanged. Example: a selected instance picked at p
		// is mapped to p, and a deselected non-null instance loses its entry.
		if (helperPoint != null)
		{
			if (selection.isSelected(instance))
			{
				helperPointMap.add(instance, helperPoint);
			}
			else if (instance != null)
			{
				helperPointMap.remove(instance);
			}
		}
	}
	/**
	 * @roseuid 3D80C18B0244
	 */
	public virtual TransformXYZ worldToCCS()
	{
		// Inverse of ccsToWorld.
		return currentCoordinateSystem.getTransform().invert();
	}
	public virtual void onFirstTime()
	{
		// Objects that can carry a pick point (dimension and figure primitives, topology, sketch
		// block primitives and axes) get helper point connectors. Reference points, constraint
		// symbols, sketch block points and points get plain connectors. Planes also update the
		// design's current plane.
		Selection selection = getCurrentSelection();
		registerSelectionConnector(java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ)), 
			new HelperPointSelectionConnector(this, selection, false));
		registerSelectionConnector(java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)), 
			new HelperPointSelectionConnector(this, selection, false));
		registerSelectionConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointXYZ)),
			new SelectionConnector(selection, false));
		registerSelectionConnector(java.lang.Class.FromType(typeof(ConstraintSymbol)),
			new SelectionConnector(selection, false));

		registerSelectionConnector(java.lang.Class.FromType(typeof(TopologyInstance)),
			new HelperPointSelectionConnector(this, selection, false));
		registerSelectionConnector(java.lang.Class.FromType(typeof(SketchBlockPrimitive)),
			new HelperPointSelectionConnector(this, selection, false));
		registerSelectionConnector(
			java.lang.Class.FromType(typeof(SketchBlockPoint)),
			new SelectionConnector(getCurrentSelection(), false));
		registerSelectionConnector(java.lang.Class.FromType(typeof(AxisInstance)),
			new HelperPointSelectionConnector(this, selection, false));
		registerSelectionConnector(java.lang.Class.FromType(typeof(PointInstance)),
			new SelectionConnector(selection, false));
		registerSelectionConnector(java.lang.Class.FromType(typeof(PlaneInstance)),
			new PlaneSelectionConnector(this, selection, false));
			firstTime = false;
	}
	/// <summary>
	/// Called just after this context is on the context stack. Takes a session that modifies the selected 3D sketch (when
	/// the selection is to be edited), else starts a new 3D sketch; a collaborator without the baton joins the 3D sketch in
	/// progress. Then attaches what onPopContext detaches, the selection connectors once.
	/// </summary>
	public override void onPushContext()
	{
		ISketchXYZSession sketchSession;
		if (!designContext.isCollaborating() || designContext.isBatonHolder())
		{
			// A candidate exists only when exactly one element is selected.
			object candidate = (designContext.countCurrentSelectedElements() == 1) ? designContext.getCurrentFirstSelectedElement() : null;
			if (candidate is IDesignSketchXYZ && editSelectedSketch)
			{
				currentDesignSketch = (IDesignSketchXYZ) candidate;
				sketchSession = designContext.getCurrentSession().modifySketchXYZSession(currentDesignSketch);
			}
			else
			{
				sketchSession = designContext.getCurrentSession().newSketchXYZSession(getNewSketchName(), true);
			}
		}
		else
		{
			// Joins whatever 3D sketch session is in progress; if there is none, the session and
			// currentDesignSketch stay null.
			sketchSession = designContext.getCurrentSession().getCurrentSketchXYZSession();
			currentDesignSketch = (sketchSession != null) ? sketchSession.getDesignSketch() : null;
		}
		setSketchSession(sketchSession);
		base.onPushContext();
		if (firstTime)
		{
			onFirstTime();
		}
		addCurrentSelectionObserver(primitiveRebroadcaster);
		addCurrentSelectionObserver(helperPointObserver);
		// The reference point sponsor is registered only when an edit alerter exists; onPopContext
		// removes it under the same check.
		if (getEditAlerter() != null)
		{
			getEditAlerter().registerFilterSponsor(refPointToNodePrimitiveSponsor);
		}
		// Restores the mediator that was active at the last pop.
		if (lastMediator != null)
		{
			lastMediator.activate();
		}
		// Concurrent feature editing stays disabled while this context is on the stack;
		// onPopContext turns it back on.
		designContext.setAllowConcurrentFeatureEdit(false);
	}
	/**
	 * Do not call.  This is only called by ContextStack.pop().
	 * NOTE - make sure the remote object has been updated before calling base
	 * @roseuid 3D6A68B60075
	 */
	public override void onPopContext()
	{
        // Records the current mediator both in the field, for the next push, and locally, so it
        // can be deactivated now.
        Mediator lastMediator = this.lastMediator = mediatorContext.getCurrentMediator();
		if (lastMediator != null) { lastMediator.deactivate(); }
		if (session != null)
		{
			// Edit and change alerters are detached and the handlers dropped while the session is
			// still set.
			setupEditAlerter(null);
			setupChangeAlerter(null);
			customEditHandler = null;
			customChangeHandler = null;
		}
		removeCurrentSelectionObserver(primitiveRebroadcaster);
		removeCurrentSelectionObserver(helperPointObserver);
		if (getEditAlerter() != null)
		{
			getEditAlerter().removeFilterSponsor(refPointToNodePrimitiveSponsor);
		}
		workingPlane = null;
		// Detaches this context as an observer of the session and leaves isActive false.
		setSketchSession(null);
		base.onPopContext();
		designContext.setAllowConcurrentFeatureEdit(true);
	}
	/**
	 * Gathers the group of all DesignSketches which are currently defining closed face geometry.
	 */
	private static Sequence getDisplayedDesignSketches(ISketchXYZSession sketchSession)
	{
		// Collects the defined sketch of every design state that defines a sketch, is applied, is
		// not suppressed and has a visible operation. It then adds the sketches of the edited
		// design sketch's operation and its supporting 2D sketches, skipping ones already
		// gathered.
		IDesignSession designSession = (IDesignSession) sketchSession.getParameterSession();
		Sequence sketches = new Array();
		Sequence states = designSession.getAllStates();
		ForwardIterator i = states.start();
		while (i.hasMoreElements())
		{
			IDesignState state = (IDesignState)i.nextElement();
			if (state.definesSketch() && state.isApplied() && !state.isSuppressed())
			{
				IDefineSketchOperation operation = (IDefineSketchOperation) state.getOperation();
				if (operation.isVisible())
				{
					sketches.add(operation.getDefinedSketch());
				}
			}
		}
		com.renvonix.design.sketchXYZ.IDesignSketchXYZ designSketch = sketchSession.getDesignSketch();
		if (designSketch != null)
		{
			ITopologyOperation topoOp = designSketch.getOperation();
			Sequence sketchesDefinedBy = topoOp.getSketches();
			ForwardIterator it = sketchesDefinedBy.start();
			while (it.hasMoreElements())
			{
				if (!sketches.contains(it.get()))
				{
					sketches.add(it.get());
				}
				it.advance();
			}
			// also support artificial sketches used for Sketch Blocks
			com.renvonix.design.sketchXYZ.ISketchXYZ sketchXYZ = designSketch.getSketchXYZ();
			Sequence artificialSketches = sketchXYZ.getSupporting2DSketches();
			ForwardIterator ix = artificialSketches.start();
			while (ix.hasMoreElements())
			{
				if (!sketches.contains(ix.get()))
				{
					sketches.add(ix.get());
				}
				ix.advance();
			}
		}
		return sketches;
	}
	public virtual void setSketchSession(com.renvonix.design.sketchXYZ.ISketchXYZSession session)
	{
		// Stops observing the old session before switching, so updates from the old session no
		// longer reach updateContext.
		if (getSession() != null)
		{
			getSession().deleteObserver(this);
		}
		this.session = session;
		if (session != null)
		{
			session.addObserver(this);
		}
		// Fresh handlers are built for each non-null session, and both alerters are set to null
		// when there is none.
		customEditHandler = (session != null) ? new CustomEditHandler(this) : null;
		customChangeHandler = (session != null) ? new CustomChangeHandler(this) : null;
		setupEditAlerter(customEditHandler);
		setupChangeAlerter(customChangeHandler);
	}
	public override void updateContext(IRemoteObservable observable, object argument)
	{
		// The observed argument is forwarded as the change notice for this context's own alerts.
		base.updateContext(observable, argument);
		noteChanges(argument);
	}

	#endregion

	#region private methods

	private string getNewSketchName()
	{
		// Builds a unique indexed name from the localized 3D sketch base name among the design's
		// existing 3D sketches.
		return ObjectDomainNames.createUniqueIndexedName(designContext.getCurrentDesign().getDesign().getSketchXYZs(), LString.getLocalizedString("SERVER_SKETCHXYZCONTEXT_3D_SKETCH_NAME"));
	}
	/**
	 * @param member the member participating in the associated RSK operator
	 * @param src the object defining the RSK operator
	 */
	private bool isValidSelection(IRemote member, IRemote src)
	{
		return true;
	}

	#endregion
	#endregion

	#region Inner Classes

	/// <summary>
	/// Routes the selection normally, then records the current pick point against the instance.
	/// </summary>
	public class HelperPointSelectionConnector : SelectionConnector
	{
		private SketchXYZContext context;

		public HelperPointSelectionConnector(SketchXYZContext context, Selection selection, bool forceSingleSelection)
			: base(selection, forceSingleSelection)
		{
			this.context = context;
		}
		public override /* @internal */ void routeSelect(Selection selection, object instance, bool clearFirst)
		{
			base.routeSelect(selection, instance, clearFirst);
			context.updateHelperPoint(selection, instance, clearFirst);
		}
	}


	/// <summary>
	/// Forwards edit commands to the session current at call time; it is created only when a
	/// session is set.
	/// </summary>
	private class CustomEditHandler : IStandardEditHandler
	{
		private SketchXYZContext context;

		public CustomEditHandler(SketchXYZContext context)
		{
			this.context = context;
		}
		public virtual object copyObjects(string format, Container collection)
		{
			return context.session.copyObjects(format, collection);
		}
		public virtual object cutObjects(string format, Container collection)
		{
			return context.session.cutObjects(format, collection);
		}
		public virtual java.lang.Class[] getCutCopyTypes()
		{
			return context.session.getCutCopyTypes();
		}
		public virtual java.lang.Class[] getDeleteTypes()
		{
			return context.session.getDeleteTypes();
		}

		public virtual string[] getPasteFormats()
		{
			return context.session.getPasteFormats();
		}
		// This method is also defined below since IStandardEditHandler is overloaded, and both methods seem to
		// need to be defined.  Adding the following method handles cases where a parameter is the ordinary busy body is being used. 
		public virtual void deleteObjects(Container collection)
		{
			deleteObjects(collection, null);
		}

		// Collects and deletes any associated / dependant constraint symbols.
		public virtual void deleteObjects(Container collection, IBusyBodyContextObject busyBodyContextObj)
		{
			// Amend the collection to include any symbols associated with an object to delete.
			collection = context.constraintSymbolConsort.collectAssociatedSymbolsToDelete(collection);
			// The session deletes the amended collection, so constraint symbols tied to deleted
			// objects go with them.
			context.session.deleteObjects(collection, busyBodyContextObj);
		}
		/// <summary>
		/// Pasting is accepted but does nothing.
		/// </summary>
		public virtual void pasteObject(object obj) { }
		public virtual bool isDeletionValid(object obj)
		{
			return context.session.isDeletionValid(obj);
		}
	}


	/// <summary>
	/// Forwards undo and redo to the session and raises change notice after each, so listeners
	/// refresh; resetChanges raises no notice.
	/// </summary>
	private class CustomChangeHandler : Alerter, IStandardChangeHandler
	{
		private SketchXYZContext context;

		public CustomChangeHandler(SketchXYZContext context)
		{
			this.context = context;
		}
		public virtual bool canRedo()
		{
			return context.session.canRedo();
		}
		public virtual bool canUndo()
		{
			return context.session.canUndo();
		}
		public virtual void redoChange()
		{
			context.session.redoChange();
			noteChanges();
		}
		public virtual void resetChanges()
		{
			context.session.resetChanges();
		}
		public virtual void undoChange()
		{
			context.session.undoChange();
			noteChanges();
		}
	}

	/// <summary>
	/// Drops helper points of elements removed from the selection, except while the latest routing
	/// cleared the selection, since updateHelperPoint has already emptied the map then.
	/// </summary>
	private class HelperPointObserver : SelectionObserver
	{
		private SketchXYZContext context;

		public HelperPointObserver(SketchXYZContext context)
		{
			this.context = context;
		}
		public override void updateSelectionObserver(Selection selection, object argument)
		{
			if (!context.clearHelperPoints)
			{
				ForwardIterator i = selection.getRemovedElements().start();
				while (!i.atEnd())
				{
					context.helperPointMap.remove(i.get());
					i.advance();
				}
			}
		}
	}

	/// <summary>
	/// Replaces a reference point with the session's node primitive for it, or null when no session
	/// is set.
	/// </summary>
	private class ReferencePointSponsor : FactorySponsor
	{
		private SketchXYZContext context;

		public ReferencePointSponsor(SketchXYZContext context, java.lang.Class type)
			: base(type)
		{
			this.context = context;
		}
		public override object newInstance(object original)
		{
			return (context.session == null) 
			   ? null 
			   : context.session.findNodePrimitive((com.renvonix.constraint.IReferencePointXYZ)original);
		}
	}

	private class PlaneSelectionConnector : SelectionConnector
	{
		private SketchXYZContext context;

		public PlaneSelectionConnector(SketchXYZContext context, Selection selection, bool forceSingleSelection)
			: base(selection, forceSingleSelection)
		{
			this.context = context;
		}
		public override void routeSelect(Selection selection, object instance, bool clearFirst)
		{
			base.routeSelect(selection, instance, clearFirst);
			// Routes the selection, then makes the selected plane the design's current plane; only
			// PlaneInstance objects are registered to this connector.
			context.designContext.setCurrentPlane((PlaneInstance) instance);
		}
	}
	#endregion

}

}
