/*
 * Handles picking and dragging in a block definition sketch. When a drag starts, it chooses one
 * mode: dimension drag, lasso selection, a reference-figure transform run through the session, or
 * translation of a whole group inside a change transaction. With Shift held, a timer drives the
 * group translation. startDragging, updateDragLocation and stopDragging or cancelDragging must be
 * called in that order. They share dragRefFigure, dragSelection, isDraggingWhole and the
 * remembered pointer positions. A rollover filter is installed when a drag starts and removed when
 * it ends.
 */
using com.renvonix.constraint;
using com.renvonix.engineering.client;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using Container = com.fenvovio.jgl.Container;
using HashMap = com.fenvovio.jgl.HashMap;
using HashSet = com.fenvovio.jgl.HashSet;

namespace com.renvonix.engineering.app
{
	public abstract class SelectionPlugin : BlockInferencePlugin
	{
		/** 
		 * Class Variables
		 */ 
		public static readonly InterestArea PICK_DRAG_DIMENSION    = new InterestArea();
		public static readonly InterestArea PICK_DRAG_MOVEOBJECT   = new InterestArea();		
		public static readonly InterestArea PICK_OBJECTS           = new InterestArea();
		public static readonly InterestArea PICK_DRAG_SELECT       = new InterestArea();		
	    /// <summary>
	    /// Passed to dragTimer.setInterval when a Shift-drag of the whole selection begins.
	    /// </summary>
	    private const int DRAG_DELAY_TIME = 1;
		
		/** 
		 * Instance Variables
		 */
		private PointUV lastLocation;
		/// <summary>
		/// True while dragSelection is translated as one group inside an open change transaction;
		/// set by startDragging or initialDrag, cleared by cancelDragging.
		/// </summary>
		private bool isDraggingWhole = false;
		/// <summary>
		/// Recomputed by isSelected on every call. It stays true only if every considered element
		/// is an ITaggedFieldDefinition, so an empty selection leaves it true.
		/// </summary>
		private bool isDraggingTextOnly = false;
		/// <summary>
		/// Same rule as isDraggingTextOnly, but for IAnnotationHolder elements.
		/// </summary>
		private bool isDraggingAnnotationOnly = false;

		/// <summary>
		/// Position the timer last acted on. Comparing it with lastDragX/Y lets a tick skip work
		/// when the pointer has not moved; stop and cancel reset it to 0.
		/// </summary>
		private int lastTimerX = 0, lastTimerY = 0;
		/// <summary>
		/// Latest pointer position recorded by updateDragLocation during a group drag, consumed by
		/// onDragTimer.
		/// </summary>
		private int lastDragX = 0, lastDragY = 0;
		
		/// <summary>
		/// Fires onDragTimer while a Shift-drag of the whole selection is active.
		/// </summary>
		private com.ms.wfc.app.Timer dragTimer = new com.ms.wfc.app.Timer();
		/// <summary>
		/// The same handler instance must be passed to addOnTimer and removeOnTimer, so it is
		/// created once and kept.
		/// </summary>
		private EventHandler dragTimerHandler;

	    /// <summary>
	    /// Figure of the last IBlockInstance found by filterDraggable; updateInitialDrag translates
	    /// it as a preview. Only reInitialize clears it.
	    /// </summary>
	    private FigureUV previewFigure = null; // for modification
		/// <summary>
		/// Reference figure the session is transforming in the current drag; null when the drag is
		/// not a reference-figure drag. The rollover predicate reads it too.
		/// </summary>
		private IReferenceFigureUV dragRefFigure = null; // for modification
		/// <summary>
		/// Elements moved together in a group drag. isSelected and the lasso stop replace it with a
		/// new sequence.
		/// </summary>
		private Sequence dragSelection = new Array();	
		/// <summary>
		/// Primitives related to dragRefFigure, computed on the first updateAnnotations call of a
		/// drag and set back to null at stop or cancel so the next drag recomputes them.
		/// </summary>
		private HashSet allRelatedPrimitives = null; // to avoid re-calc
		
		/// <summary>
		/// Installed as a selection filter during drags so the figure being dragged cannot become
		/// its own rollover target.
		/// </summary>
		private UnaryPredicate dragRolloverCallback;

