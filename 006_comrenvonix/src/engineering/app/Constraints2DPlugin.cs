/*
 * Base plug-in for 2D constraint commands: it turns selection changes into a list of picked
 * entities, keeps a helper point per pick, and hands both to the context's mediator once canApply
 * says the set is complete. initialize clears the state, builds the status map, activates the
 * mediator and registers a selection observer and a rollover filter; postInitialize replays the
 * starting selection; terminate undoes those registrations and cancels the mediator. Each
 * selection change runs updateEntities, updateHelpPoints, updateHint and updatePreview, then
 * applyConstraint when allowed. Pointer moves turn the mediator's status string for the
 * rolled-over geometry into a hint. Primitives created for picks are tracked in projectedEntities
 * and removed from the session unless a constraint is committed.
 */
using System;
using com.ms.vjsharp.cor;
using System.ComponentModel;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.engineering.client;
using com.renvonix.drawing.client;
using com.renvonix.engineering.app;
using com.renvonix.design.client;
using Array = com.fenvovio.jgl.Array;
using Container = com.fenvovio.jgl.Container;
namespace com.renvonix.engineering.app
{
	public abstract partial class Constraints2DPlugin:SelectionPlugin
	{
		/// <summary>
		/// Hot spot drawn over the rolled-over reference point; updateHelpPointPreview removes the
		/// old one before drawing another, so at most one exists at a time.
		/// </summary>
		private com.renvonix.ui.directX.HotSpotUV helperPointFrame;

		/// <summary>
		/// Fetched from the context in initMediator on each initialize; it receives type, entities
		/// and help points on apply and supplies the status strings used for rollover hints.
		/// </summary>
		[JavaFlags(4)]
		public Constraints2DMediator mediator;
		/// <summary>
		/// Accepted picks in pick order; isValidSelection judges each new pick against this list,
		/// and its emptiness decides pick-start mode.
		/// </summary>
		private Sequence entities;
		/// <summary>
		/// Entity to helper point; updateHelpPoints keeps its keys within entities and adds only
		/// non-null points.
		/// </summary>
		private HashMap helpPointsMap;
		/// <summary>
		/// Whether the latest pick made outside the start-up replay was accepted; applyConstraint
		/// is only tried while this is true.
		/// </summary>
		private bool isLastSelectionValid;
		private HashMap geometryStatusMap;
		/// <summary>
		/// True only while postInitialize replays the starting selection, so those picks leave
		/// isLastSelectionValid unchanged.
		/// </summary>
		private bool onFirstTime;
		/// <summary>
		/// Primitives this plug-in created for picks that had none; they are removed from the
		/// session on a refused pick, an emptied selection, an error or terminate, but only
		/// forgotten after a commit.
		/// </summary>
		private Sequence projectedEntities;
		/// <summary>The one pick area that the constraint plug-ins share for all their picks.</summary>
		public static readonly InterestArea PICK_INTEREST_AREA = new InterestArea();
		/// <summary>
		/// Hint keys, one per status string; setUpGeometryStatusMap maps the strings to them and
		/// initHints gives each its localized text.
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
		/// <summary>
		/// Registered on the context in initialize and removed in terminate, together with
		/// rolloverCallback.
		/// </summary>
		private SelectionObserver selectionObserver;
		private UnaryPredicate rolloverCallback;
		public override bool isSelectAllAllowed()
		{
			return false;
		}
		
		/// <summary>
		/// Returns true whatever the base call did; applyConstraint and processError call it and
		/// then clear entities and help points themselves.
		/// </summary>
		public override bool reInitialize()
		{
			bool retVal;
			base.reInitialize();
			retVal = true;
			return retVal;
		}
		
		/// <summary>
		/// The default never applies; updateOnSelectionChanged calls applyConstraint only when this
		/// and isLastSelectionValid are both true.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool canApply()
		{
			return false;
		}
		
		[JavaFlags(4)]
		public virtual Sequence getConstrainingEntities()
		{
			return entities;
		}
		
		[JavaFlags(4)]
		public virtual int getConstraintType()
		{
			return 8;
		}
		
