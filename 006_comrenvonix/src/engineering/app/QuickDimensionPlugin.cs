/*
 * Runs an interactive dimensioning tool in which one or two picks in a sketch or drafting view
 * produce a previewed dimension that is committed on the next click. Mouse moves start a rollover
 * timer whose predicate highlights the object under the pointer. For a segment end within a few
 * pixels of the pointer, it also records that endpoint as a substitute pick. A click or selection
 * wraps the picked object in a PickInfo, and createContext moves a DimensionContext state machine:
 * a first pick creates a point, axis or circle context. A second pick calls transition, which
 * builds a pair context (point-point, parallel, angular or circular). The next click, or a click
 * on nothing, calls stop to commit. The plugin and its contexts share the current context, the
 * substitute point, an exclusion set of picked and preview objects, and a counter of change
 * transactions opened for the pending dimension. initialize must run before picking, and terminate
 * restores the listener's selection filter.
 */
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.drawing;
using com.renvonix.drawing.app;
using com.renvonix.drawing.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using Math = java.lang.Math;

namespace com.renvonix.engineering.app
{
public sealed partial class QuickDimensionPlugin : SelectionPlugin
{
	/// <summary>
	/// Angle grid used by getDimensionLineAngle: the center-to-text angle is rounded to the nearest
	/// multiple of this value before a quarter turn is added.
	/// </summary>
	private const double ANGLE_SNAP_IN_DEGREES = 5.0;
	/// <summary>
	/// Screen-distance limit in findSubstitutePoint: a segment's nearer endpoint becomes the
	/// substitute pick only if it lies within this many pixels of the pointer. The distance in
	/// model units is divided by mmPerPixel to get pixels.
	/// </summary>
	private const int SNAP_TO_END_POINTS_PIXELS = 7;
	
	/// <summary>
	/// State of the pick sequence; null means no first pick is pending. cancel and stop both return
	/// null, and callers store the result back here, so ending a dimension always clears it.
	/// </summary>
	private DimensionContext context;
	/// <summary>
	/// Unsnapped model point of the latest move or click. updateMoveLocation ignores events that
	/// repeat it, and PickInfo records it as the pick location.
	/// </summary>
	private PointUV lastPoint;
	/// <summary>
	/// Endpoint chosen during rollover, or null. PickInfo.replacePickedObject swaps the picked
	/// object for the primitive's reference point at this location.
	/// </summary>
	private PointUV substitutePoint = null;
	/// <summary>
	/// Object whose endpoint produced substitutePoint. While it is set, click uses it instead of
	/// querying the scene, and processPickedObject neither rolls over it nor clears the selection.
	/// </summary>
	private object substituteRolledOverObject = null;
	private object pickedObject = null;
	/// <summary>
	/// Primitives created by PickInfo.createPrimitive for picked objects that had none.
	/// reInitialize and terminate remove them from the session, while a committed dimension only
	/// empties the list so they stay.
	/// </summary>
	private Sequence projectedEntities = new Array();
	private DelayTimer rolloverTimer = new DelayTimer(0, true);
	/// <summary>
	/// Objects that picking and rollover must ignore: every item already picked (setupInfo) and the
	/// preview dimension with its annotation. The set is emptied whenever a context is built or the
	/// preview is cleared.
	/// </summary>
	private HashSet exclusions = new HashSet();
	private object firstPickedObject = null;
	/// <summary>
	/// Number of change transactions opened for the pending dimension. A first pick increments it,
	/// stop decrements it, and resetTransaction cancels that many.
	/// </summary>
	private int isChangeTransactionOpened = 0;
	/// <summary>
	/// Listener selection filter saved in initialize and put back in terminate.
	/// </summary>
	private int lastSelectionFilter = 0;
	/// <summary>
	/// Set by terminate. stop then skips the post-commit dimension update, closing the transaction
	/// and resetting the pick status.
	/// </summary>
	private bool isTerminated = false;
	/// <summary>
	/// Cleared after a valid second pick transitions the context. The next click then takes the
	/// stop branch of createContext and commits, and moves no longer start the rollover timer.
	/// cancel and stop set it back to true.
	/// </summary>
	private bool canPickObjectToDimension = true;
	private EntityHeaderProperties headerProperties;

	public QuickDimensionPlugin()
	{
		// Lasso dragging stays off for the whole life of the tool; startDragging separately
		// decides whether plain dragging is allowed.
		enableLassoDragging(false);
	}

	public override void cancelChangeTransaction()
	{
		// Base cancellation runs first; cancelling the context then clears the preview, resets the
		// pick status and cancels the counted transactions. The final resetTransaction also covers
		// the case where no context exists.
		base.cancelChangeTransaction();    

		if (context!=null) context=context.cancel();

		resetTransaction();

	}   
	
	public override bool reInitialize()
	{
		// While an object is picked, the pending dimension is left untouched. The method reports
		// true in both cases.
		if (pickedObject == null)
		{
			base.reInitialize();
			
			if (context!=null)
			{
				// Temporary primitives are removed before the context is cancelled, so no
				// primitive created for an unfinished dimension remains in the session.
				removeProjectedEntities(projectedEntities);
				context = context.cancel();
			}
			resetTransaction();
		}
		return(true);
	}
	
	public override string getDefaultCursorID()
	{
		return("DIMENSION_CURSOR");
	}	
	
	public override void click(int currentX,int currentY)
	{
		// Stopping the timer first keeps a pending rollover from changing the substitute state
		// after the click has been handled.
		rolloverTimer.stopTimer();
		BlockListener listener=getListener();
		// The endpoint substitute found during rollover wins over a fresh scene query at the click
		// position.
		pickedObject=(substituteRolledOverObject==null) ? listener.getSceneBuilder().findBestObject(currentX,currentY):substituteRolledOverObject;
		// Clicking an existing dimension starts no pick; such dimensions are handled by dragging
		// in startDragging.
		if (pickedObject is IBlockDimension) return;
		lastPoint=listener.getUnsnappedPoint(currentX,currentY);
		processPickedObject(listener,isPickedObjectInvalid(pickedObject),currentX,currentY);
	}

	public override int getSelectionFilter()
	{
		// Bit 0x1 is always added, drafting listeners also get bits 0x6680, and bit 0x2000000 is
		// cleared last, so it is off whatever the base filter held.
		int selectionFilter=base.getSelectionFilter()|0x1;
		if (getListener() is DraftingListener) selectionFilter|=0x6680;
		selectionFilter&=~0x2000000;
		return(selectionFilter);
	}

	public override void initialize(BlockListener listener)
	{
		pickedObject=null;
		firstPickedObject=null;
		// Saved before base initialization, so terminate restores the filter the listener had
		// before the tool started.
		lastSelectionFilter=listener.getSelectionFilter();
		base.initialize(listener,"ACTION_QuickDimensionPlugin");
		listener.getContext().setupForDimensionMode();
		listener.getContext().clearSelection();
	}

	public override void select(object selectedObject)
	{
		// Unlike click, a selection uses no endpoint substitute, and an invalid selection leaves
		// the pending context as it is.
		pickedObject=selectedObject;
		if (!isPickedObjectInvalid(pickedObject)) processSelectedObject();
	}

	public override void terminate()
	{
		// Shutdown order: stop rollover and remove temporary primitives, restore the filter,
		// cancel the context and transactions, leave dimension mode, then mark the tool as
		// terminated before the base terminate.
		rolloverTimer.stopTimer();
		removeProjectedEntities(projectedEntities);
		getListener().setSelectionFilter(lastSelectionFilter);
		if (context!=null) context=context.cancel();
		resetTransaction();
		getListener().getContext().leaveDimensionMode();
		isTerminated=true;
		base.terminate();
	}

	public override void startDragging(int currentX,int currentY)
	{
		// Dragging is enabled only when the rollover object is an existing dimension; otherwise
		// press-and-move does nothing.
		bool isDimensionDragging=getListener().getContextRollover() is IBlockDimension;
		enableDragging(isDimensionDragging);
		if (isDimensionDragging) base.startDragging(currentX,currentY);
    }

    public override void updateDragLocation(int currentX,int currentY)
    {
		if (!isDraggingDimension()) return;
    	base.updateDragLocation(currentX,currentY);
    }

    public override void updateMoveLocation(int currentX,int currentY)
    {
		rolloverTimer.stopTimer();
		// A value of -1 means the pixel scale is not yet known. findSubstitutePoint and the linear
		// text snap divide by it, so it must be set before rollover runs.
		if (mmPerPixel==-1.0) setMMPerPixel();
    	BlockListener listener=getListener();
    	PointUV unsnappedPoint=listener.getUnsnappedPoint(currentX,currentY);
    	PointUV snappedPoint=listener.getPoint(currentX,currentY);
    	// A move that lands on the same unsnapped point as before does no work.
    	if (!unsnappedPoint.Equals(lastPoint))
    	{
    		lastPoint=unsnappedPoint;
    		
			PointUV fLastPoint=unsnappedPoint;
			int fCurrentX=currentX;
			int fCurrentY=currentY;
    		if (canPickObjectToDimension)
    		{
				// Before the first pick the rollover runs almost at once. After it, if the
				// listener asks for a delay, the timer waits 250 instead of 1.
				int delay=1;
				if (isAfterFirstClick() && getListener().isRequiredForDelay()) delay=250;
				rolloverTimer.setDelay(delay);
				
				// The predicate captures this move's coordinates and point, so the timer evaluates
				// the position where the pointer stopped.
				rolloverTimer.startTimer(new RolloverPredicate(this,fCurrentX,fCurrentY,listener,fLastPoint),listener);
			}
			// The live preview follows the pointer with both the unsnapped and the grid-snapped
			// position.
			if (context!=null) context.update(lastPoint,snappedPoint);
    	}
    }
	
	//============== private methods
	
	private void applyConstraint(int constraintType,Sequence itemsSet)
	{
            // Adds one relation of the given type over the items in the set through the block
            // session.
            getListener().getSession().addBlockRelations(constraintType,itemsSet,true);
	}		
		
	private void clearExclusions()
	{
		exclusions.clear();
	}		

	private void clearPreview()
	{
    	getListener().setDimensionPreview(null);
		getListener().getContext().clearSelection();
		clearExclusions();
	}		

