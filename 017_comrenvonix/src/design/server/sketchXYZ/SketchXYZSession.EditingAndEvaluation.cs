/*
 * Implements the editing side of a constraint-based 3D sketch session: it creates dimension, node,
 * plane and polyline primitives, removes primitives, dimensions and constraints, and drives
 * interactive drags of reference figures. Most creation and transform methods follow one order:
 * narrow remote arguments through orb, open a change transaction, record each change as a change
 * item through the record methods (which pass it to recordSessionChange), call evaluateDefinition
 * so the constraint context re-solves, close the transaction, then post a collaboration message.
 * Evaluation is gated by the shared suppressEvaluation flag. Drags use the fields
 * pendingRefFigure, startPoint, stopPoint and helperRefPoint across three calls:
 * startReferenceFigureTransform, repeated updateReferenceFigureTransform, then
 * stopReferenceFigureTransform.
 */
using System;
using System.Windows.Forms;


using com.ms.dll;
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.design.server;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.ms.win32;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using java.util;

namespace com.renvonix.design.server.sketchXYZ {
    /// <summary>
    /// handles the details of the sketch server session
    /// </summary>
	public partial class SketchXYZSession : ReplicatingSession, ISketchXYZSession, ISketchXYZSessionReplicatedInternal, ISketchConstraintSession {
		/// <summary>
		/// Builds a linear dimension between two reference figures, recording dependencies so the
		/// dimension's end holders and axis holder follow the solved geometry.
		/// </summary>
		public virtual IDimensionPrimitiveXYZ newCartesianDimension(LinearDimensionXYZ dimension, IDoubleParameter parameter, IReferenceFigureXYZ refStartFigure, IReferenceFigureXYZ refEndFigure, IReferencePointXYZ refStartPoint, IReferencePointXYZ refEndPoint, System.Boolean makeDriving) {
			IReferenceFigureXYZ startFigure = (IReferenceFigureXYZ)orb.narrow(refStartFigure);
			IReferenceFigureXYZ endFigure = (IReferenceFigureXYZ)orb.narrow(refEndFigure);
			// When a figure is itself a reference point it serves as the end point, and the
			// separately passed point is ignored; otherwise the passed point is narrowed and used.
			IReferencePointXYZ startPoint = startFigure is IReferencePointXYZ ? (IReferencePointXYZ)startFigure : (IReferencePointXYZ)orb.narrow(refStartPoint);
			IReferencePointXYZ endPoint = endFigure is IReferencePointXYZ ? (IReferencePointXYZ)endFigure : (IReferencePointXYZ)orb.narrow(refEndPoint);
			Parameter parameter2 = (Parameter)orb.narrow(parameter);
			openChangeTransaction();
			hookupDefaultDimStyleForDimension(dimension); 
			recordAddDependentPoint(startPoint, dimension.getStartHolder());
			recordAddDependentPoint(endPoint, dimension.getEndHolder());
			// The axis holder is tied to the first match in this order: start plane normal, end
			// plane normal, start axis, end axis. If neither figure is a plane or axis, no axis
			// dependency is recorded.
			if(startFigure is IReferencePlaneXYZ) {
				recordAddDependentNormalAxis((IReferencePlaneXYZ)startFigure, dimension.getAxisHolder());
			} else if(endFigure is IReferencePlaneXYZ) {
				recordAddDependentNormalAxis((IReferencePlaneXYZ)endFigure, dimension.getAxisHolder());
			} else if(startFigure is IReferenceAxisXYZ) {
				recordAddDependentAxis((IReferenceAxisXYZ)startFigure, dimension.getAxisHolder());
			} else if(endFigure is IReferenceAxisXYZ) {
				recordAddDependentAxis((IReferenceAxisXYZ)endFigure, dimension.getAxisHolder());
			}
			CartesianDimensionUV cDim = (CartesianDimensionUV)dimension.getDimension();
			double distance = cDim.getDistance();
			// The UV distance is made signed, so 25.0 becomes -25.0 when isPositiveDistance is
			// false, and both the driving constraint and any new parameter use that signed value.
			bool isPositiveDirection = isPositiveDistance(startFigure, endFigure);
			if (!isPositiveDirection) {
				distance = -distance;
			}
			ConstraintDistanceXYZ driver = null;
			// A non-driving dimension gets a null driver, and if the caller passed no parameter it
			// is recorded with a null parameter as well.
			if (makeDriving) {
				driver = recordConstrainDistanceSigned(startFigure, endFigure, distance);
			}
			// A parameter is created from the signed distance only when none was supplied and the
			// dimension is driving.
			if (parameter2 == null) {
				if (makeDriving) {
					parameter2 = recordAddDoubleParameter(distance);
				}
			}
			DimensionPrimitiveXYZ primitive = recordAddDimension(dimension, parameter2, driver);
			// Solving before the transaction closes keeps the re-solved geometry inside the same
			// transaction as the new dimension.
			evaluateDefinition();
			closeChangeTransaction();

			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_29"));
			return primitive;
		}

