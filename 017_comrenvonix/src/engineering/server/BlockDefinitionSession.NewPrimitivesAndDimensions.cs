/*
 * Server-side operations of a block definition session that add sketch primitives, dimensions,
 * derived points and block instances, and that change a dimension's value or simplify a B-spline.
 * Most creators use the same sequence: store header properties, open a change transaction, record
 * the new objects and their constraint links, evaluate the definition, close the transaction, then
 * post a localized session message. Client-side interface references are narrowed through orb, or
 * cast directly, to their server types before use. The creators for coincident points and
 * midpoints fix the involved figures for a while and then restore each one's prior fixed state.
 * Inputs whose key points coincide are refused with a null result.
 */
namespace com.renvonix.engineering.server
{
	public abstract partial class BlockDefinitionSession:com.renvonix.net.collaboration.ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
        /// <summary>
        /// Works on a copy of the curve, so the primitive's figure is not changed unless a geometry
        /// update accepts the copy. The result is the number of knots removed, or 0 when nothing
        /// was removed or the update was rejected.
        /// </summary>
        public int removeBSplineRedundantKnots(IBlockPrimitive bsplinePrimitive) {
            com.renvonix.geometry.BSplineCurveUV curve;
            com.renvonix.geometry.BSplineCurveUV copy;
            int removed;
            BlockPrimitive primitive;
            bool changed;
            
            primitive = (BlockPrimitive)orb.narrow(bsplinePrimitive);
            curve = (com.renvonix.geometry.BSplineCurveUV)primitive.getFigure();
            copy = (com.renvonix.geometry.BSplineCurveUV)curve.copy();
            removed = copy.removeRedundantKnots();
            changed = false;
            
            // When the first update attempt reports no change, it is retried with the extra true
            // argument. For example, 3 knots removed, first attempt false, retry true gives 3;
            // both attempts false gives 0.
            if (removed > 0) {
                changed = modifyBSplineGeometryInternal(primitive, copy);
                if (!changed) {
                    changed = modifyBSplineGeometryInternal(primitive, copy, true);
                }
            }
            
            return changed ? removed : 0;
        }
		
		/// <summary>
		/// Returns 1 when the dimension check fails after evaluation, and the transaction is
		/// cancelled. Returns 2 when the change is committed but the session's design error flag is
		/// set. Returns 0 on a clean commit, which is the only case that posts the modify message.
		/// </summary>
		virtual public int modifyDimensionValue(IBlockDimension dimension, System.Object value)
		{
            BlockDefinitionSession session = this;
            BlockDimension internalSketchDim = (BlockDimension)dimension;
            com.renvonix.parametrics.server.Parameter compareParameter = internalSketchDim.getParameterLocal();
			
			openChangeTransaction();
			// The before-snapshot must be taken inside the open transaction so the after-snapshot
			// taken on success can be paired with it.
			recordDefinitionSnapshotBeforeChange();
			
			// If the dimension is driving then adjust the primitives.
			if (compareParameter != null && !compareParameter.equalsValue(value))
			{
				recordSessionChange(new com.renvonix.engineering.server.BlockDefinitionSession.DimChangeDrivingValue(this, internalSketchDim, value));
			}
			
			session.evaluateDefinition();
			
			// A failed status check discards everything recorded since the transaction opened,
			// including the snapshot and the driving-value change.
			if (!session.checkDimensionStatus(internalSketchDim))
			{
				cancelChangeTransaction();
				return 1;
			}
			else
			{
				int returnIfDesignError;
				
				session.recordDefinitionSnapshotAfterChange();
				closeChangeTransaction();
				
				if (designError.booleanValue())
				{
					returnIfDesignError = 2;
				}
				else
				{
					getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__MODIFY_10"));
					returnIfDesignError = 0;
				}
				return returnIfDesignError;
			}
		}
		
		/// <summary>
		/// Same as the full overload with addedWithSketch set to false.
		/// </summary>
		virtual public IBlockDimension newAngularDimension(AngularDimensionUV dimension, com.renvonix.constraint.IReferenceAxisUV refStartAxis, com.renvonix.constraint.IReferenceAxisUV refEndAxis, com.renvonix.constraint.IReferencePointUV refStartPoint, com.renvonix.constraint.IReferencePointUV refEndPoint, bool makeDriving)
		{
			return newAngularDimension(dimension, refStartAxis, refEndAxis, refStartPoint, refEndPoint, makeDriving, false);
		}
		