		public SelectionPlugin()
		{
			// The handler binds to onDragTimer by its name string, so renaming that method breaks
			// the timer.
			dragTimerHandler = new EventHandler(this, "onDragTimer");
			dragRolloverCallback = new DragRolloverPredicate(this);
		}

		/// <summary>
		/// Rejects rollover candidates tied to the dragged figure: the dragged reference point
		/// itself, and any primitive the session reports as related to dragRefFigure. Returning
		/// false excludes the candidate.
		/// </summary>
		public class DragRolloverPredicate : UnaryPredicate
		{
			private SelectionPlugin plugin;

			public DragRolloverPredicate(SelectionPlugin plugin)
			{
				this.plugin = plugin;
			}

			public virtual bool execute(object candidate)
			{
				bool status = true;
				
				// With no drag in progress, every candidate passes.
				if (plugin.dragRefFigure != null)
				{
					if ((plugin.dragRefFigure is IReferencePointUV) && plugin.dragRefFigure.Equals(candidate))				
						status = false;
					else
					{
						// Asks the session on each evaluation; the related set is not cached here.
						Sequence seq = plugin.getSession().findPrimitivesRelatedTo(plugin.dragRefFigure);
						status = !seq.contains(candidate);
					}
				}
				else
					status = true;
					 
				return status;
			}
		}

		/**
		 * Overridden methods
		 */
		public override string getDefaultCursorID()
		{
			return "EDITSKETCH_CURSOR";
		}
		
		/// <summary>
		/// Clears the figure and selection state of any previous drag. The result is always true,
		/// whatever the base call returns.
		/// </summary>
		public override bool reInitialize()
		{
		    base.reInitialize();
		    previewFigure = null;
		    dragRefFigure = null;
		    dragSelection.clear();
		    bool status = true;
		    
		    return status;
		}
		
		/// <summary>
		/// The timer is stopped before any state is reset, so no tick can translate the selection
		/// during the cancel.
		/// </summary>
		public override void cancelDragging()
		{
			// stop timer
			dragTimer.removeOnTimer(dragTimerHandler);		
			dragTimer.stop();
			
			lastTimerX = 0; lastTimerY = 0;
	        
			if (isDraggingDimension())		
				cancelDimensionDragging();
			else if (isDraggingLasso())
				cancelLassoDragging();
			else
			{	// for drag rest
				// Only a reference-figure drag has a transform open in the session.
				if (dragRefFigure != null)
					getSession().cancelReferenceFigureTransform();			
				dragSelection.clear();
				getContext().removeSelectionFilterCallback(dragRolloverCallback);
				// Recording stops before the transaction is cancelled, the reverse of the order
				// startDragging opens them in.
				if (isDraggingWhole)
				{
					getSession().stopRecordingDefinitionSnapshot();
					getSession().cancelChangeTransaction();
					isDraggingWhole = false;
				}
			}            
			allRelatedPrimitives = null;
		}
		
		public override void doubleClick(int currentX, int currentY)
		{	// flow past
			base.doubleClick(currentX, currentY);
			// Opens for editing the object found under the pointer.
			object rolloverObject = getListener().rolloverLocation(currentX, currentY);
			getListener().getContext().editObject(rolloverObject, true);
		}
		
		public override void startDragging(int currentX, int currentY)
		{	// drag/move
	        // A dimension under the pointer turns dragging on, so dimensions can be dragged even
	        // when isDraggable would otherwise be false.
	        if (getListener().getContextRollover() is IBlockDimension)
				enableDragging(true);
			if (isDraggable())
			{
				// check for whole selection moving
				BlockListener listener = getListener();			
				lastLocation = listener.getPoint(currentX, currentY); // for other drags
				
				// Shift with a non-empty draggable selection starts a group move. isSelected also
				// rebuilds dragSelection and the text/annotation flags as a side effect.
				if (listener.isShifting() && isSelected())
				{   // start dragSelection
					// Seeds the timer position with the press point, so ticks do nothing until the
					// pointer moves.
					lastTimerX = currentX; lastTimerY = currentY;
	                isDraggingWhole = true;
					// The transaction opens before snapshot recording starts; stopDragging closes
					// them in reverse order.
					getSession().openChangeTransaction(); 
					getSession().startRecordingDefinitionSnapshot();

					// start timer				
					dragTimer.setInterval(DRAG_DELAY_TIME);
					dragTimer.addOnTimer(dragTimerHandler);
					dragTimer.start();
				}
	            else
	            {
					isDraggingWhole = false;
					
					// The first attempt looks at the rollover. initialDrag returns false only when
					// Ctrl-drag constraint removal dropped the point from the session; the loop
					// then retries using only objects found at the location.
					for (bool started = initialDrag(currentX, currentY, true); !started; started = initialDrag(currentX, currentY, false)){}
	            }
			}
			else if (isLassoDraggable())
				startLassoDragging(currentX, currentY);
		}
		