		[JavaFlags(4)]
		public virtual Sequence getEntities()
		{
			return entities;
		}
		
		/// <summary>
		/// Adds the bits of 26240 to the base filter only when the listener is a DraftingListener;
		/// any other listener gets the base filter unchanged.
		/// </summary>
		[JavaFlags(4)]
		public override int getSelectionFilter()
		{
			int temp = base.getSelectionFilter();
			if (getListener() is com.renvonix.drawing.app.DraftingListener)
			{
				temp |= 26240;
			}
			return temp;
		}
		
		/// <summary>
		/// Lets a rolled-over or picked object stand in for another; the default null means no
		/// substitute, so no substitute rollover is shown and isValidSubstituteSelection is false.
		/// </summary>
		[JavaFlags(4)]
		public virtual object getSubstituteSelection(object selectedObject)
		{
			return null;
		}
		
		/// <summary>
		/// The selection observer and rollover filter are registered last, after the lists are
		/// cleared and the status map and mediator exist, because both callbacks use that state;
		/// projected primitives still listed from an earlier run are removed from the session
		/// first.
		/// </summary>
		[JavaFlags(4)]
		public override void  initialize(BlockListener listener, string actionTextResourceID)
		{
			Constraints2DPlugin _this = this;
			enableLassoDragging(false);
			base.initialize(listener, actionTextResourceID);
            entities.clear();
			helpPointsMap.clear();
			_this.setUpGeometryStatusMap();
			_this.initMediator();
			_this.removeProjectedEntities(projectedEntities);
            getContext().addCurrentSelectionObserver(selectionObserver);
            getContext().addSelectionFilterCallback(rolloverCallback);
		}
		