		/// <summary>
		/// With forceInSolution, addTemporaryNodePrimitive may return an existing primitive to
		/// reuse; its second value replaces the reference point either way. A new node primitive is
		/// built only when no primitive came back.
		/// </summary>
		public virtual IFigurePrimitiveXYZ newNodePrimitiveLocal(IReferencePointXYZ refPoint, bool display, bool @fixed, bool forceInSolution) {
			IReferencePointXYZ refPoint2 = (IReferencePointXYZ)orb.narrow(refPoint);
			openChangeTransaction();
			FigurePrimitiveXYZ primitive = null;

			if (forceInSolution) {
				Pair result = addTemporaryNodePrimitive(refPoint2);
				primitive = (FigurePrimitiveXYZ)result.first;
				refPoint2 = (IReferencePointXYZ)result.second;
			}

			// perform operation
			if (primitive == null) {
				NodeXYZ hub = new NodeXYZ(refPoint2.getPoint());
				primitive = new FigurePrimitiveXYZ(hub, getHeaderProperties());
				recordConstrainNode(primitive, hub, refPoint2, forceInSolution);
				recordAddPrimitive(primitive, display, @fixed, forceInSolution);
			}

			// solve for new geometry
			if (forceInSolution) {
				// A node that is not forced into the solution is recorded without re-solving the
				// sketch.
				evaluateDefinition();
			}

			closeChangeTransaction();

			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_30"));
			return primitive;
		}

		/// <summary>
		/// Public entry point that adds nothing to the local version.
		/// </summary>
		public virtual IFigurePrimitiveXYZ newNodePrimitive(IReferencePointXYZ refPoint, bool display, bool @fixed, bool forceInSolution) {
			return newNodePrimitiveLocal(refPoint, display, @fixed, forceInSolution);
		}

		/// <summary>
		/// The plane figure's base plane follows the reference plane, and a new reference point at
		/// the plane's origin is forced into the solution and attached as a secondary reference.
		/// The primitive is always recorded as forced into the solution.
		/// </summary>
		public virtual IFigurePrimitiveXYZ newPlanePrimitive(IReferencePlaneXYZ refPlane, bool display, bool @fixed) {
			IReferencePlaneXYZ refPlane2 = (IReferencePlaneXYZ)orb.narrow(refPlane);
			openChangeTransaction();
			PlanarFigureXYZ hub = new PlaneFigureXYZ(refPlane2.getPlane());
			FigurePrimitiveXYZ primitive = new FigurePrimitiveXYZ(hub, getHeaderProperties());
			primitive.setPrimaryReferenceFigure(refPlane2);
			recordAddDependentPlane(refPlane2, hub.getBasePlaneHolder());
			IReferencePointXYZ refopoint = newReferencePointLocal(refPlane2.getOrigin());
			recordForceGeometryInSolution(refopoint);
			primitive.addSecondaryReferenceFigure(refopoint);
			
			recordAddPrimitive(primitive, display, @fixed, true);

			evaluateDefinition();
			closeChangeTransaction();

			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_30"));
			return primitive;
		}

