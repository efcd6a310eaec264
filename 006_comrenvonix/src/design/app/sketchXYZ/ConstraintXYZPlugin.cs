/*
 * Collects the sketch entities a constraint is to join, turns picked model elements into sketch
 * primitives, keeps one helper point per primitive, previews the picks, and commits the constraint
 * through the mediator. initialize resets the state, builds the solver-status map, activates the
 * mediator and registers a selection observer and a rollover filter, and postInitialize then feeds
 * in the preselection. Each selection change runs through updateOnSelectionChanged, which rebuilds
 * entities and help points, refreshes hint and preview, and calls applyConstraint once the
 * subclass's canApply agrees. A commit or an error clears the picks for the next round, and
 * terminate unregisters everything and cancels the mediator. Subclasses choose what counts as a
 * pick through isValidSelection, canApply, getConstraintType and updateHint.
 */
using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.design.sketchXYZ;
using com.renvonix.constraint;
using com.renvonix.ui.directX;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.app.sketchXYZ
{
	public abstract partial class ConstraintXYZPlugin : SelectionPlugin
	{
		public override bool  isSelectAllAllowed()
		{
			return false;
		}
		
		public override bool  reInitialize()
		{
			base.reInitialize();
			return true;
		}
		
		
		public override void select(System.Object object_Renamed)
		{
			// With Ctrl and Shift both held the listener makes an extended pick; otherwise it
			// selects the object, passing true unless Shift is held.
			if (getListener().isControlling() && getListener().isShifting())
				getListener().pickObjectExtended();
			else
				getListener().select(object_Renamed, !getListener().isShifting());
		}
		
		
		public virtual bool canApply()
		{
			// The base never agrees, so a subclass must override this before
			// updateOnSelectionChanged will ever call applyConstraint.
			return false;
		}
		
		
		public virtual Sequence getConstrainingEntities()
		{
			// Returns the live entities list itself, not a copy.
			return entities;
		}
		
		
		public virtual int getConstraintType()
		{
			return 8;
		}
		
		
		public virtual Sequence getEntities()
		{
			// Also the live list; applyConstraint passes it to the mediator and
			// getPreviewDisplaySymbols walks it.
			return entities;
		}
		
		
		public override int getSelectionFilter()
		{
			return base.getSelectionFilter();
		}
		
		
		public virtual System.Object getSubstituteSelection(System.Object selectedObject)
		{
			// Null means no substitute, which makes updateMoveLocation skip the substitute
			// rollover and isValidSubstituteSelection answer false.
			return null;
		}
		
		
		public override void  initialize(SketchXYZListener listener, System.String actionTextResourceID)
		{
			// Lasso dragging is turned off before the base setup runs.
			enableLassoDragging(false);
			
			base.initialize(listener, actionTextResourceID);
			entities.clear();
			helpPointsMap.clear();
			// The status map and mediator are set up before the observer and filter are
			// registered, since both callbacks use them at once; updateOnSelectionChanged falls
			// back to the default plugin if the mediator is not active.
			setUpGeometryStatusMap();
			initMediator();
			
			// Drops any projected primitives still listed, deleting them from the session.
			removeProjectedEntities(projectedEntities);
			getContext().addCurrentSelectionObserver(selectionObserver);
			getContext().addSelectionFilterCallback(rolloverCallback);
		}
		
		
		public override void  initHints()
		{
			// Gives each geometry-status interest area its hint text; updateMoveLocation shows
			// these while the pointer rests on a figure.
			base.initHints();
			getListener().addHintString(GEOMETRY_STATUS_UNDER_DEFINED, LString.getLocalizedString("DLG_Constraints2DPlugin_5"));
			getListener().addHintString(GEOMETRY_STATUS_WELL_DEFINED, LString.getLocalizedString("DLG_Constraints2DPlugin_6"));
			getListener().addHintString(GEOMETRY_STATUS_OVER_DEFINED, LString.getLocalizedString("DLG_Constraints2DPlugin_7"));
			getListener().addHintString(GEOMETRY_STATUS_FIXED, LString.getLocalizedString("DLG_Constraints2DPlugin_8"));
			getListener().addHintString(GEOMETRY_STATUS_FROZEN, LString.getLocalizedString("DLG_Constraints2DPlugin_9"));
			getListener().addHintString(GEOMETRY_STATUS_UNKNOWN, LString.getLocalizedString("DLG_Constraints2DPlugin_10"));
			getListener().addHintString(GEOMETRY_STATUS_NON_ALGEBRAIC, LString.getLocalizedString("DLG_Constraints2DPlugin_11"));
			getListener().addHintString(GEOMETRY_STATUS_NOT_CHANGED, LString.getLocalizedString("DLG_Constraints2DPlugin_12"));
			getListener().addHintString(GEOMETRY_STATUS_NOT_CONSISTENT, LString.getLocalizedString("DLG_Constraints2DPlugin_13"));
		}
		
		
		public virtual bool isNodePrimitive(System.Object object_Renamed)
		{
			// True only for a figure primitive whose figure is a NodeXYZ.
			return (object_Renamed is IFigurePrimitiveXYZ) && (((IFigurePrimitiveXYZ) object_Renamed).getFigure() is NodeXYZ);
		}
		
		
		public virtual bool isValidRollover(System.Object entity)
		{
			// True for a figure primitive or reference point not already picked that passes
			// isValidSelection directly or through its substitute, or, by the final alternative,
			// for any face, edge, vertex, axis, plane, point or sketch block instance;
			// updateEntitiesAndHelpPoints turns such elements into primitives when they are
			// picked.
			return ((entity is IFigurePrimitiveXYZ) || (entity is IReferencePointXYZ)) && !entities.contains(entity)
					&& (isValidSelection(entity, entities) || isValidSubstituteSelection(getSubstituteSelection(entity), entities)) || (entity is FaceInstance || entity is EdgeInstance || entity is VertexInstance || entity is AxisInstance || entity is PlaneInstance || entity is PointInstance || entity is SketchBlockPrimitive);
		}
		
		
		public virtual bool isValidSelection(System.Object entity, Sequence collection)
		{
			// The base accepts nothing; this is the gate updateEntitiesAndHelpPoints applies to
			// every candidate, with the current picks passed as collection.
			return false;
		}
		
		
		public virtual bool mustUseContinuousMode()
		{
			return false;
		}
		
		
		public virtual IFigurePrimitiveXYZ newPrimitiveForObject(System.Object source, PointXYZ pickPoint)
		{
			// The pick point is not used; the context builds the primitive, and
			// updateEntitiesAndHelpPoints then tracks it as projected.
			return getListener().getContext().newPrimitiveForObject(source, false, true, true);
		}
		
		
		public override void  postInitialize()
		{
			// onFirstTime keeps the preselected elements from changing isLastSelectionValid, which
			// starts true, so a preselection that canApply accepts applies the constraint at once.
			onFirstTime = true;
			// The observer is reset to the current primitive selection, the elements already
			// selected are processed as picks, and the context selection is cleared while
			// onFirstTime is still set.
			selectionObserver.reset(getContext().getPrimitiveSelection());
			updateOnSelectionChanged(getContext().getCurrentSelectedElements());
			getContext().clearSelection();
			onFirstTime = false;
		}
		
		
		public override void  setCurrentInterestArea(InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			// Forwarding here makes the listener's hint follow every interest-area change,
			// including those made by subclasses.
			getListener().updateHint(currentInterestArea);
		}
		
		
		public override void  terminate()
		{
			// After these fields are nulled, no other method that touches them can run, so
			// terminate must come last.
			entities = null;
			helpPointsMap = null;
			geometryStatusMap = null;
			// Projected primitives are removed from the session before their list is dropped.
			removeProjectedEntities(projectedEntities);
			projectedEntities = null;
			getContext().removeCurrentSelectionObserver(selectionObserver);
			getContext().removeSelectionFilterCallback(rolloverCallback);
			// The mediator is cancelled before the base teardown.
			mediator.cancel();
			base.terminate();
		}
		
		
		public virtual void  updateHint()
		{
		}
		
		
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			System.Object rollover = getContext().getRollover();
			// A subclass substitute is rolled over in place of the object under the pointer; only
			// a reference point rollover also supplies a helper point for the marker.
			System.Object substituteSelection = getSubstituteSelection(rollover);
			PointXYZ helperPoint = null;
			if (substituteSelection != null)
			{
				if (rollover is IReferencePointXYZ)
				{
					helperPoint = ((IReferencePointXYZ) rollover).getPoint();
				}
				getListener().rolloverObject(substituteSelection);
			}
			
			InterestArea geometryStatus = null;
			// For a figure or reference figure the solver's status string picks the hint, so a
			// rollover with status "over-defined" shows the GEOMETRY_STATUS_OVER_DEFINED text; for
			// other rollovers the current pick hint stays.
			if (rollover != null && (rollover is IReferenceFigureXYZ || rollover is IFigurePrimitiveXYZ))
			{
				System.String status = null;
				// The reference-figure test comes first, so an object implementing both interfaces
				// uses the reference overload.
				if (!(rollover is IReferenceFigureXYZ))
					status = mediator.getGeometryStatus((IFigurePrimitiveXYZ) rollover);
				else
					status = mediator.getGeometryStatus((IReferenceFigureXYZ) rollover);
				// A status string missing from the map leaves geometryStatus null, and the hint is
				// then left unchanged.
				if (geometryStatusMap.get(status) != null)
					geometryStatus = (InterestArea) geometryStatusMap.get(status);
			}
			else
				geometryStatus = getCurrentInterestArea();
			// Called on every move, so a helper marker from a previous rollover is removed when
			// the new rollover supplies none.
			updateHelpPointPreview(helperPoint);
			if (geometryStatus != null)
				getListener().updateHint(geometryStatus);
		}
		
		/// <summary>
		/// Hands the picked entities and their help points to the mediator, which checks and adds
		/// the constraint (as the 2D Constraints2DPlugin does). The picks start again afterwards;
		/// a refused constraint is reported by processError.
		/// </summary>
		private void applyConstraint()
		{
			// Type, entities and help points must all be set before canCommit is asked.
			mediator.setConstraintType(getConstraintType());
			mediator.setEntities(getEntities());
			mediator.setHelpPoints(getHelpPoints());
			// The && means commitConstraint is only tried after canCommit succeeds; a false answer
			// from either goes to processError.
			if (mediator.canCommit() && mediator.commitConstraint())
			{
                // Projected primitives are only forgotten here, not removed, so they stay in the
                // session; processError deletes them instead.
                projectedEntities.clear();
				reInitialize();
                entities.clear();
				helpPointsMap.clear();
			}
			else
			{
				processError();
			}
		}

		/// <summary>The interest area of the second pick (after the first, PICK_INTEREST_AREA), which subclasses number theirs after.</summary>
		public static readonly InterestArea PICK_SECOND = new InterestArea();

		private Sequence getHelpPoints()
		{
			// Yields one Pair(primitive, point) per map entry with a non-null point, in the
			// HashMap's iteration order; a map holding {L1 -> P1} gives [(L1, P1)].
			Sequence points = new Array();
			HashMapIterator iter = helpPointsMap.begin();
			while (!iter.atEnd())
			{
				System.Object key = iter.key();
				System.Object value_Renamed = iter.value();
				if (value_Renamed != null)
					points.add(new Pair(key, value_Renamed));
				iter.advance();
			}
			return points;
		}
		
		private Sequence getPreviewDisplaySymbols()
		{
			// One preview symbol per picked figure primitive; reference points add none.
			Sequence displaySymbols = new Array();
			
			java.util.Enumeration e = getEntities().elements();
			while (e.hasMoreElements())
			{
				System.Object entity = e.nextElement();
				if (entity is IFigurePrimitiveXYZ)
				{
					displaySymbols.add(getPreviewSolidSymbol(((IFigurePrimitiveXYZ) entity).getFigure()));
				}
			}
			return displaySymbols;
		}
		
		private void  initMediator()
		{
			// The mediator comes from the context and is activated here; updateOnSelectionChanged
			// later checks isActive on it.
			mediator = getContext().getConstraintXYZMediator();
			mediator.activate();
		}
		
		public virtual bool isValidSubstituteSelection(System.Object substitute, Sequence collection)
		{
			// A null substitute is rejected; any other substitute faces the same test as a direct
			// pick.
			if (substitute != null)
				return isValidSelection(substitute, collection);
			else
				return false;
		}
		
		private void  processError()
		{
			// Projected primitives are removed before the message appears, so a refused constraint
			// leaves none behind.
			removeProjectedEntities(projectedEntities);
			System.String errorMessage = null;
			System.String errorTitle = LString.getLocalizedString("DLG_Constraints2DPlugin_1");
			// Status 2, 4 and 16 each get their own message; any other status gets the general
			// one.
			switch (mediator.getConstraintStatus())
			{
				
				case 2: 
					errorMessage = LString.getLocalizedString("DLG_Constraints2DPlugin_2");
					break;
				
				case 4:  
					errorMessage = LString.getLocalizedString("DLG_Constraints2DPlugin_3");
					break;
				
				case 16: 
					errorMessage = LString.getLocalizedString("ERR_SKETCH_EVALUATION");
					break;
				
				default: 
					errorMessage = LString.getLocalizedString("DLG_Constraints2DPlugin_14");
					break;
				
			}
			FlatMessageBox.show(errorMessage, errorTitle, 48);
			// After the message the listener is refreshed and the picks start again, as after a
			// commit.
			getListener().updateAll();
			reInitialize();
			entities.clear();
			helpPointsMap.clear();
		}
		
		private void  removeProjectedEntities(Sequence entitiesToRemove)
		{
			// An empty list is left alone; otherwise the primitives are removed from the session
			// and the given list is emptied, so the caller's own sequence is cleared too.
			if (!entitiesToRemove.isEmpty())
			{
				getSession().removePrimitives(entitiesToRemove, true, false);
				entitiesToRemove.clear();
			}
		}
		
		private void  setUpGeometryStatusMap()
		{
			// The keys must match the strings mediator.getGeometryStatus returns exactly; any
			// other string maps to null.
			geometryStatusMap = new HashMap();
			geometryStatusMap.add("under-defined", GEOMETRY_STATUS_UNDER_DEFINED);
			geometryStatusMap.add("well-defined", GEOMETRY_STATUS_WELL_DEFINED);
			geometryStatusMap.add("over-defined", GEOMETRY_STATUS_OVER_DEFINED);
			geometryStatusMap.add("fixed", GEOMETRY_STATUS_FIXED);
			geometryStatusMap.add("frozen", GEOMETRY_STATUS_FROZEN);
			geometryStatusMap.add("unknown", GEOMETRY_STATUS_UNKNOWN);
			geometryStatusMap.add("non-algebraic", GEOMETRY_STATUS_NON_ALGEBRAIC);
			geometryStatusMap.add("not-changed", GEOMETRY_STATUS_NOT_CHANGED);
			geometryStatusMap.add("not-consistent", GEOMETRY_STATUS_NOT_CONSISTENT);
		}

		
		public virtual System.Object findExistingPrimitiveForObject(System.Object object_Renamed, PointXYZ helperPoint)
		{
			// The helper point is not used; this returns the primitive already made for the
			// element, or null, in which case a new one is projected.
			return getListener().getContext().findPrimitiveForObject(object_Renamed, false, true, true);
		}
		
		private void  updateEntitiesAndHelpPoints(Sequence currentSelectedElements)
		{
			// An empty or null selection drops every pick and deletes the projected primitives.
			if (currentSelectedElements == null || currentSelectedElements.size() == 0)
			{
				entities.clear();
				removeProjectedEntities(projectedEntities);
			}
			else
			{
				java.util.Enumeration e = currentSelectedElements.elements();
				while (e.hasMoreElements())
				{
					System.Object selectedElement = e.nextElement();
					System.Object primitive = null;
					bool projectedElements = false;
					// Primitives and reference points are taken as they are; only the first helper
					// point found for each is kept.
					if ((selectedElement is IFigurePrimitiveXYZ) || (selectedElement is IReferencePointXYZ))
					{
						primitive = selectedElement;
						if (helpPointsMap.get(primitive) == null)
						{
							PointXYZ helperPoint = getContext().getHelperPoint(primitive);
							if (helperPoint != null)
								helpPointsMap.add(primitive, helperPoint);
						}
					}
					else
					{
						// For any other element the helper point is read from the element, an
						// existing primitive is reused if there is one, and otherwise a new one is
						// projected and marked as such.
						PointXYZ helperPoint = getContext().getHelperPoint(selectedElement);
						primitive = findExistingPrimitiveForObject(selectedElement, helperPoint);
						if (primitive == null)
						{
							primitive = newPrimitiveForObject(selectedElement, helperPoint);
							projectedElements = true;
						}
						if (primitive != null && helpPointsMap.get(primitive) == null && helperPoint != null)
							helpPointsMap.add(primitive, helperPoint);
					}
					
					if ((primitive != null) && ((primitive is IFigurePrimitiveXYZ) || (primitive is IReferencePointXYZ)))
					{
						// An element already picked fails this test as well, so it clears the
						// validity flag like an invalid one.
						if (!entities.contains(primitive) && isValidSelection(primitive, entities))
						{
							// During postInitialize the validity flag is left alone, so the
							// preselection leaves it at the value it starts with.
							if (!onFirstTime)
								isLastSelectionValid = true;
							if (projectedElements)
								projectedEntities.add(primitive);
							entities.add(primitive);
						}
						else
						{
							if (!onFirstTime)
								isLastSelectionValid = false;
							if (projectedElements)
								removeProjectedEntities(new Array(1, primitive));
						}
					}
				}
				
			}
			// Pick-start mode is on exactly when nothing is picked.
			setPickStartMode(entities.isEmpty());
			if (entities.isEmpty())
				helpPointsMap.clear();
			else
			{
				// Help points of primitives no longer picked are collected first and removed after
				// the walk, so the map is not changed under its iterator.
				Sequence staleKeys = new Array();
				HashMapIterator iter = helpPointsMap.begin();
				while (!iter.atEnd())
				{
					System.Object key = iter.key();
					if (!entities.contains(key))
						staleKeys.add(key);
					iter.advance();
				}
				java.util.Enumeration stale = staleKeys.elements();
				while (stale.hasMoreElements())
					helpPointsMap.remove(stale.nextElement());
			}
		}
		
		/// <summary>The hot spot previewing the help point; null when none is shown.</summary>
		private com.renvonix.ui.directX.HotSpotXYZ helperPointFrame;

		private void  updateHelpPointPreview(PointXYZ point)
		{
			// The old marker is always removed first, so at most one exists; a null point just
			// hides it.
			if (helperPointFrame != null)
			{
				helperPointFrame.remove();
				helperPointFrame = null;
			}
			if (point != null)
			{
				// The marker is drawn as a rectangle in the highlight colour with pen width 4.
				helperPointFrame = getListener().newHotSpotXYZ(null, point);
				helperPointFrame.setColor(getListener().getColorScheme().getColor(ColorScheme.HIGHLIGHT_COLOR_INDEX));
				helperPointFrame.setHotSpotType(HotSpot.HOT_SPOT_RECTANGLE);
				helperPointFrame.setHotSpotPenWidth(4);
			}
		}
		
		private void  updateOnSelectionChanged(Sequence currentSelectedElements)
		{
			// With an inactive mediator the plugin gives way to the default plugin instead of
			// tracking picks.
			if (!mediator.isActive())
				getListener().setDefaultPlugin();
			else
			{
				getListener().clearPreview();
				updateEntitiesAndHelpPoints(currentSelectedElements);
				// The hint and preview are refreshed after the picks are rebuilt, so they reflect
				// the new count before a possible apply resets it.
				updateHint();
				updatePreview();
				if (isLastSelectionValid && canApply())
					applyConstraint();
			}
		}
		
		private void  updatePreview()
		{
			// Showing the picked figures also hides any helper marker left from a rollover.
			getListener().updatePreview(getPreviewDisplaySymbols());
			updateHelpPointPreview(null);
		}
		public ConstraintXYZMediator mediator;
		/// <summary>
		/// Picked primitives and reference points in pick order; the base never holds one twice.
		/// </summary>
		private Sequence entities = new Array();
		private HashMap helpPointsMap = new HashMap(); // contains the primitive as a key (including projected ones) and its helper point as the value
		/// <summary>
		/// Starts true; updateEntitiesAndHelpPoints sets it per pick, except during postInitialize.
		/// </summary>
		private bool isLastSelectionValid = true;
		
		private HashMap geometryStatusMap; // used to identify the interest area information based on the status string resturned by the solver
		private bool onFirstTime = false; // used to indicate that if an operation taking affect during initialization
		
		/// <summary>
		/// Primitives projected from model elements for the current picks; they are deleted on
		/// reset, error or terminate, and only forgotten when a commit succeeds.
		/// </summary>
		private Sequence projectedEntities = new Array();
		
		/// <summary>
		/// Identity keys for the solver-status hints, linked to status strings by
		/// setUpGeometryStatusMap.
		/// </summary>
		private static readonly InterestArea GEOMETRY_STATUS_UNDER_DEFINED = new InterestArea();
		private static readonly InterestArea GEOMETRY_STATUS_WELL_DEFINED = new InterestArea();
		private static readonly InterestArea GEOMETRY_STATUS_OVER_DEFINED = new InterestArea();
		private static readonly InterestArea GEOMETRY_STATUS_FIXED = new InterestArea();
		private static readonly InterestArea GEOMETRY_STATUS_FROZEN = new InterestArea();
		private static readonly InterestArea GEOMETRY_STATUS_UNKNOWN = new InterestArea();
		private static readonly InterestArea GEOMETRY_STATUS_NON_ALGEBRAIC = new InterestArea();
		private static readonly InterestArea GEOMETRY_STATUS_NOT_CHANGED = new InterestArea();
		private static readonly InterestArea GEOMETRY_STATUS_NOT_CONSISTENT = new InterestArea();
		
		private SelectionObserver selectionObserver;
		
		private UnaryPredicate rolloverCallback;

		/// <summary>
		/// Forwards each selection change to the plugin's private update; as a nested class it can
		/// reach that private method.
		/// </summary>
		public class SelectionChangeObserver : com.renvonix.utils.SelectionObserver
		{
			public override void  updateSelectionObserver(com.renvonix.utils.Selection selection, System.Object argument)
			{
				
				plugin.updateOnSelectionChanged(selection.getSelectedElements());
			}
			public SelectionChangeObserver(ConstraintXYZPlugin plugin)
			{
				this.plugin = plugin;
			}
			private ConstraintXYZPlugin plugin;
		}
		/// <summary>
		/// Observer and predicate are created once, so the instances initialize registers are the
		/// same ones terminate removes.
		/// </summary>
		public ConstraintXYZPlugin()
		{
			selectionObserver = new SelectionChangeObserver(this);
			rolloverCallback = new RolloverPredicate(this);
		}

		/// <summary>
		/// Serves as the context's selection filter, passing on the plugin's rollover verdict.
		/// </summary>
		public class RolloverPredicate : com.fenvovio.jgl.UnaryPredicate
		{
			public virtual bool execute(System.Object candidate)
			{
				
				bool result = plugin.isValidRollover(candidate);
				// A rejected candidate also hides the helper marker, so no marker is left over an
				// object that cannot be picked.
				if (!result)
					plugin.updateHelpPointPreview(null);
				return result;
			}
			public RolloverPredicate(ConstraintXYZPlugin plugin)
			{
				this.plugin = plugin;
			}
			private ConstraintXYZPlugin plugin;
		}
	}
}