		public override void stopDragging(int currentX, int currentY)
		{
	        if (isDraggable())
			{
			    if (isDraggingDimension())
					stopDimensionDragging(currentX, currentY);
				else if (isDraggingLasso())
				{ // lasso drag
					stopLassoDragging(currentX, currentY);
					// Whatever the lasso selected becomes dragSelection for a later group drag.
					dragSelection = getContext().getCurrentSelectedElements();
				}
				else
				{
				    BlockListener listener = getListener();
					IBlockDefinitionSession session = getSession();
					
					if (!isDraggingWhole)
				    {   // update reference object figures (ends transformation)
						if (dragRefFigure != null)
						{
						    // Coincidence is applied at the release point before
						    // stopReferenceFigureTransform ends the transform.
						    applyCoincidenceAtLocation(dragRefFigure, currentX, currentY);
	    					session.stopReferenceFigureTransform();
	    				}
	    				getContext().removeSelectionFilterCallback(dragRolloverCallback);
						listener.updateAll();
					}
					else
					{
						// stop timer
						dragTimer.removeOnTimer(dragTimerHandler);		
						dragTimer.stop();
						
						lastTimerX = 0; lastTimerY = 0;
						getContext().removeSelectionFilterCallback(dragRolloverCallback);
	                    dragSelection.clear(); 
						listener.updateAll();					

						// Closes the transaction, whereas cancelDragging cancels it.
						session.stopRecordingDefinitionSnapshot();
						session.closeChangeTransaction();					
	                }
				}
			}
	        else if (isDraggingLasso())
	        { // lasso drag (for only ref markers)
	            stopLassoDragging(currentX, currentY);
	            dragSelection = getContext().getSelectedPrimitives();
	        }
	        // Invalidates the related-primitive cache used by updateAnnotations.
	        allRelatedPrimitives = null;
		}	

		public override void updateDragLocation(int currentX, int currentY)
		{	// update drag / move
		    // isSelected runs on every move and rebuilds dragSelection before it is translated.
		    if (isDraggingWhole && isSelected())
		    { // update location
	            // While Shift is held, only the position is stored here and onDragTimer applies
	            // the move; otherwise the move happens at once.
	            lastDragX = currentX; lastDragY = currentY;
	            
	            // if in shifting (wait)
	            if (!getListener().isShifting())
	            {
	               	draggingWhole(lastDragX, lastDragY);
					if (isDraggingTextOnly)
						getListener().updateTaggedFieldPositions(dragSelection);
					else
						getListener().updateAll(false);
				}
		    }
			else
				updateInitialDrag(currentX, currentY);
		}
		
		public override void initHints()
		{	// stomping
			// Registers the four localized hints and shows PICK_OBJECTS first.
			base.initHints();
			BlockListener listener = getListener();
			
			listener.addHintString(PICK_DRAG_DIMENSION, LString.getLocalizedString("DLG_SelectionPlugin_1108"));		
			listener.addHintString(PICK_DRAG_MOVEOBJECT, LString.getLocalizedString("DLG_SelectionPlugin_1109"));

			listener.addHintString(PICK_OBJECTS, LString.getLocalizedString("DLG_BlockDefinitionPlugin_973"));
			listener.addHintString(PICK_DRAG_SELECT, LString.getLocalizedString("DLG_BlockDefinitionPlugin_974"));
			listener.updateHint(PICK_OBJECTS);
		}
		
		public override string updateCursorHint(PointUV location)
		{	// flow past
			return getListener().getCursorHint();
		}
		
		public override void updateMoveLocation(int currentX, int currentY)
		{	// stomping
			base.updateMoveLocation(currentX, currentY);
			
			BlockListener listener = getListener();
	        // Hover only refreshes the rollover under the pointer.
	        listener.rolloverLocation(currentX, currentY);
		}
		
