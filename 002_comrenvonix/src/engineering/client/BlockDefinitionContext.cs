/*
 * Edits a block definition through an IBlockDefinitionSession and forwards clipboard, delete,
 * undo/redo and edit-permission queries to that session through nested handlers. The constructor
 * creates the full set of mediators and consorts, each given this context. setBlockSession
 * installs a session together with its edit and change handlers. onPushContext registers the
 * selection connectors once, attaches the selection observers and the reference-point filter
 * sponsor, and reactivates the last mediator; onPopContext deactivates the current mediator and
 * detaches the same pieces. Helper points supplied with a selection are kept in a map, filled
 * through HelperPointSelectionConnector and pruned by HelperPointObserver when elements leave the
 * selection.
 */
using System;
using System.ComponentModel;
using com.renvonix.client;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using Container = com.fenvovio.jgl.Container;

namespace com.renvonix.engineering.client
{
	/// <summary>
	/// Abstract; subclasses provide primitive lookup and creation, the display plane, the preview
	/// unit factor and the annotation settings through the abstract members below.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/engineering/client/ISketchConstraintContext;")]
	public abstract class BlockDefinitionContext : EngineeringContext, ISketchConstraintContext
	{
		public abstract IBlockPrimitive findPrimitiveForObject(object source, bool display, bool rememberAssociation, bool isHelper);
		public abstract double getPreviewUnitConversionFactor();
		public abstract bool getInsertReferenceDimensionsWithParenthesis();
		public abstract bool dimensionStylesEnabled();
		public abstract bool isMarkupOnly();
		public abstract PlaneXYZ getDisplayPlane();
		public abstract IBlockPrimitive newPrimitiveForObject(object source, bool display, bool rememberAssociation, bool isHelper);
		public abstract Object getAnnotationOwner();
		public abstract void pushContextNow();
		[JavaFlags(33)]
		[InnerAttribute]
		public class HelperPointSelectionConnector : SelectionConnector
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private BlockDefinitionContext owner;
			
			public HelperPointSelectionConnector(BlockDefinitionContext context, Selection selection, bool forceSingleSelection) : base(selection, forceSingleSelection)
			{
				owner = context;
				if (context == null) ObjectImpl.getClass(context);
			}
			