	private void connectDisjointObject(object pickedObject,bool closePendingTransactions)
	{
		// The two enclosing transactions are closed before the connect and reopened after it, so
		// the connect is not part of the pending dimension's transactions. The net count is
		// unchanged, so isChangeTransactionOpened is not touched.
		if (closePendingTransactions)
		{
                getSession().closeChangeTransaction();
                getSession().closeChangeTransaction();
		}
		getListener().connectDisjointObject(pickedObject,true);
		if (closePendingTransactions)
		{
                getSession().openChangeTransaction();
                getSession().openChangeTransaction();
		}
	}

    /// <summary>
    /// Chooses the next state from the pick. A first pick of something builds a new context. With
    /// picking disabled or nothing picked, a pending context commits through stop. A valid second
    /// pick transitions, while an invalid one keeps the current context. With no context and no
    /// usable pick, the result is null.
    /// </summary>
    private DimensionContext createContext(object pickedObject)
    {
    	DimensionContext result;
    	if (firstClickPickSomething(pickedObject))
		{
			connectDisjointObject(pickedObject,false);
			// Any earlier transactions are cancelled before a fresh one is set up, and one more is
			// opened and counted so stop or resetTransaction can end it.
			cancelChangeTransaction();
			setupChangeTransaction();
                getListener().getSession().openChangeTransaction();
			isChangeTransactionOpened++;
			setPickStartMode(false);
			enableDragging(false);
			firstPickedObject=pickedObject;
			// PickInfo.createContext returns null when the pick yields no reference point, axis or
			// circle, and the state then stays at no pending dimension.
			result=(new PickInfo(this,lastPoint,pickedObject)).createContext();
		}
		else if (!canPickObjectToDimension || secondClickPickNothing(pickedObject))
		{
			// stop commits the previewed dimension and returns null, ending the sequence.
			DimensionContext newContext=context.stop();
			closeChangeTransaction();
			result=newContext;
		}
		else if (secondClickPickSomething(pickedObject))
		{
			PickInfo next=new PickInfo(this,lastPoint,pickedObject);
			if (next.isValidPick())
			{
				connectDisjointObject(pickedObject,true);
				// Further picks are blocked, so the next click commits the context this transition
				// returns.
				canPickObjectToDimension=false;
				result=context.transition(next);
			}
			else
			{
				result=context;
			}
		}
		else result=null;
		return(result);
	}
		
	private IReferencePointUV createReferencePoint(IReferenceFigureUV figure,PointUV pointOnTheFigure)
	{
		// Creates a reference point constrained to lie on the figure at the given location.
		IReferencePointUV result= getListener().getSession().newCoincidentPoint(figure, null, pointOnTheFigure, true);
		return(result);
	}
	
	private void excludeObject(object @object)
	{
		exclusions.add(@object);
	}

	/// <summary>
	/// Collects start and end points for four kinds of rolled-over objects, all except circles. It
	/// then keeps the endpoint nearer the picked point if that endpoint is within
	/// SNAP_TO_END_POINTS_PIXELS. Otherwise it clears the substitute, and the cursor and visuals
	/// are updated to match.
	/// </summary>
	private void findSubstitutePoint(object rolledOverObject,PointUV pickedPoint)
	{
		PointUV start=null;
		PointUV end=null;
		if (rolledOverObject is IProjectedSegment)
		{
			FigureUV figure=((IProjectedSegment)rolledOverObject).getFigure();
			if (shouldSubstitutePoint(figure))
			{
				start=figure.getStart();
				end=figure.getEnd();
			}
		}
		else if (rolledOverObject is IProjectedFHLSilhouetteEdge)
		{
			FigureUV figure=((IProjectedFHLSilhouetteEdge)rolledOverObject).getFigure();
			if (figure!=null && shouldSubstitutePoint(figure))
			{
				start=figure.getStart();
				end=figure.getEnd();
			}
		}
		else if (rolledOverObject is ViewEdgeInstance)
		{
			ViewEdgeInstance edgeInstance=(ViewEdgeInstance)rolledOverObject;
			IEdge edge=edgeInstance.getEdge();
			IDrawingView view=edgeInstance.getOwner().getView();
			IDesign design=view.getDesign();
			IDesignMember viewMember=edgeInstance.getPart().getMember();
			// A view part without a member leaves the guid null.
			Guid memberGuid=(viewMember==null) ? null:viewMember.getGuid();
			TransformXYZ memberTF=TransformXYZ.IDENTITY_TRANSFORM;
			TransformUV figureScale=TransformUV.IDENTITY_TRANSFORM;
			// Assembly views other than section views work in the sibling member's space. Its
			// transform maps the view plane, and the unit ratio rescales the resulting figure, so
			// a member factor of 10 with an assembly factor of 1 scales the figure by 10.
			if (design is IDesignAssembly && !(view is ISectionView))
			{
				IDesignAssembly assembly=(IDesignAssembly)design;
				IDesignMember siblingMember=assembly.getMemberByGuid(memberGuid);
				memberTF=siblingMember.getTransform();
				double assemblyUnitConversion= design.getOwner().getDefaultUnitConversionFactor();
				double siblingMemberUnitConversion= siblingMember.getPart().getOwner().getDefaultUnitConversionFactor();
				figureScale=TransformUV.newScale(siblingMemberUnitConversion/assemblyUnitConversion);
			}
			// The view plane is mapped into member space with the inverse transform before the
			// edge is projected onto it.
			PlaneXYZ planeInAssemblySpace=memberTF.invert().transform(view.getPlane());
			if (edge!=null)
			{
				FigureUV figure=edge.mapToFigureUV(planeInAssemblySpace);
				if (figure!=null && shouldSubstitutePoint(figure))
				{
					// The scale is applied only after shouldSubstitutePoint accepts the figure,
					// and before the endpoints are read.
					figure.applyTransform(figureScale);
					start=figure.getStart();
					end=figure.getEnd();
				}
			}
		}
		else if (rolledOverObject is IBlockPrimitive)
		{
			FigureUV figure=((IBlockPrimitive)rolledOverObject).getFigure();
			if (shouldSubstitutePoint(figure))
			{
				start=figure.getStart();
				end=figure.getEnd();
			}
		}
		if (start!=null && end!=null)
		{
			// All three points pass through the same corrective transform, so distances are
			// measured in view space before conversion to pixels.
			TransformUV tf=getListener().getCorrectivePlaneTransform();
			PointUV pickedPt=tf.transform(pickedPoint);
			PointUV startPt=tf.transform(start);
			PointUV endPt=tf.transform(end);
			double startDistance=pickedPt.distance(startPt);
			double endDistance=pickedPt.distance(endPt);
				
			double startPixelDistance=startDistance/mmPerPixel;
			double endPixelDistance=endDistance/mmPerPixel;
			// Ties go to the start point. With mmPerPixel 0.5, a start point 3 units away is 6
			// pixels and within 7, so it is chosen; an end point 4 units away (8 pixels) would not
			// be.
			if (startPixelDistance<=endPixelDistance) substitutePoint=(startPixelDistance<=SNAP_TO_END_POINTS_PIXELS) ? start:null;
			else substitutePoint=(endPixelDistance<=SNAP_TO_END_POINTS_PIXELS) ? end:null;
		}
		else substitutePoint=null;
		if (substitutePoint!=null)
		{
			// The cursor is taken from a temporary reference point at the substitute location, and
			// the point itself is drawn as a visual cue.
			IReferencePointUV substituteSnapPoint=getContext().getSession().newReferencePoint(substitutePoint);
			Cursor cursor=getListener().getRolloverHelper().implementGetCursor(substituteSnapPoint);
                getListener().getActiveCanvas().setCursor(cursor);
			getListener().updateVisuals(new Array(1,substitutePoint.asXYZ()));
			substituteRolledOverObject=rolledOverObject;
		}
		else
		{
			getListener().updateVisuals(null);
			substituteRolledOverObject=null;
		}
	}
	
	private bool firstClickPickSomething(object pickedObject)
	{
		bool result;
		// A closed B-spline primitive is not accepted as a first pick; any other non-null object
		// is accepted while no context exists.
		if (context==null && (pickedObject is IBlockPrimitive))
		{
			FigureUV figure=((IBlockPrimitive)pickedObject).getFigure();
			result=((figure is BSplineCurveUV) && figure.isClosed()) ? false:true;
		}
		else result=(context==null && pickedObject!=null) ? true:false;
		return(result);
	}
	
	private bool isAfterFirstClick()
	{
		// True while a context exists, that is, after a first pick and before commit or cancel.
		bool result=(context==null) ? false:true;
		return(result);
	}
	
	private EntityHeaderProperties getHeaderProperties()
	{
		// A new properties object on the current dimension layer is built on each call.
		EntityHeaderProperties properties=new EntityHeaderProperties(getContext().getCurrentDimensionEntityLayerId(),null);
		return(properties);
	}

	private PointUV getOffsetPoint(IReferencePointUV refCenter,VectorUV direction,double distance)
	{
		// Offsets the reference point by direction scaled by distance. With a normalized
		// direction, the result lies exactly distance away, for example on a circle of that
		// radius.
		PointUV result=refCenter.getPoint().offset(direction.scale(distance));
		return(result);
	}
	
	private bool isPickedObjectInvalid(object candidate)
	{
		bool result;
		// Axes are rejected only when they depend on a sketch. Other objects are rejected when
		// null, a face, block instance or plane, already excluded, not selectable in the context,
		// an ellipse, elliptical arc or B-spline, or time-stamped topology.
		if (candidate is AxisInstance) result=isAxisDependentOnSketch((AxisInstance)candidate);
		else result=(candidate==null || (candidate is FaceInstance) || (candidate is IBlockInstance) || (candidate is PlaneInstance) || (exclusions.get(candidate)!=null) || (!getContext().canSelectObject(candidate)) || (candidate is EllipseUV) || (candidate is EllipticalArcUV) || (candidate is BSplineCurveUV) || (candidate is TimeStampedTopology)) ? true:false;
		return(result);
	}
    