		/// <summary>
		/// The reference axes and points are cast directly, not narrowed, so callers must pass
		/// server-side objects. The dimension's four holders are made dependent on them so the
		/// dimension follows the geometry when it is solved.
		/// </summary>
		virtual public IBlockDimension newAngularDimension(AngularDimensionUV dimension, com.renvonix.constraint.IReferenceAxisUV refStartAxis, com.renvonix.constraint.IReferenceAxisUV refEndAxis, com.renvonix.constraint.IReferencePointUV refStartPoint, com.renvonix.constraint.IReferencePointUV refEndPoint, bool makeDriving, bool addedWithSketch)
		{
			com.renvonix.constraint.server.ReferenceAxisUV rStartAxis;
            com.renvonix.constraint.server.ReferenceAxisUV rEndAxis;
            com.renvonix.constraint.server.ReferencePointUV rStartPoint;
            com.renvonix.constraint.server.ReferencePointUV rEndPoint;
			
			rStartAxis = (com.renvonix.constraint.server.ReferenceAxisUV) refStartAxis;
			rEndAxis = (com.renvonix.constraint.server.ReferenceAxisUV) refEndAxis;
			rStartPoint = (com.renvonix.constraint.server.ReferencePointUV) refStartPoint;
			rEndPoint = (com.renvonix.constraint.server.ReferencePointUV) refEndPoint;
			
			openChangeTransaction();
			hookupDefaultDimStyleForDimension(dimension);
			recordAddDependentAxis(rStartAxis, dimension.getStartAxisHolder());
			recordAddDependentAxis(rEndAxis, dimension.getEndAxisHolder());
			recordAddDependentPoint(rStartPoint, dimension.getStartPointHolder());
			recordAddDependentPoint(rEndPoint, dimension.getEndPointHolder());
            
            // The current display angle is the starting value for both the driving parameter and
            // the angle constraint.
            com.renvonix.geometry.AngleUV displayAngle = dimension.getDisplayAngle();
            
			// When makeDriving is false, parameter and constraint are both null, and the dimension
			// is recorded with references only.
			com.renvonix.parametrics.server.AngleParameter parameter = makeDriving ? recordAddAngleParameter(displayAngle) : null;
			com.renvonix.constraint.server.ConstraintAngleUV constraint = makeDriving ? recordConstrainAngle(rStartAxis, rEndAxis, displayAngle, dimension.getAngleStatus()) : null;
			BlockDimension dim = recordAddDimension(dimension, parameter, constraint, addedWithSketch);
			
			evaluateDefinition();
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_25"));
			return dim;
		}
		
		/// <summary>
		/// Null start or end references stay null and are handed on unchanged to the constraint
		/// step.
		/// </summary>
		public IBlockPrimitive newBSplinePrimitive(com.renvonix.geometry.BSplineCurveUV spline, com.renvonix.constraint.IReferencePointUV refStart, com.renvonix.constraint.IReferencePointUV refEnd, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
            BlockDefinitionSession session = this;
            com.renvonix.constraint.server.ReferencePointUV startPt = refStart == null ? null : (com.renvonix.constraint.server.ReferencePointUV)orb.narrow(refStart);
            com.renvonix.constraint.server.ReferencePointUV endPt = refEnd == null ? null : (com.renvonix.constraint.server.ReferencePointUV)orb.narrow(refEnd);
            com.renvonix.constraint.server.ConstraintContextUV context = definition.getConstraintContext();
			// Header properties are stored on the session first, and the new primitive reads them
			// back through getHeaderProperties.
			setHeaderProperties(headerProperties);
			
			openChangeTransaction();
            
            // Create and add the spline.
			BlockPrimitive primitive = new BlockPrimitive(spline, getHeaderProperties());
			// The spline is linked to its end references before the primitive is added, so the
			// later evaluation sees both.
			session.recordConstrainBSplineCurve(primitive, spline, startPt, endPt);
			recordAddPrimitive(primitive, display, @fixed);
			
			evaluateDefinition();
			
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_26"));
			return primitive;
		}
		
		/// <summary>
		/// Adds the instance through recordAddBlockInstance and posts a message. This method itself
		/// opens no transaction and does not evaluate the definition.
		/// </summary>
		virtual public IBlockInstance newBlockInstance(IBlockDefinition blockDefinition, com.renvonix.geometry.PointUV positionPoint, double xScale, double yScale, com.renvonix.geometry.AngleUV rotationAngle, com.fenvovio.jgl.Sequence taggedFieldInstances, EntityHeaderProperties headerProperties)
		{
			BlockDefinition definition;
			BlockInstance blockInstance;
			
			setHeaderProperties(headerProperties);
			definition = (BlockDefinition) orb.narrow(blockDefinition);
			blockInstance = new BlockInstance(definition, positionPoint, xScale, yScale, rotationAngle, taggedFieldInstances, headerProperties);
			
			recordAddBlockInstance(blockInstance);
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_27"));
			return blockInstance;
		}
		