		/// <summary>
		/// Header properties are stored before the transaction opens because getHeaderProperties
		/// supplies them to the new primitive.
		/// </summary>
		public virtual IFigurePrimitiveXYZ newPolyLinePrimitive(IReferenceFigureXYZ primaryReferenceFigure, Sequence refPoints, bool display, bool @fixed, EntityHeaderProperties headerProperties) {
			setHeaderProperties(headerProperties);
			openChangeTransaction();
			PolyLineXYZ figure = new PolyLineXYZ();
			FigurePrimitiveXYZ primitive = new FigurePrimitiveXYZ(figure, getHeaderProperties());
			primitive.setPrimaryReferenceFigure(primaryReferenceFigure);

			recordForceGeometryInSolution(primaryReferenceFigure);

			// Only the point container is narrowed here; the primary reference figure is used as
			// passed.
			refPoints = (Sequence)orb.narrowContainer(refPoints);
			ForwardIterator it = refPoints.start();
			// Vertices are appended in sequence order, so the polyline's vertex order matches the
			// container; each vertex holder follows its reference point. An empty sequence yields
			// a polyline with no vertices, still recorded and evaluated.
			while (!it.atEnd()) {
				
				IReferencePointXYZ refPoint = (IReferencePointXYZ)it.get();
				recordAddDependentPoint(refPoint, figure.addTail(refPoint.getPoint()));
				recordForceGeometryInSolution(refPoint);
				recordAddReferenceFigure(primitive, refPoint);
				
				it.advance();
			}

			// The three-argument overload records the primitive as forced into the solution.
			recordAddPrimitive(primitive, display, @fixed);

			evaluateDefinition();
			closeChangeTransaction();

			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_31"));
			return primitive;
		}

		/// <summary>
		/// Creation is delegated to a NewPrimitiveRouter holding display, fixed and header
		/// properties; this method does not itself call evaluateDefinition or post a message.
		/// </summary>
		public virtual IFigurePrimitiveXYZ newPrimitive(FigureXYZ figure, bool display, bool @fixed, EntityHeaderProperties headerProperties) {
			setHeaderProperties(headerProperties);
			openChangeTransaction();
			FigureRouter router = new NewPrimitiveRouter(this, display, @fixed, headerProperties);	// copy arguments
			IFigurePrimitiveXYZ retval = (IFigurePrimitiveXYZ)router.execute(figure);

			closeChangeTransaction();

			return retval;
		}

		/// <summary>
		/// Opens no transaction of its own; startChangingSession and stopChangingSession can
		/// bracket it.
		/// </summary>
		public virtual void removeConstraint(IConstraintXYZ constraint) {
			ConstraintXYZ iconstraint = (ConstraintXYZ)orb.narrow(constraint);

			recordRemoveConstraint(iconstraint);
		}

		/// Remove specified dimensions.
		public virtual void removeDimensions(Container dimensions) {
			// Records the removal inside a transaction but does not re-solve the sketch.
			Container dimensionsLocal = orb.narrowContainer(dimensions);
			openChangeTransaction();

			recordRemoveDimensions(dimensionsLocal);
			closeChangeTransaction();
		}