    private void processPickedObject(BlockListener listener,bool isPickedObjectInvalid,int currentX,int currentY)
	{
    	// An invalid pick becomes null. createContext then commits a pending dimension, or does
    	// nothing when none is pending.
    	if (isPickedObjectInvalid) pickedObject=null;
    	else if (substituteRolledOverObject==null) listener.getRolloverHelper().rolloverObject(pickedObject);
   		context=createContext(pickedObject);
		// Point-like picks keep their selection highlight, as does a substitute endpoint pick.
		if (!(pickedObject is IReferencePointUV) && !(pickedObject is IProjectedVertex) && substituteRolledOverObject==null) listener.getContext().clearSelection();
    }
    
	private void processSelectedObject()
	{
		// The selected object is rolled over before the context is built, matching the click path
		// for a valid pick.
		getListener().getRolloverHelper().rolloverObject(pickedObject);
   		context=createContext(pickedObject);
	    if (!(pickedObject is IReferencePointUV) && !(pickedObject is IProjectedVertex)) getListener().getContext().clearSelection();
		resetDimensionCursor();
	}		

	private void removeProjectedEntities(Sequence entitiesToRemove)
	{
            // Removes the primitives from the session, then empties the list so they are not
            // removed twice.
            getSession().removePrimitives(entitiesToRemove, true,false);
		entitiesToRemove.clear();
	}		
					
	private void resetDimensionCursor()
	{
		Cursor cursor=(Cursor)LImage.getLocalizedImage(getDefaultCursorID());
            getListener().getActiveCanvas().setCursor(cursor);
	}		
	
	/// <summary>
	/// Returns to first-pick mode: clears both picks, re-enables start picking and dragging, and
	/// restores the plain dimension cursor.
	/// </summary>
	private void resetDimensionStatus()
	{
		pickedObject=null;
		firstPickedObject=null;
		setPickStartMode(true);
		enableDragging(true);
		resetDimensionCursor();
	}		

	private void resetTransaction()
	{
		// Cancels one session transaction per counted open and leaves the counter at zero; a
		// counter at or below zero does nothing.
		while (isChangeTransactionOpened>0) 
		{
                getSession().cancelChangeTransaction();
			isChangeTransactionOpened--;
		}
	}		
		
	private bool secondClickPickNothing(object pickedObject)
	{
		bool result=(context!=null && pickedObject==null) ? true:false;
		return(result);
	}
	
	private bool secondClickPickSomething(object pickedObject)
	{
		bool result=(context!=null && pickedObject!=null) ? true:false;
		return(result);
	}

	private bool shouldSubstitutePoint(FigureUV figure)
	{
		// Circles are never used for endpoint substitution; every other figure qualifies.
		bool result=(!(figure is CircleUV));
		return(result);
	}

//============== inner classes

	private sealed class PickInfo
	{
		/// <summary>
		/// Always true in the shown code; setupInfo copies it to the context, where it gates the
		/// post-commit update in stop.
		/// </summary>
		public bool allowEditing;
		public PointUV pickedPoint;
		public object pickedObject;
		public readonly IPrimitive primitive;
		public readonly IReferenceFigureUV refFigure;
		public readonly IReferencePointUV refPoint;
		public readonly IReferenceAxisUV refAxis;
		public readonly IReferenceCircleUV refCircle;
		/// <summary>
		/// Reference point on the primitive nearest the circle's center, or null when the pick is
		/// not a circle.
		/// </summary>
		public readonly IReferencePointUV refCenter;
		public readonly FigureUV figure;
		/// <summary>
		/// Line through the pick, used by SingleAxisContext for its two anchors; null when none can
		/// be formed.
		/// </summary>
		public readonly LineUV line;
		private readonly QuickDimensionPlugin plugin;

		/// <summary>
		/// Order matters here. createPrimitive may replace pickedObject with a substitute reference
		/// point, createRefFigure reads that replaced object and the primitive, and the typed views
		/// below are cut from the resulting figure.
		/// </summary>
		public PickInfo(QuickDimensionPlugin plugin,PointUV pickedPoint,object pickedObject)
		{
			this.plugin=plugin;
			allowEditing=true;
			this.pickedPoint=pickedPoint;
			this.pickedObject=pickedObject;
			primitive=createPrimitive();
			refFigure=createRefFigure();
			refAxis=(refFigure is IReferenceAxisUV) ? (IReferenceAxisUV)refFigure:null;
			refPoint=(refFigure is IReferencePointUV) ? (IReferencePointUV)refFigure:null;
			refCircle=(refFigure is IReferenceCircleUV) ? (IReferenceCircleUV)refFigure:null;
			// Circle picks look up the primitive's reference point at the circle center.
			refCenter=(refCircle==null) ? null:primitive.findNearestReferencePoint(refCircle.getCenter());
			figure=(primitive==null) ? null: primitive.getFigure();
			// Line figures are used as they are. A decorator with a reference axis gets a line
			// rebuilt from its reference points on that axis.
			if (figure is LineUV) line=(LineUV)figure;
			else if (primitive is IDecoratorPrimitive && refAxis!=null) line=makeLineFromRefPointsOnRefAxis(refAxis,(IDecoratorPrimitive)primitive);
			else line=null;
		}

		public IReferencePointUV findNearestReferencePoint(PointUV targetPoint)
		{
			// Nearest reference point to targetPoint on the primitive; the original pick location
			// is passed as a second hint.
			IReferencePointUV result=primitive.findNearestReferencePoint(targetPoint,pickedPoint);
			return(result);
		}

		public DimensionContext createContext()
		{
			DimensionContext result;
			// Checked in the order point, axis, circle; a pick that matches none gives no context.
			if (refPoint!=null) result=new SinglePointContext(plugin,this);
			else if (refAxis!=null) result=new SingleAxisContext(plugin,this);
			else if (refCircle!=null) result=new CircularContext(plugin,this);
			else result=null;
			return(result);
		}

		public IPrimitive createPrimitive()
		{
                // Closing and reopening the transaction before and after the lookup keeps
                // primitive creation in a transaction of its own.
                plugin.getSession().closeChangeTransaction();
                plugin.getSession().openChangeTransaction();
			IPrimitive result=null;
			if (pickedObject is IBlockPrimitive)
			{
				result=(IPrimitive)pickedObject;
				replacePickedObject(result);
			}
			else if (pickedObject is IDecoratorPrimitive)
			{
				result=plugin.getContext().getSession().getConstrainedDecoratorPrimitive((IDecoratorPrimitive)pickedObject,pickedPoint);
			}
			else if (pickedObject is IReferencePointUV)
			{
				// A picked reference point has no primitive. This returns early, before the
				// trailing close and reopen.
				return(null);
			}
			else
			{
				// An existing primitive for the object is reused. Only when none exists is a new
				// one created, with a busy indicator in drafting contexts.
				result=plugin.getContext().findPrimitiveForObject(pickedObject,false,true,true);
				if (result==null)
				{
					StandardBrowser browser=plugin.getListener().getEditor().getStandardBrowser();
					Cursor cursor=browser.getCursor();
					IBusyBodyContextObject busyBody=browser.getBusyBodyContextObject();
					if (plugin.getContext() is DraftingContext)
					{
						browser.setCursor(Cursor.WAIT);
						BusyBodyManager.start(busyBody,1L);
						BusyBodyManager.setProgressText(busyBody,LString.getLocalizedString("LOADING_BODIES"));
					}
					result=plugin.getContext().newPrimitiveForObject(pickedObject,false,true,true);
					if (plugin.getContext() is DraftingContext)
					{
						BusyBodyManager.consume(busyBody);
						BusyBodyManager.stop(busyBody);
						browser.setCursor(cursor);
					}
					// Each new primitive is recorded once, so reInitialize and terminate can
					// remove it if the dimension is not committed.
					if (result!=null && !plugin.projectedEntities.contains(result)) plugin.projectedEntities.add(result);
				}
				replacePickedObject(result);
			}
                plugin.getSession().closeChangeTransaction();
                plugin.getSession().openChangeTransaction();
			return(result);
		}

		public IReferenceFigureUV createRefFigure()
		{
			IReferenceFigureUV result;
			// A picked reference figure is used directly; decorators give the axis nearest the
			// pick; other primitives give their primary figure. This relies on primitive being set
			// first.
			if (pickedObject is IReferenceFigureUV) result=(IReferenceFigureUV)pickedObject;
			else if (primitive==null) result=null;
			else if (primitive is IDecoratorPrimitive) result=primitive.findNearestReferenceAxis(pickedPoint);
			else result=primitive.getPrimaryReferenceFigure();
			return(result);
		}

		public bool getAllowEditing()
		{
			bool result=allowEditing;
			return(result);
		}

		public bool hasConcentricArc(PickInfo that)
		{
			bool result;
			// True only when both picks have centers and those centers are equal points.
			if (refCenter==null || that.refCenter==null) result=false;
			else result=refCenter.getPoint().Equals(that.refCenter.getPoint());
			return(result);
		}

		public bool isValidPick()
		{
			// A pick counts only if it produced a reference axis, circle or point.
			bool result=(refAxis==null && refCircle==null && refPoint==null) ? false:true;
			return(result);
		}

		/// <summary>
		/// Scans the decorator's reference points, skipping a center mark's centroid, and takes the
		/// first two whose projection onto the axis equals the point itself. It returns a line
		/// between them whose angle matches the axis angle, swapping ends when needed. It returns
		/// null if fewer than two points are found.
		/// </summary>
		public LineUV makeLineFromRefPointsOnRefAxis(IReferenceAxisUV refAxis,IDecoratorPrimitive decoratorPrimitive)
		{
			IReferencePointUV firstRef=null;
			IReferencePointUV secondRef=null;
			bool hasFirst=false;
			bool hasSecond=false;
			Sequence figures= decoratorPrimitive.getReferenceFigures();
			java.util.Enumeration elements=figures.elements();
			while (elements.hasMoreElements())
			{
				object element=elements.nextElement();
				if (!(element is IReferencePointUV)) continue;
				IReferencePointUV pointRef=(IReferencePointUV)element;
				PointUV point=pointRef.getPoint();
				if (decoratorPrimitive.isCenterMark())
				{
					CenterMarkUV centerMark=(CenterMarkUV)decoratorPrimitive.getUnclippedFigure();
					if (centerMark.getCentroid().Equals(point)) continue;
				}
				if (refAxis.getAxis().getPointProjection(point).Equals(point))
				{
					if (!hasFirst)
					{
						firstRef=pointRef;
						hasFirst=true;
					}
					else if (!hasSecond)
					{
						secondRef=pointRef;
						hasSecond=true;
					}
					if (hasFirst && hasSecond)
					{
						LineUV result=new LineUV(firstRef.getPoint(),secondRef.getPoint());
						if (result.getAngle().Equals(refAxis.getAxis().findAngle())) return(result);
						return(new LineUV(secondRef.getPoint(),firstRef.getPoint()));
					}
				}
			}
			return(null);
		}