		/// <summary>
		/// Pairs each status key with its localized text, so the updateHint call in
		/// updateMoveLocation can show the hint for the rolled-over geometry's status.
		/// </summary>
		[JavaFlags(4)]
		public override void  initHints()
		{
			base.initHints();
			getListener().addHintString(GEOMETRY_STATUS_UNDER_DEFINED, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_5"));
			getListener().addHintString(GEOMETRY_STATUS_WELL_DEFINED, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_6"));
			getListener().addHintString(GEOMETRY_STATUS_OVER_DEFINED, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_7"));
			getListener().addHintString(GEOMETRY_STATUS_FIXED, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_8"));
			getListener().addHintString(GEOMETRY_STATUS_FROZEN, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_9"));
			getListener().addHintString(GEOMETRY_STATUS_UNKNOWN, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_10"));
			getListener().addHintString(GEOMETRY_STATUS_NON_ALGEBRAIC, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_11"));
			getListener().addHintString(GEOMETRY_STATUS_NOT_CHANGED, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_12"));
			getListener().addHintString(GEOMETRY_STATUS_NOT_CONSISTENT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_13"));
		}
		
		/// <summary>
		/// True for a block primitive whose figure is a NodeUV; false for anything else, null
		/// included.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool isNodePrimitive(object @object)
		{
			return @object is com.renvonix.engineering.IBlockPrimitive && ((com.renvonix.engineering.IBlockPrimitive)@object).getFigure() is com.renvonix.geometry.NodeUV;
		}
		
		/// <summary>
		/// Two groups pass: block primitives and reference points that are not yet picked and that
		/// isValidSelection accepts directly or through their substitute; and, with no further
		/// check, edge, vertex, axis, point, projected and view objects, which updateEntities can
		/// turn into primitives once picked.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool isValidRollover(object entity)
		{
			Constraints2DPlugin _this = this;
			return (entity is com.renvonix.engineering.IBlockPrimitive || entity is com.renvonix.constraint.IReferencePointUV) && !entities.contains(entity) && (_this.isValidSelection(entity, entities) || _this.isValidSubstituteSelection(getSubstituteSelection(entity), entities)) || entity is EdgeInstance || entity is VertexInstance || entity is AxisInstance || entity is PointInstance || entity is com.renvonix.drawing.IProjectedSegment || entity is com.renvonix.drawing.IProjectedVertex || entity is com.renvonix.drawing.IProjectedFHLSilhouetteEdge || entity is ViewEdgeInstance || entity is com.renvonix.drawing.IViewVertex;
		}
		
		/// <summary>
		/// The default rejects every entity, so updateEntities adds nothing and only marks the pick
		/// invalid.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool isValidSelection(object entity, Sequence collection)
		{
			return false;
		}
		
		[JavaFlags(4)]
		public virtual bool mustUseContinuousMode()
		{
			return false;
		}
		
		/// <summary>
		/// Treats what was selected when the command started as picks: the observer is reset to the
		/// current primitive selection, the selected elements run through the normal update with
		/// onFirstTime set, and the context selection is then cleared. Since isLastSelectionValid
		/// starts true and the replay leaves it alone, a replayed set that satisfies canApply is
		/// applied at once.
		/// </summary>
		[JavaFlags(4)]
		public override void  postInitialize()
		{
			Constraints2DPlugin _this = this;
			onFirstTime = true;
			selectionObserver.reset(getContext().getPrimitiveSelection());
			_this.updateOnSelectionChanged(getContext().getCurrentSelectedElements());
            getContext().clearSelection();
			onFirstTime = false;
		}
		
		/// <summary>
		/// Keeps the hint in step with the interest area each time the base area changes.
		/// </summary>
		[JavaFlags(4)]
		public override void  setCurrentInterestArea(InterestArea currentInterestArea)
		{
			base.setCurrentInterestArea(currentInterestArea);
			getListener().updateHint(currentInterestArea);
		}
		
		/// <summary>
		/// removeProjectedEntities must run before projectedEntities is set to null, because it
		/// reads that list; the callbacks are then unregistered and the mediator cancelled before
		/// the base shuts down.
		/// </summary>
		[JavaFlags(4)]
		public override void  terminate()
		{
			Constraints2DPlugin _this = this;
			entities = null;
			helpPointsMap = null;
			geometryStatusMap = null;
			_this.removeProjectedEntities(projectedEntities);
			projectedEntities = null;
            getContext().removeCurrentSelectionObserver(selectionObserver);
            getContext().removeSelectionFilterCallback(rolloverCallback);
			mediator.cancel();
			base.terminate();
		}
		
		/// <summary>
		/// Hook called after each selection update, between updateHelpPoints and updatePreview;
		/// empty here.
		/// </summary>
		[JavaFlags(4)]
		public virtual void  updateHint()
		{
		}
		
		/// <summary>
		/// Runs on each pointer move. A rollover with a substitute shows that substitute as the
		/// rollover; if the rollover is also a reference point, a helper hot spot marks its point.
		/// The hint is chosen from the mediator's status string for a reference figure, or for a
		/// block primitive that has a primary reference figure.
		/// </summary>
		[JavaFlags(4)]
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			Constraints2DPlugin _this = this;
			base.updateMoveLocation(currentX, currentY);
			object rollover = getContext().getRollover();
			object substituteSelection = getSubstituteSelection(rollover);
			// Stays null unless a substitute exists and the rollover is a reference point; a null
			// passed to updateHelpPointPreview below only removes the old hot spot.
			PointUV referencePoint = null;
			if (substituteSelection != null)
			{
				if (rollover is com.renvonix.constraint.IReferencePointUV)
					referencePoint = ((com.renvonix.constraint.IReferencePointUV) rollover).getPoint();
				getListener().rolloverObject(substituteSelection);
			}
			InterestArea geometryStatus = null;
			if (rollover != null && (rollover is com.renvonix.constraint.IReferenceFigureUV || rollover is com.renvonix.engineering.IBlockPrimitive))
			{
				System.String statusString;
				if (rollover is com.renvonix.engineering.IBlockPrimitive)
				{
					if (((com.renvonix.engineering.IBlockPrimitive)rollover).getPrimaryReferenceFigure() != null)
						statusString = mediator.getGeometryStatus((com.renvonix.engineering.IBlockPrimitive) rollover);
					else
					    statusString = System.String.Empty;
				}
				else
					statusString = mediator.getGeometryStatus((com.renvonix.constraint.IReferenceFigureUV) rollover);
				// Example: the status "over-defined" gives GEOMETRY_STATUS_OVER_DEFINED and its
				// hint; a string with no entry in the map keeps the current interest area's hint.
				if (geometryStatusMap.get(statusString) != null)
					geometryStatus = (InterestArea) geometryStatusMap.get(statusString);
				else
					geometryStatus = getCurrentInterestArea();
			}
			else
				geometryStatus = getCurrentInterestArea();
			_this.updateHelpPointPreview(referencePoint);
			getListener().updateHint(geometryStatus);
		}
		
		/// <summary>
		/// Hands the picked entities and their help points to the mediator, which checks and adds
		/// the constraint. The picks start again afterwards; the projections made for them stay
		/// when the constraint went in, and a refused constraint is reported by processError.
		/// </summary>
		private void applyConstraint()
		{
			mediator.setConstraintType(getConstraintType());
			mediator.setEntities(getEntities());
			mediator.setHelpPoints(getHelpPoints());
			// commitConstraint only runs once canCommit passes; a failure of either goes to
			// processError.
			if (mediator.canCommit() && mediator.commitConstraint())
			{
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
		
		/// <summary>
		/// Builds one Pair(entity, point) per map entry whose point is not null, in the map's
		/// iteration order; an empty map gives an empty sequence.
		/// </summary>
		private Sequence getHelpPoints()
		{
			Sequence retVal = new Array();
			HashMapIterator key = helpPointsMap.begin();
			for (; !key.atEnd(); key.advance())
			{
				object entity = key.key();
				object point = key.value();
				if (point != null)
                    retVal.add(new Pair(entity, point));
			}
			return retVal;
		}
		
		/// <summary>
		/// One preview solid symbol per picked block primitive, made from its figure; picked
		/// reference points get no symbol.
		/// </summary>
		private Sequence getPreviewDisplaySymbols()
		{
			Sequence temp = new Array();
			for (java.util.Enumeration enumer = getEntities().elements(); enumer.hasMoreElements(); )
			{
				object o = enumer.nextElement();
				if (o is com.renvonix.engineering.IBlockPrimitive)
                    temp.add(getPreviewSolidSymbol(((com.renvonix.engineering.IBlockPrimitive)o).getFigure()));
			}
			return temp;
		}
		
		/// <summary>
		/// Fetches the context's mediator and activates it; once the mediator reports inactive,
		/// updateOnSelectionChanged hands control back to the default plug-in.
		/// </summary>
		private void  initMediator()
		{
			mediator = getContext().getConstraints2DMediator();
			mediator.activate();
		}
		
		/// <summary>
		/// A null substitute is never valid; otherwise it is judged by isValidSelection against the
		/// same picks.
		/// </summary>
		private bool isValidSubstituteSelection(object substitute, Sequence collection)
		{
			return substitute != null ? isValidSelection(substitute, collection) : false;
		}
		
		/// <summary>
		/// Removes the projections made for the refused picks, then shows a localized message
		/// chosen by the mediator's status code: 2, 4, 16 and 64 each have their own text and any
		/// other code gets a general one. The picks are then cleared so the user starts over.
		/// </summary>
		private void  processError()
		{
			Constraints2DPlugin _this = this;
			_this.removeProjectedEntities(projectedEntities);
			System.String errorString = System.String.Empty;
			System.String title = com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_1");
			switch (mediator.getConstraintStatus())
			{
				
				case 2: 
					errorString = com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_2");
					break;
				
				case 4: 
					errorString = com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_3");
					break;
				
				case 16: 
					errorString = com.renvonix.executive.locale.LString.getLocalizedString("ERR_SKETCH_EVALUATION");
					break;
				
				case 64: 
					errorString = com.renvonix.executive.locale.LString.getLocalizedString("ERR_SKETCH_OVERDEFINED");
					break;
				
				default: 
					errorString = com.renvonix.executive.locale.LString.getLocalizedString("DLG_Constraints2DPlugin_14");
					break;
				
			}
			FlatMessageBox.show(errorString, title, 48);
			_this.reInitialize();
            entities.clear();
			helpPointsMap.clear();
		}
		
		/// <summary>
		/// Removes the given primitives from the session and then empties the passed list, so a
		/// second call with the same list does nothing; an empty list skips the session call.
		/// </summary>
		private void  removeProjectedEntities(Sequence entitiesToRemove)
		{
			if (!entitiesToRemove.isEmpty())
			{
                getSession().removePrimitives(entitiesToRemove, true, false);
                entitiesToRemove.clear();
			}
		}
		
		/// <summary>
		/// Rebuilt on each initialize. Keys are compared to the mediator's status strings exactly,
		/// so a string spelled or cased differently finds no entry.
		/// </summary>
		private void  setUpGeometryStatusMap()
		{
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
		
		/// <summary>
		/// A null or empty selection clears all picks and removes every projected primitive.
		/// Otherwise picks are only added: a selection that shrinks without emptying never drops an
		/// earlier pick. Each element becomes an entity: block primitives as they are, reference
		/// points as described below, and anything else through its existing primitive or, if none
		/// exists, a newly created one, which counts as projected.
		/// </summary>
		private void  updateEntities(Sequence currentSelectedElements)
		{
			Constraints2DPlugin _this = this;
			if (currentSelectedElements == null || currentSelectedElements.size() == 0)
			{
                entities.clear();
				_this.removeProjectedEntities(projectedEntities);
			}
			else
			{
				for (java.util.Enumeration cse = currentSelectedElements.elements(); cse.hasMoreElements(); )
				{
					object selectedElement = cse.nextElement();
					object entity = null;
					bool entityProjected = false;
					if (selectedElement is com.renvonix.engineering.IBlockPrimitive)
						entity = selectedElement;
					else if (selectedElement is com.renvonix.constraint.IReferencePointUV)
					{
						// Only the snap reference point gets a node primitive made for it, and
						// only while none exists; any other reference point, or one that already
						// has a node primitive, is kept as it is.
						com.renvonix.constraint.IReferencePointUV refPt = getSession().getDefinition().getSnapReferencePoint();
						if (selectedElement == refPt && !getSession().getDefinition().hasNodePrimitiveForRefPoint(refPt))
						{
							entity = getSession().newNodePrimitive(refPt, false, true);
							entityProjected = true;
						}
						else
							entity = selectedElement;
					}
					else
					{
						entity = getListener().getContext().findPrimitiveForObject(selectedElement, false, true, true);
						if (entity == null)
						{
							entity = getListener().getContext().newPrimitiveForObject(selectedElement, false, true, true);
							entityProjected = true;
						}
					}
					if (entity != null && entity is com.renvonix.engineering.IBlockPrimitive || entity is com.renvonix.constraint.IReferencePointUV)
					{
						// An entity that is already picked, or that isValidSelection rejects,
						// marks the pick invalid; if it was created just now, it is removed at
						// once so no stray primitive stays in the session.
						if (!entities.contains(entity) && _this.isValidSelection(entity, entities))
						{
							if (!onFirstTime)
								isLastSelectionValid = true;
							if (entityProjected)
                                projectedEntities.add(entity);
                            entities.add(entity);
						}
						else
						{
							if (!onFirstTime)
								isLastSelectionValid = false;
							if (entityProjected)
								_this.removeProjectedEntities(new Array(1, entity));
						}
					}
				}
			}
			// Pick-start mode is on exactly when no entity is picked.
			base.setPickStartMode(entities.isEmpty());
		}
		
		/// <summary>
		/// First asks the context for a helper point for each picked entity that has none, then
		/// drops entries whose entity is no longer picked. An entity whose helper point is null
		/// gets no entry and is asked again on the next update.
		/// </summary>
		private void  updateHelpPoints()
		{
			if (entities.isEmpty())
				helpPointsMap.clear();
			else
			{
				ForwardIterator start = entities.start();
				while (!start.atEnd())
				{
					object entity = start.nextElement();
					if (helpPointsMap.get(entity) == null)
					{
						PointUV helpPoint = getContext().getHelperPoint(entity);
						if (helpPoint != null)
							helpPointsMap.add(entity, helpPoint);
					}
				}
				for (HashMapIterator helpPoint = helpPointsMap.begin(); !helpPoint.atEnd(); helpPoint.advance())
				{
					object entity = helpPoint.key();
					if (!entities.contains(entity))
						helpPointsMap.remove(entity);
				}
			}
		}
		
		/// <summary>
		/// Removes the current hot spot, if any, and draws a new one at point in the rollover
		/// color; passing null only removes it, as updatePreview and RolloverPredicate do.
		/// </summary>
		private void  updateHelpPointPreview(PointUV point)
		{
			if (helperPointFrame != null)
			{
                helperPointFrame.remove();
				helperPointFrame = null;
			}
			if (point != null)
			{
				helperPointFrame = getListener().newHotSpotUV(null, point);
				helperPointFrame.setColor(BlockListener.ROLLOVER_COLOR);
				helperPointFrame.setHotSpotType(3);
				helperPointFrame.setHotSpotPenWidth(4);
			}
		}
		
		/// <summary>
		/// If the mediator is no longer active, the listener switches to its default plug-in and
		/// nothing else happens. Otherwise the preview is cleared, picks, help points and hint are
		/// updated, and the preview is redrawn. The constraint is applied only when the last pick
		/// was accepted and canApply agrees, so a rejected last pick never triggers an apply, even
		/// if the picks already form a complete set.
		/// </summary>
		private void  updateOnSelectionChanged(Sequence currentSelectedElements)
		{
			Constraints2DPlugin _this = this;
			if (!mediator.isActive())
				getListener().setDefaultPlugin();
			else
			{
				getListener().clearPreview();
				_this.updateEntities(currentSelectedElements);
				_this.updateHelpPoints();
				updateHint();
				_this.updatePreview();
                if (isLastSelectionValid && canApply())
					_this.applyConstraint();
			}
		}
		
		/// <summary>
		/// Shows one symbol per picked block primitive and clears the helper hot spot.
		/// </summary>
		private void  updatePreview()
		{
			Constraints2DPlugin _this = this;
			getListener().updatePreview(_this.getPreviewDisplaySymbols());
			_this.updateHelpPointPreview(null);
		}
		/// <summary>
		/// The lists and both callbacks are made once, here; initialize only clears the lists, and
		/// the status map is built there instead.
		/// </summary>
		public Constraints2DPlugin()
		{
			entities = new Array();
			helpPointsMap = new HashMap();
			isLastSelectionValid = true;
			projectedEntities = new Array();
			selectionObserver = new SelectionChangedObserver(this);
			rolloverCallback = new RolloverPredicate(this);
		}
		/// <summary>
		/// Forwards each change of the context's current selection to updateOnSelectionChanged,
		/// passing the selected elements.
		/// </summary>
		[JavaFlags(32), InnerAttribute]
		public class SelectionChangedObserver:SelectionObserver
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private Constraints2DPlugin plugin;
			public override void  updateSelectionObserver(Selection selection, object argument)
			{
				plugin.updateOnSelectionChanged(selection.getSelectedElements());
			}
			public SelectionChangedObserver(Constraints2DPlugin b)
			{
				plugin = b;
				if (b == null)
				{
					Object tempObject;
					tempObject = b;
					Type tempClass;
					tempClass = tempObject.GetType();
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override System.Object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String tempString;
				tempString = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return tempString;
			}
		}
		/// <summary>
		/// Used as the context's selection filter callback: a candidate passes when isValidRollover
		/// accepts it, and a rejected candidate also clears the helper hot spot so no old marker
		/// stays on screen.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;"), JavaFlags(32), InnerAttribute]
		public class RolloverPredicate:UnaryPredicate
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private Constraints2DPlugin plugin;
			public virtual bool execute(System.Object candidate)
			{
				bool retVal = plugin.isValidRollover(candidate);
				if (!retVal)
					plugin.updateHelpPointPreview(null);
				return retVal;
			}
			public RolloverPredicate(Constraints2DPlugin b)
			{
				plugin = b;
				if (b == null)
				{
					Object tempObject;
					tempObject = b;
					Type tempClass;
					tempClass = tempObject.GetType();
				}
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String tempString;
				tempString = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return tempString;
			}
		}
	}
}