		/**
		 * Instance Methods
		 */	
	    private void draggingWhole(int currentX, int currentY)
	    {
	        // Moves are incremental from lastLocation. Moves shorter than 1e-6 return early
	        // without updating lastLocation, so tiny steps add up until they pass the threshold.
	        // Example: from (0,0) to (0.5,0), the selection is translated by (0.5,0) and
	        // lastLocation becomes (0.5,0).
	        PointUV newLocation = getListener().getPoint(currentX, currentY);
	        if (newLocation.subtract(lastLocation).getLength() < 1.0e-6)
	            return;

	        if (!dragSelection.isEmpty())
	        {
	            TransformUV t = TransformUV.newTranslation(newLocation.subtract(lastLocation));
	            // The text-only and annotation-only flags from isSelected go to the session
	            // together with the translation.
	            getSession().transformPrimitivesTranslation(dragSelection, t, isDraggingTextOnly, isDraggingAnnotationOnly, true);
	        }
	        lastLocation = newLocation;
	    }
		
		/// <summary>
		/// Keeps only selectable objects that are not fixed; a null input gives null. Block
		/// instances are always kept and update previewFigure, so the last one wins. Tagged fields,
		/// annotation holders and dimensions are kept without the fixed check, and other types are
		/// dropped. nextElement advances the loop.
		/// </summary>
		private Container filterDraggable(Container objects)
		{
			Array res;
			
			if (objects == null)
				return null;
			
			res = new Array();
			for (java.util.Enumeration e = objects.start(); !((InputIterator)e).atEnd();)
			{			
			    object obj = e.nextElement();
			    if (!getContext().canSelectObject(obj))
			        continue;
			        
				if (obj is IBlockPrimitive)
				{
					IBlockPrimitive primitive = (IBlockPrimitive)obj;
					// A primitive counts as fixed through its primary reference figure.
					if (!primitive.getPrimaryReferenceFigure().isFixed())
					    res.add(obj);
				}

	            else if (obj is IReferencePointUV)		
	            {
	                if (!((IReferencePointUV)obj).isFixed())
	                    res.add(obj);
	            }

	            else if (obj is IReferenceFigureUV)		
	            {
	                if (!((IReferenceFigureUV)obj).isFixed())
	                    res.add(obj);
	            }
				else if (obj is IBlockInstance) // embedded blocks
				{
					IBlockInstance instance = (IBlockInstance)obj;
					res.add(instance);
					previewFigure = instance.getFigure();
				}
				else if ((obj is ITaggedFieldDefinition) || (obj is IAnnotationHolder) || (obj is IBlockDimension))						
					res.add(obj);
			}
			
			return res;
		}
		
		/// <summary>
		/// Builds one composite from each primitive's figure. Every element must be an
		/// IBlockPrimitive, or the cast throws.
		/// </summary>
		private CompositeFigureUV getFigureForPrimitives(Sequence dragPrimitives)
		{
			CompositeFigureUV figure = new CompositeFigureUV();
			for (java.util.Enumeration e = dragPrimitives.start(); !((InputIterator)e).atEnd(); ((ForwardIterator)e).advance())			
				figure.addFigure(((IBlockPrimitive)((InputIterator)e).get()).getFigure());					
			return figure;
		}
	    
	    /// <summary>
	    /// Rebuilds dragSelection from the selection on unlocked layers. It keeps only primitives,
	    /// reference points, tagged fields, annotation holders and block instances, and returns
	    /// whether anything remains. Example: a tagged field plus a primitive keeps both and clears
	    /// isDraggingTextOnly.
	    /// </summary>
	    private bool isSelected()
	    {
	        bool status = true;
	        Array array = new Array(); // selected > unlocked
	        Sequence sel = getListener().getContext().getUnlockedLayerSelectedElements();
	        if (!dragSelection.isEmpty())
	        {
	        	object firstDragged = dragSelection.front();
	        	// A group drag started by initialDrag on one element not in the selection keeps
	        	// moving that element alone.
	        	if (isDraggingWhole && !sel.contains(firstDragged))	// come from the scope drag
	        	  sel = new Array(1, firstDragged);	// add it 
	        }
	        isDraggingTextOnly = true;
	        isDraggingAnnotationOnly = true;
			if (!sel.isEmpty())
	        {
	        	for (java.util.Enumeration e = sel.start(); !((InputIterator)e).atEnd();)
	        	{
		        	object selectedElement = e.nextElement();
		        	isDraggingTextOnly = isDraggingTextOnly && (selectedElement is ITaggedFieldDefinition);
		        	isDraggingAnnotationOnly = isDraggingAnnotationOnly && (selectedElement is IAnnotationHolder);
		            if ((selectedElement is IBlockPrimitive) || (selectedElement is IReferencePointUV) || 	            	
		            	(selectedElement is ITaggedFieldDefinition) || (selectedElement is IAnnotationHolder)||
		            	(selectedElement is IBlockInstance))
		                array.add(selectedElement);
				}
	        }
	        dragSelection = new Array(array);
	        status = !dragSelection.isEmpty();
	        return status;
	    }
		