		public void replacePickedObject(IPrimitive result)
		{
			// When rollover chose an endpoint, the picked object becomes the primitive's reference
			// point there. The hot spots are refreshed even if no such point exists, in which case
			// the object is unchanged.
			if (plugin.substitutePoint!=null)
			{
				IReferencePointUV substituteRef=result.getReferencePoint(plugin.substitutePoint);
				if (substituteRef!=null) pickedObject=substituteRef;
				plugin.getListener().updateConstraintHotSpots(new Array(1,pickedObject));
			}
		}
	}

	private abstract partial class DimensionContext
	{
		public readonly BlockListener listener;
		public readonly IBlockDefinitionSession session;
		protected readonly QuickDimensionPlugin plugin;
		protected readonly com.renvonix.engineering.ui.SceneBuilder builder;
		/// <summary>
		/// Preview dimension, set by setupDimensionPreview and cleared by cancel; stop commits it
		/// when it is not null.
		/// </summary>
		private DimensionUV currentDimension;
		/// <summary>
		/// Result of the subclass driving check, evaluated when a new preview object is set; passed
		/// to newDimension at commit.
		/// </summary>
		private bool isDriving;
		private bool allowEditing;

		/// <summary>
		/// Subclass hooks: decide whether the dimension can drive geometry, create the committed
		/// block dimension, and build a preview dimension for a text point.
		/// </summary>
		public abstract bool isDrivingDimension(DimensionUV currentDimension);
		public abstract IBlockDimension newDimension(DimensionUV currentDimension,bool isDriving);
		public abstract DimensionUV setupDimension(PointUV textPoint);

		public DimensionContext(QuickDimensionPlugin plugin) : this(plugin,true)
		{
		}

		/// <summary>
		/// Exclusions from an earlier context are dropped on every construction. The selection is
		/// cleared unless the caller passes false, as SinglePointContext does to keep the picked
		/// point highlighted.
		/// </summary>
		public DimensionContext(QuickDimensionPlugin plugin,bool clearSelection)
		{
			this.plugin=plugin;
			listener=plugin.getListener();
			session=plugin.getSession();
			builder=listener.getSceneBuilder();
			allowEditing=true;
			if (clearSelection) listener.getContext().clearSelection();
			plugin.clearExclusions();
		}

		public DimensionContext cancel()
		{
			// Discards the preview and all transactions and returns to first-pick mode; returns
			// null so the caller clears its context.
			currentDimension=null;
			plugin.canPickObjectToDimension=true;
			plugin.clearPreview();
			plugin.resetDimensionStatus();
			plugin.resetTransaction();
			return(null);
		}

		public DimensionUV start(PointUV textPoint)
		{
			// Builds the subclass dimension and previews it with a driving check and a new bitmap.
			// It returns the stored field, which stays null when the subclass builds nothing.
			DimensionUV dimension=setupDimension(textPoint);
			setupDimensionPreview(dimension,true,true);
			return(currentDimension);
		}

		public DimensionContext stop()
		{
			plugin.clearPreview();
			if (currentDimension!=null)
			{
				currentDimension.fixQuadrantDirection();
				// A dimension that clipping would remove is not committed: its transaction is
				// cancelled and the counter lowered, and picking restarts.
				if (currentDimension.isRemovedByClipping(listener.getClipperSet(),listener.getArrowScaleFactor()))
				{
                        listener.getSession().cancelChangeTransaction();
					plugin.resetDimensionStatus();
					plugin.canPickObjectToDimension=true;
					plugin.isChangeTransactionOpened--;
					return(null);
				}
				// The commit uses the driving status decided when the preview was set up.
				IBlockDimension dimension=newDimension(currentDimension,isDriving);
				double value=currentDimension.getDoubleValue();
				// After an editable commit, with control not held, the listener may update the new
				// dimension. If the stored value then differs from the previewed one, everything
				// is updated; otherwise only this dimension is.
				if (!listener.isControlling() && allowEditing)
				{
					bool isUpdated=listener.updateDimension(dimension, null, false);
					if (isUpdated && !plugin.isTerminated)
					{
						if (dimension.getDimension().getDoubleValue()!=value) listener.updateAll();
						else listener.updateDimension(dimension);
					}
				}
				// The temporary primitives now belong to the committed dimension, so the list is
				// emptied without removing them.
				plugin.projectedEntities.clear();
			}
			if (!plugin.isTerminated)
			{
                    listener.getSession().closeChangeTransaction();
				plugin.resetDimensionStatus();
			}
			plugin.canPickObjectToDimension=true;
			// Balances the increment made for the first pick in createContext.
			plugin.isChangeTransactionOpened--;
			return(null);
		}

		/// <summary>
		/// By default a second pick commits the current dimension instead of forming a pair.
		/// </summary>
		public virtual DimensionContext transition(PickInfo next)
		{
			DimensionContext result=stop();
			return(result);
		}

		public void update(PointUV textPoint,PointUV textPointSnapped)
		{
			// Without a preview dimension, for example in SinglePointContext, moves change
			// nothing. A new object returned by updateDimension gets a fresh driving check.
			if (currentDimension!=null)
			{
				DimensionUV dimension=updateDimension(currentDimension,textPoint,textPointSnapped);
				setupDimensionPreview(dimension,dimension!=currentDimension,false);
			}
		}

		public void setupInfo(PickInfo info)
		{
			// Selects the picked object at its pick point and excludes it, so later rollovers and
			// picks cannot reuse it.
			allowEditing=info.getAllowEditing();
			listener.select(info.pickedObject,false,info.pickedPoint);
			plugin.excludeObject(info.pickedObject);
		}

		public virtual DimensionUV updateDimension(DimensionUV currentDimension,PointUV textPoint,PointUV textPointSnapped)
		{
			// Default move handling only moves the text to the grid-snapped point.
			currentDimension.setTextPoint(textPointSnapped);
			return(currentDimension);
		}

		private void setupDimensionPreview(DimensionUV currentDimension,bool checkDrivingStatus,bool recreateBitmap)
		{
			// The field is assigned here, so start and update always store the latest preview,
			// even when it is null.
			if ((this.currentDimension=currentDimension)!=null)
			{
				if (checkDrivingStatus)
				{
					// The preview and its annotation are excluded so the pointer over them is not
					// taken as a pick.
					plugin.excludeObject(currentDimension);
					plugin.excludeObject(currentDimension.getMeasurementAnnotation());
					// When the subclass says the dimension cannot drive, the driver is cleared
					// using the context's parenthesis setting.
					if (!(isDriving=isDrivingDimension(currentDimension))) currentDimension.setDriver(null,plugin.getListener().getContext().getInsertReferenceDimensionsWithParenthesis());
				}
				listener.setDimensionPreview(currentDimension,recreateBitmap,true);
			}
		}
	}

	private sealed class AngularContext : DimensionContext
	{
		private readonly PickInfo first;
		private readonly PickInfo second;
		/// <summary>
		/// Picks in measuring order: with isReversed false, the second pick comes first, and
		/// holding shift swaps them.
		/// </summary>
		private PickInfo actualFirst;
		private PickInfo actualSecond;
		private IReferenceAxisUV firstRefAxis;
		private IReferenceAxisUV secondRefAxis;
		private IReferencePointUV firstAnchor;
		private IReferencePointUV secondAnchor;
		private AxisUV firstAxis;
		private AxisUV secondAxis;
		private PointUV firstPoint;
		private PointUV secondPoint;
		/// <summary>
		/// Shift state used for the last setup; a change in it during a move rebuilds the
		/// dimension.
		/// </summary>
		private bool isReversed;

		public AngularContext(QuickDimensionPlugin plugin,PickInfo first,PickInfo second) : base(plugin)
		{
			// Both picks are selected and excluded before the preview starts at the second pick's
			// point.
			setupInfo(this.first=first);
			setupInfo(this.second=second);
			isReversed=listener.isShifting();
			start(second.pickedPoint);
		}
		
    	public override bool isDrivingDimension(DimensionUV currentDimension)
    	{
    		// Driving only if the session can constrain the angle between the two picked axes.
    		bool result=(session.canConstrainAngle(first.refAxis,second.refAxis));
    		return(result);
		}
    	
		public override IBlockDimension newDimension(DimensionUV currentDimension,bool isDriving)
		{
			IBlockDimension result= session.newAngularDimension((AngularDimensionUV)currentDimension, firstRefAxis, secondRefAxis, firstAnchor, secondAnchor, isDriving);
			return(result);
		}

		public override DimensionUV setupDimension(PointUV textPoint)
		{
			// Anchors and axes are set first, since the dimension below is built from them.
			setupActuals(textPoint);
			MeasurementFormat format=plugin.getContext().getDefaultAngleFormat();
			Measurement measurement=new Measurement(0.0,format);
			DimensionStyle dimStyle=plugin.getContext().getDefaultDimensionStyle();
			measurement.setTolerance(new Tolerance(dimStyle,true));
			EntityHeaderProperties properties=plugin.getHeaderProperties();
			UnitOptions uo=plugin.getContext().getUnitOptions();
			DimensionAnnotation.updateForModifiedDimensionStyle(measurement,2,uo,false,dimStyle,false);
			DimensionAnnotation annotation=new DimensionAnnotation(dimStyle,uo,properties,measurement,new TextBundle(dimStyle.dimTextFont));
			AngularDimensionUV angularDim=new AngularDimensionUV(dimStyle,annotation,properties,0,firstAxis,secondAxis,firstPoint,secondPoint,textPoint);				
			
			if(dimStyle.showDualDimensions)
			{
				DimensionAnnotation dualAnnotation=annotation.createDualDimensionAnnotation(annotation.getUnitOptions(),angularDim);
				angularDim.setDualAnnotation(dualAnnotation);
				dualAnnotation.updateForModifiedDimensionStyle(angularDim);
			}

			DimensionUV result=angularDim;
			return(result);
    	}

