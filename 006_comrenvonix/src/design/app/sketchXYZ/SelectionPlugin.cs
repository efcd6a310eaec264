/*
 * Turns mouse gestures in a sketch into edits: dragging a dimension, drawing a lasso, moving one
 * reference figure, or moving the whole selection while Shift is held. startDragging picks the
 * mode, updateDragLocation and updateMoveLocation follow the pointer, and stopDragging or
 * cancelDragging end the drag. The mode is shared between these calls through dragRefFigure,
 * dragSelection, isDraggingWhole and the inherited dimension and lasso state. While a figure is
 * dragged, a nested predicate is installed as a selection filter so rollover ignores the dragged
 * figure and its own primitives. On drop, applyCoincidenceAtLocation tries to relate the dragged
 * figure to something under the cursor inside a change transaction that is rolled back if the
 * relation fails.
 */
using System.ComponentModel;
using com.renvonix.constraint;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.util;
using InnerAttribute = com.ms.vjsharp.cor.InnerAttribute;
using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;

namespace com.renvonix.design.app.sketchXYZ
{
	/// <summary>
	/// Abstract base for sketch plug-ins that share selection and drag handling; subclasses build
	/// on the inherited InferencePlugin hooks it overrides here.
	/// </summary>
	public abstract class SelectionPlugin : InferencePlugin
	{
		/// <summary>
		/// Selection filter used only while a reference figure is dragged, so rollover hit-testing
		/// skips what is being moved.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		public class DragRolloverFilter : UnaryPredicate
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)] 
			private SelectionPlugin owner;

			public DragRolloverFilter(SelectionPlugin owner)
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}

				return;
			}

			/// <summary>
			/// With no drag figure every candidate passes. A dragged reference point rejects
			/// itself. Otherwise the candidate passes only when it is not among the primitives
			/// related to the drag figure, since XOR with true negates contains().
			/// </summary>
			public virtual bool execute(object candidate)
			{
				bool invert = true;
				bool accepted;
				if (this.owner.dragRefFigure != null)
				{
					if (this.owner.dragRefFigure is IReferencePointXYZ && ((object) this.owner.dragRefFigure).Equals(candidate))
					{
						accepted = false;
					}
					else
					{
						Sequence related = this.owner.getSession().findPrimitivesRelatedTo(this.owner.dragRefFigure);
						accepted = related.contains(candidate) ^ invert;
					}
				}
				else
				{
					accepted = invert;
				}
				return accepted;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		public static readonly InterestArea PICK_DRAG_DIMENSION = new InterestArea();
		public static readonly InterestArea PICK_DRAG_MOVEOBJECT = new InterestArea();
		public static readonly InterestArea PICK_OBJECTS = new InterestArea();
		public static readonly InterestArea PICK_DRAG_SELECT;

		/// <summary>
		/// Interval handed to the timer is the literal 1, not this constant.
		/// </summary>
		private const int DRAG_DELAY_TIME = 1;

		private PointXYZ lastLocation;
		private bool isDraggingWhole;
		/// <summary>
		/// Pointer position last handled by onDragTimer; compared with lastDragX/lastDragY so an
		/// unchanged position skips work.
		/// </summary>
		private int lastTimerX;
		private int lastTimerY;
		/// <summary>
		/// Latest pointer position during a whole-selection drag, written by updateDragLocation and
		/// read by the timer.
		/// </summary>
		private int lastDragX;
		private int lastDragY;
		private Timer dragTimer;
		private EventHandler dragTimerHandler;
		private FigureXYZ previewFigure;
		/// <summary>
		/// Figure currently moved by a reference-figure transform; also read by DragRolloverFilter
		/// and used by applyCoincidenceAtLocation on drop.
		/// </summary>
		private IReferenceFigureXYZ dragRefFigure;
		/// <summary>
		/// Primitives and reference points being dragged; rebuilt by isSelected and replaced from
		/// the context after a lasso.
		/// </summary>
		private Sequence dragSelection;
		private bool draggingObject;
		private UnaryPredicate dragRolloverCallback;
		
		public SelectionPlugin()
		{
			this.isDraggingWhole = false;
			this.dragTimer = new Timer();
			// The handler is bound to the method by name, so renaming onDragTimer requires
			// changing this string.
			this.dragTimerHandler = new EventHandler(this, "onDragTimer");
			this.dragSelection = new Array();
			this.dragRolloverCallback = new DragRolloverFilter(this);
		}
		
		[JavaFlags(0)]
		public override string getDefaultCursorID()
		{
			return "EDITSKETCH_CURSOR";
		}
		
		/// <summary>
		/// Drops any preview, drag figure and drag selection left over after the base reset, so a
		/// new session starts with no drag state.
		/// </summary>
		public override bool reInitialize()
		{
			base.reInitialize();
			this.previewFigure = null;
			this.dragRefFigure = null;
			this.dragSelection.clear();
			return true;
		}
		
		/// <summary>
		/// Finds something under the cursor to relate the dropped figure to, adding a relation of
		/// kind 64 inside its own change transaction. Dragged non-point figures that have related
		/// primitives are left unchanged.
		/// </summary>
		[JavaFlags(4)]
		public virtual void applyCoincidenceAtLocation(IReferenceFigureXYZ candidateRefFigure, int currentX, int currentY)
		{
			SketchXYZListener listener = this.getListener();
			ISketchXYZSession session = this.getSession();
			if (candidateRefFigure != null)
			{
				PointXYZ point = listener.getPointXYZ(currentX, currentY);
				// Hit list under the cursor; the dragged figure is removed so it can't be related
				// to itself.
				Array objectsAtLocation = (Array) listener.getSceneBuilder().findObjectsAtLocation(currentX, currentY);
				if (objectsAtLocation.size() > 0)
				{
					Sequence primitives = session.findPrimitivesRelatedTo(candidateRefFigure);
					objectsAtLocation.remove(candidateRefFigure);
					// For a dragged point, its first related primitive is also dropped from the
					// hits; for other figures with primitives the method stops here.
					if (!primitives.isEmpty())
					{
						IFigurePrimitiveXYZ primitive = (IFigurePrimitiveXYZ) primitives.front();
						if (!(candidateRefFigure is IReferencePointXYZ))
						{
							return;
						}
						objectsAtLocation.remove(primitive);
					}
					// Each hit point stands in for its first primitive, which is removed, and
					// anything that is neither a point nor a figure primitive is discarded.
					Enumeration objects = objectsAtLocation.elements();
					while (objects.hasMoreElements())
					{
						object current = objects.nextElement();
						if (current is IReferencePointXYZ)
						{
							Sequence primitives2 = session.findPrimitivesRelatedTo((IReferencePointXYZ) current);
							if (!primitives2.isEmpty())
							{
								objectsAtLocation.remove(primitives2.front());
							}
						}
						else if (!(current is IFigurePrimitiveXYZ))
						{
							objectsAtLocation.remove(current);
						}
					}
					// Takes the first remaining point for which checkSketchRelations(64, ...) is
					// true; coincident then becomes false. If no point qualifies, candidatePoint
					// ends as null and coincident stays true.
					Sequence points = listener.findReferencePoints(objectsAtLocation, false);
					IReferencePointXYZ candidatePoint = null;
					bool coincident = true;
					ForwardIterator pointIterator = points.start();
					while (!pointIterator.atEnd())
					{
						candidatePoint = (IReferencePointXYZ) pointIterator.nextElement();
						Array figures = new Array();
						figures.add(candidatePoint);
						figures.add(candidateRefFigure);
						if (session.checkSketchRelations(64, figures))
						{
							coincident = false;
							break;
						}
						candidatePoint = null;
					}
					// Opened before newCoincidentPoint, so a point created below is rolled back by
					// any cancel that follows.
					session.openChangeTransaction();
					// Fallback for a dragged point: on the first non-spline primitive with no
					// constraint of type 6 matching the dragged point, a new coincident point is
					// created at the cursor location.
					if (candidatePoint == null && candidateRefFigure is IReferencePointXYZ)
					{
						Sequence otherPrimitives = listener.findAnyPrimitives(objectsAtLocation, false);
						ForwardIterator primitiveIterator = otherPrimitives.start();
						while (!primitiveIterator.atEnd())
						{
							IFigurePrimitiveXYZ otherPrimitive = (IFigurePrimitiveXYZ) primitiveIterator.nextElement();
							if (otherPrimitive.getFigure() is SplineXYZ)
							{
								continue;
							}
							Sequence relations = session.findExternalConstraints(otherPrimitive);
							bool foundMatch = false;
							ForwardIterator cit = relations.start();
							while (!cit.atEnd())
							{
								IConstraintXYZ cons = (IConstraintXYZ) cit.nextElement();
								if (cons.getType() == 6)
								{
									if (cons.matches(candidateRefFigure))
									{
										foundMatch = true;
										break;
									}
								}
							}
							if (!foundMatch)
							{
								candidatePoint = session.newCoincidentPoint(otherPrimitive.getPrimaryReferenceFigure(), null, point, true);
								break;
							}
						}
					}
					if (candidatePoint == null)
					{
						session.cancelChangeTransaction();
					}
					else
					{
						ISketchXYZ sketch = session.getSketch();
						Array relationFigures = new Array();
						relationFigures.add(candidatePoint);
						relationFigures.add(candidateRefFigure);
						// Counted before the relation is added; e.g. 2 degenerate primitives
						// before and 3 after makes the transaction cancel, while 2 and 2 lets it
						// close.
						int numDegeneratePrimitives = sketch.getDegeneratePrimitives().size();
						Sequence auxArgs = new Array();
						// B-spline curves get an extra argument pairing the curve with the point's
						// location.
						if (candidateRefFigure is IReferenceBSplineCurveXYZ)
						{
							auxArgs.add(new Pair(candidateRefFigure, candidatePoint.getPoint()));
						}
						if (!session.addSketchRelations(64, relationFigures, auxArgs, false, coincident))
						{
							session.cancelChangeTransaction();
						}
						else
						{
							int numDegeneratePrimitives2 = sketch.getDegeneratePrimitives().size();
							if (numDegeneratePrimitives2 > numDegeneratePrimitives)
							{
								session.cancelChangeTransaction();
							}
							else
							{
								session.closeChangeTransaction();
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Aborts whatever drag is active without applying it. The timer is unhooked first so no
		/// tick runs during the rollback.
		/// </summary>
		[JavaFlags(4)]
		public override void cancelDragging()
		{
			this.dragTimer.removeOnTimer(this.dragTimerHandler);
			this.dragTimer.stop();
			this.lastTimerX = 0;
			this.lastTimerY = 0;
			if (this.isDraggingDimension())
			{
				this.cancelDimensionDragging();
			}
			else if (this.isDraggingLasso())
			{
				this.cancelLassoDragging();
			}
			else
			{
				// Only a single-figure drag opened a reference-figure transform, so only then is
				// there one to cancel.
				if (this.dragRefFigure != null)
				{
					this.getSession().cancelReferenceFigureTransform();
				}
				this.dragSelection.clear();
				this.getContext().removeSelectionFilterCallback(this.dragRolloverCallback);
				// Mirrors startDragging in reverse: the snapshot is stopped before the whole-drag
				// transaction is cancelled.
				if (this.isDraggingWhole)
				{
					this.getSession().stopRecordingDefinitionSnapshot();
					this.getSession().cancelChangeTransaction();
					this.isDraggingWhole = false;
				}
			}
		}
		
		/// <summary>
		/// Hands the object under the cursor to the context's editor after the base handling.
		/// </summary>
		[JavaFlags(4)]
		public override void doubleClick(int currentX, int currentY)
		{
			base.doubleClick(currentX, currentY);
			object rollover = this.getListener().rolloverLocation(currentX, currentY);
			this.getListener().getContext().editObject(rollover, true);
		}
		
		/// <summary>
		/// Shift over an existing selection starts a whole-selection drag that owns one change
		/// transaction and a definition snapshot until stopDragging or cancelDragging. Otherwise a
		/// single object is grabbed, or a lasso starts when nothing is draggable.
		/// </summary>
		[JavaFlags(4)]
		public override void startDragging(int currentX, int currentY)
		{
			if (this.isDraggable())
			{
				SketchXYZListener listener = this.getListener();
				this.lastLocation = listener.getPointXYZ(currentX, currentY);
				if (listener.isShifting() && this.isSelected())
				{
					this.isDraggingWhole = true;
					this.getSession().openChangeTransaction();
					this.getSession().startRecordingDefinitionSnapshot();
					this.dragTimer.setInterval(1);
					this.dragTimer.addOnTimer(this.dragTimerHandler);
					this.dragTimer.start();
				}
				else
				{
					this.isDraggingWhole = false;
					// The first try honours the rollover object. A false result means a Ctrl-drag
					// removed the point it grabbed, so the grab is repeated from the hit list
					// alone until initialDrag returns true.
					this.draggingObject = this.initialDrag(currentX, currentY, true);
					while (!this.draggingObject)
					{
						this.draggingObject = this.initialDrag(currentX, currentY, false);
					}
				}
			}
			else if (base.isLassoDraggable())
			{
				this.startLassoDragging(currentX, currentY);
			}
		}
		
		/// <summary>
		/// Commits the active drag. Each branch undoes the setup its matching start made, and
		/// draggingObject is cleared on every path.
		/// </summary>
		[JavaFlags(4)]
		public override void stopDragging(int currentX, int currentY)
		{
			if (this.isDraggable())
			{
				if (this.isDraggingDimension())
				{
					this.stopDimensionDragging(currentX, currentY);
				}
				else if (this.isDraggingLasso())
				{
					this.stopLassoDragging(currentX, currentY);
					// After a lasso, the context's selected primitives become the drag selection
					// for a later Shift drag.
					this.dragSelection = this.getContext().getSelectedPrimitives();
				}
				else
				{
					SketchXYZListener listener = this.getListener();
					ISketchXYZSession session = this.getSession();
					if (!this.isDraggingWhole)
					{
						if (this.dragRefFigure != null)
						{
							// Coincidence is applied while the reference-figure transform is still
							// open, and the transform is stopped afterwards.
							this.applyCoincidenceAtLocation(this.dragRefFigure, currentX, currentY);
							this.getSession().stopReferenceFigureTransform();
						}
						this.getContext().removeSelectionFilterCallback(this.dragRolloverCallback);
						listener.updateAll();
					}
					else
					{
						// Timer unhooked and counters reset before the snapshot stops and the
						// transaction started in startDragging is closed.
						this.dragTimer.removeOnTimer(this.dragTimerHandler);
						this.dragTimer.stop();
						this.lastTimerX = 0;
						this.lastTimerY = 0;
						this.getContext().removeSelectionFilterCallback(this.dragRolloverCallback);
						this.dragSelection.clear();
						listener.updateAll();
						this.getSession().stopRecordingDefinitionSnapshot();
						session.closeChangeTransaction();
					}
				}
			}
			else if (this.isDraggingLasso())
			{
				this.stopLassoDragging(currentX, currentY);
				this.dragSelection = this.getContext().getSelectedPrimitives();
			}
			this.draggingObject = false;
		}
		
		/// <summary>
		/// In a whole-selection drag the position is only recorded while Shift is still held, and
		/// onDragTimer applies it. After Shift is released, movement is applied here at once. Every
		/// other drag goes to updateInitialDrag.
		/// </summary>
		[JavaFlags(4)]
		public override void updateDragLocation(int currentX, int currentY)
		{
			if (this.isDraggingWhole && this.isSelected())
			{
				this.lastDragX = currentX;
				this.lastDragY = currentY;
				if (!this.getListener().isShifting())
				{
					this.draggingWhole(this.lastDragX, this.lastDragY);
					this.getListener().updateAll(false);
				}
				this.updateGuides(this.getListener().getPointXYZ(currentX, currentY));
			}
			else
			{
				this.updateInitialDrag(currentX, currentY);
			}
		}
		
		[JavaFlags(4)]
		public override void initHints()
		{
			base.initHints();
			SketchXYZListener listener = this.getListener();
			listener.addHintString(PICK_DRAG_DIMENSION, LString.getLocalizedString("DLG_SelectionPlugin_1108"));
			listener.addHintString(PICK_DRAG_MOVEOBJECT, LString.getLocalizedString("DLG_SelectionPlugin_1109"));
			listener.addHintString(PICK_OBJECTS, LString.getLocalizedString("DLG_SketchXYZPlugin_973"));
			listener.updateHint(PICK_OBJECTS);
		}
		
		[JavaFlags(4)]
		public virtual bool isDraggingObject()
		{
			return this.draggingObject;
		}
		
		[JavaFlags(4)]
		public override string updateCursorHint(PointXYZ location)
		{
			return null;
		}
		
		/// <summary>
		/// Guides follow the point picked on the honoured rollover object, mapped through the
		/// inverse of the listener transform. Without an honoured rollover they follow the
		/// elevation point under the cursor.
		/// </summary>
		[JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			SketchXYZListener listener = this.getListener();
			object rollover = listener.rolloverLocation(currentX, currentY);
			if (listener.honorRollover(rollover))
			{
				PointXYZ candidatePoint = listener.getSceneBuilder().getLastPickedPoint();
				if (candidatePoint != null)
				{
					candidatePoint = listener.getTransform().invert().transform(candidatePoint);
				}
				this.updateGuides(candidatePoint);
			}
			else
			{
				this.updateGuides(listener.getElevationPoint(currentX, currentY));
			}
		}
		
		private void draggingWhole(int currentX, int currentY)
		{
		}
		
		/// <summary>
		/// Returns null for null input, else the selectable hits that may move. Dimensions are
		/// always kept; figure primitives and other reference figures are kept only if their
		/// primary figure is neither fixed nor an interpolated B-spline, and points only if not
		/// fixed. Primitives are tested before reference figures, so a primitive is judged by its
		/// primary figure.
		/// </summary>
		private Sequence filterDraggable(com.fenvovio.jgl.Container objects)
		{
			Sequence result;
			if (objects == null)
			{
				result = null;
			}
			else
			{
				Array files = new Array();

				ForwardIterator objectIterator = objects.start();
				while (objectIterator.hasMoreElements())
				{
					object candidate = objectIterator.nextElement();
					if (!this.getContext().canSelectObject(candidate))
					{
						continue;
					}
					if (candidate is IDimensionPrimitiveXYZ)
					{
						files.add(candidate);
						continue;
					}
					if (candidate is IFigurePrimitiveXYZ)
					{
						IFigurePrimitiveXYZ primitive = (IFigurePrimitiveXYZ) candidate;
						IReferenceFigureXYZ primaryFigure = primitive.getPrimaryReferenceFigure();
						if (!primaryFigure.isFixed() && !(primaryFigure is IReferenceInterpolatedBSplineCurveXYZ))
						{
							files.add(candidate);
						}
						continue;
					}
					if (candidate is IReferencePointXYZ)
					{
						IReferencePointXYZ referencePoint = (IReferencePointXYZ) candidate;
						if (!referencePoint.isFixed())
						{
							files.add(candidate);
						}
						continue;
					}
					if (candidate is IReferenceFigureXYZ)
					{
						IReferenceFigureXYZ primaryFigure = (IReferenceFigureXYZ) candidate;
						if (!primaryFigure.isFixed() && !(primaryFigure is IReferenceInterpolatedBSplineCurveXYZ))
						{
							files.add(candidate);
						}
					}
				}
				result = files;
			}
			return result;
		}
		
		/// <summary>
		/// Gathers the figures behind the given primitives into one composite; each element must be
		/// an IFigurePrimitiveXYZ or the cast fails.
		/// </summary>
		private CompositeFigureXYZ getFigureForPrimitives(Sequence dragPrimitives)
		{
			CompositeFigureXYZ figure = new CompositeFigureXYZ();
			ForwardIterator iterator = dragPrimitives.start();
			while (!iterator.atEnd())
			{
				IFigurePrimitiveXYZ primitive = (IFigurePrimitiveXYZ)iterator.get();
				figure.addFigure(primitive.getFigure());
				((InputIterator) iterator).advance();
			}
			return figure;
		}
		
		/// <summary>
		/// True when the unlocked-layer selection holds at least one figure primitive or reference
		/// point. As a side effect dragSelection is replaced with those items. During a whole drag
		/// with an empty context selection, the previous drag selection's first item is kept so the
		/// drag can continue.
		/// </summary>
		private bool isSelected()
		{
			bool found = true;
			Array selection = new Array();
			Sequence contextSelection = this.getListener().getContext().getUnlockedLayerSelectedElements();
			if (contextSelection.isEmpty() && this.isDraggingWhole && !this.dragSelection.isEmpty())
			{
				contextSelection.add(this.dragSelection.front());
			}
			if (!contextSelection.isEmpty())
			{
				ForwardIterator contextIterator = contextSelection.start();
				while (!contextIterator.atEnd())
				{
					object candidate = contextIterator.get();
					if (candidate is IFigurePrimitiveXYZ || candidate is IReferencePointXYZ)
					{
						selection.add(candidate);
					}
					contextIterator.advance();
				}
			}
			this.dragSelection = selection.isEmpty() ? new Array() : (Array)selection.MemberwiseClone();
			return this.dragSelection.isEmpty() ? false : found;
		}
		
		/// <summary>
		/// Resets drag state, then picks what to move. With checkRollover, the rollover object
		/// wins: a dimension starts a dimension drag, an unfixed point or a non-B-spline primitive
		/// with an unfixed primary figure becomes dragRefFigure. Returns false only when a
		/// Ctrl-drag on a point leaves that point out of the session.
		/// </summary>
		private bool initialDrag(int currentX, int currentY, bool checkRollover)
		{
			SketchXYZListener listener = this.getListener();
			SceneBuilder sceneBuilder = listener.getSceneBuilder();
			this.dragRefFigure = null;
			this.dragSelection.clear();
			// Removed here and added again below only if a figure is grabbed, so the filter is
			// never registered twice.
			this.getContext().removeSelectionFilterCallback(this.dragRolloverCallback);
			IDimensionPrimitiveXYZ dimPrimitive = null;
			IFigurePrimitiveXYZ primitive = null;
			object rolloverObject = listener.getContextRollover();
			if (checkRollover && rolloverObject != null)
			{
				if (rolloverObject is IDimensionPrimitiveXYZ)
				{
					dimPrimitive = (IDimensionPrimitiveXYZ) rolloverObject;
				}
				else if (rolloverObject is IReferencePointXYZ && !((IReferencePointXYZ)rolloverObject).isFixed())
				{
					this.dragRefFigure = (IReferencePointXYZ) rolloverObject;
				}
				else if (rolloverObject is IFigurePrimitiveXYZ)
				{
					primitive = (IFigurePrimitiveXYZ) rolloverObject;
					if (!(primitive.getFigure() is BSplineCurveXYZ) && !primitive.getPrimaryReferenceFigure().isFixed())
					{
						this.dragRefFigure = primitive.getPrimaryReferenceFigure();
					}
				}
			}
			if (dimPrimitive != null)
			{
				this.startDimensionDragging(dimPrimitive);
			}
			else
			{
				Sequence dragPrimitives = this.filterDraggable(listener.findObjectsAtLocation(currentX, currentY));
				// Empty space with no rollover starts a lasso instead of a figure drag.
				if (rolloverObject == null && dragPrimitives.isEmpty())
				{
					this.startLassoDragging(currentX, currentY);
				}
				else
				{
					// Without a rollover choice, the first draggable point under the cursor is
					// preferred over the first primitive's primary figure. B-spline primitives are
					// skipped here too.
					if (this.dragRefFigure == null && !dragPrimitives.isEmpty())
					{
						this.dragRefFigure = listener.findFirstReferencePoint(dragPrimitives);
						if (this.dragRefFigure == null)
						{
							primitive = listener.findFirstPrimitive(dragPrimitives);
							if (primitive != null && !(primitive.getFigure() is BSplineCurveXYZ))
							{
								this.dragRefFigure = primitive.getPrimaryReferenceFigure();
							}
						}
					}
					if (this.dragRefFigure != null)
					{
						this.getContext().addSelectionFilterCallback(this.dragRolloverCallback);
						// Ctrl-drag on a point first detaches it from constraints of type 6. If
						// that removal also removes the point from the session, the grab is
						// abandoned and the caller retries.
						if (listener.isControlling() && this.dragRefFigure is IReferencePointXYZ)
						{
							this.removeCoincidentConstraintsOnDrag((IReferencePointXYZ) this.dragRefFigure);
							if (!this.getSession().getReferencePoints().contains(this.dragRefFigure))
							{
								return false;
							}
						}
					}
					else
					{
						this.startLassoDragging(currentX, currentY);
					}
				}
			}
			// Elevation is taken from the best known picked location: the dragged point itself,
			// then the grabbed primitive, then the dimension, then the last pick of the rollover.
			PointXYZ dragRefPoint = null;
			if (this.dragRefFigure is IReferencePointXYZ)
			{
				dragRefPoint = ((IReferencePointXYZ) this.dragRefFigure).getPoint();
			}
			else if (primitive != null)
			{
				dragRefPoint = listener.getSceneBuilder().getPickedPointForObject(primitive);
			}
			else if (dimPrimitive != null)
			{
				dragRefPoint = listener.getSceneBuilder().getPickedPointForObject(dimPrimitive);
			}
			else if (rolloverObject != null)
			{
				dragRefPoint = listener.getSceneBuilder().getLastPickedPoint();
			}
			if (dragRefPoint != null)
			{
				listener.setElevation(dragRefPoint);
			}
			if (this.dragRefFigure != null)
			{
				// The transform starts at the cursor point; updateInitialDrag and stopDragging or
				// cancelDragging continue and end it.
				this.getSession().startReferenceFigureTransform(this.dragRefFigure, listener.getPointXYZ(currentX, currentY));
			}
			return true;
		}
		
		/// <summary>
		/// Runs on each timer tick during a whole-selection drag. It applies the latest recorded
		/// position only if it changed since the previous tick, then remembers that position.
		/// </summary>
		private void onDragTimer(object sender, Event evt)
		{
			if (this.lastTimerX == this.lastDragX && this.lastTimerY == this.lastDragY)
			{
				return;
			}
			if (this.isDraggingWhole && this.isSelected())
			{
				this.draggingWhole(this.lastDragX, this.lastDragY);
				this.getListener().updateAll(false);
			}
			this.lastTimerX = this.lastDragX;
			this.lastTimerY = this.lastDragY;
		}
		
		/// <summary>
		/// Removes every external constraint of type 6 on the dragged point and collects the other
		/// end of each one that is a point. Then, for each collected point still in the session,
		/// its own type 6 constraints are removed too. Example: A dragged, A–B and B–C present, so
		/// both A–B and B–C are removed.
		/// </summary>
		private void removeCoincidentConstraintsOnDrag(IReferencePointXYZ dragRefPoint)
		{
			bool constraintChanged = false;
			Sequence removedPoints = new Array();
			ForwardIterator constraints = this.getSession().findExternalConstraints(dragRefPoint).start();
			while (!constraints.atEnd())
			{
				IConstraintXYZ constraint = (IConstraintXYZ) constraints.nextElement();
				if (constraint.getType() != 6)
				{
					continue;
				}
				// Front and back of the constraint's figure list are treated as its two ends;
				// whichever is not the dragged point is the partner.
				IReferenceFigureXYZ firstRef = (IReferenceFigureXYZ) constraint.getReferenceFigures().front();
				IReferenceFigureXYZ secondRef = (IReferenceFigureXYZ) constraint.getReferenceFigures().back();
				if (dragRefPoint.Equals(firstRef) && secondRef is IReferencePointXYZ)
				{
					removedPoints.add(secondRef);
				}
				else if (dragRefPoint.Equals(secondRef) && firstRef is IReferencePointXYZ)
				{
					removedPoints.add(firstRef);
				}
				this.getSession().removeConstraint(constraint);
				constraintChanged = true;
			}
			ForwardIterator removedPoint = removedPoints.start();
			while (!removedPoint.atEnd())
			{
				IReferencePointXYZ rPoint = (IReferencePointXYZ) removedPoint.nextElement();
				if (!this.getSession().getReferencePoints().contains(rPoint))
				{
					continue;
				}
				ForwardIterator removedConstraints = this.getSession().findExternalConstraints(rPoint).start();
				while (!removedConstraints.atEnd())
				{
					IConstraintXYZ cons = (IConstraintXYZ) removedConstraints.nextElement();
					if (cons.getType() == 6)
					{
						this.getSession().removeConstraint(cons);
						constraintChanged = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Moves the grabbed item for one pointer step. A reference figure gets the absolute cursor
		/// point; a preview gets an incremental translation from the listener's last location.
		/// Example: last (1,2,0) and now (4,6,0) give a translation of (3,4,0).
		/// </summary>
		private void updateInitialDrag(int currentX, int currentY)
		{
			if (this.isDraggingDimension())
			{
				this.updateDimensionDragging(currentX, currentY);
			}
			else if (this.isDraggingLasso())
			{
				this.updateLassoDragging(currentX, currentY);
			}
			else
			{
				SketchXYZListener listener = this.getListener();
				PointXYZ endPoint = listener.getPointXYZ(currentX, currentY);
				if (this.dragRefFigure != null)
				{
					this.getSession().updateReferenceFigureTransform(endPoint);
				}
				else if (!this.dragSelection.isEmpty() || this.previewFigure != null)
				{
					Point lastLocation = listener.getLastLocation();
					PointXYZ lastPoint = listener.getPointXYZ(lastLocation.x, lastLocation.y);
					TransformXYZ incDragTransform = TransformXYZ.newTranslation(endPoint.x - lastPoint.x, endPoint.y - lastPoint.y, endPoint.z - lastPoint.z);
					// Only the preview figure is moved by the increment; the selection itself is
					// not transformed here.
					if (this.previewFigure != null)
					{
						this.previewFigure.applyTransform(incDragTransform);
						listener.updateSelectionPreview(this.previewFigure);
					}
				}
				// In elevation mode the elevation follows the cursor so later picks stay on the
				// dragged height.
				if (listener.inElevationMode())
				{
					listener.setElevation(endPoint);
				}
				listener.updateAll(false);
				listener.updateHint(PICK_DRAG_MOVEOBJECT);
				this.updateGuides(endPoint);
			}
		}
	}
}