		/// <summary>
		/// Clears the previous drag and picks a mode: dimension, reference-figure transform, group
		/// move of the rollover object, or lasso. Spline primitives never provide a reference
		/// figure here. Without rollover checking, dimension stays null, so a retry cannot start a
		/// dimension drag.
		/// </summary>
		private bool initialDrag(int currentX, int currentY, bool checkRollover)
		{	// returns true if dragging is initialized
		    IBlockDimension dimension = null; 
		    dragRefFigure = null;
			
			BlockListener listener = getListener();
			object rollover = listener.getContextRollover();
			object substitute = listener.getSubstituteObject();

			Container candidates = new Array();
			
			dragSelection.clear();
		    // Removed here because it is added again below when a reference drag starts.
		    getContext().removeSelectionFilterCallback(dragRolloverCallback);
	       
			if (checkRollover)
			{
			    if (rollover != null)
			    {
				    // dimension ?
				    if (rollover is IBlockDimension)		
					    dimension = (IBlockDimension)rollover;
					
					// reference point marker				
			        else if ((rollover is IReferencePointUV) && !((IReferencePointUV)rollover).isFixed())		        
			            dragRefFigure = (IReferencePointUV)rollover;
		        
			        else if (rollover is IBlockPrimitive)		        
			        {
			        	IBlockPrimitive primitive = (IBlockPrimitive)rollover;
			    		if (!(primitive.getFigure() is SplineUV))		            
			    		{
		    				// Connects the primitive before its primary reference figure is read.
		    				listener.connectDisjointObject(rollover, true);
							if (!primitive.getPrimaryReferenceFigure().isFixed())
						    	dragRefFigure = primitive.getPrimaryReferenceFigure();
						listener.updateVisuals(null);
			    		}
					}
				}
				else if (substitute != null) // we have already rolled over some substitute i.e. point on a primitive
				{
		    		listener.connectDisjointObject(substitute, true);
		    		// The substitute is taken to be a primitive; its reference point at the
		    		// substitute point becomes the drag target unless fixed.
		    		IReferencePointUV refPoint = ((IBlockPrimitive)substitute).getReferencePoint(listener.getSubstitutePoint());
		    		if (!refPoint.isFixed())
						dragRefFigure = refPoint;
					listener.updateVisuals(null);
				}
			}
			
			if (dimension != null)		
				startDimensionDragging(dimension);
			else
			{   // find an object or a primitive for dragging
	    		// These kinds are taken directly instead of searching objects at the location.
	    		if (rollover is ITaggedFieldDefinition || rollover is IAnnotationHolder || rollover is IBlockInstance)
	    		    candidates.add(rollover);
	            else
	    		    candidates = filterDraggable(listener.findObjectsAtLocation(currentX, currentY));

				// An empty spot under the pointer starts a lasso.
				if (rollover == null && candidates.isEmpty())		    
	                startLassoDragging(currentX, currentY);
				else
				{// int ref figure to drag
					if (dragRefFigure == null && !candidates.isEmpty())
					{
						// Falls back to the first reference point among the candidates, then to
						// the primary figure of the first non-spline primitive.
						dragRefFigure = listener.findFirstReferencePoint(candidates);
						if (dragRefFigure == null)
						{
							IBlockPrimitive primitive = listener.findFirstPrimitive(candidates);
							if (primitive != null && !(primitive.getFigure() is SplineUV))
							{	// create primitive ref markers and connect
								listener.connectDisjointObject(primitive, true);
								dragRefFigure = primitive.getPrimaryReferenceFigure();
								listener.updateVisuals(null);
							}
						}
					}

	                if (dragRefFigure != null) // start dragging cause we can
	                {
	                    getContext().addSelectionFilterCallback(dragRolloverCallback);

	                    // disconnect coincidence constraints for drag
	                    if (listener.isControlling() && dragRefFigure is IReferencePointUV)
	                    {
	                        removeCoincidentConstraintsOnDrag((IReferencePointUV)dragRefFigure);
	                        if (!getSession().getReferencePoints().contains(dragRefFigure))
	                            return false;
	                    }   

	                    // The transform is anchored at the press point; updateInitialDrag moves it
	                    // and stopDragging ends it.
	                    getSession().startReferenceFigureTransform(dragRefFigure, listener.getPoint(currentX, currentY));
	                }
	                else if (rollover is ITaggedFieldDefinition ||
							 rollover is TaggedFieldInstance ||
							 rollover is IAnnotationHolder ||
							 rollover is BlockInstance)
	                {
	                	// Starts a group move of the single rollover object. This path opens a
	                	// transaction without snapshot recording, unlike the Shift path.
	                	dragSelection.clear();
	                	dragSelection.add(rollover);
	                    isDraggingWhole = true;
						getSession().openChangeTransaction(); 
	                }
	                else
	                    startLassoDragging(currentX, currentY);
			     }
	        }
	        return true; // drag done
		}