    	/// <summary>
    	/// Rebuilds the dimension when shift has toggled, or when the reference points nearest the
    	/// pointer have changed on either axis. Otherwise only the text moves.
    	/// </summary>
    	public override DimensionUV updateDimension(DimensionUV currentDimension,PointUV textPoint,PointUV textPointSnapped)
    	{
    		bool hasChanged=false;
    		bool isNowReversed=listener.isShifting();
    		if (isReversed!=isNowReversed)
    		{
   				isReversed=isNowReversed;
   				hasChanged=true;
    		}
    		if (!hasChanged)
    		{
				PointUV actualFirstPoint=actualFirst.findNearestReferencePoint(textPoint).getPoint();
				PointUV actualSecondPoint=actualSecond.findNearestReferencePoint(textPoint).getPoint();
				if (!firstPoint.Equals(actualFirstPoint) || !secondPoint.Equals(actualSecondPoint)) hasChanged=true;
			}
			DimensionUV result;
			if (hasChanged) result=setupDimension(textPoint);
			else result=base.updateDimension(currentDimension,textPoint,textPointSnapped);
			return(result);
		}
		
		private void setupActuals(PointUV targetPoint)
		{
			// Without shift, actualFirst is the second pick and actualSecond the first; with
			// shift, they follow pick order.
			actualFirst=(isReversed ? first:second);
			actualSecond=(isReversed ? second:first);
			firstRefAxis=actualFirst.refAxis;
			secondRefAxis=actualSecond.refAxis;
			firstAxis=firstRefAxis.getAxis();
			secondAxis=secondRefAxis.getAxis();
			// Each anchor is the pick's reference point nearest the pointer, so moving the text
			// across an axis can change the measured end.
			firstAnchor=actualFirst.findNearestReferencePoint(targetPoint);
			secondAnchor=actualSecond.findNearestReferencePoint(targetPoint);
			firstPoint=firstAnchor.getPoint();
			secondPoint=secondAnchor.getPoint();
		}
	}

	private sealed class CircularContext : DimensionContext
	{
		public readonly PickInfo info;
		private bool isRadial;
		/// <summary>
		/// Set from the style option: 3 forces radial, any other non-zero option clears forcing,
		/// and 0 keeps the constructor argument.
		/// </summary>
		private bool forceRadial;
		/// <summary>
		/// True only under style option 2, or after updateDimension switches a full circle to
		/// linear diametric.
		/// </summary>
		private bool isLinear;
		private DimensionStyle defaultDimStyle;
		
		public CircularContext(QuickDimensionPlugin plugin,PickInfo info) : this(plugin,info,false)
		{
		}

		public CircularContext(QuickDimensionPlugin plugin,PickInfo info,bool forceRadial) : base(plugin)
		{
			defaultDimStyle=null;
			defaultDimStyle=plugin.getContext().getDefaultDimensionStyle();	
			if(defaultDimStyle.diametricDimensionOption == 3)
			{
				this.forceRadial=true;
			}
			else if(defaultDimStyle.diametricDimensionOption != 0)
			{
				this.forceRadial=false;
			}
			else
			{
				this.forceRadial=forceRadial;
			}

			setupInfo(this.info=info);
			if(defaultDimStyle.diametricDimensionOption == 0)
			{
				// With option 0, radial is chosen when being an arc equals not holding shift. An
				// arc without shift is radial; a full circle without shift is diametric, and shift
				// flips each.
				isRadial=(((info.figure is CircularArcUV) == ((!plugin.getListener().isShifting()))) ? true:false);
			}
			else
			{
				isRadial=this.forceRadial;
			}
			if(defaultDimStyle.diametricDimensionOption == 2)
			{
				isLinear = true;
			}
			start(info.pickedPoint);
		}
		
    	/// <summary>
    	/// Second pick from a circle. A point at the center re-creates this circle dimension as
    	/// radial, and another point gives center-to-point. An axis gives a parallel dimension from
    	/// the center. Two concentric circles show a message and cancel. Two other circles go
    	/// through the slot options dialog, and any other pick commits.
    	/// </summary>
    	public override DimensionContext transition(PickInfo next)
    	{
    		DimensionContext result;
    		if (next.refPoint!=null)
    		{
    			if (info.refCenter.getPoint().Equals(next.refPoint.getPoint())) result=new CircularContext(plugin,info,true);
    			else result=new PointPointContext(plugin,new PickInfo(plugin,info.pickedPoint,info.refCenter),next);
    		}
    		else if (next.refAxis!=null) result=new ParallelContext(plugin,new PickInfo(plugin,info.pickedPoint,info.refCenter),next);
    		else if (info.hasConcentricArc(next)) 
    		{
				MessageBox.show(LString.getLocalizedString("DLG_QuickDimensionPlugin_1097"));
				plugin.cancelChangeTransaction();
				result=null;
    		}
    		else if (next.refCircle!=null)
    		{
				int pressedOption=0;
				// Choice 2 in the dialog cancels the whole dimension.
				pressedOption=SlotDimensionOptionsPage.show(listener.getEditor().getStandardBrowser(),listener.getContext(),0);
				if (pressedOption==2)
				{
					plugin.cancelChangeTransaction();
					return(null);
				}					
				int option=listener.getContext().getSlotDimensionStyle();
				IReferencePointUV fRef=info.refCenter;
				IReferencePointUV sRef=next.refCenter;
				IReferenceFigureUV firstCircle=info.primitive.getPrimaryReferenceFigure();
				IReferenceFigureUV secondCircle=next.primitive.getPrimaryReferenceFigure();
    			// Offsets are taken along the center line. With centers (0,0) and (10,0) and radii
    			// 2 and 3, fOffsetL1 is (-2,0), fOffsetL2 (2,0), sOffsetL1 (13,0) and sOffsetL2
    			// (7,0). So L1 points lie on the far sides and L2 points on the near sides.
    			LineUV l1=new LineUV(fRef.getPoint(),sRef.getPoint());
    			VectorUV normalizedL1=l1.asAxis().direction.normalize();
				VectorUV reverseNormalize=normalizedL1.reverse();
    			double fRadius=Math.abs(info.refCircle.getRadius());
    			double sRadius=Math.abs(next.refCircle.getRadius());
    			PointUV fOffsetL1=plugin.getOffsetPoint(fRef,reverseNormalize,fRadius);
    			PointUV fOffsetL2=plugin.getOffsetPoint(fRef,normalizedL1,fRadius);
    			PointUV sOffsetL1=plugin.getOffsetPoint(sRef,normalizedL1,sRadius);
    			PointUV sOffsetL2=plugin.getOffsetPoint(sRef,reverseNormalize,sRadius);
				IReferencePointUV firstRef=fRef;
				IReferencePointUV secondRef=sRef;
    			// Slot option 3 measures center to center and creates no helper geometry.
    			if (option != 3)
    			{
    			IReferencePointUV fOffsetL1Ref=plugin.createReferencePoint(firstCircle,fOffsetL1);
				IReferencePointUV fOffsetL2Ref=plugin.createReferencePoint(firstCircle,fOffsetL2);
				IReferencePointUV sOffsetL2Ref=plugin.createReferencePoint(secondCircle,sOffsetL2);
				IReferencePointUV sOffsetL1Ref=plugin.createReferencePoint(secondCircle,sOffsetL1);
    			// A line between the centers carries the helper points; each offset point is tied
    			// to it with relation type 16.
    			IBlockPrimitive midLine= listener.getSession().newLinePrimitive(fRef, sRef, false, false, new EntityHeaderProperties(plugin.getContext().getCurrentEntityLayerId(), null));

    			plugin.applyConstraint(16,new Array(new object[]{fOffsetL1Ref,midLine}));
    			plugin.applyConstraint(16,new Array(new object[]{fOffsetL2Ref,midLine}));
    			plugin.applyConstraint(16,new Array(new object[]{sOffsetL2Ref,midLine}));
    			plugin.applyConstraint(16,new Array(new object[]{sOffsetL1Ref,midLine}));

    			// Picks the measured pair by slot option. Options 0 and 4 measure far-to-far and
    			// near-to-near (15 and 5 in the example). Options 1, 2, 5 and 6 pair an offset
    			// point with the center line's midpoint, and options 7 to 12 pair an offset point
    			// with a center or the other side. Any other value keeps the centers.
    			switch(option)
    			{
    				case 0:
    					firstRef=fOffsetL1Ref;
    					secondRef=sOffsetL1Ref;
    					break;
    				case 1:
    					firstRef=fOffsetL1Ref;
    					secondRef= listener.getSession().newMidpoint(midLine,true);
    					break;
    				case 2:
    					firstRef= listener.getSession().newMidpoint(midLine,true);
    					secondRef=sOffsetL1Ref;
    					break;
    				case 4:
    					firstRef=fOffsetL2Ref;
    					secondRef=sOffsetL2Ref;
    					break;
    				case 5:
    					firstRef=fOffsetL2Ref;
    					secondRef= listener.getSession().newMidpoint(midLine,true);
    					break;
    				case 6:
    					firstRef= listener.getSession().newMidpoint(midLine,true);
    					secondRef=sOffsetL2Ref;
    					break;
    				case 7:
    					firstRef=fOffsetL1Ref;
    					secondRef=sRef;
    					break;
    				case 8:
    					firstRef=fRef;
    					secondRef=sOffsetL1Ref;
    					break;
    				case 9:
    					firstRef=fOffsetL1Ref;
    					secondRef=sOffsetL2Ref;
    					break;
    				case 10:
    					firstRef=fOffsetL2Ref;
    					secondRef=sOffsetL1Ref;
    					break;
    				case 11:
    					firstRef=fRef;
    					secondRef=sOffsetL2Ref;
    					break;
    				case 12:
    					firstRef=fOffsetL2Ref;
    					secondRef=sRef;
    					break;
    				default:
    					break;	
  				}
  				}
   				// Every circle-to-circle result is a point-to-point linear dimension between the
   				// chosen references.
   				result=new PointPointContext(plugin,new PickInfo(plugin,info.pickedPoint,firstRef),new PickInfo(plugin,next.pickedPoint,secondRef));
    		}
    		else result=stop();
    		return(result);
    	}

