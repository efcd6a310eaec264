/*
 * Adds geometry to a block definition, edits constraint values and B-spline shapes, and keeps
 * dimensions and degree-of-freedom status consistent with those edits. The primitive builders open
 * a change transaction, record the constraints for the new figure, add it, re-evaluate the
 * definition and close the transaction. Every edit is recorded as a change item through
 * recordSessionChange. A drag begins with implementStartReferenceFigureTransform, which stores
 * temporary helper points and constraints in session fields. implementStopReferenceFigureTransform
 * removes them and clears those fields, so a start must come before its stop. B-spline edits are
 * pushed through reflection constraints to partner curves, and the whole edit is rolled back if
 * any step fails.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;

using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
	abstract public partial class BlockDefinitionSession 
		: ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
        { 
		#region Public Methods (Server-Side IBlockDefinitionSession)

		/// <summary>
		/// Picks the block dimensions to drop. A dimension with a driver is picked when that driver
		/// is one of removedConstraints, compared by reference. A dimension without a driver is
		/// picked when a reference point of any given primitive lists the dimension's start or end
		/// holder among its dependent points. If removedConstraints holds the same constraint
		/// twice, the dimension it drives is added twice.
		/// </summary>
		private Sequence getRemovedDimensions(
			Container primitives,
			Sequence removedConstraints)
		{
			Container actualPrimitives = orb.narrowContainer(primitives);
			Sequence removeDims = new Array();
			ForwardIterator dim_it = definition.getDimensions().start();
			while (!dim_it.atEnd())
			{
				BlockDimension bd = (BlockDimension)dim_it.nextElement();
				object driver = bd.getDimension().getDriver();
				if (driver != null)
				{
					ForwardIterator it = removedConstraints.start();
					while (!it.atEnd())
					{
						ConstraintUV c = (ConstraintUV)it.nextElement();
						if (driver == c)
						{
							removeDims.add(bd);
						}
					}
				}
				else
				{
					IPointHolderUV endHolder = null;
					IPointHolderUV startHolder = null;
					DimensionUV dimensionUV = bd.getDimension();
					// Circular dimensions expose only a centre holder, so their startHolder stays
					// null. Angular dimensions are read through their own start and end accessors,
					// not the generic ones.
					if (dimensionUV 
						is CircularDimensionUV)
					{
						endHolder = ((CircularDimensionUV)dimensionUV).getCenterHolder();
					}
					else if (dimensionUV 
						is AngularDimensionUV)
					{
						endHolder = ((AngularDimensionUV)dimensionUV).getEndPointHolder();
						startHolder = ((AngularDimensionUV)dimensionUV).getStartPointHolder();
					}
					else
					{
						endHolder = bd.getDimension().getEndHolder();
						startHolder = bd.getDimension().getStartHolder();
					}
					// The inner break only leaves the scan of reference figures. found also ends
					// the scan over primitives, so this branch adds a dimension at most once.
					bool found = false;
					ForwardIterator it = actualPrimitives.start();
					while (!it.atEnd())
					{
						Primitive p = (Primitive)it.@get();
						Sequence rfs = p.getReferenceFigures();
						ForwardIterator it1 = rfs.start();
						while(!it1.atEnd())
						{
							object fig = it1.@get();
							if (fig is IReferencePointUV)
							{
								Sequence dependent_points = ((IReferencePointUV)fig).getDependentPoints();
								if (dependent_points != null)
								{
									if (dependent_points.contains(endHolder) || dependent_points.contains(startHolder))
									{
										removeDims.add(bd);
										found = true;
										break;
									}
								}
							}
							it1.advance();
						}
						if (found)
							break;
						it.advance();
					}
				}
			}
			return removeDims;
		}
		
        /// <summary>
        /// Applies the parameter session's default dimension style, then syncs the annotations,
        /// then sets unit options on the measurement annotation and on the dual annotation when
        /// there is one. The sync runs after the style is set, so the annotations follow the new
        /// default.
        /// </summary>
        public virtual void hookupDefaultDimStyleForDimension(DimensionUV dimension)
        {
            dimension.setDimensionStyle(getParameterSession().getDefaultDimensionStyle());
            dimension.syncAnnotationDimStyles();
            dimension.getMeasurementAnnotation().setUnitOptions(getParameterSession().getUnitOptions());
            DimensionAnnotation dualAnno = dimension.getDualMeasurementAnnotation();
            if (dualAnno != null)
                dualAnno.setUnitOptions(getParameterSession().getUnitOptions(), false);
        }
		#endregion Methods.




		#region Primitive Creation

		/// <summary>
		/// Creation routines which add (vs. only evaluate or store a temprorary) geometry
		/// to the Block Definition.  Used by other operations which internally want to
		/// create additional geometry. (e.g. new chamfers, create dims, etc...)
		/// </summary>
		private BlockPrimitive implementNewCirclePrimitive(
			ReferencePointUV refCenter, 
			double radius,
			bool display,
			bool @fixed, bool postMessage)
		{
			// Builds a circle at the centre point's position and ties it to refCenter before
			// adding the primitive. The definition is evaluated before the transaction closes. Of
			// the builders here, only this one lets the caller suppress the session message.
			openChangeTransaction();
			CircleUV figure = new CircleUV(refCenter.getPoint(), radius);
			BlockPrimitive prim = new BlockPrimitive(figure, this.getHeaderProperties()); 
			recordConstrainCircularFigure(prim, figure, refCenter);
			recordAddPrimitive(
				prim, 
				display, 
				@fixed);
			evaluateDefinition();
			closeChangeTransaction();
			if(postMessage)
				getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_34"));
			return prim;
		}

		/// <summary>
		/// Follows the same order as the circle builder, with the start and end reference points
		/// also constrained to the arc. The session message is always posted.
		/// </summary>
		private BlockPrimitive implementNewCircularArcPrimitive(
			ReferencePointUV refCenter,
			ReferencePointUV refStart,
			ReferencePointUV refEnd,
			bool rightHandRule,
			bool display, bool @fixed)
		{
			openChangeTransaction();
			CircularArcUV arc = 
				new CircularArcUV(
					refCenter.getPoint(),
					refStart.getPoint(),
					refEnd.getPoint(),
					rightHandRule);
			BlockPrimitive prim = new BlockPrimitive(
				arc,
				this.getHeaderProperties() );
			recordConstrainCircularArc(prim, arc, refCenter, refStart, refEnd);

			recordAddPrimitive(
				prim, 
				display, 
				@fixed);

			evaluateDefinition();
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_35"));
			return prim;
		}

		private BlockPrimitive implementNewEllipsePrimitive(
			ReferencePointUV refCenter,
			ReferencePointUV refMajorRadius,
			ReferencePointUV refMinorRadius,
			bool display, 
			bool @fixed)
		{
			openChangeTransaction();
			
			// The ellipse is built from the current positions of the centre, major-radius and
			// minor-radius reference points. Those same points are then passed to
			// recordConstrainEllipticalFigure, so the solved figure stays tied to them.
			EllipseUV ellipse = 
				new EllipseUV(
					refCenter.getPoint(),
					refMajorRadius.getPoint(),
					refMinorRadius.getPoint());
			BlockPrimitive prim = new BlockPrimitive(
				ellipse, 
				this.getHeaderProperties());
			recordConstrainEllipticalFigure(
				prim, 
				ellipse, 
				refCenter,
				refMajorRadius,
				refMinorRadius);

			recordAddPrimitive(
				prim, 
				display, 
				@fixed);
			evaluateDefinition();
			closeChangeTransaction();

			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_36"));
			return prim;
		}

		private BlockPrimitive implementNewEllipticalArcPrimitive(
			ReferencePointUV refCenter,
			ReferencePointUV refMajorRadius,
			ReferencePointUV refMinorRadius,
			ReferencePointUV refStart, 
			ReferencePointUV refEnd, 
			bool rightHandRule,
			bool display,
			bool @fixed)
		{
			openChangeTransaction();
			// Uses five reference points plus the direction flag, and they are constrained in the
			// same order they are passed to the constructor.
			EllipticalArcUV arc = 
				new EllipticalArcUV(
					refCenter.getPoint(),
					refMajorRadius.getPoint(),
					refMinorRadius.getPoint(),
					refStart.getPoint(),
					refEnd.getPoint(),
					rightHandRule);
			BlockPrimitive prim = new BlockPrimitive(
				arc, 
				this.getHeaderProperties() );
			recordConstrainEllipticalArc(
				prim,
				arc,
				refCenter,
				refMajorRadius,
				refMinorRadius,
				refStart,
				refEnd);
			
			recordAddPrimitive(
				prim, 
				display, 
				@fixed);

			evaluateDefinition();
			closeChangeTransaction();

			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_37"));
			return prim;
		}

		
		private BlockPrimitive implementNewLinePrimitive(
			IReferencePointUV refStart, 
			IReferencePointUV refEnd, 
			bool display,
			bool @fixed,
			bool addHorzVertConstraint)
		{
			openChangeTransaction();
			LineUV line = 
				new LineUV(
					refStart.getPoint(), 
					refEnd.getPoint());
			BlockPrimitive prim = new BlockPrimitive(
				line,
				getHeaderProperties());
			// recordConstrainLine takes ReferencePointUV, so refStart and refEnd must really be
			// that type even though the parameters are typed as interfaces. Any other
			// implementation fails at this cast.
			recordConstrainLine(
				prim, 
				line, 
				(ReferencePointUV)refStart, 
				(ReferencePointUV)refEnd
				);
			recordAddPrimitive(
				prim,
				display,
				@fixed );
			// The optional orientation constraint is added only after the primitive is recorded.
			// Its id is 1 for a line found horizontal and 2 for one found vertical. A slanted line
			// gets no constraint.
			if (addHorzVertConstraint)
			{
				int cid = -1;
				if (line.isHorizontal())
					cid = 1;
				else if (line.isVertical())
					cid = 2;
				if (cid != -1)
				{
					addConstraint(cid, new Array(1, prim), new Array(), false, false);
				}
			}
			evaluateDefinition();
			closeChangeTransaction();

			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_38"));
			return prim;
		}
		#endregion


		#region Constraints
		#region Set Radius/Distance/Angle

		/// <summary>
		/// Neither setter opens a change transaction or posts a message. Each changes the value,
		/// resets the definition's constraint context, and then evaluates the definition again.
		/// </summary>
		private void implementSetConstraintDistance(
			ConstraintDistanceUV constraint,
			double distance)
		{
			constraint.setDistance(distance);
			definition.getConstraintContext().reset();
			evaluateDefinition();
		}

		private void implementSetConstraintRadius(
			ConstraintCircularUV constraint,
			double radius)
		{
			constraint.setRadius(radius);
			definition.getConstraintContext().reset();
			evaluateDefinition();
		}
		#endregion Setters

		#region Primitive Transformation ("Dragging", used when dimensioning)

		/// <summary>
		/// Called from the stub via a server method.
		/// </summary>
		private void implementStartReferenceFigureTransform(
			ReferenceFigureUV refFigure,
			PointUV startPoint)
		{
			// A null figure, a null start point or a fixed figure skips the whole setup, and the
			// pending fields keep their old values.
			if(refFigure != null && startPoint != null && !refFigure.isFixed()) 
			{
				// These fields are the shared drag state. implementStopReferenceFigureTransform
				// reads them to know what to remove.
				this.pendingRefFigure = refFigure;
				this.pendingStartPoint = startPoint;

				// A reference point is dragged directly, so no helpers are built. The drag starts
				// from the point's own position instead of the given start point.
				if(pendingRefFigure is ReferencePointUV)
				{
					// Add a refPoint (helper) to this constraint; we can transform the primitive
					// using this refPoint (helper).
					startPoint = ((ReferencePointUV)pendingRefFigure).getPoint();
				}
				else
				{
					// We use the very generic Coincident constraint to transform the primitve.
					// To do so, we use a helper refPoint which is constrained coincident to a
					// certain points along the primitive.
					// construct the helper and center refpoints

					ConstraintContextUV constraintContext = definition.getConstraintContext();
					
					// For a reference circle, a new centre point is fixed and held concentric with
					// the circle, so the centre stays put while the helper point moves.
					if(pendingRefFigure is com.renvonix.constraint.server.ReferenceCircleUV)
					{
                        centerRefPoint = constraintContext.newReferencePoint(((com.renvonix.constraint.server.ReferenceCircleUV)pendingRefFigure).getCenter());
						concentricCenter = constraintContext.newConcentricConstraint();
						concentricCenter.constrain(pendingRefFigure, centerRefPoint);
						centerRefPoint.fix();
					}

                    // The helper point is placed on the figure at startPoint and held coincident
                    // with it. Moving the helper then moves the figure through the solver.
                    helperRefPoint = (ReferencePointUV)newCoincidentPoint(pendingRefFigure, null, startPoint, false);

					coincidentHelper = constraintContext.newCoincidentConstraint(
						pendingRefFigure,
						helperRefPoint.getPoint(),
						helperRefPoint,
						null);
					coincidentHelper.constrain(pendingRefFigure, helperRefPoint);

					// B-spline figures also get their help parameter fixed on the coincident
					// constraint. The stop method releases it before the constraint is removed.
					if (pendingRefFigure is ReferenceBSplineCurveUV) 
					{
						coincidentHelper.fixHelpParameter(pendingRefFigure);
					}
				}
                // Stores the start point actually used, which for a reference point is that
                // point's position, in the startPoint field and passes it on. pendingStartPoint
                // still holds the caller's value.
                updateReferenceFigureTransform(this.startPoint = startPoint);        
			}

		}

		/// <summary>
		/// Called from the stub via a server method.
		/// </summary>
		private void implementStopReferenceFigureTransform() 
		{
			// Does nothing unless a drag was started. Constraints are removed before the reference
			// figures they use, and the centre point is unfixed before it is removed.
			if(pendingRefFigure != null) 
			{
				ConstraintContextUV constraintContext = definition.getConstraintContext();

				if (concentricCenter != null)
				{
					concentricCenter.remove();
				}
				if (coincidentHelper != null)
				{
					if (pendingRefFigure is ReferenceBSplineCurveUV)
					{
						coincidentHelper.unfixHelpParameter(pendingRefFigure);
					}
					coincidentHelper.remove();
				}

				if (centerRefPoint != null)
				{
					centerRefPoint.unfix();
					constraintContext.removeReferenceFigure(centerRefPoint);
				}
				
				if(helperRefPoint != null) 
				{
				    constraintContext.removeReferenceFigure(helperRefPoint);
				}

				// Clearing the fields lets the next drag start from scratch and turns a second
				// stop call into a no-op.
				this.pendingRefFigure = null;
				this.centerRefPoint = null;
				this.helperRefPoint = null;
				this.concentricCenter = null;
				this.coincidentHelper = null;
				// startPoint and stopPoint are cleared only when they are equal. Otherwise both
				// are kept after the drag ends.
				if(startPoint.Equals(stopPoint))
				{
					startPoint = null;
					stopPoint = null;
				}
			}
		}
		#endregion

		private bool isReferencePointShared(
			Container primitives,
			IReferencePointUV targetRefPoint) {

			// True only when the single point counts as shared and the primitive check also
			// returns true.
			return (isReferencePointShared(targetRefPoint) && isReferencePointShared(primitives)) ? true : false;

		}

		/// <summary>
		/// Returns true when there are no display primitives or no guide primitives. Otherwise it
		/// returns false only if the given primitives include at least one display primitive and at
		/// least one guide primitive. For example, a single display line with no guide primitive
		/// among the inputs leaves noGuides true, so the result is true.
		/// </summary>
		private bool isReferencePointShared(
			Container primitives) {
					
			bool noPrims = true;
			Sequence displayPrims = definition.getDisplayPrimitives();
			if(displayPrims.isEmpty()) {
				return true;
			}
			ForwardIterator itDummy = displayPrims.start();
			while(!itDummy.atEnd()) {
				BlockPrimitive prim = (BlockPrimitive)itDummy.@get();
				ForwardIterator itPrims = primitives.start();
				while(!itPrims.atEnd()) {
					if(prim.Equals(itPrims.nextElement()) == true) {
						noPrims = false;
					}
				}
				itDummy.advance();
			}

			bool noGuides = true;
			Sequence guidePrims = definition.getGuidePrimitives();
			if(guidePrims.isEmpty()) {
				return true;
			}
			ForwardIterator itGuide = guidePrims.start();
			while(!itGuide.atEnd()) {
				BlockPrimitive prim = (BlockPrimitive)itGuide.@get();
				ForwardIterator itPrims = primitives.start();
				while(!itPrims.atEnd()) {
					if(prim.Equals(itPrims.nextElement()) == true) {
						noGuides = false;
					}
				}
				itGuide.advance();
			}

            return (!noPrims && !noGuides) ? false : true;
		}

		/// <summary>
		/// The origin counts as shared. Any other point counts only if some display or guide
		/// primitive has a reference point at that position that isEqual to the target.
		/// </summary>
		private bool isReferencePointShared(
			IReferencePointUV targetRefPoint) {
					
			PointUV targetPoint = targetRefPoint.getPoint();
			if(targetPoint.Equals(PointUV.ORIGIN_UV)) 
			{
				return true; // Origin is always shared.
			}

			ForwardIterator it = definition.getDisplayPrimitives().start();
			while(!it.atEnd()) 
			{
				BlockPrimitive prim = (BlockPrimitive)it.@get();
				IReferencePointUV adjustRefPoint = prim.getReferencePoint(targetPoint);
				if(adjustRefPoint != null && adjustRefPoint.isEqual(targetRefPoint)) 
				{
					return true;
				}
				it.advance();
			}

			ForwardIterator it2 = definition.getGuidePrimitives().start();
			while(!it2.atEnd()) 
			{
				BlockPrimitive prim = (BlockPrimitive)it2.@get();
				IReferencePointUV adjustRefPoint = prim.getReferencePoint(targetPoint);
				if(adjustRefPoint != null && adjustRefPoint.isEqual(targetRefPoint)) 
				{
					return true;
				}
				it2.advance();
			}			
			return false;
		}

		/// <summary>
		/// modRefFigures records every curve already visited, so two curves that reflect each other
		/// do not recurse forever. For each external constraint of type 9 on this curve, the
		/// partner curve gets this curve's new shape reflected about the constraint's last figure.
		/// The method then recurses into the partner, and returns false at the first change that
		/// fails.
		/// </summary>
		private bool modifyBSplineGeometryDependents(BlockPrimitive bsplinePrimitive, Sequence modRefFigures) 
		{
			BSplineCurveUV curAfterMove = (BSplineCurveUV) bsplinePrimitive.getFigure();
			ConstraintContextUV constraintContext = definition.getConstraintContext();
			ReferenceBSplineCurveUV refFigAfterMove = (ReferenceBSplineCurveUV) bsplinePrimitive.getPrimaryReferenceFigureLocal();

			if (modRefFigures.contains(refFigAfterMove))
				return true;
			modRefFigures.add(refFigAfterMove);

			Sequence constraints = findExternalConstraints(refFigAfterMove);
			ForwardIterator consIter = constraints.start();
			while (!consIter.atEnd())
			{
				ConstraintUV cons = (ConstraintUV) consIter.nextElement();
				if (cons.getType() == 9)
				{
					Sequence consFigs = cons.getReferenceFigures();
					ReferenceAxisUV mirrorAxisFig = (ReferenceAxisUV) consFigs.back();
					AxisUV mirrorAxis = mirrorAxisFig.getAxis();
					TransformUV reflection = TransformUV.newReflection(mirrorAxis);

					// The partner is the constraint's first figure, unless that figure is this
					// curve, in which case it is the second.
					ReferenceBSplineCurveUV refFigBeforeMove = 
						((consFigs.front()) != refFigAfterMove ? 
							(ReferenceBSplineCurveUV)consFigs.front() : 
							(ReferenceBSplineCurveUV)consFigs.at(1));

					BSplineCurveUV oldFigBeforeMove = (BSplineCurveUV) refFigBeforeMove.getBSpline().copy();
					BSplineCurveUV curBeforeMove = (BSplineCurveUV) curAfterMove.copy();
					curBeforeMove.applyTransform(reflection);

					BlockPrimitive symPrim = (BlockPrimitive) 
						orb.narrow((IBlockPrimitive)findPrimitivesRelatedTo(refFigBeforeMove).front());

					BSplineModificationChangeItem cbc =
						new ModifyBSplineDependentItem(
							this,
							constraintContext,
							refFigBeforeMove,
							curBeforeMove,
							oldFigBeforeMove);

					recordSessionChange(cbc);
					// The change item is recorded first and checked afterwards. A failure still
					// propagates up to the caller, which cancels the transaction.
					if (!cbc.modification_succeeded || 
						!modifyBSplineGeometryDependents(symPrim, modRefFigures))
						return false;
				}
			}

			return true;
		}

		private bool modifyBSplineGeometryInternal(BlockPrimitive bsplinePrimitive, BSplineCurveUV newFigure)
		{
			// Non-flexible overload.
			return modifyBSplineGeometryInternal(bsplinePrimitive, newFigure, false);
		}

		private bool modifyBSplineGeometryInternal(BlockPrimitive bsplinePrimitive, BSplineCurveUV newFigure, bool flexible)
		{
			BlockPrimitive primitive = (BlockPrimitive)orb.narrow(bsplinePrimitive);
			ReferenceBSplineCurveUV refFigAfterMove = (ReferenceBSplineCurveUV) primitive.getPrimaryReferenceFigureLocal();
			// The original curve and whether it was closed are captured before any change, for the
			// change item and the bounds decision below.
			BSplineCurveUV curBeforeMove = (BSplineCurveUV) primitive.getFigure().copy();
			ConstraintContextUV constraintContext = definition.getConstraintContext();
			bool oldPrimClosed = primitive.getFigure().isClosed();

			// The whole edit runs in one transaction between two definition snapshots. It succeeds
			// only if the change item succeeds, every reflected partner is updated, and the
			// relations check passes after evaluation.
			openChangeTransaction();
			recordDefinitionSnapshotBeforeChange();
			BSplineModificationChangeItem cbc =
				new ModifyBSplineGeometryItem(
					this,	
					flexible,
					constraintContext,
					refFigAfterMove,
					newFigure,
					primitive,
					curBeforeMove);

			recordSessionChange(cbc);

			bool success = true;

			success = success && cbc.modification_succeeded;
			if (success)
				success = success && modifyBSplineGeometryDependents(primitive, new Array());

			if (success)
			{
				evaluateDefinition();
				success = success && getBlockRelationsConsort().checkStatus(new Array(1, bsplinePrimitive), true);
			}
			// For a flexible edit, rigidity is reset to 0 whether or not the edit succeeded. A
			// failure to reset is only logged.
			if (flexible)
			{
				bool rigidity_set = constraintContext.modifyBsplineRigidity(refFigAfterMove, 0);
				if (!rigidity_set)
				{
					ApplicationContext.debug("Set BSpline rigidity to rigid failed.");
				}
			}

			if (success)
			{
				bool newPrimClosed = primitive.getFigure().isClosed();
			
				//There is only one instance when we need to do something at close:
				//  we convert from closed to open.
				if (oldPrimClosed && !newPrimClosed)
				{
					recordConstrainBSplineBounds(primitive, null, null);
				}
				//and, one instance when we remove something at close:
				//  we convert from open to closed.
				else if (!oldPrimClosed)
                {
                    if (newPrimClosed)
                        recordRemoveBSplineBounds(primitive);
                }
				getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_12"));
				
				recordDefinitionSnapshotAfterChange();

				closeChangeTransaction();
			}
			else
			{
				// After the change is abandoned, the definition is evaluated again so the solution
				// reflects the restored state.
				cancelChangeTransaction();
				evaluateDefinition();
			}

			return success;
		}

        #endregion
        
        #region Persistent parameter values support methods
        /// <summary>
        /// A constraint that has a reference point at the same position as one of the primitive's
        /// points is re-recorded against its own figures. Positions are compared with Equals, not
        /// identity. The other constraints feed getRemovedDimensions, which drops dimensions driven
        /// by them and undriven dimensions attached to this primitive's points.
        /// </summary>
        public virtual void reapplyConstraints(
			IPrimitive primitive,
			Sequence constraints)
        {
			Sequence okConstraints = new Array();
			Sequence refFigs = primitive.getReferenceFigures();
			ForwardIterator it = constraints.start();
			while(!it.atEnd())
			{
				ConstraintUV c = (ConstraintUV)it.nextElement();
				// Check that the constraint doesn't share a rfig
				// with the modified primitive.  If it doesn't then
				// we can re-use the constraint after we reverse
				// engineer the dims.  This will save the user
				// work and leave the constrains fully constrained
				// where maybe they are fully constrained.
				bool shared = false;
				Sequence rfigs = c.getReferenceFigures();
				ForwardIterator it1 = rfigs.start();
				while(!it1.atEnd())
				{
					IReferenceFigureUV rfig = (IReferenceFigureUV)it1.nextElement();
					ForwardIterator it2 = refFigs.start();
					while(!it2.atEnd())
					{
						IReferenceFigureUV rfig2 = (IReferenceFigureUV)it2.nextElement();
						if(rfig is IReferencePointUV && rfig2 is IReferencePointUV &&
							((IReferencePointUV)rfig2).getPoint().Equals(((IReferencePointUV)rfig).getPoint()))
						{
							shared = true;
							break;
						}
					}
				}
				if(shared)
				{
					recordConstrainFigures(c, c.getReferenceFigures());
				}
				else
				{
					okConstraints.add(c);
				}
			}
			Sequence removedDims = getRemovedDimensions(new Array(1, primitive), okConstraints);
			removeDimensions(removedDims); 
        }
        #endregion
        
		private void setReferenceFiguresStatus() 
        {
            HashSet usedRefPts = new HashSet();

            // Evaluates all constraints first, so the statuses come from the current solution.
            definition.getConstraintContext().evaluateAll();

			ForwardIterator primIterator = definition.getDisplayPrimitives().start();
			while(!primIterator.atEnd()) {
				BlockPrimitive block = (BlockPrimitive)primIterator.nextElement();
				ReferenceFigureUV rf = block.getPrimaryReferenceFigureLocal();
				Sequence rfs = block.getReferenceFigures();
				ForwardIterator rfIterator = rfs.start();
				while(!rfIterator.atEnd()) {
					ReferenceFigureUV rfp = (ReferenceFigureUV)rfIterator.nextElement();
					// The primitive's primary figure, unless it is a point, takes the block's
					// magnitude status. Every other figure takes its own reference-figure status.
					// For a circle, the circle figure uses getMagnitudeStatus and its centre point
					// uses getReferenceFigureStatus.
					int status =
						(!rfp.Equals(rf) || rfp is IReferencePointUV ?
							getReferenceFigureStatus(rfp) :
							getMagnitudeStatus(block));
					rfp.setDOFStatus(status);
					if (rfp is ReferencePointUV)
						usedRefPts.add(rfp);
				}
			}

			// Reference points not reached through any display primitive still get a status here.
			// A null get means the point was not in the set.
			ForwardIterator rfpIterator = getReferencePoints().start();
			while(!rfpIterator.atEnd()) {
				ReferencePointUV rfp = (ReferencePointUV)rfpIterator.nextElement();
				if (usedRefPts.get(rfp) == null)
				{
					rfp.setDOFStatus(getReferenceFigureStatus(rfp));
				}
			}
        }

        #region My Dimensioning Methods

		public virtual void recordAddDependentValue(
			com.renvonix.constraint.server.ReferenceCircleUV refCircle,
			IDoubleValueHolder valueHolder)
		{
			// Dimension and constraint edits are wrapped as change items, so the open transaction
			// can record them.
			recordSessionChange(
				new AddDependentValueItem(
					this,
					refCircle,
					valueHolder));
		}

		public virtual BlockDimension recordAddDimension(
			DimensionUV dimension, 
			com.renvonix.parametrics.server.Parameter parameter,
			ConstraintUV constraint)
		{
			return recordAddDimension(dimension, parameter, constraint, false);
		}
		
		public virtual BlockDimension recordAddDimension(
			DimensionUV dimension, 
			com.renvonix.parametrics.server.Parameter parameter,
			ConstraintUV constraint,
			bool addedWithSketch)
		{
			// The new BlockDimension is returned to the caller, while adding it is left to the
			// recorded item. addedWithSketch is false in the shorter overload.
			BlockDimension blockDimension = 
				new BlockDimension(dimension, null);
			recordSessionChange(
				new AddBlockDimensionItem(
					this,
					blockDimension,
					parameter,
					dimension,
					constraint,
					addedWithSketch));

			return blockDimension;
		}

		private void recordConstrainBSplineBounds(
			BlockPrimitive bsplinePrimitive,
			ReferencePointUV refStart,
			ReferencePointUV refEnd)
		{
			ReferenceBSplineCurveUV refFigBSpline = (ReferenceBSplineCurveUV) bsplinePrimitive.getPrimaryReferenceFigureLocal();
			BSplineCurveUV bspline = refFigBSpline.getBSpline();
			// A closed spline gets no end constraints. For an open spline, any missing end point
			// is created at the curve's start or end, held coincident with the curve, and added to
			// the primitive.
			if (!bspline.isClosed())
			{
				if (refStart == null)
				{
					refStart = newReferencePointLocal(bspline.getStart());
				}

				ConstraintPairUV consCoincidentStart = 
					recordConstrainCoincident(refFigBSpline, refStart.getPoint(), refStart, null);

				if (refEnd == null)
				{
					refEnd = newReferencePointLocal(bspline.getEnd());
				}

				ConstraintPairUV consCoincidentEnd = 
					recordConstrainCoincident(refFigBSpline, refEnd.getPoint(), refEnd, null);

				recordAddReferenceFigure(bsplinePrimitive, refStart);
				recordAddReferenceFigure(bsplinePrimitive, refEnd);				
			} //if not closed
		}

        private void recordConstrainBSplineCurve(BlockPrimitive primitive, BSplineCurveUV bspline, ReferencePointUV refStart, ReferencePointUV refEnd)
		{
			// The reference spline is forced into the solution and added to the primitive before
			// recordConstrainBSplineBounds runs. That method reads the spline back from the
			// primitive's primary reference figure.
			ReferenceBSplineCurveUV refFigBSpline = definition.getConstraintContext().newReferenceBSpline(bspline);
			recordForceGeometryInSolution(refFigBSpline);
			recordAddReferenceFigure(primitive, refFigBSpline);
			this.recordConstrainBSplineBounds(primitive, refStart, refEnd);
		}		

		
		#endregion My Dimensioning Methods			

		#region Helper methods for Dimensioning+Constrainning
		private void recordConstrainFigures(ConstraintUV constraint, Sequence refFigures)
		{
			recordSessionChange(
				new ConstrainFiguresItem(
					this,
					constraint, refFigures
					));
		}

		private void recordConstrainPair(ConstraintPairUV constraint, ReferenceFigureUV refFigureA, ReferenceFigureUV refFigureB)
		{
			recordSessionChange(new ConstrainFigurePairItem(
				this,
                constraint,
				refFigureA,
                refFigureB));
		}

        public virtual void recordConstrainCircularArc(
            BlockPrimitive primitive,
            CircularArcUV arc,
            ReferencePointUV refCenter,
            ReferencePointUV refStart,
            ReferencePointUV refEnd
            )
        {
            // Linking the endpoints to the arc's holders as dependent points lets
            // getRemovedDimensions match dimensions on those holders to this primitive. The
            // endpoints are then held coincident with the arc's circle and added as reference
            // figures.
            recordAddDependentPoint(refStart, arc.getStartHolder());
            recordAddDependentPoint(refEnd, arc.getEndHolder());
            //Make center ReferenceCircle
            com.renvonix.constraint.server.ReferenceCircleUV refCircle = recordConstrainCircularFigure(
                primitive,
                arc,
                refCenter);
            recordConstrainCoincident(refCircle, refStart);
            recordConstrainCoincident(refCircle, refEnd);
            //Add Start/End reference figures
            recordAddReferenceFigure(primitive, refStart);
            recordAddReferenceFigure(primitive, refEnd);
        }
		#endregion
	}
}