	    private void onDragTimer(object sender, Event @event)
	    {
	        // Example: with lastTimer at (10,10) and lastDrag at (15,10), the selection moves and
	        // lastTimer becomes (15,10); the next tick without new motion returns here.
	        if (lastTimerX == lastDragX && lastTimerY == lastDragY)
	            return;
	            
	        if (isDraggingWhole && isSelected())
	        { 	// in shifting move all dragSelection
	       		draggingWhole(lastDragX, lastDragY);
				if (isDraggingTextOnly)
					getListener().updateTaggedFieldPositions(dragSelection);
				else
					getListener().updateAll(false);
			}
			lastTimerX = lastDragX; lastTimerY = lastDragY;    		
		}

	    /// <summary>
	    /// Removes every coincidence constraint on the dragged point, including those whose other
	    /// figure is not a point, and collects the partner points. It then removes the coincidences
	    /// of each partner still in the session. Hot spots are refreshed once, only if something
	    /// was removed.
	    /// </summary>
	    private void removeCoincidentConstraintsOnDrag(IReferencePointUV dragRefPoint)
	    {
	        bool updateHotSpots = false;
	        Sequence refPoints = new Array();
	        for (java.util.Enumeration e = getSession().findExternalConstraints(dragRefPoint).start(); !((InputIterator)e).atEnd();)
	        {
	            IConstraintUV constraint = (IConstraintUV)e.nextElement();
	            if (constraint.getType() == 6) // coincidence
	            {
	                IReferenceFigureUV ref1 = (IReferenceFigureUV)constraint.getReferenceFigures().front();
	                IReferenceFigureUV ref2 = (IReferenceFigureUV)constraint.getReferenceFigures().back();
	                
	                if (dragRefPoint == ref1 && ref2 is IReferencePointUV)
	                     refPoints.add(ref2);
	                else if (dragRefPoint == ref2 && ref1 is IReferencePointUV)
	                    refPoints.add(ref1);
	                                
	                getSession().removeConstraint(constraint);
	                updateHotSpots = true;
	            }
	        }
	        
	        for (java.util.Enumeration e = refPoints.start(); !((InputIterator)e).atEnd();)
	        {
	            IReferencePointUV refPoint = (IReferencePointUV)e.nextElement();
	            // A partner may have left the session after the first pass, so it is skipped.
	            if (!getSession().getReferencePoints().contains(refPoint))
	                continue;
	            
	            for (java.util.Enumeration f = getSession().findExternalConstraints(refPoint).start(); !((InputIterator)f).atEnd();)
	            {
	                IConstraintUV constraint = (IConstraintUV)f.nextElement();
	                if (constraint.getType() == 6) // coincidence
	                {
	                    getSession().removeConstraint(constraint);
	                    updateHotSpots = true;
	                }
	            }           
	        }
	            

	        if (updateHotSpots)
	            getListener().updateConstraintHotSpots();        
	    }
	    