    	public override bool isDrivingDimension(DimensionUV currentDimension)
    	{
    		// Driving only if the session can constrain the picked circle's radius.
    		bool result=session.canConstrainRadius(info.refCircle);
    		return(result);
		}
    	 
    	public override IBlockDimension newDimension(DimensionUV currentDimension,bool isDriving)
    	{
			IBlockDimension result= session.newCircularDimension((CircularDimensionUV)currentDimension, info.refCircle, info.refCenter, isDriving);
			return(result);
		}

    	public override DimensionUV setupDimension(PointUV textPoint)
    	{
    		PointUV center=info.refCircle.getCenter();
    		double radius=info.refCircle.getRadius();
    		DimensionStyle dimStyle=plugin.getContext().getDefaultDimensionStyle();
    		UnitOptions uo=plugin.getContext().getUnitOptions();
    		MeasurementFormat format;
    		// Radial dimensions use the radial format; both diametric kinds use the diametric
    		// format.
    		if(isRadial || forceRadial)
    		{
    			format=plugin.getContext().getDefaultRadialFormat();
    		}
    		else if (isLinear)
    		{
    			format=plugin.getContext().getDefaultDiametricFormat();
    		}
    		else
    		{
    			format=plugin.getContext().getDefaultDiametricFormat();    			
    		}
    		Tolerance tolerance=new Tolerance(dimStyle,false);
			Measurement measurement=new Measurement(0.0,format,tolerance);
			EntityHeaderProperties properties=plugin.getHeaderProperties();
			DimensionAnnotation.updateForModifiedDimensionStyle(measurement,1,null,(isRadial || forceRadial),dimStyle,false);
			DimensionAnnotation annotation=new DimensionAnnotation(dimStyle,uo,properties,measurement,new TextBundle(dimStyle.dimTextFont));
    		CircularDimensionUV circularDim;
    		// Linear diametric dimensions take their line angle from the center-to-text direction,
    		// snapped by getDimensionLineAngle.
    		if(isRadial || forceRadial)
    		{
    			circularDim=CircularDimensionUV.newRadialDimension(dimStyle,annotation,properties,center,radius,textPoint, (IBlockPrimitive)info.primitive);
    		}
    		else if(isLinear)
    		{
    			circularDim=CircularDimensionUV.newLinearDiametricDimension(dimStyle,annotation,properties,center,radius,textPoint,getDimensionLineAngle(center,textPoint));
    		}
    		else
    		{
    			circularDim=CircularDimensionUV.newCircularDiametricDimension(dimStyle,annotation,properties,center,radius,textPoint);
			}
    		if(dimStyle.showDualDimensions)
    		{
    			DimensionAnnotation dualAnnotation=null;
				dualAnnotation=annotation.createDualDimensionAnnotation(annotation.getUnitOptions(),circularDim);
				circularDim.setDualAnnotation(dualAnnotation);
				dualAnnotation.updateForModifiedDimensionStyle(circularDim);
    		}
    		DimensionUV result=circularDim;
			return(result);
    	}

    	public override DimensionUV updateDimension(DimensionUV currentDimension,PointUV textPoint,PointUV textPointSnapped)
    	{
    		CircularDimensionUV circularDim=(CircularDimensionUV)currentDimension;
    		int diametricOption=circularDim.getDiametricOption();
    		AngleUV currentDimLineAngle = getDimensionLineAngle(circularDim.getCenterHolder().getPoint(),circularDim.getTextPoint());
    		// Full circles not forced radial switch between circular and linear diametric by the
    		// text distance from the center. Holding shift freezes the current kind and only moves
    		// the text.
    		if(!forceRadial && !(info.figure is CircularArcUV))
    		{
    			if(listener.isShifting())
    			{
    				return(base.updateDimension(currentDimension,textPoint,textPointSnapped));
    			}
    			bool wasLinear=circularDim.isLinearDiametric();
    			if(displayLinearDiametricMode(circularDim))
    			{
    				isRadial = false;
    				isLinear = true;
    			}
    			else
    			{
    				isLinear = false;
    			}
    			// A dimension that stays linear is re-angled in place; a change of kind rebuilds
    			// it from scratch.
    			if(isLinear && wasLinear != false)
    			{
        			circularDim.setDimensionLineAngleForLinearDiametricDimension(currentDimLineAngle,false);
    			} 
    			else if(isLinear != wasLinear)
    			{
    				return(setupDimension(textPoint));
    			}
    			return(base.updateDimension(currentDimension,textPoint,textPointSnapped));
    		}
    		else
    		{
    			// Arcs and forced-radial dimensions only move their text while the radial choice
    			// still matches the shift state.
    			bool arcRadial = (((info.figure is CircularArcUV) == ((!listener.isShifting())))? true : false);
	    		if (isRadial == arcRadial || forceRadial)
	    		{
	    			return(base.updateDimension(currentDimension,textPoint,textPointSnapped));
	    		}
	    		else
	    		{
	    			// With style option 0, the radial choice follows the new shift state.
	    			if(defaultDimStyle.diametricDimensionOption == 0)
	    			{
	    				isRadial = (!arcRadial && !forceRadial) ? false : true;
	    			}
	    			// Dimensions already using diametric option 1 or 2 are kept; option 2 is also
	    			// re-angled. Any other value is rebuilt.
	    			if(diametricOption == 2 || diametricOption == 1)
	    			{
	    				if(diametricOption == 2)
	    				{
	    					circularDim.setDimensionLineAngleForLinearDiametricDimension(currentDimLineAngle,false);
	    				}
	    				return(base.updateDimension(currentDimension,textPoint,textPointSnapped));
	    			}
	    			return(setupDimension(textPoint));
	    		}
    		}
   		}
		public AngleUV getDimensionLineAngle(PointUV center,PointUV textPoint)
   		{
 			// Example: a 47 degree direction gives 47/5 = 9.4, which rounds to 9, so 45 degrees;
 			// adding a half pi gives a 135 degree dimension line.
 			double incomingAngle = center.findAngle(textPoint).getDegrees();
 			double snappedAngle = Math.round(incomingAngle/ANGLE_SNAP_IN_DEGREES)*ANGLE_SNAP_IN_DEGREES;
 			AngleUV dimLineAngle = AngleUV.fromDegrees(snappedAngle).add(AngleUV.HALF_PI);
			return dimLineAngle;
		}
		
    	public bool displayLinearDiametricMode(CircularDimensionUV circularDimension)
    	{
    		// Style option 1 never uses linear mode and option 2 always does. Otherwise the text
    		// must lie beyond a safe zone: with radius 10 and arrow length 2.5, the zone is
    		// max(15, 30) = 30, so text 31 units from the center switches to linear.
    		int option = defaultDimStyle.diametricDimensionOption;
    		if(option == 1)
    		{
    			return false;
    		}
    		else if(option == 2)
    		{
    			return true;
    		}
    		else
    		{
    		 	double safeZone = Math.max(1.5 * circularDimension.getRadius(),circularDimension.getRadius()+8.0 * circularDimension.getFirstArrowHead().getLength());
        			return (circularDimension.getTextPoint().distance(circularDimension.getCenterHolder().getPoint()) > safeZone) ;
    		}
    	}
 	}
	
	private abstract class LinearContext : DimensionContext
	{
		private IReferencePointUV firstAnchor;
		private IReferencePointUV secondAnchor;
		private PointUV firstPoint;
		private PointUV secondPoint;
		/// <summary>
		/// Set only by ParallelContext; null for horizontal, vertical and plain aligned dimensions.
		/// </summary>
		private AxisUV parallelAxis;
		/// <summary>
		/// Together with isVertical this selects the kind built by setupDimension; both false means
		/// a parallel dimension along parallelAxis.
		/// </summary>
		private bool isHorizontal;
		private bool isVertical;

    	//====  subclassification points (context specific) =============
		public abstract IReferencePointUV getFirstAnchor(PointUV targetPoint);
		/// <summary>
		/// Anchors may depend on the pointer position; figures are what the committed dimension
		/// refers to.
		/// </summary>
		public abstract IReferencePointUV getSecondAnchor(PointUV targetPoint);
		public abstract IReferenceFigureUV getFirstFigure();
		public abstract IReferenceFigureUV getSecondFigure();

		public LinearContext(QuickDimensionPlugin plugin) : base(plugin)
		{
		}
    

    	//====  subclassification points (context sensitive) ====================
    	
		public virtual void checkOrientation(PointUV firstPoint,PointUV secondPoint,PointUV targetPoint)
		{
			// Tolerance for the pointer lying on an edge of the box spanned by the two points.
			const double COINCIDENCE_TOLERANCE=0.000000001;
			double minU=Math.min(firstPoint.u,secondPoint.u);
			double minV=Math.min(firstPoint.v,secondPoint.v);
			double maxU=Math.max(firstPoint.u,secondPoint.u);
			double maxV=Math.max(firstPoint.v,secondPoint.v);
			LineUV l1=new LineUV(firstPoint,secondPoint);
			bool isHorizontal=false;
			bool isVertical=false;
			// Only slanted point pairs can become horizontal or vertical. For pairs that are
			// already horizontal or vertical, both flags stay false and the dimension is aligned.
			if (!l1.isHorizontal() && !l1.isVertical()) 
			{
				// A pointer beside the box, with v within range and u outside it, gives a vertical
				// dimension. For points (0,0) and (4,3), a target (6,1) has v = 1 within [0,3] and
				// u = 6 > 4, so it is vertical. A pointer above or below the box gives a
				// horizontal one.
				if ((Math.abs(targetPoint.v-minV)<COINCIDENCE_TOLERANCE || Math.abs(targetPoint.v-maxV)<COINCIDENCE_TOLERANCE || (targetPoint.v>minV && targetPoint.v<maxV)) && (targetPoint.u<minU || targetPoint.u>maxU)) isVertical=true;
				else if ((Math.abs(targetPoint.u-minU)<COINCIDENCE_TOLERANCE || Math.abs(targetPoint.u-maxU)<COINCIDENCE_TOLERANCE || (targetPoint.u>minU && targetPoint.u<maxU)) && (targetPoint.v<minV || targetPoint.v>maxV)) isHorizontal=true;
			}
			// While shift is held the previous orientation is kept, so the user can lock it.
			if(!listener.isShifting())
			{
				setOrientation(isHorizontal,isVertical,null);
			}

		}

