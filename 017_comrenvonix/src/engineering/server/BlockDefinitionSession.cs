/*
 * Server-side editing session for one block definition's sketch. It handles clipboard cut, copy
 * and paste in a single named sketch format, and it deletes mixed selections inside one change
 * transaction. It also builds constraint helper objects from numeric type codes, checks whether
 * angle, distance or radius constraints could be added, and walks primitives and constraints
 * through their shared reference figures. Concrete subclasses supply change transactions, undo and
 * redo, unit conversion and primitive creation. The mutating methods here open a transaction,
 * change the definition, re-evaluate it, close the transaction and only then notify observers.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.design.sketchXYZ;
using com.renvonix.executive;
using com.renvonix.net;
using com.renvonix.utils;

namespace com.renvonix.engineering.server {
	public abstract partial class BlockDefinitionSession : com.renvonix.net.collaboration.ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal {

		/// <summary>
		/// Type codes for createConstraintConsort; the switch there uses the same numbers as
		/// literals, so each value must stay equal to its case.
		/// </summary>
		public const int AUTO_DIM_MANAGER = 0;
		public const int BLOCK_REL_CONSORT = 1;
		public const int CHAMFER_CONSORT = 2;
		public const int EXTENSION_CONSORT = 3;
		public const int FILLET_CONSORT = 4;
		public const int NORMAL_CONSORT = 5;
		public const int OFFSET_CONSORT = 6;
		public const int TANGENT_CONSORT = 7;
		public const int TRIM_CONSORT = 8;
		public const int COINCIDENT_CONSORT = 9;
		/// <summary>
		/// Only clipboard format this session accepts: copyObjects compares it case-insensitively,
		/// and getPasteFormats advertises it.
		/// </summary>
		private const string SKETCH_FORMAT_NAME = "RENVONIX_SKETCH";
		private const string SOFT_REFERENCE = "soft reference";
		private static bool suppressEvaluation = false;

		private BlockDefinition definition;
		private BlockDefinitionSession.BlockObservable blockObservable;
		private BlockRelationsConsort relations;
		private BlockWorkspace workspace;

		private AutoDimensionManagerUV autoDimManager;
		private ChamferConsort chamferConsort;
		private ExtensionConsort extensionConsort;
		private FilletConsort filletConsort;
		private OffsetConsort offsetConsort;
		private TangentConsort tangentConsort;
		private TrimConsort trimConsort;
		private NormalConstraintConsort normalConstraintConsort;
		private CoincidentConstraintConsort coincidentConsort;
		private ConstraintPairUV coincidentHelper;
		private ConstraintPairUV concentricCenter;

		private EngineeringBridgeObserver parentObserver;
		private IEngineeringSessionServerOnly parameterSession;
		private EntityHeaderProperties headerProperties;
		private EntityHeaderProperties dimensionHeaderProperties;
		private Orb orb;
		private PointUV startPoint;
		private PointUV stopPoint;
		private ReferenceFigureUV pendingRefFigure;
		private PointUV pendingStartPoint;
		private ReferencePointUV centerRefPoint;
		private ReferencePointUV helperRefPoint;
		private bool importChecked = false;
		/// <summary>
		/// Held as a java.lang.Boolean object rather than a bool, so it can be passed or locked on
		/// as a reference.
		/// </summary>
		private java.lang.Boolean designError = new java.lang.Boolean(false);
		private bool mayHaveMultipleRefPointUsers = true;
		private bool showDOFCallouts = false;
		private bool showDOFColor = false;

		/// <summary>
		/// Takes the session broker from the parameter session, so both sessions share one broker.
		/// </summary>
		public BlockDefinitionSession(IEngineeringSessionServerOnly parameterSession, BlockDefinition definition) : this(parameterSession.getSessionBroker(), parameterSession, definition) {
		}

		/// <summary>
		/// Wires observation first: changes from the parameter session reach blockObservable
		/// through parentObserver, which is added as a weak observer. When definition is null a new
		/// workspace is created; otherwise the argument's workspace is reused. In both cases the
		/// definition field is the workspace's owned block, not the argument itself.
		/// </summary>
		private BlockDefinitionSession(IEngineeringSessionBroker broker, IEngineeringSessionServerOnly parameterSession, BlockDefinition definition) : base(broker, 0) {
			this.blockObservable = new BlockDefinitionSession.BlockObservable(this);
			this.parentObserver = new EngineeringBridgeObserver(this.blockObservable);
			this.orb = Orb.getSingleton();
			this.parameterSession = parameterSession;
			parameterSession.addWeakObserver(this.parentObserver);
	        broker.registerSession(this);
			this.workspace = definition == null ? BlockWorkspace.newBlockWorkspace() : (BlockWorkspace) definition.getWorkspace();
			this.definition = workspace.getOwnedBlockLocal();
			// The same function runs over display, guide and decorator primitives, so reference
			// figures from all three lists are included when the session opens.
			com.fenvovio.jgl.UnaryFunction un = new BlockDefinitionSession.IncludeReferenceFiguresFunction(this);
			com.fenvovio.jgl.algorithms.Applying.forEach(this.definition.getDisplayPrimitives(), un);
			com.fenvovio.jgl.algorithms.Applying.forEach(this.definition.getGuidePrimitives(), un);
			com.fenvovio.jgl.algorithms.Applying.forEach(this.definition.getDecoratorPrimitivesLocal(), un);
		}

		/// <summary>
		/// Only block components are deletable, even though getDeleteTypes also lists dimensions,
		/// tagged fields and constraint symbols.
		/// </summary>
		public virtual bool canDeleteObject(Object @object) {
			return @object is IBlockComponent;
		}

		/// <summary>
		/// Returns null for any format other than the sketch format, and cutObjects relies on that
		/// null to skip deletion. The copy goes into a fresh clipboard workspace, scaled by 1 /
		/// conversion factor; a factor of 2 stores a 10-unit line as 5. pasteObject multiplies by
		/// the factor again.
		/// </summary>
		public virtual Object copyObjects(string format, com.fenvovio.jgl.Container collection) {
			if (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(SKETCH_FORMAT_NAME, format)) {
				return null;
			}
			BlockClipboardWorkspace clipWorkspace = BlockClipboardWorkspace.newBlockClipboardWorkspace((BlockWorkspace) definition.getWorkspace(), getModelUnitConversionFactor(), getModelUnitsIndex());
			BlockDefinition destDefinition = clipWorkspace.getOwnedBlockLocal();
			BlockCopier destCopier = new BlockCopier(definition, destDefinition);
			destCopier.copyPrimitives(collection, new ScaleFactor(1 / getModelUnitConversionFactor()), true, true, true);
			return clipWorkspace;
		}

		/// <summary>
		/// The container is narrowed once, so the copy and the delete work on the same objects.
		/// Nothing is deleted when the copy returns null.
		/// </summary>
		public virtual Object cutObjects(string format, com.fenvovio.jgl.Container collection) {
			collection = orb.narrowContainer(collection);
			Object result = copyObjects(format, collection);
			if (result != null) {
				deleteObjects(collection);
			}
			return result;
		}

		public virtual java.lang.Class[] getCutCopyTypes() {
			return new java.lang.Class[3] {java.lang.Class.FromType(typeof(IBlockPrimitive)), java.lang.Class.FromType(typeof(ITaggedFieldDefinition)), java.lang.Class.FromType(typeof(IBlockInstance))};
		}

		public virtual java.lang.Class[] getDeleteTypes() {
			return new java.lang.Class[4] {java.lang.Class.FromType(typeof(IBlockComponent)), java.lang.Class.FromType(typeof(IBlockDimension)), java.lang.Class.FromType(typeof(ITaggedFieldDefinition)), java.lang.Class.FromType(typeof(ConstraintSymbol))};
		}

		public virtual string[] getPasteFormats() {
			return new string[1] {SKETCH_FORMAT_NAME};
		}

		public virtual void deleteObjects(com.fenvovio.jgl.Container collection) {
			deleteObjects(collection, null);
		}

		/// <summary>
		/// Sorts each selected object by kind. Dimensions, instances and tagged fields are recorded
		/// for removal at once, while primitives and constraint symbols are collected and removed
		/// in bulk afterwards. Objects of any other kind report an error, but the loop goes on. The
		/// whole change runs inside one change transaction.
		/// </summary>
		public virtual void deleteObjects(com.fenvovio.jgl.Container collection, IBusyBodyContextObject busyBodyContextObj) {
			BlockDefinitionSession p = this;
			collection = orb.narrowContainer(collection);
			com.fenvovio.jgl.Sequence primitivesToRemove = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array constraintSymbols = new com.fenvovio.jgl.Array();

			p.openChangeTransaction();
			com.fenvovio.jgl.ForwardIterator element = collection.start();
			while (!element.atEnd()) {
				Object @object = element.nextElement();
				if (@object is Primitive) {
					// A decorator that belongs to a holder is never removed alone: every decorator
					// in that holder is queued, so deleting one arrow of a group deletes the whole
					// group.
					if (@object is DecoratorPrimitive) {
						IDecoratorPrimitiveHolder holder = ((DecoratorPrimitive) @object).getDecoratorPrimitiveHolder();
						if (holder == null) {
							primitivesToRemove.add(@object);
						} else {
							com.fenvovio.jgl.Sequence children = holder.getDecoratorPrimitives();
							com.fenvovio.jgl.ForwardIterator childElement = children.start();
							while (childElement.hasMoreElements()) {
								IDecoratorPrimitive child = (IDecoratorPrimitive) childElement.nextElement();
								primitivesToRemove.add(child);
							}
						}
					} else {
						primitivesToRemove.add(@object);
					}
				} else {
					if (@object is BlockDimension) {
						recordRemoveDimension((BlockDimension) @object);
					} else {
						if (@object is BlockInstance) {
							recordRemoveInstance((BlockInstance) @object);
						} else {
							if (@object is TaggedFieldDefinition) {
								p.recordRemoveTaggedFieldDefinition((TaggedFieldDefinition) @object);
							} else {
								if (@object is ConstraintSymbol) {
									constraintSymbols.add(@object);
								} else {
									ErrorHandling.errorFound();
								}
							}
						}
					}
				}
			}
			// Constraints tied to the selected symbols are removed before the primitives, and the
			// definition is re-evaluated before the transaction closes.
			p.removeConstraintsForSymbols(constraintSymbols);
			removePrimitives(primitivesToRemove, true, false, busyBodyContextObj);
			evaluateDefinition();
			closeChangeTransaction();
			// Observers are notified whenever the selection was non-empty, even if every item in
			// it was of an unknown kind.
			if (collection.size() > 0) {
				setChanged();
				notifyObservers();
			}
		}

		public virtual void pasteObject(Object @object) {
			pasteObject(@object, true);
		}

		/// <summary>
		/// Pasting into the same workspace shifts the content so it does not sit exactly on the
		/// original. The shift has length getPasteOffset times the conversion factor (cos² + sin² =
		/// 1) and points along the fixed angle. An offset of 3 at factor 2 moves the content 6
		/// units. A paste from elsewhere uses the identity transform. Objects that are not
		/// clipboard workspaces are ignored.
		/// </summary>
		public virtual void pasteObject(Object @object, bool pasteWithinSameWorkspace) {
			if ((@object is BlockClipboardWorkspace)) {
				TransformUV xformUV = TransformUV.IDENTITY_TRANSFORM;
				if (pasteWithinSameWorkspace) {
					double offSet = ((BlockClipboardWorkspace) @object).getPasteOffset() * getModelUnitConversionFactor();
					xformUV = TransformUV.newTranslation(offSet * java.lang.Math.cos(0.78539816339744829), offSet * java.lang.Math.sin(0.78539816339744829));
				}
				pasteSketch(@object, xformUV, null, getModelUnitConversionFactor());
			}
		}

		/// <summary>
		/// Each call creates a new consort and overwrites the matching field, so the session keeps
		/// only the most recently created one of each kind. Unknown codes return null and change
		/// nothing.
		/// </summary>
		public virtual Object createConstraintConsort(int type) {
			switch (type) {
			case 0: 
				{
					AutoDimensionManagerUV manager = new AutoDimensionManagerUV(this);
					autoDimManager = manager;
					return manager;
				}
			case 1: 
				return relations = new BlockRelationsConsort(this);
			case 2: 
				return chamferConsort = new ChamferConsort(this);
			case 3: 
				return extensionConsort = new ExtensionConsort(this);
			case 4: 
				return filletConsort = new FilletConsort(this);
			case 5: 
				return normalConstraintConsort = new NormalConstraintConsort(this);
			case 6: 
				return offsetConsort = new OffsetConsort(this);
			case 7: 
				return tangentConsort = new TangentConsort(this);
			case 8: 
				return trimConsort = new TrimConsort(this);
			case 9: 
				return coincidentConsort = new CoincidentConstraintConsort(this);
			}
			return null;
		}

		/// <summary>
		/// Snapshot recording is nested inside the transaction, and adjacent display primitives are
		/// connected before dimensioning so that shared endpoints can be dimensioned. Observers are
		/// notified only if the manager reports changed display primitives, but the
		/// automatic-operation message is posted every time.
		/// </summary>
		public virtual void addAutoDimensions(com.fenvovio.jgl.Sequence items, MeasurementFormat distanceFormat, MeasurementFormat angularFormat, MeasurementFormat radialFormat, MeasurementFormat diametricFormat) {
			openChangeTransaction();
			startRecordingDefinitionSnapshot();
			connectAdjacentPrimitives(getDefinition().getDisplayPrimitives());
			bool displayPrimitivesChanged = getAutoDimManager().addAutoDimensions(items, distanceFormat, angularFormat, radialFormat, diametricFormat);
			evaluateDefinition();
			stopRecordingDefinitionSnapshot();
			closeChangeTransaction();
			if (displayPrimitivesChanged) {
				setChanged();
				notifyObservers();
			}
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__AUTOMATIC"));
		}

		/// <summary>
		/// checkConstraint returns 0 when the constraint can be added; any other code means no. The
		/// int variable only turns that code into a bool.
		/// </summary>
		public virtual bool canConstrainAngle(IReferenceAxisUV refStart, IReferenceAxisUV refEnd) {
			ConstraintContextUV constraintContext = definition.getConstraintContext();
			com.fenvovio.jgl.Sequence constrainedFigures = new com.fenvovio.jgl.Array();
			constrainedFigures.add(refStart);
			constrainedFigures.add(refEnd);
			int integer;
			if (constraintContext.checkConstraint(1, constrainedFigures) != 0) {
				integer = 0;
			} else {
				integer = 1;
			}
			return (integer != 0);
		}

		/// <summary>
		/// Turns the two figures into a direction and then runs checkDirectedDistanceConstraint,
		/// which returns 0 when the constraint can be added. How the direction is found depends on
		/// the kinds of the two figures.
		/// </summary>
		public virtual bool canConstrainDistance(IReferenceFigureUV refStart, IReferenceFigureUV refEnd, VectorUV direction) {
			ReferenceFigureUV serverRefStart = (ReferenceFigureUV) orb.narrow(refStart);
			ReferenceFigureUV serverRefEnd = (ReferenceFigureUV) orb.narrow(refEnd);
			ConstraintContextUV constraintContext = definition.getConstraintContext();
			bool isAxisStart = serverRefStart is ReferenceAxisUV;
			bool isAxisEnd = serverRefEnd is ReferenceAxisUV;
			bool isPointStart = serverRefStart is ReferencePointUV;
			bool isPointEnd = serverRefEnd is ReferencePointUV;

			// Two axes: a temporary point is made at the first axis's origin and made coincident
			// with the second figure. The direction is taken from the foot of a perpendicular, and
			// the temporary pair is removed before returning, so the check leaves the constraint
			// context as it found it.
			if (isAxisStart && isAxisEnd) {
				AxisUV axis = ((ReferenceAxisUV) serverRefStart).getAxis();
				ReferencePointUV midPoint = constraintContext.newReferencePoint(axis.origin);
				ConstraintPairUV pair = constraintContext.newCoincidentConstraint();
				pair.constrain(midPoint, serverRefEnd);
				AxisUV perpAxis = new AxisUV(midPoint.getPoint(), axis.direction.perpendicular());
				PointUV perpIntersection = perpAxis.findIntersection(axis);
				if (perpIntersection != null) {
					direction = perpIntersection.subtract(midPoint.getPoint()).asVector();
				}
				int integer;
				if (constraintContext.checkDirectedDistanceConstraint(serverRefStart, midPoint, direction) != 0) {
					integer = 0;
				} else {
					integer = 1;
				}
				bool result1 = (integer != 0);
				pair.remove();
				return result1;
			}
			else {
				if (isPointStart && isPointEnd) {
					// For two points, a direction other than the exact unit u or v vector is
					// checked as a plain, undirected distance (code 0). With a unit u or v
					// direction, control falls through to the directed check below.
					if (!VectorUV.UNIT_NORMAL_U.Equals(direction) && !VectorUV.UNIT_NORMAL_V.Equals(direction)) {
						com.fenvovio.jgl.Sequence constrainedFigures = new com.fenvovio.jgl.Array();
						constrainedFigures.add(serverRefStart);
						constrainedFigures.add(serverRefEnd);
						int integer1;
						if (constraintContext.checkConstraint(0, constrainedFigures) != 0) {
							integer1 = 0;
						} else {
							integer1 = 1;
						}
						return (integer1 != 0);
					}
				}
				else if (isAxisStart && isPointEnd) {
					AxisUV axis1 = ((ReferenceAxisUV) serverRefStart).getAxis();
					PointUV pt = ((IReferencePointUV) serverRefEnd).getPoint();
					AxisUV perpAxis1 = new AxisUV(pt, axis1.direction.perpendicular());
					PointUV perpIntersection1 = perpAxis1.findIntersection(axis1);
					if (perpIntersection1 != null) {
						direction = perpIntersection1.subtract(pt).asVector();
					}
				}
				else if (isPointStart) {
					if (isAxisEnd) {
						PointUV pt1 = ((IReferencePointUV) serverRefStart).getPoint();
						AxisUV axis2 = ((ReferenceAxisUV) serverRefEnd).getAxis();
						AxisUV perpAxis2 = new AxisUV(pt1, axis2.direction.perpendicular());
						PointUV perpIntersection2 = perpAxis2.findIntersection(axis2);
						if (perpIntersection2 != null) {
							direction = perpIntersection2.subtract(pt1).asVector();
						}
					}
				}
				int integer2;
				if (constraintContext.checkDirectedDistanceConstraint(serverRefStart, serverRefEnd, direction) != 0) {
					integer2 = 0;
				} else {
					integer2 = 1;
				}
				return (integer2 != 0);
			}
		}

		/// <summary>
		/// Checks a radius constraint built from the circle's current radius, so it asks whether
		/// fixing the radius at its present size is consistent. A result code of 0 means allowed.
		/// </summary>
		public virtual bool canConstrainRadius(IReferenceCircleUV refCircle) {
			refCircle = (IReferenceCircleUV) orb.narrow(refCircle);
			ConstraintContextUV constraintContext = definition.getConstraintContext();
			ConstraintCircularUV circle = constraintContext.newRadiusConstraint(refCircle.getCircle().getRadius());
			int integer;
			if (circle.check(refCircle) != 0) {
				integer = 0;
			} else {
				integer = 1;
			}
			return (integer != 0);
		}

		public virtual bool checkBlockRelations(int type, com.fenvovio.jgl.Sequence items) {
			return checkBlockRelations(type, items, null);
		}

		/// <summary>
		/// Returns false at once when getConstraintBalance is negative; otherwise the relations
		/// consort decides on the narrowed items.
		/// </summary>
		public virtual bool checkBlockRelations(int type, com.fenvovio.jgl.Sequence items, com.fenvovio.jgl.Sequence helpPoints) {
			return getConstraintBalance() >= 0 ? getBlockRelationsConsort().checkRelations(type, (com.fenvovio.jgl.Sequence) orb.narrowContainer(items), helpPoints) : false;
		}

		/// <summary>
		/// The observer is removed and the definition terminated before the base session closes;
		/// the definition field is null afterwards.
		/// </summary>
		public override void closeSession() {
			if (parameterSession != null) {
				parameterSession.deleteObserver(parentObserver);
			}
			if (definition != null) {
				definition.terminate();
			}
			definition = null;
			base.closeSession();
		}

		/// <summary>
		/// Depth-first walk: for each primitive that uses the figure, it follows the figures of
		/// that primitive's external constraints and recurses into any not yet checked.
		/// referenceFiguresChecked is marked before recursing, so cycles of constraints end. A
		/// primitive is added only after its neighbours have been walked.
		/// </summary>
		public virtual void findAllPrimitivesRelatedTo(IReferenceFigureUV referenceFigure, com.fenvovio.jgl.HashSet allRelatedPrimitives, com.fenvovio.jgl.HashSet referenceFiguresChecked) {
			com.fenvovio.jgl.Sequence primitives = findPrimitivesRelatedTo(referenceFigure);
			referenceFiguresChecked.add(referenceFigure);
			com.fenvovio.jgl.ForwardIterator primitive = primitives.start();
			while (primitive.hasMoreElements()) {
				BlockPrimitive prim = (BlockPrimitive) primitive.nextElement();
				com.fenvovio.jgl.Sequence constraints = findExternalConstraints(prim);
				com.fenvovio.jgl.ForwardIterator constraint = constraints.start();
				while (constraint.hasMoreElements()) {
					com.fenvovio.jgl.Sequence refFigs = ((ConstraintUV) constraint.nextElement()).getReferenceFigures();
					com.fenvovio.jgl.ForwardIterator refFig = refFigs.start();
					while (refFig.hasMoreElements()) {
						IReferenceFigureUV newRef = (IReferenceFigureUV) refFig.nextElement();
						if (referenceFiguresChecked.get(newRef) == null) {
							findAllPrimitivesRelatedTo(newRef, allRelatedPrimitives, referenceFiguresChecked);
						}
					}
				}
				allRelatedPrimitives.add(prim);
			}
		}

		public virtual com.fenvovio.jgl.Sequence findConstraints(IReferenceFigureUV figureA) {
			return definition.getConstraintContext().findConstraints((ReferenceFigureUV) orb.narrow(figureA));
		}

		public virtual com.fenvovio.jgl.Sequence findConstraints(IReferenceFigureUV figureA, IReferenceFigureUV figureB) {
			return definition.getConstraintContext().findConstraints((ReferenceFigureUV) orb.narrow(figureA), (ReferenceFigureUV) orb.narrow(figureB));
		}

		public virtual com.fenvovio.jgl.Sequence findExternalConstraints(com.renvonix.net.IRemote figure) {
			return findExternalConstraints((IReferenceFigureUV) figure);
		}

		/// <summary>
		/// Returns an empty sequence when the figure has no constraints. Otherwise it keeps the
		/// figure's constraints minus those the relations consort classes as internal to the
		/// primitives that use this figure.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence findExternalConstraints(IReferenceFigureUV figure) {
			com.fenvovio.jgl.Sequence constraints = new com.fenvovio.jgl.Array();
			ReferenceFigureUV serverRef = (ReferenceFigureUV) orb.narrow(figure);
			com.fenvovio.jgl.Sequence associatedConstraints = findConstraints(serverRef);
			if (associatedConstraints == null) {
				return constraints;
			} else {
				com.fenvovio.jgl.Sequence primitives = findPrimitivesRelatedTo(serverRef);
				com.fenvovio.jgl.Sequence primitiveInternalConstraints = getBlockRelationsConsort().findReferenceFigureInternalConstraints(serverRef, primitives);
				java.util.Enumeration e = associatedConstraints.elements();
				while (e.hasMoreElements()) {
					IConstraintUV constraint = (IConstraintUV) e.nextElement();
					if (primitiveInternalConstraints.contains(constraint)) {
						continue;
					}
					constraints.add(constraint);
				}
				return constraints;
			}
		}

		/// <summary>
		/// Equal-distance constraints are kept more narrowly than the rest. Every other constraint
		/// on any of the primitive's figures is kept, but an equal-distance one only if it links
		/// two point figures that follow each other on a line primitive, or a point and the system
		/// horizontal or vertical axis. The contains checks keep each constraint once, and the
		/// primitive's own internal constraints are removed at the end.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence findExternalConstraints(IPrimitive primitive) {
			com.fenvovio.jgl.Sequence constraints = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence allConstraints = new com.fenvovio.jgl.Array();
			IReferenceFigureUV lastPtFig = null;
			ReferenceAxisUV horzFig = getDefinitionLocal().getSystemHorizontalReferenceAxis();
			ReferenceAxisUV vertFig = getDefinitionLocal().getSystemVerticalReferenceAxis();
			com.fenvovio.jgl.Sequence refFigs = primitive.getReferenceFigures();
			com.fenvovio.jgl.ForwardIterator iter = refFigs.start();
			while (!iter.atEnd()) {
				IReferenceFigureUV refFig = (IReferenceFigureUV) iter.@get();
				com.fenvovio.jgl.Sequence constraintsForRef = findConstraints(refFig);
				com.fenvovio.jgl.Sequence constraintsForLastPt = null;
				com.fenvovio.jgl.Sequence constraintsForGuideX = null;
				com.fenvovio.jgl.Sequence constraintsForGuideY = null;
				if (refFig is IReferencePointUV) {
					// lastPtFig changes only for line figures, so consecutive-point pairs are
					// formed only on lines; for a line with end points A then B, the pair looked
					// up is (A, B).
					if (primitive.getFigure() is LineUV) {
						if (lastPtFig != null) {
							constraintsForLastPt = findConstraints(lastPtFig, refFig);
						}
						lastPtFig = refFig;
					}
					constraintsForGuideX = findConstraints(refFig, horzFig);
					constraintsForGuideY = findConstraints(refFig, vertFig);
				}
				if (constraintsForRef != null) {
					com.fenvovio.jgl.ForwardIterator elem1 = constraintsForRef.start();
					while (!elem1.atEnd()) {
						Object constraint = elem1.nextElement();
						if (!(constraint is IConstraintEqualDistanceUV) && !allConstraints.contains(constraint)) {
							allConstraints.add(constraint);
						}
					}
				}
				if (constraintsForLastPt != null) {
					com.fenvovio.jgl.ForwardIterator elem2 = constraintsForLastPt.start();
					while (!elem2.atEnd()) {
						Object constraint1 = elem2.nextElement();
						if (constraint1 is IConstraintEqualDistanceUV && !allConstraints.contains(constraint1)) {
							allConstraints.add(constraint1);
						}
					}
				}
				if (constraintsForGuideX != null) {
					com.fenvovio.jgl.ForwardIterator elem3 = constraintsForGuideX.start();
					while (!elem3.atEnd()) {
						Object constraint2 = elem3.nextElement();
						if (constraint2 is IConstraintEqualDistanceUV && !allConstraints.contains(constraint2)) {
							allConstraints.add(constraint2);
						}
					}
				}
				if (constraintsForGuideY != null) {
					com.fenvovio.jgl.ForwardIterator elem4 = constraintsForGuideY.start();
					while (!elem4.atEnd()) {
						Object constraint3 = elem4.nextElement();
						if (constraint3 is IConstraintEqualDistanceUV && !allConstraints.contains(constraint3)) {
							allConstraints.add(constraint3);
						}
					}
				}
				iter.advance();
			}
			com.fenvovio.jgl.Sequence primitiveInternalConstraints = getBlockRelationsConsort().findPrimitiveInternalConstraints((Primitive) primitive);
			java.util.Enumeration constraint4 = allConstraints.elements();
			while (constraint4.hasMoreElements()) {
				ConstraintUV constraint5 = (ConstraintUV) constraint4.nextElement();
				if (!primitiveInternalConstraints.contains(constraint5)) {
					constraints.add(constraint5);
				}
			}
			return constraints;
		}

		/// <summary>
		/// The XYZ overload always returns null, not an empty sequence.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence findExternalConstraints(IPrimitiveXYZ primitive) {
			return null;
		}

		/// <summary>
		/// Returns the first primitive whose figure is a node, in display-then-guide order, or null
		/// if none uses this point.
		/// </summary>
		public virtual IBlockPrimitive findNodePrimitive(IReferencePointUV refPoint) {
			com.fenvovio.jgl.ForwardIterator primitives = findPrimitivesRelatedTo(refPoint).start();
			while (primitives.hasMoreElements()) {
				BlockPrimitive prim = (BlockPrimitive) primitives.nextElement();
				if (prim.getFigure() is NodeUV) {
					return prim;
				}
			}
			return null;
		}

		public virtual com.fenvovio.jgl.Sequence findPrimitivesRelatedTo(com.renvonix.net.IRemote referenceFigure) {
			return findPrimitivesRelatedTo((IReferenceFigureUV) referenceFigure);
		}

		/// <summary>
		/// Searches display primitives and then guide primitives, and keeps every primitive whose
		/// reference figures include this figure; the result follows the same order.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence findPrimitivesRelatedTo(IReferenceFigureUV referenceFigure) {
			com.fenvovio.jgl.Sequence primitives = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence blockPrimitives = definition.getDisplayPrimitives();
			com.fenvovio.jgl.ForwardIterator element = definition.getGuidePrimitives().start();
			while (element.hasMoreElements()) {
				blockPrimitives.add(element.nextElement());
			}
			com.fenvovio.jgl.ForwardIterator blockElement = blockPrimitives.start();
			while (!blockElement.atEnd()) {
				BlockPrimitive blockPrim = (BlockPrimitive) blockElement.nextElement();
				if (blockPrim.getReferenceFigures().contains(referenceFigure)) {
					primitives.add(blockPrim);
				}
			}
			return primitives;
		}

		/// <summary>
		/// Adds a block relation of code 8192 to every primitive on the given layers through
		/// addBlockRelations.
		/// </summary>
		public virtual void fixPrimitivesOnLayers(com.fenvovio.jgl.Sequence layers) {
			addBlockRelations(8192, getBlockDefinition().getPrimitivesByLayers(layers), false);
		}

		public virtual AnnotationOptions getAnnotationOptions() {
			return parameterSession.getAnnotationOptions();
		}

		/// <summary>
		/// Implemented by concrete sessions. openChangeTransaction and closeChangeTransaction must
		/// pair up around each edit, as deleteObjects and addAutoDimensions do.
		/// getModelUnitConversionFactor drives both copy scaling and paste offset.
		/// </summary>
		public abstract int countCurrentChangeTransactions();
		public abstract IBlockPrimitive findPrimitiveForObject(IRemote context, IRemote source, bool display, bool rememberAssociation, bool isHelper);
		public abstract BlockDefinitionLibrary getLibrary();
		public abstract double getModelUnitConversionFactor();
		public abstract IBlockPrimitive newPrimitiveForObject(IRemote context, IRemote source, bool display, bool rememberAssociation, bool isHelper);
		public abstract Object getObservationNoteParent();
		public abstract bool canRedo();
		public abstract bool canUndo();
		public abstract void cancel();
		public abstract void cancelChangeTransaction();
		public abstract void closeChangeTransaction();
		public abstract void commit();
		public abstract void commit(bool notify);
		public abstract int getModelUnitsIndex();
		public abstract ObservationContext getObservationContext();
		public abstract TransformXYZ getTransform();
		public abstract bool isDeletionValid(Object @object);
		public abstract IBlockPrimitive newPrimitiveForObject(IRemote context, IRemote source, IRemote holder, com.renvonix.utils.Guid debugGuid, bool display, bool rememberAssociation, bool isHelper);
		public abstract void openChangeTransaction();
		public abstract void recordSessionChange(ChangeItem change);
		public abstract void redoChange();
		public abstract void resetChanges();
		public abstract void setAnnotationOwner(Object annotationOwner);
		public abstract void undoChange();
	}
}