		/// <summary>
		/// Narrows the center and hands off to implementNewCirclePrimitive with a trailing true.
		/// This method does no radius check of its own.
		/// </summary>
		public IBlockPrimitive newCirclePrimitive(com.renvonix.constraint.IReferencePointUV refCenter, double radius, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
            BlockDefinitionSession session = this;
			setHeaderProperties(headerProperties);
			return session.implementNewCirclePrimitive((com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refCenter), radius, display, @fixed, true);
		}
		
		public IBlockPrimitive newCircularArcPrimitive(com.renvonix.constraint.IReferencePointUV refCenter, com.renvonix.constraint.IReferencePointUV refStart, com.renvonix.constraint.IReferencePointUV refEnd, bool rightHandRule, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
            BlockDefinitionSession session = this;
            com.renvonix.constraint.server.ReferencePointUV center;
            com.renvonix.constraint.server.ReferencePointUV start;
            com.renvonix.constraint.server.ReferencePointUV end;
			
			setHeaderProperties(headerProperties);
			
			center = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refCenter);
			start = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refStart);
			end = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refEnd);
			
			// Returns null without creating anything when the center equals the start point, or
			// when the end equals the start point. Any other case is created by
			// implementNewCircularArcPrimitive.
			return center.getPoint().Equals(start.getPoint()) || end.getPoint().Equals(start.getPoint())?null:session.implementNewCircularArcPrimitive(center, start, end, rightHandRule, display, @fixed);
		}
		
		/// <summary>
		/// Same as the full overload with addedWithSketch set to false.
		/// </summary>
		virtual public IBlockDimension newCircularDimension(CircularDimensionUV dimension, com.renvonix.constraint.IReferenceCircleUV refCircle, com.renvonix.constraint.IReferencePointUV refCenter, bool makeDriving)
		{
			return newCircularDimension(dimension, refCircle, refCenter, makeDriving, false);
		}
		
		virtual public IBlockDimension newCircularDimension(CircularDimensionUV dimension, com.renvonix.constraint.IReferenceCircleUV refCircle, com.renvonix.constraint.IReferencePointUV refCenter, bool makeDriving, bool addedWithSketch)
		{
			com.renvonix.constraint.server.ReferenceCircleUV circle = (com.renvonix.constraint.server.ReferenceCircleUV) refCircle;
			com.renvonix.constraint.server.ReferencePointUV center = (com.renvonix.constraint.server.ReferencePointUV) refCenter;
			
			openChangeTransaction();
			hookupDefaultDimStyleForDimension(dimension);
            
			// The dimension's center holder follows the center point, and its radius holder
			// follows the circle's value.
			recordAddDependentPoint(center, dimension.getCenterHolder());
			recordAddDependentValue(circle, dimension.getRadiusHolder());
            
			// Radial dimensions are driven by the radius, others by the diameter. For example, a
			// circle of radius 5 gives a parameter of 5 and a radius constraint when radial, or 10
			// and a diameter constraint otherwise.
			bool radial = dimension.isRadial();
			double radius = circle.getCircle().getRadius();
			double diam = radius * 2;
			com.renvonix.parametrics.server.DoubleParameter parameter = makeDriving ? recordAddDoubleParameter(radial ? radius : diam) : null;
			com.renvonix.constraint.server.ConstraintCircularUV constraint = null;
            
			if (makeDriving)
			{
				constraint = radial ? recordConstrainRadius(circle, radius) : recordConstrainDiameter(circle, diam);
			}
			
			BlockDimension dim = recordAddDimension(dimension, parameter, constraint, addedWithSketch);
			
			evaluateDefinition();
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_28"));
			return dim;
		}
		
		/// <summary>
		/// Creates a new reference point at the given position and ties it to up to two figures
		/// with coincident constraints. With leaveConstrained the constraints are recorded in a
		/// transaction and the context is re-solved. Without it, the constraints exist only during
		/// this call and are removed before the point is returned.
		/// </summary>
		public com.renvonix.constraint.IReferencePointUV newCoincidentPoint(com.renvonix.constraint.IReferenceFigureUV refFigure1, com.renvonix.constraint.IReferenceFigureUV refFigure2, com.renvonix.geometry.PointUV point, bool leaveConstrained)
		{
            com.renvonix.constraint.server.ReferenceFigureUV rFigure1;
            com.renvonix.constraint.server.ReferenceFigureUV rFigure2;
            com.renvonix.geometry.PointUV figure1Point;
            com.renvonix.geometry.PointUV figure2Point;
            com.renvonix.constraint.server.ConstraintContextUV context;
            com.renvonix.constraint.server.ReferencePointUV refPoint;
            bool fixed1;
            bool fixed2;
            com.renvonix.constraint.server.ConstraintPairUV coinCons1;
            com.renvonix.constraint.server.ConstraintPairUV coinCons2;
            
			rFigure1 = (com.renvonix.constraint.server.ReferenceFigureUV) orb.narrow(refFigure1);
			rFigure2 = (com.renvonix.constraint.server.ReferenceFigureUV) orb.narrow(refFigure2);
			figure1Point = point;
			figure2Point = point;
			context = definition.getConstraintContext();
			// The point is made directly in the constraint context. In the leaveConstrained case,
			// its link to the figures is recorded only through the coincident constraints.
			refPoint = context.newReferencePoint(point);
			fixed1 = false;
			fixed2 = false;
			coinCons1 = null;
			coinCons2 = null;
			
			if (leaveConstrained)
			{
				openChangeTransaction();
			}
			
			// A figure that is not supplied is skipped, so one or both figures may be absent. Its
			// fixed flag then stays false, and its constraint stays null and is never touched.
			if (refFigure1 != null)
			{
				if (leaveConstrained)
				{
					coinCons1 = recordConstrainCoincident(rFigure1, figure1Point, refPoint, null);
				}
				else
				{
					coinCons1 = context.newCoincidentConstraint(rFigure1, figure1Point, refPoint, null);
					coinCons1.constrain(rFigure1, refPoint);
				}
				
				// Each figure is fixed after being constrained. Its earlier fixed state is kept so
				// that only figures fixed here are unfixed afterwards, and figures that were
				// already fixed stay fixed.
				fixed1 = rFigure1.isFixed();
				if (!fixed1)
				{
					rFigure1.fix();
				}
			}
			
			if (rFigure2 != null)
			{
				if (leaveConstrained)
				{
					coinCons2 = recordConstrainCoincident(rFigure2, figure2Point, refPoint, null);
				}
				else
				{
					coinCons2 = context.newCoincidentConstraint(rFigure2, figure2Point, refPoint, null);
					coinCons2.constrain(rFigure2, refPoint);
				}
				
				fixed2 = rFigure2.isFixed();
				if (!fixed2)
				{
					rFigure2.fix();
				}
			}
			
			// Re-evaluation of the whole context runs only when the constraints are kept, and it
			// happens while the figures are still fixed.
			if (leaveConstrained)
			{
				context.reEvaluateALL(0);
			}
			
			if (rFigure1 != null)
			{
				if (!fixed1)
				{
					rFigure1.unfix();
				}
				
				// Temporary constraints from the unconstrained path are removed only after the
				// figures are unfixed.
				if (!leaveConstrained)
				{
					coinCons1.remove();
				}
			}
			
			if (rFigure2 != null)
			{
				if (!fixed2)
				{
					rFigure2.unfix();
				}
				
				if (!leaveConstrained)
				{
					coinCons2.remove();
				}
			}
			
			if (leaveConstrained)
			{
				closeChangeTransaction();
			}
			
			return refPoint;
		}
		
		/// <summary>
		/// Adjacent originals are connected first, inside the same transaction as the copy, so the
		/// paster can copy primitives that share endpoints. The two flags choose whether
		/// horizontal/vertical and fixed constraints are carried over to the copies.
		/// </summary>
		public com.fenvovio.jgl.Sequence newCopyPrimitives(com.fenvovio.jgl.Sequence originalPrimitives, bool maintainHorizontalAndVerticalConstraints, bool maintainFixedConstraints)
		{
            com.fenvovio.jgl.Sequence copiedPrimitives;
            BlockDefinitionSession.BlockPaster paster;
			
			paster = new BlockDefinitionSession.BlockPaster(this, definition);
			
			openChangeTransaction();
			connectAdjacentPrimitives(originalPrimitives);
			copiedPrimitives = paster.copyPrimitives(originalPrimitives, maintainHorizontalAndVerticalConstraints, maintainFixedConstraints, true);
			closeChangeTransaction();
			
			return copiedPrimitives;
		}
		
		public IBlockPrimitive newEllipsePrimitive(com.renvonix.constraint.IReferencePointUV refCenter, com.renvonix.constraint.IReferencePointUV refMajorRadius, com.renvonix.constraint.IReferencePointUV refMinorRadius, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
            BlockDefinitionSession session = this;
            com.renvonix.constraint.server.ReferencePointUV center;
            com.renvonix.constraint.server.ReferencePointUV majorRadius;
            com.renvonix.constraint.server.ReferencePointUV minorRadius;
			
			setHeaderProperties(headerProperties);
			
			center = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refCenter);
			majorRadius = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refMajorRadius);
			minorRadius = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refMinorRadius);
			
			// Returns null when the center equals the major-radius point or the minor-radius
			// point. Either case would give a zero-length axis.
			return center.getPoint().Equals(majorRadius.getPoint()) || center.getPoint().Equals(minorRadius.getPoint())?null:session.implementNewEllipsePrimitive(center, majorRadius, minorRadius, display, @fixed);
		}
		
		public IBlockPrimitive newEllipticalArcPrimitive(com.renvonix.constraint.IReferencePointUV refCenter, com.renvonix.constraint.IReferencePointUV refMajorRadius, com.renvonix.constraint.IReferencePointUV refMinorRadius, com.renvonix.constraint.IReferencePointUV refStart, com.renvonix.constraint.IReferencePointUV refEnd, bool rightHandRule, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
            BlockDefinitionSession session = this;
            com.renvonix.constraint.server.ReferencePointUV center;
            com.renvonix.constraint.server.ReferencePointUV majorRadius;
            com.renvonix.constraint.server.ReferencePointUV minorRadius;
            com.renvonix.constraint.server.ReferencePointUV start;
            com.renvonix.constraint.server.ReferencePointUV end;
			
			setHeaderProperties(headerProperties);
			
			center = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refCenter);
			majorRadius = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refMajorRadius);
			minorRadius = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refMinorRadius);
			start = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refStart);
			end = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refEnd);
			
			// Adds one more null case to the ellipse checks: an arc whose start point equals its
			// end point.
			return center.getPoint().Equals(majorRadius.getPoint()) || center.getPoint().Equals(minorRadius.getPoint()) || start.getPoint().Equals(end.getPoint())?null:session.implementNewEllipticalArcPrimitive(center, majorRadius, minorRadius, start, end, rightHandRule, display, @fixed);
		}
		
		/// <summary>
		/// Adds a figure directly to the definition's display or guide list. It opens no
		/// transaction, records no change and does not evaluate. Only node figures get a
		/// constraint.
		/// </summary>
		virtual public BlockPrimitive newImportedPrimitive(com.renvonix.geometry.FigureUV figure, bool display, EntityHeaderProperties headerProperties)
		{
            BlockDefinitionSession session = this;
            BlockPrimitive primitive;
			
			primitive = new BlockPrimitive(figure, headerProperties);
			
			if (figure is com.renvonix.geometry.NodeUV)
			{
                // A node is tied to a new reference point placed at the node's own position, so
                // the node is anchored where it already is.
                session.recordConstrainNode(primitive, (com.renvonix.geometry.NodeUV)figure, newReferencePointLocal(((com.renvonix.geometry.NodeUV)figure).getNodeHolder().getPoint()));
			}
			
			if (display)
			{
				definition.addDisplayPrimitive(primitive);
			}
			else
			{
				definition.addGuidePrimitive(primitive);
			}
			
			return primitive;
		}
		
		/// <summary>
		/// Same as the full overload without a horizontal/vertical constraint.
		/// </summary>
		public IBlockPrimitive newLinePrimitive(com.renvonix.constraint.IReferencePointUV refStart, com.renvonix.constraint.IReferencePointUV refEnd, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
			return newLinePrimitive(refStart, refEnd, display, @fixed, false, headerProperties);
		}
		
		public IBlockPrimitive newLinePrimitive(com.renvonix.constraint.IReferencePointUV refStart, com.renvonix.constraint.IReferencePointUV refEnd, bool display, bool @fixed, bool addHorzVertConstraint, EntityHeaderProperties headerProperties)
		{
            BlockDefinitionSession session = this;
			setHeaderProperties(headerProperties);
			
			// refStart is used without narrowing, and equal start and end points give null instead
			// of a zero-length line.
			return refStart.getPoint().Equals(refEnd.getPoint())?null:session.implementNewLinePrimitive(refStart, refEnd, display, @fixed, addHorzVertConstraint);
		}
		
		/// <summary>
		/// Same as the full overload with no supplied parameter and addedWithSketch set to false.
		/// </summary>
		virtual public IBlockDimension newCartesianDimension(CartesianDimensionUV dimension, com.renvonix.constraint.IReferenceFigureUV refStartFigure, com.renvonix.constraint.IReferenceFigureUV refEndFigure, com.renvonix.constraint.IReferencePointUV refStartPoint, com.renvonix.constraint.IReferencePointUV refEndPoint, bool makeDriving)
		{
			return newCartesianDimension(dimension, refStartFigure, refEndFigure, refStartPoint, refEndPoint, makeDriving, false);
		}
		
		/// <summary>
		/// Passes a null parameter, so a parameter is created later only when makeDriving is true.
		/// </summary>
		virtual public IBlockDimension newCartesianDimension(CartesianDimensionUV dimension, com.renvonix.constraint.IReferenceFigureUV refStartFigure, com.renvonix.constraint.IReferenceFigureUV refEndFigure, com.renvonix.constraint.IReferencePointUV refStartPoint, com.renvonix.constraint.IReferencePointUV refEndPoint, bool makeDriving, bool addedWithSketch)
		{
			return newCartesianDimension(dimension, null, refStartFigure, refEndFigure, refStartPoint, refEndPoint, makeDriving, addedWithSketch);
		}
		
		/// <summary>
		/// Same as the full overload with addedWithSketch set to false.
		/// </summary>
		virtual public IBlockDimension newCartesianDimension(CartesianDimensionUV dimension, com.renvonix.parametrics.IDoubleParameter parameter, com.renvonix.constraint.IReferenceFigureUV refStartFigure, com.renvonix.constraint.IReferenceFigureUV refEndFigure, com.renvonix.constraint.IReferencePointUV refStartPoint, com.renvonix.constraint.IReferencePointUV refEndPoint, bool makeDriving)
		{
			return newCartesianDimension(dimension, parameter, refStartFigure, refEndFigure, refStartPoint, refEndPoint, makeDriving, false);
		}
		
		/// <summary>
		/// A supplied parameter is used as it is. Otherwise one holding the current distance is
		/// created, but only for a driving dimension. A supplied parameter with makeDriving false
		/// gives a dimension that has a parameter but no distance constraint.
		/// </summary>
		virtual public IBlockDimension newCartesianDimension(CartesianDimensionUV dimension, com.renvonix.parametrics.IDoubleParameter parameter, com.renvonix.constraint.IReferenceFigureUV refStartFigure, com.renvonix.constraint.IReferenceFigureUV refEndFigure, com.renvonix.constraint.IReferencePointUV refStartPoint, com.renvonix.constraint.IReferencePointUV refEndPoint, bool makeDriving, bool addedWithSketch)
		{
            com.renvonix.constraint.server.ReferenceFigureUV startFigure;
            com.renvonix.constraint.server.ReferenceFigureUV endFigure;
            com.renvonix.constraint.server.ReferencePointUV startPoint;
            com.renvonix.constraint.server.ReferencePointUV endPoint;
            com.renvonix.parametrics.server.Parameter rParameter;
            com.renvonix.geometry.AxisUV axis;
            com.renvonix.geometry.VectorUV dir;
            double distance;
            com.renvonix.constraint.server.ConstraintDistanceUV constraint;
			
			startFigure = (com.renvonix.constraint.server.ReferenceFigureUV) refStartFigure;
			endFigure = (com.renvonix.constraint.server.ReferenceFigureUV) refEndFigure;
			// When a figure is itself a reference point it serves as the measured point. Otherwise
			// the separate point argument is used, so a line figure needs a point argument.
			startPoint = startFigure is com.renvonix.constraint.server.ReferencePointUV?(com.renvonix.constraint.server.ReferencePointUV) startFigure:(com.renvonix.constraint.server.ReferencePointUV) refStartPoint;
			endPoint = refEndFigure is com.renvonix.constraint.server.ReferencePointUV?(com.renvonix.constraint.server.ReferencePointUV) endFigure:(com.renvonix.constraint.server.ReferencePointUV) refEndPoint;
			rParameter = (com.renvonix.parametrics.server.Parameter) parameter;
			
			openChangeTransaction();
			hookupDefaultDimStyleForDimension(dimension);
			recordAddDependentPoint(startPoint, dimension.getStartHolder());
			recordAddDependentPoint(endPoint, dimension.getEndHolder());
			
           
			// A parallel dimension takes its axis from whichever figure is an axis, trying the
			// start figure first. If neither figure is an axis, no axis holder is linked.
			if (dimension.isParallel())
			{
				if (startFigure is com.renvonix.constraint.server.ReferenceAxisUV)
				{
					recordAddDependentAxis((com.renvonix.constraint.server.ReferenceAxisUV) startFigure, dimension.getAxisHolder());
				}
				else if (endFigure is com.renvonix.constraint.server.ReferenceAxisUV)
				{
					recordAddDependentAxis((com.renvonix.constraint.server.ReferenceAxisUV) endFigure, dimension.getAxisHolder());
				}
			}
            axis = dimension.getAxis();
			// The distance is measured along the dimension's axis direction only when the
			// dimension is not parallel and has an axis. Otherwise dir is null and the distance
			// constraint gets no direction.
			dir = (axis != null && !dimension.isParallel())?axis.direction:null;
			distance = dimension.getDistance();
			constraint = makeDriving?recordConstrainDistance(startFigure, endFigure, dir, distance):null;
			
			if (rParameter == null)
			{
				if (makeDriving)
				{
					rParameter = recordAddDoubleParameter(distance);
				}
			}
			
			BlockDimension dim = recordAddDimension(dimension, rParameter, constraint, addedWithSketch);
			
			evaluateDefinition();
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_29"));
			return dim;
		}
		
		/// <summary>
		/// Creates a reference point at the primitive's current midpoint and ties it with a
		/// coincident constraint to the figure and a midpoint constraint to the two endpoints. With
		/// leaveConstrained the constraints are recorded and the context re-solved. Otherwise they
		/// are removed before return. No transaction is opened in this method.
		/// </summary>
		public com.renvonix.constraint.IReferencePointUV newMidpoint(IBlockPrimitive blockPrimitive, bool leaveConstrained)
		{
            BlockPrimitive primitive;
            com.renvonix.constraint.server.ReferenceFigureUV referencefigure;
            com.renvonix.constraint.server.ReferencePointUV start;
            com.renvonix.constraint.server.ReferencePointUV end;
            com.renvonix.constraint.server.ConstraintContextUV context;
            com.renvonix.constraint.server.ReferencePointUV midpoint;
            bool figFixed;
            bool startFixed;
            bool endFixed;
            com.renvonix.constraint.server.ConstraintPairUV coinCon;
            com.renvonix.constraint.server.ConstraintMidPointUV midCons;
			
			primitive = (BlockPrimitive) orb.narrow(blockPrimitive);
			referencefigure = primitive.getPrimaryReferenceFigureLocal();
			// The endpoints are looked up by the figure's start and end positions, so the
			// primitive must have reference points at those positions.
			start = primitive.getReferencePointLocal(primitive.getFigure().getStart());
			end = primitive.getReferencePointLocal(primitive.getFigure().getEnd());
			context = definition.getConstraintContext();
			midpoint = context.newReferencePoint(primitive.getFigure().getMidpoint());
			figFixed = referencefigure.isFixed();
			startFixed = start.isFixed();
			endFixed = end.isFixed();
			
			// The figure and both endpoints are fixed so the new constraints act with the existing
			// geometry held still. Only those that were not fixed before are unfixed later.
			if (!figFixed)
			{
				referencefigure.fix();
			}
			if (!startFixed)
			{
				start.fix();
			}
			if (!endFixed)
			{
				end.fix();
			}
			
            coinCon = null;
            midCons = null;
			
			if (leaveConstrained)
			{
				coinCon = recordConstrainCoincident(referencefigure, midpoint);
				midCons = recordConstrainMidpoint(start, end, midpoint);
			}
			else
			{
				coinCon = context.newCoincidentConstraint();
				coinCon.constrain(midpoint, referencefigure);
				midCons = context.newMidPointConstraint();
				midCons.constrain(start, end, midpoint);
			}
			
			// The whole context is re-evaluated only when the constraints are kept.
			if (leaveConstrained)
			{
				context.reEvaluateALL(0);
			}
			
			if (!figFixed)
			{
				referencefigure.unfix();
			}
			if (!startFixed)
			{
				start.unfix();
			}
			if (!endFixed)
			{
				end.unfix();
			}
			
			// The temporary constraints are removed only after the earlier fixed state has been
			// restored.
			if (!leaveConstrained)
			{
				coinCon.remove();
				midCons.remove();
			}
			
			return midpoint;
		}
		
		/// <summary>
		/// Takes no header properties. The node uses whatever properties were last stored on the
		/// session.
		/// </summary>
		public IBlockPrimitive newNodePrimitive(com.renvonix.constraint.IReferencePointUV refPoint, bool display, bool @fixed)
		{
            BlockDefinitionSession session = this;
            com.renvonix.constraint.server.ReferencePointUV point;
            com.renvonix.geometry.NodeUV node;
            BlockPrimitive primitive;
			
			point = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refPoint);
			
			openChangeTransaction();
			node = new com.renvonix.geometry.NodeUV(point.getPoint());
			primitive = new BlockPrimitive(node, getHeaderProperties());
			
			// Constrain the node.
			session.recordConstrainNode(primitive, node, point);
			
			// Add the node.
			recordAddPrimitive(primitive, display, @fixed);
			
			evaluateDefinition();
			
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_30"));
			return primitive;
		}
		
		/// <summary>
		/// Builds the polyline from the reference points in sequence order. An empty sequence still
		/// adds a polyline with no vertices.
		/// </summary>
		public IBlockPrimitive newPolyLinePrimitive(com.fenvovio.jgl.Sequence refPoints, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
			setHeaderProperties(headerProperties);
			openChangeTransaction();
            
            com.renvonix.geometry.PolyLineUV polyLine = new com.renvonix.geometry.PolyLineUV();
			BlockPrimitive primitive = new BlockPrimitive(polyLine, getHeaderProperties());
			refPoints = (com.fenvovio.jgl.Sequence) orb.narrowContainer(refPoints);
			com.fenvovio.jgl.ForwardIterator pIt = refPoints.start();
			while (!pIt.atEnd())
			{
				com.renvonix.constraint.server.ReferencePointUV rPoint = (com.renvonix.constraint.server.ReferencePointUV) pIt.get();
				// Each point adds a vertex at the tail and makes that vertex's holder follow the
				// reference point. The point is forced into the solution and recorded as a
				// reference figure of the primitive.
				recordAddDependentPoint(rPoint, polyLine.addTail(rPoint.getPoint()));
				recordForceGeometryInSolution(rPoint);
				recordAddReferenceFigure(primitive, rPoint);
				pIt.advance();
			}
			
			// Add the new polyline.
			recordAddPrimitive(primitive, display, @fixed);
			
			evaluateDefinition();
			
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_31"));
			return primitive;
		}
		
		public IBlockPrimitive newPrimitive(com.renvonix.geometry.FigureUV figure, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
			return newPrimitive(figure, display, @fixed, false, headerProperties);
		}
		
		/// <summary>
		/// Creates the primitive through internalNewPrimitive inside one transaction. With
		/// addEndPointConstraints, coincident constraints are then recorded from the endpoint map
		/// that the creation step fills. This method does not evaluate the definition and posts no
		/// message.
		/// </summary>
		public IBlockPrimitive newPrimitive(com.renvonix.geometry.FigureUV figure, bool display, bool @fixed, bool addEndPointConstraints, EntityHeaderProperties headerProperties)
		{
            BlockDefinitionSession session = this;
            
            IBlockPrimitive primitive = null;
            com.fenvovio.jgl.HashMap endPointMap = null;
            
            if (addEndPointConstraints)
			{
				endPointMap = new com.fenvovio.jgl.HashMap();
			}
			
			setHeaderProperties(headerProperties);
			
			openChangeTransaction();
			primitive = session.internalNewPrimitive(figure, display, @fixed, headerProperties, endPointMap);
			
			// Only map entries whose value is a Pair of two reference figures produce a
			// constraint. Any other entry is skipped.
			if (addEndPointConstraints)
			{
				com.fenvovio.jgl.ForwardIterator endPointItr = endPointMap.start();
				while (endPointItr.hasMoreElements())
				{
					com.fenvovio.jgl.Pair pair0 = (com.fenvovio.jgl.Pair) endPointItr.nextElement();
					if (pair0.second is com.fenvovio.jgl.Pair)
					{
						com.fenvovio.jgl.Pair pair1 = (com.fenvovio.jgl.Pair) pair0.second;
						if (pair1.first is com.renvonix.constraint.server.ReferenceFigureUV && pair1.second is com.renvonix.constraint.server.ReferenceFigureUV)
						{
							session.recordConstrainCoincident((com.renvonix.constraint.server.ReferenceFigureUV) pair1.first, (com.renvonix.constraint.server.ReferenceFigureUV) pair1.second);
						}
					}
				}
			}
			
			closeChangeTransaction();
			
			return primitive;
		}
		
		/// <summary>
		/// The figure router sends the figure to the NewPatternPrimitiveImpl case for its figure
		/// type, and passes it the endpoint map, which may be null, and the display, fixed and
		/// header options.
		/// </summary>
		private IBlockPrimitive internalNewPrimitive(com.renvonix.geometry.FigureUV figure, bool display, bool @fixed, EntityHeaderProperties headerProperties, com.fenvovio.jgl.HashMap endPoints)
		{
			com.renvonix.geometry.FigureRouter fRouter;
            IBlockPrimitive primitive;
			
			fRouter = new BlockDefinitionSession.NewPatternPrimitiveImpl(this, endPoints, display, @fixed, headerProperties);
		
			primitive = (IBlockPrimitive) fRouter.execute(figure);
			
			return primitive;
		}
		
		/// <summary>
		/// Same steps as newPolyLinePrimitive, but the points are control points of a SplineUV,
		/// each added at the tail in sequence order.
		/// </summary>
		public IBlockPrimitive newSplinePrimitive(com.fenvovio.jgl.Sequence refPoints, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
			setHeaderProperties(headerProperties);
			openChangeTransaction();
            
            com.renvonix.geometry.SplineUV spline = new com.renvonix.geometry.SplineUV();
			BlockPrimitive primitive = new BlockPrimitive(spline, getHeaderProperties());
			refPoints = (com.fenvovio.jgl.Sequence) orb.narrowContainer(refPoints);
			com.fenvovio.jgl.ForwardIterator pIt = refPoints.start();
			while (!pIt.atEnd())
			{
				com.renvonix.constraint.server.ReferencePointUV rPoint = (com.renvonix.constraint.server.ReferencePointUV) pIt.get();
				recordAddDependentPoint(rPoint, spline.addTail(rPoint.getPoint()));
				recordForceGeometryInSolution(rPoint);
				recordAddReferenceFigure(primitive, rPoint);
				pIt.advance();
			}
			
			recordAddPrimitive(primitive, display, @fixed);
			
			evaluateDefinition();
			
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_32"));
			return primitive;
		}
	}
}