		public virtual void removePrimitives(Container primitives, bool removeDimensions, bool notifyObservers) {
			// An empty container returns at once, with no transaction, evaluation or notification.
			if (!primitives.isEmpty()) 
			{
				Container primitivesLocal = orb.narrowContainer(primitives);
				openChangeTransaction();

				// While suppressed, any evaluateDefinition call is a no-op, so the record steps
				// below do not trigger intermediate solves; one solve runs after the flag is
				// cleared.
				setSuppressEvaluation(true);

				recordRemovePrimitives(primitivesLocal);

				// Reference figures come back with splines first, and constraints are then
				// gathered in that order.
				InsertionOrderedSet refFigures = getAllRefFigures(primitivesLocal);
				InsertionOrderedSet constraints = getAllConstraints(refFigures);

				Sequence constraints2 = getRemovedConstraints(primitives, constraints, refFigures); 
				Sequence dims2 = getRemovedDimensions(primitivesLocal, constraints2);

				// Constraints that drive a dimension in dims2 are taken out of constraints2, so
				// recordRemoveConstraints leaves them in place; with removeDimensions false both
				// the dimension and its driver remain.
				ForwardIterator it = dims2.start();
				while (!it.atEnd()) {
					DimensionPrimitiveXYZ dimPrim = (DimensionPrimitiveXYZ)it.get();
					object driver = dimPrim.getDimension().getDriver();
					if (driver != null && constraints2.contains(driver)) {
						constraints2.remove(driver);
					}
					it.advance();
				}

				recordRemoveConstraints(constraints2);

				// remove dimensions associated to removed instances
				if (removeDimensions) {
					recordRemoveDimensions(dims2);
				}

				// unfix/unhelp the referencefigures
				ForwardIterator it2 = refFigures.start();
				while (!it2.atEnd()) {
					IReferenceFigureXYZ refFigure = (IReferenceFigureXYZ)it2.nextElement();
					if (refFigure.isFixed()) {
						recordUnfixGeometry(refFigure);
					}

					if (refFigure.isForcedInSolution()) {
						recordRemoveForcedGeometryFromSolution(refFigure);
					}
				}


				// Must be cleared before evaluateDefinition, or that call would skip the solve.
				setSuppressEvaluation(false);

				// solve for new geometry
				evaluateDefinition();

				closeChangeTransaction();

				if (notifyObservers) {
					 
					setChanged();// required

					this.notifyObservers();				
				}
			} 
		}

		/// <summary>
		/// Removes only figure primitives flagged as helpers that have no external constraints
		/// (null or empty result). Other construction primitives stay. No transaction is opened and
		/// nothing is re-solved.
		/// </summary>
		public virtual void removeUnusedHelperPrimitives() {
			Sequence ss = new SList();
			Sequence helperPrimitives = getConstructionPrimitives();
			ForwardIterator it = helperPrimitives.start();
			while (!it.atEnd()) {
				PrimitiveXYZ prim = (PrimitiveXYZ)it.nextElement();

				if (prim is FigurePrimitiveXYZ && prim.isHelper()) {
					Sequence constraints = findExternalConstraints(prim);
					if (constraints == null || constraints.size() == 0) {
						ss.add(prim);
					}
				}
			}

			recordRemovePrimitives(ss);
		}

		public virtual void setHeaderProperties(EntityHeaderProperties headerProperties) {
			this.headerProperties = headerProperties;
		}

		// ONLY FOR USE DURING OPERATION CREATION (not an observal change)
		public virtual void setPrimitiveSource(IFigurePrimitiveXYZ primitive, Object source, bool rememberAssociation, bool isHelper) {
			// Only IRemote sources are narrowed; any other object is stored as given. The source
			// is stored only when rememberAssociation is true, while the helper flag is always
			// set.
			PrimitiveXYZ primitiveLocal = (PrimitiveXYZ)Orb.getSingleton().narrow(primitive);

			Object sourcelocal = source;
			if (source is IRemote) {
				sourcelocal = Orb.getSingleton().narrow((IRemote)source);
			}

			if (rememberAssociation) {
				primitiveLocal.setSource(sourcelocal);
			}

			primitiveLocal.setIsHelper(isHelper);
		}

		public virtual void startChangingSession() {
			// Pairs with stopChangingSession, which closes the transaction opened here.
			openChangeTransaction();
		}

		public virtual void startRecordingDefinitionSnapshot() {
			// Pairs with stopRecordingDefinitionSnapshot to bracket a change with before and after
			// snapshots.
			recordDefinitionSnapshotBeforeChange();
		}