			[JavaFlags(4)]
			public override void routeSelect(Selection selection, Object instance, bool clearFirst)
			{
				// Base routing runs first so that the selection state tested by updateHelperPoint
				// already reflects this selection.
				base.routeSelect(selection, instance, clearFirst);
				owner.updateHelperPoint(selection, instance, clearFirst);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>Name of the interest areas in which primitives of the block are picked.</summary>
		public const String SELECT_PRIMITIVE = "SelectPrimitive";
		/// <summary>
		/// True from construction until onFirstTime has registered the selection connectors on the
		/// first push; onPushContext asserts that it was cleared.
		/// </summary>
		private bool firstTime;
		/// <summary>
		/// Built for IBlockPrimitive; getPrimitiveSelection and getSelectedPrimitives read its
		/// rebroadcast selection. It is attached on push and in leaveDimensionMode, and detached on
		/// pop and in setupForDimensionMode.
		/// </summary>
		private com.renvonix.utils.SelectionRebroadcaster primitiveRebroadcaster;
		/// <summary>
		/// Built for ITaggedFieldDefinition and attached and detached together with
		/// primitiveRebroadcaster.
		/// </summary>
		private com.renvonix.utils.SelectionRebroadcaster taggedFieldRebroadcaster;
		private com.renvonix.utils.MediatorContext mediatorContext;
		private BlockRelationsDisplayMediator constraintsDisplayMediator;
		private BlockConstraintsMediator constraintsMediator;
		private Constraints2DMediator constraints2DMediator;
		private ExtendMediator extendMediator;
		private Fillet2DMediator fillet2DMediator;
		private Chamfer2DMediator chamfer2DMediator;
		private CircularPatternMediator circularPatternMediator;
		private LinearPatternMediator linearPatternMediator;
		private MirrorBlockMediator mirrorBlockMediator;
		private BSplineModificationMediator bsplineModificationMediator;
		private BlockOffsetMediator offsetMediator;
		private BlockRotationMediator blockRotationMediator;
		private BlockTranslationMediator blockTranslationMediator;
		private BlockAnalysisMediator blockAnalysisMediator;
		private BlockAutoDimensionMediator blockAutoDimensionMediator;
		private ProjectToSketchMediator projectToSketchMediator;
		private RotateFiguresMediator rotateFiguresMediator;
		private SketchAxisSpecificationMediator axisSpecificationMediator;
		private SketchPointSpecificationMediator pointSpecificationMediator;
		private StoredBlockMediator storedBlockMediator;
		private TaggedFieldDefinitionMediator taggedFieldDefinitionMediator;
		private PolygonMediator polygonMediator;
		private SketchPatternMediator sketchPatternMediator;
		private SketchTextMediator sketchTextMediator;
		private SlotDimensionOptionsMediator slotDimensionOptionsMediator;
		private TrimMediator trimMediator;
		/// <summary>
		/// Mediator that was current at the last pop. onPushContext activates it again, and it is
		/// null if no mediator was current at that pop.
		/// </summary>
		private com.renvonix.utils.Mediator lastMediator;
		private ConstraintSymbolConsort constraintSymbolConsort;
		private AngleInferenceConsort angleInferenceConsort;
		private IBlockDefinitionSession session;
		/// <summary>
		/// Maps selected objects to the PointUV that was current when they were selected; read by
		/// getHelperPoint.
		/// </summary>
		private com.fenvovio.jgl.HashMap helperPointMap;
		/// <summary>
		/// Set by the three-argument select and left unchanged until that method is called again.
		/// While it is null, updateHelperPoint neither adds nor removes map entries.
		/// </summary>
		private com.renvonix.geometry.PointUV helperPoint;
		/// <summary>
		/// Holds the clearFirst flag of the last updateHelperPoint call. While true,
		/// HelperPointObserver skips removals, because the map was already cleared.
		/// </summary>
		private bool clearHelperPoints;
		/// <summary>
		/// Set to 3 by the constructor and changed only through setSlotDimensionStyle.
		/// </summary>
		private int slotDimensionStyle;
		private com.renvonix.utils.SelectionObserver helperPointObserver;
		private com.renvonix.utils.FactorySponsor refPointToNodePrimitiveSponsor;
		private CustomEditHandler customEditHandler;
		private CustomChangeHandler customChangeHandler;
		
		public virtual void cancel()
		{
			// The session is captured before popContext, so the cancel reaches the session that
			// was active when cancel was called. The pop happens before the session is cancelled,
			// which is the reverse of commit's order.
			IBlockDefinitionSession tempSession = session;
			popContext();
			if (tempSession != null)
			{
				tempSession.cancel();
			}
		}
		
		public override bool canEditObject(Object target)
		{
			// result is true only so that the block-instance branch can compare against it.
			bool result = true;
			bool retVal;
			// Nothing is editable unless the base check passes. After that, dimensions are
			// editable only when driving, and parameter-owning primitives always are. Other
			// primitives are editable only with a B-spline or composite figure, and instances only
			// with tagged field instances. Any other object is editable.
			if (base.canEditObject(target))
			{
				// Order matters: the IBlockParameterOwningPrimitive test precedes the
				// IBlockPrimitive test, so an object implementing both is editable whatever its
				// figure.
				if (target is IBlockDimension)
					retVal = ((IBlockDimension)target).getDimension().isDriving();
				else if (target is IBlockParameterOwningPrimitive)
					retVal = true;
				else if (target is IBlockPrimitive)
				{
					if (((IBlockPrimitive)target).getFigure() is BSplineCurveUV)
						retVal = true;
					else if (((IBlockPrimitive)target).getFigure() is CompositeFigureUV)
						retVal = true;
					else
						retVal = false;
				}
				else if (target is IBlockInstance)
					retVal = !((IBlockInstance) target).getTaggedFieldInstances().isEmpty()==result;
				else
					retVal = true;
			}
			else
				retVal = false;
			return retVal;
		}
		
		public virtual void commit()
		{
			EngineeringContext context = getBaseContext();
			// Commits only with a base context that is either not collaborating or holds the
			// baton. Otherwise nothing is committed, but the context is still popped below.
			if (context != null && (!context.isCollaborating() || (context.isCollaborating() && context.isBatonHolder())))
			{
				bool notedStartChange = context.noteStartChange();
				try
				{
					if (session != null)
					{
						// DOF callouts and colors are switched off on the session before it
						// commits.
						session.setShowDOFCallouts(false);
						session.setShowDOFColor(false);
						session.commit();
					}
				}
				finally
				{
					// Sits in finally so that a started change is stopped even when session.commit
					// throws. It only runs when noteStartChange reported that it started one.
					if (notedStartChange)
					{
						context.noteStopChange();
					}
				}
			}
			popContext();
		}
		
		public virtual Object findTarget(Object target)
		{
			Object retVal;
			// A target is returned only while it still belongs to the definition's display or
			// guide primitives, or to the session's reference points; any other object gives null.
			// These branches require an active session.
			if (target is IBlockPrimitive)
			{
				IBlockDefinition definition = getSession().getDefinition();
				retVal = !definition.getDisplayPrimitives().contains(target) && !definition.getGuidePrimitives().contains(target) ? null : target;
			}
			else if (target is IReferencePointUV)
			{
				Sequence refPoints = getSession().getReferencePoints();
				retVal = !refPoints.contains(target) ? null : target;
			}
			else
				retVal = null;
			return retVal;
		}
		
		public virtual AngleInferenceConsort getAngleInferenceConsort()
		{
			return angleInferenceConsort;
		}
		
		public override AnnotationOptions getAnnotationOptions()
		{
			return getSession().getParameterSession().getAnnotationOptions();
		}
		
		public virtual double getArrowHeadScale()
		{
			// Fixed at 1 here; subclasses may override it.
			return 1;
		}
		
		public virtual SketchAxisSpecificationMediator getAxisSpecificationMediator()
		{
			return axisSpecificationMediator;
		}
		
		public virtual BlockAnalysisMediator getBlockAnalysisMediator()
		{
			return blockAnalysisMediator;
		}
		
		public virtual BlockAutoDimensionMediator getBlockAutoDimensionMediator()
		{
			return blockAutoDimensionMediator;
		}
		
		public virtual BlockConstraintsMediator getBlockConstraintsMediator()
		{
			return constraintsMediator;
		}
		
		public virtual BlockRelationsDisplayMediator getBlockRelationsDisplayMediator()
		{
			return constraintsDisplayMediator;
		}
		
		public virtual BlockOffsetMediator getBlockOffsetMediator()
		{
			return offsetMediator;
		}
		
		public virtual BlockRotationMediator getBlockRotationMediator()
		{
			return blockRotationMediator;
		}
		
		public virtual BlockTranslationMediator getBlockTranslationMediator()
		{
			return blockTranslationMediator;
		}
		
		public virtual BSplineModificationMediator getBSplineModificationMediator()
		{
			return bsplineModificationMediator;
		}
		
		public virtual Chamfer2DMediator getChamfer2DMediator()
		{
			return chamfer2DMediator;
		}
		
		public virtual CircularPatternMediator getCircularPatternMediator()
		{
			return circularPatternMediator;
		}
		
		public virtual Constraints2DMediator getConstraints2DMediator()
		{
			return constraints2DMediator;
		}
		
		public virtual ConstraintSymbolConsort getConstraintSymbolConsort()
		{
			return constraintSymbolConsort;
		}
		
		public virtual Alerter getCustomChangeAlerter()
		{
			return customChangeHandler;
		}
		
		public virtual IBlockDefinition getDefinition()
		{
			// Null-safe when there is no session. getTransform, getUnitOptions, canAutoSave and
			// the DOF setters dereference the session directly.
			return session == null ? null : session.getDefinition();
		}
		
		public override DimensionStyle getDefaultDimensionStyle()
		{
			return getSession().getParameterSession().getDefaultDimensionStyle();
		}
		
		public virtual ExtendMediator getExtendMediator()
		{
			return extendMediator;
		}
		
		public virtual Fillet2DMediator getFillet2DMediator()
		{
			return fillet2DMediator;
		}
		
		public virtual PointUV getHelperPoint(Object selectedObject)
		{
			return (PointUV) helperPointMap.@get(selectedObject);
		}
		
		public virtual LinearPatternMediator getLinearPatternMediator()
		{
			return linearPatternMediator;
		}
		
		public virtual MediatorContext getMediatorContext()
		{
			return mediatorContext;
		}
		
		public virtual MirrorBlockMediator getMirrorBlockMediator()
		{
			return mirrorBlockMediator;
		}
		
		public virtual PolygonMediator getPolygonMediator()
		{
			return polygonMediator;
		}
		
		public virtual SketchPointSpecificationMediator getPointSpecificationMediator()
		{
			return pointSpecificationMediator;
		}
		
		public virtual Selection getPrimitiveSelection()
		{
			return primitiveRebroadcaster.getRebroadcastSelection();
		}
		
		public virtual ProjectToSketchMediator getProjectToSketchMediator()
		{
			return projectToSketchMediator;
		}
		
		public virtual RotateFiguresMediator getRotateFiguresMediator()
		{
			return rotateFiguresMediator;
		}
		
		public virtual SketchPatternMediator getSketchPatternMediator()
		{
			return sketchPatternMediator;
		}
		
		public virtual SketchTextMediator getSketchTextMediator()
		{
			return sketchTextMediator;
		}
		
		public virtual Sequence getSelectedPrimitives()
		{
			return primitiveRebroadcaster.getRebroadcastSelection().getSelectedElements();
		}
		
		public virtual IBlockDefinitionSession getSession()
		{
			return session;
		}
		
		public virtual ISketchConstraintSession getSketchConstraintSession()
		{
			// The cast requires the installed session to also implement ISketchConstraintSession.
			return (ISketchConstraintSession) session;
		}
		
		[JavaFlags(17)]
		public SlotDimensionOptionsMediator getSlotDimensionOptionsMediator()
		{
			return slotDimensionOptionsMediator;
		}
		
		public virtual int getSlotDimensionStyle()
		{
			return slotDimensionStyle;
		}
		
		public virtual StoredBlockMediator getStoredBlockMediator()
		{
			return storedBlockMediator;
		}
		
		public virtual TaggedFieldDefinitionMediator getTaggedFieldDefinitionMediator()
		{
			return taggedFieldDefinitionMediator;
		}
		
		public virtual Selection getTaggedFieldSelection()
		{
			return taggedFieldRebroadcaster.getRebroadcastSelection();
		}
		
		public virtual TransformXYZ getTransform()
		{
			return session.getTransform();
		}
		
		public virtual TrimMediator getTrimMediator()
		{
			return trimMediator;
		}
		
		public override UnitOptions getUnitOptions()
		{
			return getSession().getParameterSession().getUnitOptions();
		}
		
		public virtual bool isActive()
		{
			// Active exactly while a session is installed; setBlockSession(null) deactivates the
			// context.
			return session != null ? true : false;
		}
		
		public virtual void leaveDimensionMode()
		{
			// Reverses setupForDimensionMode by reattaching both rebroadcasters.
			addCurrentSelectionObserver(primitiveRebroadcaster);
			addCurrentSelectionObserver(taggedFieldRebroadcaster);
		}
		
		public virtual void select(Object @object, PointUV helperPoint, bool clearFirst)
		{
			// Stored before delegating so that updateHelperPoint, reached through a
			// HelperPointSelectionConnector during routing, can record it for the selected object.
			this.helperPoint = helperPoint;
			select(@object, clearFirst);
		}
		
		public virtual void setShowDOFCallouts(bool showDOFCallouts)
		{
			// The value is persisted to the user profile first and then applied to the session, so
			// the session must be non-null.
			setSketchOptionsValue("Sketch Show DOF Callouts", showDOFCallouts);
			session.setShowDOFCallouts(showDOFCallouts);
		}
		
		public virtual void setShowDOFColor(bool showDOFColor)
		{
			setSketchOptionsValue("Sketch Show DOF Colors", showDOFColor);
			session.setShowDOFColor(showDOFColor);
		}
		
		public virtual void setSlotDimensionStyle(int slotDimensionStyle)
		{
			this.slotDimensionStyle = slotDimensionStyle;
		}
		
		public virtual void setupForDimensionMode()
		{
			// Both rebroadcasters are detached before the selection is cleared, so the clear is
			// not passed on to the primitive and tagged field selections.
			removeCurrentSelectionObserver(primitiveRebroadcaster);
			removeCurrentSelectionObserver(taggedFieldRebroadcaster);
			clearSelection();
		}
		
		public virtual bool showDOFCallouts()
		{
			java.lang.Boolean profileValue = getSketchOptionsValue("Sketch Show DOF Callouts");
			// A missing profile entry counts as false.
			return profileValue != null && profileValue.booleanValue();
		}
		
		public virtual bool showDOFColor()
		{
			java.lang.Boolean profileValue = getSketchOptionsValue("Sketch Show DOF Colors");
			return profileValue != null && profileValue.booleanValue();
		}

		public override void stopSelectingCurrent()
		{
			stopSelectingCurrent(true);
		}

		public override void stopSelectingCurrent(bool clearViewport)
		{
			// After the base stops selecting, the selection is written to the debug log if it is
			// no longer in selecting mode.
			base.stopSelectingCurrent(clearViewport);
			Selection selection = getCurrentSelection();
			if (!selection.isSelecting())
			{
				dumpSelection("current", selection);
			}
		}
		
		public virtual void updateHelperPoint(Selection selection, Object instance, bool clearFirst)
		{
			// Assigns then tests: clearHelperPoints takes clearFirst, and a true value empties the
			// map before the instance is processed. Example: select(a, p, true) clears the map,
			// then routing marks a as selected, so a maps to p.
			if (clearHelperPoints = clearFirst)
			{
				helperPointMap.clear();
			}
			if (helperPoint != null)
			{
				// A selected instance gets the current helper point; an instance that was routed
				// but is not selected, for example after a toggle, loses its entry.
				if (selection.isSelected(instance))
				{
					helperPointMap.@add(instance, helperPoint);
				}
				else if (instance != null)
				{
					helperPointMap.@remove(instance);
				}
			}
		}

		[JavaFlags(4)]
		public virtual void onFirstTime()
		{
			// Dimensions, primitives, instances and tagged field definitions get the helper-point
			// connector. Reference points, constraint symbols and annotation holders get a plain
			// SelectionConnector, so no helper point is recorded for them.
			registerSelectionConnector(java.lang.Class.FromType(typeof (IBlockDimension)), new HelperPointSelectionConnector(this, getCurrentSelection(), false));
			registerSelectionConnector(java.lang.Class.FromType(typeof (IBlockPrimitive)), new HelperPointSelectionConnector(this, getCurrentSelection(), false));
			registerSelectionConnector(java.lang.Class.FromType(typeof (IBlockInstance)), new HelperPointSelectionConnector(this, getCurrentSelection(), false));
			registerSelectionConnector(java.lang.Class.FromType(typeof (ITaggedFieldDefinition)), new HelperPointSelectionConnector(this, getCurrentSelection(), false));
			registerSelectionConnector(java.lang.Class.FromType(typeof (IReferencePointUV)), new SelectionConnector(getCurrentSelection(), false));
			registerSelectionConnector(java.lang.Class.FromType(typeof (ConstraintSymbol)), new SelectionConnector(getCurrentSelection(), false));
			registerSelectionConnector(java.lang.Class.FromType(typeof (ConstraintSymbol)), new SelectionConnector(getCurrentSelection(), false));
			registerSelectionConnector(java.lang.Class.FromType(typeof (IAnnotationHolder)), new SelectionConnector(getCurrentSelection(), false));
			firstTime = false;
		}
		
		[JavaFlags(4)]
		public override void onPopContext()
		{
			// The current mediator is remembered even when it is null, so the next push
			// reactivates exactly what was active at this pop.
			Mediator oldMediator = lastMediator = mediatorContext.getCurrentMediator();
			if (oldMediator != null)
				lastMediator.deactivate();
			// The edit and change alerters are uninstalled and the handlers dropped, but the
			// session itself stays assigned.
			if (session != null)
			{
				setupEditAlerter(null);
				setupChangeAlerter(null);
				customEditHandler = null;
				customChangeHandler = null;
			}
			// Undoes the observer and sponsor attachment done in onPushContext. The sponsor is
			// removed only if an edit alerter still exists.
			removeCurrentSelectionObserver(primitiveRebroadcaster);
			removeCurrentSelectionObserver(taggedFieldRebroadcaster);
			removeCurrentSelectionObserver(helperPointObserver);
			if (getEditAlerter() != null)
			{
				getEditAlerter().removeFilterSponsor(refPointToNodePrimitiveSponsor);
			}
			base.onPopContext();
		}
		
		[JavaFlags(4)]
		public override void onPushContext()
		{
			bool retVal = true;
			// The base push runs first, and connectors are registered on the first push only.
			base.onPushContext();
			if (firstTime)
			{
				onFirstTime();
				// retVal is true, so this asserts that onFirstTime reset firstTime to false.
				ErrorHandling.assert(firstTime!=retVal);
			}
			addCurrentSelectionObserver(helperPointObserver);
			addCurrentSelectionObserver(taggedFieldRebroadcaster);
			addCurrentSelectionObserver(primitiveRebroadcaster);
			// An edit alerter must exist here, unlike in onPopContext, which checks for null.
			getEditAlerter().registerFilterSponsor(refPointToNodePrimitiveSponsor);
			if (lastMediator != null)
				lastMediator.activate();
		}
		
		[JavaFlags(4)]
		public virtual void setBlockSession(IBlockDefinitionSession session)
		{
			// A null session also removes the custom edit and change handlers, because both become
			// null before they are installed. A non-null session receives new handlers and the DOF
			// display settings stored in the user profile.
			this.session = session;
			customEditHandler = session != null ? new CustomEditHandler(this) : null;
			customChangeHandler = session != null ? new CustomChangeHandler(this) : null;
			setupEditAlerter(customEditHandler);
			setupChangeAlerter(customChangeHandler);
			if (session != null)
			{
				session.setShowDOFCallouts(showDOFCallouts());
				session.setShowDOFColor(showDOFColor());
			}
		}

		[JavaFlags(4)]
		public override void updateContext(IRemoteObservable observable, Object argument)
		{
			// After the base update, the base engineering context refreshes its autosave state
			// before changes are noted.
			base.updateContext(observable, argument);
			EngineeringContext engineeringContext = getBaseContext();
			if (engineeringContext != null)
			{
				engineeringContext.updateAutosaveContext();
			}
			noteChanges(argument);
		}

		public override bool canAutoSave()
		{
			bool result;
			// Delegates to the session, which must be installed.
			if (!session.canAutosave())
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		[JavaFlags(18)]
		private void dumpSelection(String label, Selection selection)
		{
			try
			{
				int logLevel = ApplicationContext.getSingleton().getLogLevel();
				// Logs only when the application log level is above zero. Each selected element is
				// logged by short class name and hash, and primitives also dump themselves.
				if (logLevel > 0)
				{
					ApplicationContext.debug(label);
					ForwardIterator fe = selection.getSelectedElements().start();
					while (!fe.atEnd())
					{
						Object o = fe.nextElement();
						ApplicationContext.debug(ApplicationContext.getShortClassNameAndHash(o));
						if (o is IPrimitive)
						{
							((IPrimitive) o).dump();
						}
					}
				}
			}
			catch (Exception exc)
			{
				// Any failure while logging is wrapped and logged, not rethrown.
				java.lang.Throwable error;
				error = ThrowableWrapper.wrapThrowable(exc);
				ApplicationContext.logException(error);
			}
		}

		private java.lang.Boolean getSketchOptionsValue(String sketchOptionsKey)
		{
			// Reads a key from the sketch options sub-profile of the user profile. The result is a
			// nullable Boolean, which showDOFCallouts and showDOFColor treat as false when absent.
			Profile profile = ClientContext.getSingleton().getUserProfile();
			Profile sketchOptions = (Profile) profile.getValue(IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY);
			return (java.lang.Boolean) sketchOptions.getValue(sketchOptionsKey);
		}

		private void setSketchOptionsValue(String key, bool value)
		{
			Profile profile = ClientContext.getSingleton().getUserProfile();
			Profile sketchOptions = (Profile) profile.getValue(IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY);
			sketchOptions.setValue(key, new java.lang.Boolean(value));
			// The changed sub-profile is written back under its key so that the user profile
			// records the new value.
			profile.setValue(IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY, sketchOptions);
		}

		public BlockDefinitionContext() : base()
		{
			{
				// Every mediator and consort receives this context during construction, before any
				// session exists.
				firstTime = true;
				primitiveRebroadcaster = new com.renvonix.utils.StandardRebroadcaster(this, java.lang.Class.FromType(typeof (IBlockPrimitive)));
				taggedFieldRebroadcaster = new com.renvonix.utils.StandardRebroadcaster(this, java.lang.Class.FromType(typeof (ITaggedFieldDefinition)));
				mediatorContext = new com.renvonix.utils.MediatorContext();
				constraintsDisplayMediator = new BlockRelationsDisplayMediator(this);
				constraintsMediator = new BlockConstraintsMediator(this);
				constraints2DMediator = new Constraints2DMediator(this);
				extendMediator = new ExtendMediator(this);
				fillet2DMediator = new Fillet2DMediator(this);
				chamfer2DMediator = new Chamfer2DMediator(this);
				circularPatternMediator = new CircularPatternMediator(this);
				linearPatternMediator = new LinearPatternMediator(this);
				mirrorBlockMediator = new MirrorBlockMediator(this);
				bsplineModificationMediator = new BSplineModificationMediator(this);
				offsetMediator = new BlockOffsetMediator(this);
				blockRotationMediator = new BlockRotationMediator(this);
				blockTranslationMediator = new BlockTranslationMediator(this);
				blockAnalysisMediator = new BlockAnalysisMediator(this);
				blockAutoDimensionMediator = new BlockAutoDimensionMediator(this);
				projectToSketchMediator = new ProjectToSketchMediator(this);
				rotateFiguresMediator = new RotateFiguresMediator(this);
				axisSpecificationMediator = new SketchAxisSpecificationMediator(this);
				pointSpecificationMediator = new SketchPointSpecificationMediator(this);
				storedBlockMediator = new StoredBlockMediator(this);
				taggedFieldDefinitionMediator = new TaggedFieldDefinitionMediator(this);
				polygonMediator = new PolygonMediator(this);
				sketchPatternMediator = new SketchPatternMediator(this);
				sketchTextMediator = new SketchTextMediator(this);
				slotDimensionOptionsMediator = new SlotDimensionOptionsMediator(this);
				trimMediator = new TrimMediator(this);
				constraintSymbolConsort = new ConstraintSymbolConsort(this);
				angleInferenceConsort = new AngleInferenceConsort(this);
				helperPointMap = new com.fenvovio.jgl.HashMap();
				slotDimensionStyle = 3;
			}
			// Created after the initialisation block; both keep a reference back to this context.
			helperPointObserver = 
				new HelperPointObserver(this);
			refPointToNodePrimitiveSponsor = 
				new ReferencePointSponsor(this, java.lang.Class.FromType(typeof (IReferencePointUV)));
		}

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/utils/IStandardEditHandler;")]
		[JavaFlags(34)]
		private class CustomEditHandler : IStandardEditHandler
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private BlockDefinitionContext owner;

			[JavaFlags(0)]
			public CustomEditHandler(BlockDefinitionContext context)
			{
				owner = context;
				if (context == null) ObjectImpl.getClass(context);
			}
			
			public virtual Object copyObjects(string format, Container collection)
			{
				return owner.session.copyObjects(format, collection);
			}
			
			public virtual Object cutObjects(string format, Container collection)
			{
				return owner.session.cutObjects(format, collection);
			}
			
			public virtual java.lang.Class[] getCutCopyTypes()
			{
				return owner.session.getCutCopyTypes();
			}
			
			public virtual java.lang.Class[] getDeleteTypes()
			{
				return owner.session.getDeleteTypes();
			}
			
			public virtual String[] getPasteFormats()
			{
				return owner.session.getPasteFormats();
			}
			
			public virtual void deleteObjects(Container collection)
			{
				deleteObjects(collection, null);
			}
			
			public virtual void deleteObjects(Container collection, IBusyBodyContextObject busyBodyContextObj)
			{
				// The collection is first extended with the constraint symbols associated with its
				// members, so that they are deleted along with them.
				collection = owner.constraintSymbolConsort.collectAssociatedSymbolsToDelete(collection);
                owner.session.deleteObjects(collection, busyBodyContextObj);
			}

			public virtual void pasteObject(Object @object)
			{
				// Only clipboard workspaces are pasted; any other object is ignored. Recompute-all
				// is requested when the clipboard's source workspace equals the session's own
				// workspace.
				if (@object is IBlockClipboardWorkspace)
				{
					IBlockWorkspace workspace = ((IBlockClipboardWorkspace) @object).getSourceWorkspace();
					bool bRecomputeAll = owner.session.getWorkspace().Equals(workspace);
                    owner.session.pasteObject(@object, bRecomputeAll);
				}
			}
			
			public virtual bool isDeletionValid(Object @object)
			{
				return owner.session.isDeletionValid(@object);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaInterfaces("1;com/renvonix/utils/IStandardChangeHandler;")]
		[JavaFlags(34)]
		[InnerAttribute]
		private class CustomChangeHandler : Alerter, IStandardChangeHandler
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private BlockDefinitionContext owner;

			[JavaFlags(0)]
			public CustomChangeHandler(BlockDefinitionContext context)
			{
				owner = context;
				if (context == null) ObjectImpl.getClass(context);
			}
			
			public virtual bool canRedo()
			{
				return owner.session.canRedo();
			}
			
			public virtual bool canUndo()
			{
				return owner.session.canUndo();
			}
			
			public virtual void redoChange()
			{
                owner.session.redoChange();
				// Observers are alerted after a redo or undo, but not after resetChanges.
				noteChanges();
			}
			
			public virtual void resetChanges()
			{
                owner.session.resetChanges();
			}
			
			public virtual void undoChange()
			{
                owner.session.undoChange();
				noteChanges();
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class HelperPointObserver : SelectionObserver
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private BlockDefinitionContext owner;

			public override void updateSelectionObserver(Selection selection, Object argument)
			{
				if (!owner.clearHelperPoints)
				{
					ForwardIterator ie = selection.getRemovedElements().start();
					while (!ie.atEnd())
					{
						owner.helperPointMap.@remove(ie.@get());
						ie.advance();
					}
				}
			}

			public HelperPointObserver(BlockDefinitionContext context) : base()
			{
				owner = context;
				if (context == null) ObjectImpl.getClass(context);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class ReferencePointSponsor : FactorySponsor
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private BlockDefinitionContext owner;

			public override Object newInstance(Object original)
			{
				return owner.session == null ? null : owner.session.findNodePrimitive((IReferencePointUV) original);
			}

			public ReferencePointSponsor(BlockDefinitionContext context, java.lang.Class dummy0) : base(dummy0)
			{
				owner = context;
				if (context == null) ObjectImpl.getClass(context);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