    	public sealed override bool isDrivingDimension(DimensionUV currentDimension)
    	{
    		VectorUV direction=null;
    		// Vertical dimensions use UNIT_NORMAL_V and horizontal ones UNIT_NORMAL_U. A parallel
    		// axis overrides both, and with neither, the direction is null.
    		if (isHorizontal || isVertical) direction=(isVertical ? VectorUV.UNIT_NORMAL_V:VectorUV.UNIT_NORMAL_U);
    		bool result=session.canConstrainDistance(getFirstFigure(),getSecondFigure(),(parallelAxis==null ? direction:parallelAxis.direction));
    		return(result);
		}
    	
		public override IBlockDimension newDimension(DimensionUV currentDimension,bool isDriving)
		{
			IReferenceFigureUV firstFigure=getFirstFigure();
			IReferenceFigureUV secondFigure=getSecondFigure();
			// When a figure is itself a point, its anchor is redundant and is dropped.
			if (firstFigure is IReferencePointUV) firstAnchor=null;
			if (secondFigure is IReferencePointUV) secondAnchor=null;
			IBlockDimension result= session.newCartesianDimension((CartesianDimensionUV)currentDimension, firstFigure, secondFigure, firstAnchor, secondAnchor, isDriving);
			return(result);
		}

    	public void setOrientation(bool isHorizontal,bool isVertical,AxisUV parallelAxis)
    	{
    		this.isHorizontal=isHorizontal;
    		this.isVertical=isVertical;
    		this.parallelAxis=parallelAxis;
		}

    	public sealed override DimensionUV setupDimension(PointUV textPoint)
    	{
    		// Anchors and orientation are refreshed from the pointer before the dimension kind is
    		// chosen.
    		setupAnchors(textPoint);
    		DimensionStyle dimStyle=plugin.getContext().getDefaultDimensionStyle();
			Measurement measurement=new Measurement(0.0,plugin.getContext().getDefaultDistanceFormat());
			DimensionAnnotation.updateForModifiedDimensionStyle(measurement,0,null,false,dimStyle,false);
    		UnitOptions uo=plugin.getListener().getContext().getUnitOptions();
    		EntityHeaderProperties properties=plugin.getHeaderProperties();
    		DimensionAnnotation annotation=new DimensionAnnotation(dimStyle,uo,properties,measurement,new TextBundle(dimStyle.dimTextFont));
    		LinearDimensionUV linearDim=(isHorizontal ? LinearDimensionUV.newHorizontalDimension(dimStyle,annotation,properties,firstPoint,secondPoint,textPoint):(isVertical ? LinearDimensionUV.newVerticalDimension(dimStyle,annotation,properties,firstPoint,secondPoint,textPoint):LinearDimensionUV.newParallelDimension(dimStyle,annotation,properties,firstPoint,secondPoint,textPoint,parallelAxis)));
    		if(dimStyle.showDualDimensions)
    		{
    			DimensionAnnotation dualAnnotation=null;
				dualAnnotation=annotation.createDualDimensionAnnotation(annotation.getUnitOptions(),linearDim);
				linearDim.setDualAnnotation(dualAnnotation);
				dualAnnotation.updateForModifiedDimensionStyle(linearDim);
    		}
			DimensionUV result=linearDim;
			return(result);
    	}
    	
		public sealed override DimensionUV updateDimension(DimensionUV currentDimension,PointUV textPoint,PointUV textPointSnapped)
    	{
    		setupAnchors(textPoint);
			LinearDimensionUV dim=(LinearDimensionUV)currentDimension;
			// A change of orientation rebuilds the dimension; otherwise the end holders move only
			// when the anchor points have changed.
			if (isHorizontal!=dim.isHorizontal() || isVertical!=dim.isVertical()) return(setupDimension(textPoint));
 			if (!dim.getStartPoint().Equals(firstPoint)) dim.getStartHolder().setPoint(firstPoint);
 			if (!dim.getEndPoint().Equals(secondPoint)) dim.getEndHolder().setPoint(secondPoint);
 			LinearDimensionUV newDimension=(LinearDimensionUV)base.updateDimension(dim,textPoint,textPointSnapped);
 			// The clipped end points are projected onto the dimension line, and the midpoint of
 			// the segment between them is the text snap target.
 			AxisUV normal=newDimension.getDimensionLineAxis();
 			PointUV startPoint=newDimension.getClippedPoint(newDimension.getStartPoint());
 			startPoint=normal.getPointProjection(startPoint);
 			PointUV endPoint=newDimension.getClippedPoint(newDimension.getEndPoint());
 			endPoint=normal.getPointProjection(endPoint);
 			AxisUV line=new AxisUV(startPoint,endPoint);
 			PointUV midPointOfLine=line.origin.offset(line.direction.scale(0.5));
    		TransformUV viewTF=plugin.getListener().getCorrectivePlaneTransform();
    		PointUV midPointOfLinePPixel=viewTF.transform(midPointOfLine);
    		PointUV textPointPPixel=viewTF.transform(textPoint);
    		PointUV textPointSnappedPPixel=viewTF.transform(textPointSnapped);
    		double distFromLineMidPointPixels=midPointOfLinePPixel.distance(textPointPPixel);
    		double distFromLineMidPointSnappedPixels=midPointOfLinePPixel.distance(textPointSnappedPPixel);
    		// Both pointer positions are compared in view space and converted to pixels. If either
    		// lies within 10 pixels of the midpoint, the text snaps there. Otherwise the text
    		// follows the unsnapped or snapped pointer as unSnapToGrid decides.
    		double pixelsFromLineMidPoint=(distFromLineMidPointPixels/plugin.mmPerPixel);
    		double pixelsFromLineMidPointSnapped=(distFromLineMidPointSnappedPixels/plugin.mmPerPixel);
    		double textSnapTolerance=10.0; 
			if(pixelsFromLineMidPoint<=textSnapTolerance || pixelsFromLineMidPointSnapped<=textSnapTolerance)
			{
				newDimension.setTextPoint(midPointOfLine);
			}
			else
			{
				newDimension.setTextPoint((plugin.unSnapToGrid() ? (textPoint):(textPointSnapped)));
			}
			return(newDimension);
		}
		
 		private void setupAnchors(PointUV targetPoint)
 		{
 			firstAnchor=getFirstAnchor(targetPoint);
 			secondAnchor=getSecondAnchor(targetPoint);
			// firstPoint and secondPoint are assigned inside the call, before orientation is
			// checked against the pointer.
			checkOrientation(firstPoint=firstAnchor.getPoint(),secondPoint=secondAnchor.getPoint(),targetPoint);
		}
	}
	
	private abstract class LinearPairContext : LinearContext
	{
		public readonly PickInfo first;
		public readonly PickInfo second;

		public LinearPairContext(QuickDimensionPlugin plugin,PickInfo first,PickInfo second) : base(plugin)
		{
			// Both picks are selected and excluded before the subclass starts its preview.
			setupInfo(this.first=first);
			setupInfo(this.second=second);
		}

    	//====  subclassification points (context specific) ====================
    	
		public sealed override IReferenceFigureUV getFirstFigure()
		{
			IReferenceFigureUV result=first.refFigure;
			return(result);
		}
		 
		public sealed override IReferenceFigureUV getSecondFigure()
		{
			IReferenceFigureUV result=second.refFigure;
			return(result);
		}
	}
	
	private sealed class ParallelContext : LinearPairContext
	{
		public ParallelContext(QuickDimensionPlugin plugin,PickInfo first,PickInfo second) : base(plugin,first,second)
		{
			start(second.pickedPoint);
		}
		 
    	//====  subclassification points (context specific) ====================

    	public override void checkOrientation(PointUV firstPoint,PointUV secondPoint,PointUV targetPoint)
		{
			// Always a parallel dimension along the first pick's axis, or the second's when the
			// first has none; the pointer does not change it.
			setOrientation(false,false,(first.refAxis==null ? second.refAxis.getAxis():first.refAxis.getAxis()));
		}
		
		public override IReferencePointUV getFirstAnchor(PointUV targetPoint)
		{
			// A picked point is its own anchor; otherwise the pick's reference point nearest the
			// pointer is used.
			IReferencePointUV result=(first.refPoint==null ? first.findNearestReferencePoint(targetPoint):first.refPoint);
			return(result);
		}
		
		public override IReferencePointUV getSecondAnchor(PointUV targetPoint)
		{
			IReferencePointUV result=(second.refPoint==null ? second.findNearestReferencePoint(targetPoint):second.refPoint);
			return(result);
		}
   }
   
	private sealed class PointPointContext : LinearPairContext
	{
		public PointPointContext(QuickDimensionPlugin plugin,PickInfo first,PickInfo second) : base(plugin,first,second)
		{
			start(second.pickedPoint);
		}
		 
    	//====  subclassification points (context specific) ====================
    	 
		public override IReferencePointUV getFirstAnchor(PointUV targetPoint)
		{
			// Both anchors are the picked reference points; the pointer only places the text.
			IReferencePointUV result=first.refPoint;
			return(result);
		}
		
		public override IReferencePointUV getSecondAnchor(PointUV targetPoint)
		{
			IReferencePointUV result=second.refPoint;
			return(result);
		}
	}
	
	private sealed class SingleAxisContext : LinearContext
	{
		public readonly PickInfo info;
		
		public SingleAxisContext(QuickDimensionPlugin plugin,PickInfo info) : base(plugin)
		{
			// The single axis is measured between the ends of its line, and the preview starts at
			// the pick point.
			setupInfo(this.info=info);
			start(info.pickedPoint);
		}