	    /// <summary>
	    /// Moves annotation anchors along with primitives reshaped by the drag. The related
	    /// primitives are gathered once per drag. For a point, the session's reference point at
	    /// that location is used as the root.
	    /// </summary>
	    private void updateAnnotations(IReferenceFigureUV referenceFigure)
	    {
	        if(allRelatedPrimitives == null)
	        {
	            allRelatedPrimitives = new HashSet(false);
	            HashSet allRelatedConstraints = new HashSet(false);
	            
	            IReferenceFigureUV referenceFigureUV = dragRefFigure is IReferencePointUV ? 
	                    getSession().getReferencePoint(((IReferencePointUV)dragRefFigure).getPoint()) : dragRefFigure;
	            
	            getSession().findAllPrimitivesRelatedTo(referenceFigureUV, allRelatedPrimitives, allRelatedConstraints);
	        }
	        
	        HashMap annotationHolders = getSession().getDefinition().getAnnotationHolders();
	        
	        for(java.util.Enumeration allRelatedPrimitivesEnumeration = allRelatedPrimitives.start(); !((InputIterator)allRelatedPrimitivesEnumeration).atEnd();)
	        {
	            IPrimitive primitive = (IPrimitive)allRelatedPrimitivesEnumeration.nextElement();
	            
	            // Annotation holders are keyed by the primitive they annotate.
	            for (java.util.Enumeration element = annotationHolders.keys(primitive); element.hasMoreElements();)
	            {
	                Annotation annotation = ((IAnnotationHolder)element.nextElement()).getAnnotation();
	                IPointProducerXYZ anchor = annotation.getAnchorPoint();
	                
	                for(java.util.Enumeration leadersEnumeration = annotation.getLeaders().start(); !((InputIterator)leadersEnumeration).atEnd();)
	                {
	                    Leader leader = (Leader)leadersEnumeration.nextElement();
	                    IPointProducerXYZ end = leader.getToPoint();
	                    
	                    // Offset between the leader end and the anchor, taken before the end is
	                    // recomputed.
	                    VectorXYZ displacement = new VectorXYZ(end.getPoint(), anchor.getPoint());
	                    
	                    if(end is AtPrimitivePointHolderXYZ)
	                    {
	                        ((AtPrimitivePointHolderXYZ)end).setPrimitive(primitive);
	                        
	                        ((AtPrimitivePointHolderXYZ)end).calculateTargetPoint();
	                        
	                        // The recomputed end plus the saved offset becomes both the anchor and
	                        // the leader start, sharing one holder.
	                        PointHolderXYZ newEndPoint = new PointHolderXYZ(end.getPoint().add(displacement.asPoint()));
	                        
	                        annotation.setAnchorPoint(newEndPoint);
	                        leader.setFromPoint(newEndPoint);
	                    }
	                }                
	            }
	        }
	    }

		/// <summary>
		/// Routes each pointer move to the active mode. A reference drag updates the transform and
		/// annotations; otherwise the preview figure is translated by the step since the listener's
		/// last location. Example: from (3,4) to (5,4) the translation is (2,0).
		/// </summary>
		private void updateInitialDrag(int currentX, int currentY)
		{	// drag/ do initial things
			if (isDraggingDimension())
				updateDimensionDragging(currentX, currentY);
			else if (isDraggingLasso())
				updateLassoDragging(currentX, currentY);
			else
			{
				BlockListener listener = getListener();			
				PointUV currentLocation = listener.getPoint(currentX, currentY);
				
				if (dragRefFigure != null)
				{
	    			getSession().updateReferenceFigureTransform(currentLocation);
	                updateAnnotations(dragRefFigure);
				}
				else if (!dragSelection.isEmpty() || (previewFigure != null))
				{	// translate previewFigure
					com.ms.wfc.ui.Point last = listener.getLastLocation();
					PointUV lastLocation = listener.getPoint(last.x, last.y);
					TransformUV translation = TransformUV.newTranslation(currentLocation.u - lastLocation.u, currentLocation.v - lastLocation.v);

					if (previewFigure != null)
					{
						previewFigure.applyTransform(translation);					
						listener.updateSelectionPreview(previewFigure);
					}
				}
				// Redraws without a full update and shows the move hint.
				listener.updateAll(false);
				listener.updateHint(PICK_DRAG_MOVEOBJECT);
			}
		}
	}
}