		public virtual void startReferenceFigureTransform(IReferenceFigureXYZ refFigure, PointXYZ startPoint) {
			// A drag must not already be pending. The transaction and snapshot opened here stay
			// open across updates and are closed by stopReferenceFigureTransform.
			ErrorHandling.assert(pendingRefFigure == null, "Too many calls...");

			IReferenceFigureXYZ refFigure2 = (IReferenceFigureXYZ)orb.narrow(refFigure);

			openChangeTransaction();
			recordDefinitionSnapshotBeforeChange();

			recordStartReferenceFigureTransform(refFigure2, startPoint);
		}

		public virtual void stopChangingSession() {
			closeChangeTransaction();
		}

		public virtual void stopRecordingDefinitionSnapshot() {
			recordDefinitionSnapshotAfterChange();
		}

		public virtual void stopReferenceFigureTransform() {
			// Does nothing when no drag is pending. Otherwise it ends the drag, re-solves, records
			// the after snapshot and then closes the transaction, in that order.
			if (pendingRefFigure != null) {
				recordStopReferenceFigureTransform();
				evaluateMinimumDefinition();
				recordDefinitionSnapshotAfterChange();
				closeChangeTransaction();

				getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MOVE_2"));
			}
		}

		public virtual bool transformPrimitivesGeneral(Sequence primitives, TransformXYZ transform) {
			openChangeTransaction();

			// The success flag is returned as is; evaluation, transaction close and the message
			// happen whether or not the transform succeeded.
			bool success = recordGroupTransform(primitives, transform, 2);
			
			evaluateDefinition();

			closeChangeTransaction();

			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__ROTATE"));

			return success;
		}

		public virtual void undoEvaluation(int undoMode) {
			// Mode 1 rolls back to the previous evaluation; any other value calls the plain
			// undoEvaluation.
			if (undoMode == 1) {
				sketch.getConstraintContext().undoEvaluationToPrevious();
			} else {
				sketch.getConstraintContext().undoEvaluation();
			}
		}

		public virtual void unfixReferenceFigure(IReferenceFigureXYZ refFigure) {
			IReferenceFigureXYZ refFigure2 = (IReferenceFigureXYZ)orb.narrow(refFigure);
			// Fixed status is checked first, so an unfixed figure records no change.
			if (refFigure2.isFixed()) {
				recordUnfixGeometry(refFigure2);
			}
		}

		public virtual void updateReferenceFigureTransform(PointXYZ stopPoint) {
			if (pendingRefFigure != null) {

				// Repeating the last stop point skips the solve. The point is stored before
				// solving, so a failed position is not retried if it is sent again.
				if (this.stopPoint == null || !this.stopPoint.Equals(stopPoint)) {
					this.stopPoint = stopPoint;

					// get the transform
					ConstraintContextXYZ context = sketch.getConstraintContext();

					// The drag is applied to pendingRefFigure when there is no helper point or
					// when the figure is an axis; otherwise it is applied to helperRefPoint.
					IReferenceFigureXYZ drivingFigure = helperRefPoint == null || pendingRefFigure is IReferenceAxisXYZ ? pendingRefFigure : helperRefPoint;
					// The translation is measured from the drag start, not from the previous
					// update: start (0,0,0) and stop (5,2,0) give a translation of (5,2,0) on
					// every update at that point.
					TransformXYZ transform = TransformXYZ.newTranslation(stopPoint.subtract(startPoint));
					bool success = context.evaluateDrag(drivingFigure, transform);

					if (!success) {
						// A failed drag rolls the context back to its previous evaluation, leaving
						// the last successful position.
						undoEvaluation(1);
					}
				}
			}
		}
		
		public virtual int countCurrentChangeTransactions() {
			// Counts the transactions currently held by changes.
			return changes.countTransactions();
		}

		public virtual void printTransactionCount() {
		}
		
		public static SketchXYZSession newInstance(DesignSession session, DesignSketchXYZ sketch) {
			return new SketchXYZSession(session, sketch);
		}