    	/// <summary>
    	/// Second pick from an axis. A point gives a parallel dimension, and a circle gives a
    	/// parallel dimension to its center or to a helper point on it. A second axis gives
    	/// parallel or angular depending on where the axes meet; any other pick commits.
    	/// </summary>
    	public override DimensionContext transition(PickInfo next)
    	{
    		DimensionContext result;
    		if (next.refPoint!=null) result=new ParallelContext(plugin,info,next);
    		else if (next.refCircle!=null)
    		{
				PointUV nextPt=next.refCenter.getPoint();
				IReferencePointUV lineEndPointRef=info.findNearestReferencePoint(nextPt);
				// A circle centered on the line's nearest endpoint keeps the current context
				// unchanged.
				if (nextPt.Equals(lineEndPointRef.getPoint()))
				{
					result=this;
				}
				else
				{ 
					int pressedOption=SlotDimensionOptionsPage.show(listener.getEditor().getStandardBrowser(),listener.getContext(),1);
					if (pressedOption==2)
					{
						plugin.cancelChangeTransaction();
						return(null);
					}					
					IReferenceFigureUV axisFigure=info.refFigure;
					IReferencePointUV sRef=next.refCenter;
					IReferenceFigureUV circle=next.primitive.getPrimaryReferenceFigure();
					VectorUV perpendicular=info.refAxis.getDirection().perpendicular();
					AxisUV perpendicularAxis=new AxisUV(sRef.getPoint(),perpendicular);
					// The foot of the perpendicular from the circle center to the axis. A center
					// within 0.000001 of it counts as on the axis, and the reversed perpendicular
					// is then used as the direction.
					PointUV footPoint=info.refAxis.getAxis().findIntersection(perpendicularAxis);
					bool isCenterOnAxis=(sRef.getPoint().distance(footPoint)<=0.000001);
					VectorUV direction=(isCenterOnAxis ? perpendicular.normalize().reverse():new LineUV(sRef.getPoint(),footPoint).asAxis().direction.normalize());
					VectorUV reverseDirection = direction.reverse();
					double radius=Math.abs(next.refCircle.getRadius());
					// forwardOffset is the circle point facing the axis and reverseOffset the
					// point on the far side.
					PointUV forwardOffset = plugin.getOffsetPoint(sRef,direction,radius);
					PointUV reverseOffset = plugin.getOffsetPoint(sRef,reverseDirection,radius);
					IReferencePointUV rSecondRef=sRef;
					int option=listener.getContext().getSlotDimensionStyle();
					
					// Slot option 0 measures to the center with no helper geometry; option 2 uses
					// the near point and option 1 the far point.
					if(option != 0)
					{
						EntityHeaderProperties properties=new EntityHeaderProperties(plugin.getContext().getCurrentEntityLayerId(),null);
						IReferencePointUV footPointRef=plugin.createReferencePoint(axisFigure,footPoint);
						IReferencePointUV forwardOffsetRef=plugin.createReferencePoint(circle,forwardOffset);
						IReferencePointUV reverseOffsetRef=plugin.createReferencePoint(circle,reverseOffset);
    					IBlockPrimitive midLine;
    					if (!isCenterOnAxis) midLine= listener.getSession().newLinePrimitive(sRef, footPointRef, false, false, properties);
    					else midLine= listener.getSession().newLinePrimitive(sRef, forwardOffsetRef, false, false, properties);

    					if (midLine!=null)
    					{
    						plugin.applyConstraint(16,new Array(new object[]{forwardOffsetRef,midLine}));
    						plugin.applyConstraint(16,new Array(new object[]{reverseOffsetRef,midLine}));
    						// Relation type 16 ties both circle points to the helper line, and
    						// type 64 links that line to the axis primitive.
    						plugin.applyConstraint(64,new Array(new object[]{info.primitive,midLine}));
    					}
						if (option==2) rSecondRef=forwardOffsetRef;
						else if (option==1) rSecondRef=reverseOffsetRef;
					}

				result=new ParallelContext(plugin,info,new PickInfo(plugin,next.pickedPoint,rSecondRef));
				}
    		}
    		else if (next.refAxis==null) result=stop();
    		else 
    		{
    			AxisUV thisAxis=info.refAxis.getAxis();
    			AxisUV nextAxis=next.refAxis.getAxis();
    			PointUV intersection=thisAxis.findIntersection(nextAxis);
    			// Axes that do not meet, or that meet more than 100000000 units from either
    			// origin, give a parallel dimension; otherwise an angular one.
    			result=( intersection==null || Math.max(intersection.distance(thisAxis.origin),intersection.distance(nextAxis.origin))>100000000) ? new ParallelContext(plugin, info, next) : new AngularContext(plugin,info,next);
			}
    		return(result);
    	}

    	//====  subclassification points (context specific) ====================
    	
		public override IReferencePointUV getFirstAnchor(PointUV targetPoint)
		{
			// Anchors are the reference points at the line's ends. The pointer is ignored, which
			// is why the figure getters pass null.
			IReferencePointUV result=info.findNearestReferencePoint(info.line.getStart());
			return(result);
		}

		public override IReferenceFigureUV getFirstFigure()
		{
			IReferenceFigureUV result=getFirstAnchor(null);
			return(result);
		}
		
		public override IReferencePointUV getSecondAnchor(PointUV targetPoint)
		{
			IReferencePointUV result=info.findNearestReferencePoint(info.line.getEnd());
			return(result);
		}

		public override IReferenceFigureUV getSecondFigure()
		{
			IReferenceFigureUV result=getSecondAnchor(null);
			return(result);
		}
	}
	
	private class SinglePointContext : DimensionContext
	{
		public readonly PickInfo info;
		
		/// <summary>
		/// Passes false so the picked point's selection is kept while waiting for the second pick.
		/// </summary>
		public SinglePointContext(QuickDimensionPlugin plugin,PickInfo info) : base(plugin,false)
		{
			setupInfo(this.info=info);
			start(info.pickedPoint);
		}

    	public override DimensionContext transition(PickInfo next)
    	{
    		DimensionContext result;
    		if (next.refPoint!=null) result=new PointPointContext(plugin,info,next);
    		else if (next.refAxis!=null) result=new ParallelContext(plugin,info,next);
    		else if (next.refCircle!=null)
    		{
				// A circle centered on the picked point gives a forced-radial dimension of that
				// circle.
				if (next.refCenter.getPoint().Equals(info.refPoint.getPoint()))
				{
					result=new CircularContext(plugin,next,true);
				}
				else
				{
					int pressedOption=SlotDimensionOptionsPage.show(listener.getEditor().getStandardBrowser(),listener.getContext(),2);
					if (pressedOption==2)
					{
						plugin.cancelChangeTransaction();
						return(null);
					}					
					int option=listener.getContext().getSlotDimensionStyle();
					IReferencePointUV fRef=info.refPoint;
					IReferencePointUV sRef=next.refCenter;
					IReferenceFigureUV circle=next.primitive.getPrimaryReferenceFigure();
					// The direction runs from the circle center toward the point. With the point
					// at (10,0), center (0,0) and radius 2, reverseOffset is (2,0), facing the
					// point, and forwardOffset is (-2,0) on the far side. Option 1 measures to the
					// first and option 2 to the second.
					VectorUV direction = new LineUV(sRef.getPoint(),fRef.getPoint()).asAxis().direction.normalize();
					VectorUV reverseDirection = direction.reverse();
					double radius=Math.abs(next.refCircle.getRadius());
					PointUV forwardOffset = plugin.getOffsetPoint(sRef,reverseDirection,radius);
					PointUV reverseOffset = plugin.getOffsetPoint(sRef,direction,radius);
					IReferencePointUV rSecondRef=sRef;
					if(option != 0)
					{
						IReferencePointUV reverseOffsetRef=plugin.createReferencePoint(circle,reverseOffset);
						IReferencePointUV forwardOffsetRef=plugin.createReferencePoint(circle,forwardOffset);
    					IBlockPrimitive midLine= listener.getSession().newLinePrimitive(sRef, fRef, false, false, new EntityHeaderProperties(plugin.getContext().getCurrentEntityLayerId(), null));

    					plugin.applyConstraint(16,new Array(new object[]{reverseOffsetRef,midLine}));
    					plugin.applyConstraint(16,new Array(new object[]{forwardOffsetRef,midLine}));
						switch (option)
						{
							case 1:
								rSecondRef=reverseOffsetRef;
								break;
							case 2:
								rSecondRef=forwardOffsetRef;
								break;
						}
					}
					result=new PointPointContext(plugin,info,new PickInfo(plugin,next.pickedPoint,rSecondRef));
				}
			}
    		else result=stop();
    		return(result);
    	}

    	//====  subclassification points (context specific) ====================
    	
    	public override bool isDrivingDimension(DimensionUV currentDimension)
    	{
    		// A single point never builds a dimension, so the driving result is never used.
    		bool result=true;
    		return(result);
		}
    	
		public override IBlockDimension newDimension(DimensionUV currentDimension,bool isDriving)
		{
			IBlockDimension result=null;
			return(result);
		}

    	public override DimensionUV setupDimension(PointUV textPoint)
    	{
    		// With no dimension, start stores a null preview, moves draw nothing, and stop commits
    		// nothing beyond closing the transaction.
    		DimensionUV result=null;
			return(result);
		}

    	public override DimensionUV updateDimension(DimensionUV currentDimension,PointUV textPoint,PointUV textPointSnapped)
    	{
    		DimensionUV result=null;
			return(result);
		}
	}

	private class RolloverPredicate : UnaryPredicate
	{
		private readonly QuickDimensionPlugin plugin;
		public readonly BlockListener listener;
		public readonly int currentX;
		public readonly int currentY;
		public readonly PointUV lastPoint;

		public RolloverPredicate(QuickDimensionPlugin plugin,int currentX,int currentY,BlockListener listener,PointUV lastPoint)
		{
			this.plugin=plugin;
			this.currentX=currentX;
			this.currentY=currentY;
			this.listener=listener;
			this.lastPoint=lastPoint;
		}

		public virtual bool execute(object argument)
		{
			// Runs when the timer fires. An invalid candidate clears the selection unless it is an
			// excluded pick; a valid or null candidate is rolled over.
			BlockListener argumentListener=(BlockListener)argument;
			object candidate=argumentListener.getSceneBuilder().findBestObject(currentX,currentY);
			if (candidate!=null && plugin.isPickedObjectInvalid(candidate))
			{
				if (plugin.exclusions.get(candidate)==null)
				{
					plugin.getContext().clearSelection();
				}
			}
			else listener.getRolloverHelper().rolloverObject(candidate);       					
			// The endpoint substitute is recomputed for every candidate, so a null or invalid one
			// clears it. The predicate always reports true.
			plugin.findSubstitutePoint(candidate,lastPoint);
			return(true);
		}
	}
}
}