		public virtual void evaluateDefinition() {
			// Solves with no soft geometry.
			evaluateDefinition(null);
		}
		
		
		public virtual void evaluateDefinition(Sequence softGeometry) {
			// Skipped while evaluation is suppressed or when there is no sketch or constraint
			// context; softGeometry is passed through to evaluateAll.
			if (!suppressEvaluation && sketch != null && sketch.getConstraintContext() != null) {
				sketch.getConstraintContext().evaluateAll(softGeometry);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public DesignSketchXYZ getDefinitionLocal() {
			// Returns the sketch stored by setupSketchSession.
			return designSketch;
		}

		public virtual IReferencePointUV getSnapReferencePoint() {
			// Always returns null in this class.
			return null;
		}
		
		public virtual IReferenceAxisXYZ newReferenceAxisLocal(PointXYZ start, PointXYZ end) {
			// These factories create reference geometry in the constraint context directly and
			// record no change item.
			return sketch.getConstraintContext().newReferenceAxis(start, end);
		}
		
		public virtual IReferenceAxisXYZ newReferenceAxisLocal(AxisXYZ axis) {
			return sketch.getConstraintContext().newReferenceAxis(axis);
		}
		
		public virtual IReferencePlaneXYZ newReferencePlaneLocal(PlaneXYZ plane) {
			return sketch.getConstraintContext().newReferencePlane(plane);
		}
		
		public virtual IReferencePointXYZ newReferencePointLocal(PointXYZ point) {
			return sketch.getConstraintContext().newReferencePoint(point);
		}

		/// <summary>
		/// Setup context for use, optionally tying to a state (rollback).
		/// </summary>
		public virtual void setupSketchSession(DesignSketchXYZ designSketch) {
			// Setting up again with the same sketch is allowed; a different sketch fails the
			// assertion.
			ErrorHandling.assert(this.designSketch == null || this.designSketch == designSketch);	// re-use is ok
			this.designSketch = designSketch;
			IDesignState workingState = null;
			if (designSketch != null) {
				sketch = (SketchXYZ)designSketch.getSketchXYZ();
				ITopologyOperation operation = designSketch.getOperation();
				// The working state is the state before the sketch's operation, or the workspace's
				// current state when there is no operation or no sketch.
				if (operation != null) {
					workingState = operation.getState().getPrevious();
				} else {
					workingState = designSession.getWorkspace().getOwnedDesign().getCurrentState();
				}
			} else {
				workingState = designSession.getWorkspace().getOwnedDesign().getCurrentState();
			}

			// Walks back past consecutive sketch-definition states. For example, with states A,
			// S1, S2 where S1 and S2 define sketches and the start is S2, the walk stops at A and
			// its ID is stored. If the chain runs out, latestStateID is -1.
			while (workingState != null) {
				if (workingState is IDefineSketchXYZOperation) {
					workingState = workingState.getPrevious();
				} else {
					break;
				}
			}
			this.latestStateID = workingState == null ? -1 : workingState.getStateID();


			// CONSTRAINT CONSORTS: initialize consorts
			initializeConstraintConsorts();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void updateDefinition() {
			// The context is reset before solving; if evaluation is suppressed the reset still
			// happens and observers are still notified.
			sketch.getConstraintContext().reset();
			
			evaluateDefinition();

			
			// the generic update mechanism
			setChanged();

			// notify all observers
			notifyObservers();
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void copyPrimaryConstraints(IFigurePrimitiveXYZ primitive1, IFigurePrimitiveXYZ primitive2) {
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void evaluateMinimumDefinition() {
			// Matches evaluateDefinition(null) except that it does not check sketch or its context
			// for null.
			if (!suppressEvaluation) {
				sketch.getConstraintContext().evaluateAll(null);
			}
		}

		/// <summary>
		/// Returns all constraints associated to specified reference figures.
		/// </summary>
		/// <param name="allRefFigures"></param>
		/// <returns></returns>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual SketchXYZSession.InsertionOrderedSet getAllConstraints(SketchXYZSession.InsertionOrderedSet allRefFigures) {
			// Constraints are added per reference figure in the set's order; figures with a null
			// result add nothing.
			InsertionOrderedSet retval = new InsertionOrderedSet(this);
			ConstraintContextXYZ context = sketch.getConstraintContext();
			ForwardIterator it = allRefFigures.start();
			while (!it.atEnd()) {
				IReferenceFigureXYZ refFigure = (IReferenceFigureXYZ)it.nextElement();
				Sequence ss = context.findConstraints(refFigure);
				if (ss != null) {
					Copying.copy(ss, retval);
				}
			}

			return retval;
		}

		private SketchXYZSession.InsertionOrderedSet getAllRefFigures(Container localPrimitives) {
			SketchXYZSession session = this;
			InsertionOrderedSet refFigures = new InsertionOrderedSet(this);
			ForwardIterator it = localPrimitives.start();
			// Reference points in the container are added directly; any other entry is cast to
			// PrimitiveXYZ and its reference figures are copied in.
			while (!it.atEnd()) {
				Object entry = it.nextElement();
				if (entry is IReferencePointXYZ) {
					refFigures.add(entry);
				} else {
					PrimitiveXYZ prim = (PrimitiveXYZ)entry;
					Sequence ss = prim.getReferenceFigures();
					if (ss != null) {
						Copying.copy(ss, refFigures);
					}
				}
			} 

			return session.moveSplinesToFront(refFigures);
		}


		/// <summary>
		/// Temporary hack. Need to move splines to the front of the list for solving purposes.
		/// Ideally, we should make splines solve properly in all situations.
		/// </summary>
		/// <param name="allRefFigures"></param>
		/// <returns></returns>
		private SketchXYZSession.InsertionOrderedSet moveSplinesToFront(SketchXYZSession.InsertionOrderedSet allRefFigures) {

			// separate out splines
			Sequence splines = new com.fenvovio.jgl.Array();
			// Reorders the passed set and also removes its splines. For example, [P1, S1, P2, S2]
			// becomes [S1, S2, P1, P2]: splines keep their found order, then the remaining figures
			// keep theirs.
			ForwardIterator it2 = allRefFigures.start();
			while (it2.hasMoreElements()) {

				if (it2.get() is ApplicationBSplineCurveXYZ) {
					splines.add(it2.get());
				}

				it2.advance();
			}
			
			// remove from sets
			ForwardIterator it3 = splines.start();
			while (it3.hasMoreElements()) {
				allRefFigures.remove(it3.get());
				it3.advance();
			}


			// move splines to front of set
			InsertionOrderedSet retval = new InsertionOrderedSet(this);
			ForwardIterator it4 = splines.start();
			while (it4.hasMoreElements()) {
				retval.add(it4.get());
				it4.advance();
			}

			Enumeration it5 = allRefFigures.elements();
			while (it5.hasMoreElements()) {
				retval.add(it5.nextElement());
			}

			return retval;
		}


		/// <summary>
		/// Builds and initializes the constraint consorts. 
		/// </summary>
		private void initializeConstraintConsorts() {
			// Called at the end of setupSketchSession, after sketch and latestStateID are set.
			getFilletConsort();
			getTangentConsort();
			getCoincidentConsort();
		}
		

		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddDependentAxis(IReferenceAxisXYZ refAxis, IAxisHolderXYZ axisHolder) {
			// Each of these record methods only builds a change item and passes it to
			// recordSessionChange.
			recordSessionChange(new DependentAxisChangeItem(this, refAxis, axisHolder));
		}

		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddDependentNormalAxis(IReferencePlaneXYZ refPlane, IAxisHolderXYZ axisHolder) {
			recordSessionChange(new DependentNormalAxisHolderChangeItem(this, refPlane, axisHolder));
		}

		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddDependentPoint(IReferencePointXYZ refPoint, IPointHolderXYZ pointHolder) {
			recordSessionChange(new DependentPointChangeItem(this, refPoint, pointHolder));
		}

		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddDependentRadius(IReferenceCircleXYZ refCircle, IDoubleValueHolder radiusHolder) {
			recordSessionChange(new DependentRadiusHolderChangeItem(this, refCircle, radiusHolder));
		}

		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddDependentPlane(IReferenceCircleXYZ refCircle, IPlaneHolderXYZ planeHolder) {
			recordSessionChange(new CirclePlaneHolderChangeItem(this, refCircle, planeHolder));
		}

		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddDependentPlane(IReferencePlaneXYZ refPlane, IPlaneHolderXYZ planeHolder) {
			recordSessionChange(new PlanePlaneHolderChangeItem(this, refPlane, planeHolder));
		}

		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddDependentBSpline(IReferenceBSplineCurveXYZ referenceBSpline, IBSplineCurve dependentBSpline) {
			recordSessionChange(new DependentBSplineCurveChangeItem(this, referenceBSpline, dependentBSpline));
		}
		
		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddPrimitive(FigurePrimitiveXYZ primitive, bool display, bool @fixed) {
			// Defaults to forcing the primitive into the solution.
			recordAddPrimitive(primitive, display, @fixed, true);
		}
		
		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddPrimitive(FigurePrimitiveXYZ primitive, bool display, bool @fixed, bool forceInSolution) {
			recordSessionChange(new NewPrimitiveItem(this, forceInSolution, display, primitive, @fixed));
		}

		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddReferenceFigure(PrimitiveXYZ primitive, IReferenceFigureXYZ refFigure) {
			// Defaults to not making the figure the primitive's primary reference.
			recordAddReferenceFigure(primitive, refFigure, false);
		}

		/// <summary>
		/// Records geometry creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordAddReferenceFigure(PrimitiveXYZ primitive, IReferenceFigureXYZ refFigure, bool setPrimary) {
			recordSessionChange(new AddFigureReferenceChange(this, setPrimary, primitive, refFigure));
		}

		/// <summary>
		/// Records angle constraint between the specified reference figures.
		/// 
		/// ASSUMPTIONS:  1) this is a line-line solution.
		///               2) line[1] is the driven line and line[2] is the driving line.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual ConstraintAngleXYZ recordConstrainAngle(IReferenceFigureXYZ refFigureA, IReferenceFigureXYZ refFigureB, AngleUV angle, int angleStatus) {
			// When both figures are axes that intersect, a helper axis is made through the
			// intersection point along the cross product of their directions. For example,
			// directions (1,0,0) and (0,1,0) meeting at the origin give an axis at the origin
			// along (0,0,1). It is forced into the solution and used as the angle axis; otherwise
			// a null axis is passed.
			SketchXYZSession session = this;


			// if both are axes, intersect them in 3d
			IReferenceAxisXYZ axisInt = null;
			if (refFigureA is IReferenceAxisXYZ && refFigureB is IReferenceAxisXYZ) {
				AxisXYZ axisA = ((IReferenceAxisXYZ)refFigureA).getAxis();
				AxisXYZ axisB = ((IReferenceAxisXYZ)refFigureB).getAxis();
				PointXYZ intPoint = axisA.getIntersection(axisB);

				if (intPoint != null) {
					VectorXYZ dir = axisA.direction.crossProduct(axisB.direction);
					axisInt = newReferenceAxisLocal(new AxisXYZ(intPoint, dir));
					session.recordForceGeometryInSolution(axisInt);
				}
			}

			// solution
			ConstraintAngleXYZ constraint = sketch.getConstraintContext().newAngleConstraint(axisInt, angle, true);
			// Figures are paired in the order given, matching the driven-then-driving assumption
			// above.
			session.recordConstrainPair(constraint, refFigureA, refFigureB);
			
			return constraint;
		}
		

	}
}
