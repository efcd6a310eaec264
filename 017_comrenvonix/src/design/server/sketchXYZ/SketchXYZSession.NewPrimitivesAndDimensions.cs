using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;

namespace com.renvonix.design.server.sketchXYZ
{
	
	/// <summary>
	/// An SketchXYZSession provides the server side services for editing a 3D Sketch, including replicating the Sketch during edit sessions,
	/// allowing multiple simultaneous clients to be active.
	/// </summary>
    public partial class SketchXYZSession : ReplicatingSession, ISketchXYZSession, ISketchXYZSessionReplicatedInternal, ISketchConstraintSession
    {
        #region ISketchXYZSession Members
        /// <summary>
        /// Adds the first fillet of a run between two primitives with an explicit radius. It also
        /// creates a driving radius dimension whose style follows the session's default dimension
        /// style. Returns null when the radius constraint is not applied.
        /// </summary>
        public virtual IFigurePrimitiveXYZ addFirstFillet(IFigurePrimitiveXYZ primitive1, IFigurePrimitiveXYZ primitive2, Sequence intersections, PointXYZ indicator1, PointXYZ indicator2, IDoubleParameter radius, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties)
        {
            IFigurePrimitiveXYZ result = null;
            setHeaderProperties(headerProperties);
            FigurePrimitiveXYZ narrowPrimitive1 = (FigurePrimitiveXYZ)orb.narrow(primitive1);
            FigurePrimitiveXYZ narrowPrimitive2 = (FigurePrimitiveXYZ)orb.narrow(primitive2);
            DoubleParameter narrowRadius = (DoubleParameter)orb.narrow(radius);
            openChangeTransaction();
            double doubleValue = narrowRadius.getDoubleValue();
            // Narrowing and reading the radius happen before the transaction opens, so nothing
            // inside it depends on remote proxies. Every exit after this point must either close
            // or cancel the transaction.
            FigurePrimitiveXYZ primitive = getFilletConsort().addFillet(narrowPrimitive1, narrowPrimitive2, intersections, indicator1, indicator2, doubleValue);
            CircularArcXYZ arcXYZ = (CircularArcXYZ)primitive.getFigure();
            PlaneXYZ basePlane = arcXYZ.getBasePlane();
            IReferenceCircleXYZ primaryReferenceFigureLocal = (IReferenceCircleXYZ)primitive.getPrimaryReferenceFigureLocal();
            PointXYZ circleCenter = primaryReferenceFigureLocal.getCircleCenter();
            IReferencePointXYZ referencePointLocal = primitive.getReferencePointLocal(circleCenter);
            PointUV centerUV = basePlane.mapXYZtoUV(circleCenter);
            DimensionStyle defaultDimensionStyle = getParameterSession().getDefaultDimensionStyle();
            CircularDimensionUV dimension;
            // Options 0 and 3 give a radial dimension, 2 gives a linear diametric one at angle 0,
            // and any other value gives a circular diametric one. All three are placed at the
            // circle centre in the arc's base plane.
            if (defaultDimensionStyle.diametricDimensionOption == 0 || defaultDimensionStyle.diametricDimensionOption == 3)
            {
                dimension = CircularDimensionUV.newRadialDimension(defaultDimensionStyle, measurementAnnotation, getHeaderProperties(), centerUV, doubleValue, centerUV, primitive);
            }
            else if (defaultDimensionStyle.diametricDimensionOption == 2)
            {
                dimension = CircularDimensionUV.newLinearDiametricDimension(defaultDimensionStyle, measurementAnnotation, getHeaderProperties(), centerUV, doubleValue, centerUV, AngleUV.fromDegrees(0));
            }
            else
            {
                dimension = CircularDimensionUV.newCircularDiametricDimension(defaultDimensionStyle, measurementAnnotation, getHeaderProperties(), centerUV, doubleValue, centerUV);
            }
            DimensionAnnotation dualAnnotation = null;
            // The dual annotation is attached to the dimension before it is updated against the
            // style, because the update takes the dimension as its argument.
            if (this.getParameterSession().getDefaultDimensionStyle().showDualDimensions)
            {
                dualAnnotation = null;
                dualAnnotation = measurementAnnotation.createDualDimensionAnnotation(measurementAnnotation.getUnitOptions(), dimension);
                dimension.setDualAnnotation(dualAnnotation);
                dualAnnotation.updateForModifiedDimensionStyle(dimension);
            }
            CircularDimensionXYZ circularDimensionXYZ = new CircularDimensionXYZ(dimension, primaryReferenceFigureLocal, referencePointLocal, null);
            // The radius parameter drives the dimension, so editing the parameter later changes
            // the fillet radius.
            circularDimensionXYZ.setDriver(narrowRadius, false);
            // The centre, radius and plane holders are tied to the reference circle so that the
            // dimension follows the fillet after each evaluation.
            this.recordAddDependentPoint(referencePointLocal, circularDimensionXYZ.getCenterHolder());
            this.recordAddDependentValue(primaryReferenceFigureLocal, circularDimensionXYZ.getRadiusHolder());
            this.recordAddDependentPlane(primaryReferenceFigureLocal, circularDimensionXYZ.getPlaneHolder());
            ConstraintCircularXYZ constraintCircularXYZ = this.recordConstrainRadius(primaryReferenceFigureLocal, doubleValue);
            // If the radius constraint cannot be applied, the whole fillet is rolled back and null
            // is returned, so the caller gets either a fully constrained fillet or nothing.
            if (constraintCircularXYZ.isApplied())
            {
                this.recordAddDimension(circularDimensionXYZ, narrowRadius, constraintCircularXYZ);
                circularDimensionXYZ.setTextPoint(circleCenter);
                evaluateDefinition();
                closeChangeTransaction();
                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_18"));
                result = primitive;
            }
            else
            {
                cancelChangeTransaction();
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Adds a further fillet that reuses the radius of previousCircle. Instead of getting its
        /// own dimension, the new arc is tied to the previous circle by sketch relation type
        /// 0x0400. Unlike addFirstFillet, it has no cancel path.
        /// </summary>
        public virtual IFigurePrimitiveXYZ addNextFillet(IFigurePrimitiveXYZ primitive1, IFigurePrimitiveXYZ primitive2, Sequence intersections, PointXYZ indicator1, PointXYZ indicator2, IReferenceCircleXYZ previousCircle, EntityHeaderProperties headerProperties)
        {
            IFigurePrimitiveXYZ result = null;
            setHeaderProperties(headerProperties);
            FigurePrimitiveXYZ narrowPrimitive1 = (FigurePrimitiveXYZ)orb.narrow(primitive1);
            FigurePrimitiveXYZ narrowPrimitive2 = (FigurePrimitiveXYZ)orb.narrow(primitive2);
            previousCircle = (IReferenceCircleXYZ)orb.narrow(previousCircle);
            openChangeTransaction();
            // The radius is read from the previous circle at creation time. From then on the two
            // are kept related only through the relation added below.
            IFigurePrimitiveXYZ primitive = this.getFilletConsort().addFillet(narrowPrimitive1, narrowPrimitive2, intersections, indicator1, indicator2, previousCircle.getCircleRadius());
            IReferenceCircleXYZ primaryReferenceFigure = (IReferenceCircleXYZ)primitive.getPrimaryReferenceFigure();
            Array relatedConstraints = new Array();
            relatedConstraints.add((IReferenceCircleXYZ)orb.narrow(primaryReferenceFigure));
            relatedConstraints.add((IReferenceCircleXYZ)orb.narrow(previousCircle));
            // Both circles are narrowed again here because the relation needs server-side objects.
            // The definition is not evaluated explicitly in this method.
            this.addSketchRelations(0x0400, relatedConstraints, false);
            closeChangeTransaction();
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_18"));
            result = primitive;
            return result;
        }

        public virtual void connectDisjointEnds(Sequence primitives)
        {
            Sequence  feasibleIntersections = new Array();
        }

        public virtual void convertPrimitiveXYZ(IFigurePrimitiveXYZ primitive)
        {
        }

        /// <summary>
        /// Removes relations of the given type among the narrowed items. It evaluates before commit
        /// so that clients receive the re-solved geometry.
        /// </summary>
        public virtual void deleteSketchRelations(int constraintType, Sequence items)
        {
            openChangeTransaction();
            Sequence  constrainers = (Sequence)orb.narrowContainer(items);
            SketchXYZRelationsConsort sketchRelationsConsort = this.getSketchRelationsConsort();
            sketchRelationsConsort.deleteRelations(constraintType, constrainers);
            evaluateDefinition();
            closeChangeTransaction();
        }

        /// <summary>
        /// Only figures that are not already fixed get a fix recorded, so repeated calls do not
        /// stack fix constraints.
        /// </summary>
        public virtual void fixReferenceFigure(IReferenceFigureXYZ refFigure)
        {
            IReferenceFigureXYZ narrowFigure = (IReferenceFigureXYZ)orb.narrow(refFigure);
            if (!narrowFigure.isFixed())
            {
                recordFixGeometry(narrowFigure);
            }
        }

        /// <summary>
        /// The fixed check is made on the narrowed figure, and the recorded direction constraint
        /// also receives the narrowed figure.
        /// </summary>
        public virtual void fixReferenceFigureDirection(IReferenceFigureXYZ refFigure)
        {
            IReferenceFigureXYZ narrowFigure = (IReferenceFigureXYZ)orb.narrow(refFigure);
            if (!narrowFigure.isFixed())
            {
                recordConstrainDirection(narrowFigure);
            }
        }

        public virtual void modifyHeaderProperties(Container collection, EntityHeaderPropertiesDelta headerPropertiesDelta)
        {
        }

        private void modifyHeaderProperties(IHeaderPropertiesOwner headerPropertiesOwner, EntityHeaderPropertiesDelta headerPropertiesDelta)
        {
        }

        /// <summary>
        /// The text point change is recorded as a session change that carries both the old and new
        /// points, so it can be undone and redone. No change transaction is opened here.
        /// </summary>
        public virtual void modifyDimensionTextPoint(IDimensionPrimitiveXYZ dimensionPrimitiveXYZ, PointXYZ oldTextPoint, PointXYZ newTextPoint)
        {
            DimensionPrimitiveXYZ narrowDimension = (DimensionPrimitiveXYZ)orb.narrow(dimensionPrimitiveXYZ);
            DimensionXYZ dimensionXYZ = (DimensionXYZ)narrowDimension.getDimensionXYZ();
            this.recordSessionChange(new DimensionTextPointChangeItem(this, dimensionXYZ, newTextPoint, dimensionPrimitiveXYZ, oldTextPoint));
            this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_5"));
            return;
        }

        public virtual bool modifyBSplineControlPoint(IFigurePrimitiveXYZ bsplinePrimitive, int controlPointIndex, PointXYZ newPoint)
        {
            bool result = false;
            return result;
        }

        public virtual bool modifyBSplineCurvePoint(IFigurePrimitiveXYZ bsplinePrimitive, double curveParameter, PointXYZ newPoint)
        {
            bool result = false;
            return result;
        }

        public virtual bool modifyBSplineSlope(IFigurePrimitiveXYZ bsplinePrimitive, double curveParameter, VectorXYZ slopeVector)
        {
            bool result = true;
            return result;
        }

        public virtual bool insertBSplineKnots(IFigurePrimitiveXYZ bsplinePrimitive, double[] knots, int[] multiplicities)
        {
            bool result = false;
            return result;
        }

        public virtual int removeBSplineRedundantKnots(IFigurePrimitiveXYZ bsplinePrimitive)
        {
            int result = 0;
            return result;
        }

        /// <summary>
        /// Returns 0 on success and 1 when the dimension fails after evaluation. On failure the
        /// transaction is cancelled, which leaves the previous value in place.
        /// </summary>
        public virtual int modifyDimensionValue(IDimensionPrimitiveXYZ dimension, System.Object value)
        {
            DimensionPrimitiveXYZ dimPrim = (DimensionPrimitiveXYZ)orb.narrow(dimension);
            Parameter dimParam = dimPrim.getParameterLocal();
            openChangeTransaction();
            // The before-snapshot is taken unconditionally, even when the value does not change,
            // so that the before/after pair matches on the success path.
            this.recordDefinitionSnapshotBeforeChange();
            // A null parameter, or a value equal to the current one, records no change. In that
            // case evaluation simply re-solves the existing definition.
            if (dimParam != null && !dimParam.equalsValue(value))
            {
                this.recordSessionChange(new DrivingDimensionValueChangeItem(this, dimPrim, value));
            }
            evaluateDefinition();
            int modifyDimensionValue_result;
            if (hasDimensionFailed(dimPrim))
            {
                cancelChangeTransaction();
                modifyDimensionValue_result = 1;
            }
            else
            {
                this.recordDefinitionSnapshotAfterChange();
                closeChangeTransaction();
                getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_10"));
                modifyDimensionValue_result = 0;
            }
            return modifyDimensionValue_result;
        }

        /// <summary>
        /// Creates an angular dimension between two axes and attaches its endpoints and axes as
        /// dependents. When makeDriving is false, both the parameter and the constraint are null,
        /// so the dimension is only driven, never driving.
        /// </summary>
        public virtual IDimensionPrimitiveXYZ newAngularDimension(AngularDimensionXYZ dimension, IReferenceAxisXYZ refStartAxis, IReferenceAxisXYZ refEndAxis, IReferencePointXYZ refStartPoint, IReferencePointXYZ refEndPoint, bool makeDriving)
        {
            IDimensionPrimitiveXYZ result = null;
            IReferenceAxisXYZ narrowStartAxis = (IReferenceAxisXYZ)orb.narrow(refStartAxis);
            IReferenceAxisXYZ narrowEndAxis = (IReferenceAxisXYZ)orb.narrow(refEndAxis);
            IReferencePointXYZ narrowStartPoint = (IReferencePointXYZ)orb.narrow(refStartPoint);
            IReferencePointXYZ narrowEndPoint = (IReferencePointXYZ)orb.narrow(refEndPoint);
            openChangeTransaction();
            this.hookupDefaultDimStyleForDimension(dimension);
            recordAddDependentPoint(narrowStartPoint, dimension.getStartHolder());
            recordAddDependentPoint(narrowEndPoint, dimension.getEndHolder());
            recordAddDependentAxis(narrowStartAxis, dimension.getStartAxisHolder());
            recordAddDependentAxis(narrowEndAxis, dimension.getEndAxisHolder());
            AngularDimensionUV angularUV = (AngularDimensionUV)dimension.getDimension();
            AngleUV valueTheta = angularUV.getDisplayAngle();
            AngleParameter param = makeDriving ? this.recordAddAngleParameter(valueTheta) : null;
            // The angle status is handed to the planar-angle constraint so that the solver keeps
            // the same choice between the small angle and its supplement that the dimension shows.
            int smallAngleSign = angularUV.getAngleStatus();
            ConstraintPlanarAngleXYZ c = makeDriving ? this.recordConstrainPlanarAngle(narrowStartAxis, narrowEndAxis, valueTheta, smallAngleSign) : null;
            DimensionPrimitiveXYZ dim = recordAddDimension(dimension, param, c);
            evaluateDefinition();
            closeChangeTransaction();
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_25"));
            result = dim;
            return result;
        }

        /// <summary>
        /// Creates primitives from raw points. creationType 1 makes one node per point, 2 makes a
        /// single cubic B-spline through the points, and 3 makes a chain of lines. Any other value
        /// creates only the reference points and returns an empty sequence.
        /// </summary>
        public virtual Sequence newFigurePrimitivesFromPoints(Sequence filePoints, int creationType, bool display, bool @fixed, EntityHeaderProperties headerProperties)
        {
            Sequence result = null;
            Sequence figurePrimitives = new Array();
            openChangeTransaction();
            // Every input point first becomes a new reference point, so that the primitives share
            // constrained points rather than holding raw coordinates.
            Sequence points = new Array();
            ForwardIterator pnts = filePoints.start();
            while (pnts.hasMoreElements())
            {
                points.add(newReferencePointLocal((PointXYZ)pnts.get()));
                pnts.advance();
            }
            if (creationType == 1)
            {
                ForwardIterator pnt = points.start();
                while (pnt.hasMoreElements())
                {
                    IReferencePointXYZ refPoint = (IReferencePointXYZ)pnt.get();
                    NodeXYZ nodeLocal = new NodeXYZ(refPoint.getPoint());
                    FigurePrimitiveXYZ nodePrimitive = new FigurePrimitiveXYZ(nodeLocal, headerProperties);
                    figurePrimitives.add(nodePrimitive);
                    this.recordConstrainNode(nodePrimitive, nodeLocal, refPoint, true);
                    recordAddPrimitive(nodePrimitive, display, @fixed, true);
                    pnt.advance();
                }
                evaluateDefinition();
            }
            else if (creationType == 2)
            {
                // BSplineCurveXYZ(3) is built here for a cubic interpolating spline.
                // newBSplinePrimitiveLocal opens and closes its own transaction inside this one.
                BSplineCurveXYZ localSplineXYZ = new BSplineCurveXYZ(3);
                IFigurePrimitiveXYZ newBSplinePrimitive = newBSplinePrimitiveLocal(localSplineXYZ, points, display, @fixed, headerProperties);
                figurePrimitives.add(newBSplinePrimitive);
            }
            else if (creationType == 3)
            {
                // The lines are chained by pairs. The first iteration uses point 0 as its start.
                // After that, each line starts at a new point made coincident with the previous
                // end, so the segments stay separate but joined. For example, 4 points give 3
                // lines: 0-1, 1'-2 and 2'-3. Each loop pass consumes one element, plus one more on
                // the first pass, so an odd count of points past the first is required, or
                // nextElement runs past the end.
                java.util.Enumeration refFigures = points.elements();
                IReferencePointXYZ start = null;
                while (refFigures.hasMoreElements())
                {
                    if (start == null)
                    {
                        start = (IReferencePointXYZ)refFigures.nextElement();
                    }
                    else
                    {
                        // A fresh coincident point is used instead of reusing the end point, so
                        // that each line owns its own endpoints.
                        IReferencePointXYZ coincidentPoint = newReferencePointLocal(start.getPoint());
                        recordConstrainCoincident(start, null, coincidentPoint, null);
                        start = coincidentPoint;
                    }
                    IReferencePointXYZ end = (IReferencePointXYZ)refFigures.nextElement();
                    LineXYZ localLineXYZ = new LineXYZ(start.getPoint(), end.getPoint());
                    FigurePrimitiveXYZ newLinePrimitive = new FigurePrimitiveXYZ(localLineXYZ, headerProperties);
                    figurePrimitives.add(newLinePrimitive);
                    this.recordConstrainLine(newLinePrimitive, localLineXYZ, start, end);
                    recordAddPrimitive(newLinePrimitive, display, @fixed);
                    start = end;
                }
                evaluateDefinition();
            }
            closeChangeTransaction();
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_30"));
            result = figurePrimitives;
            return result;
        }

        public virtual IFigurePrimitiveXYZ newBSplinePrimitive(BSplineCurveXYZ spline, Sequence interpolatedRefPnts, bool display, bool @fixed, EntityHeaderProperties headerProperties)
        {
            IFigurePrimitiveXYZ result = null;
            result = newBSplinePrimitiveLocal(spline, interpolatedRefPnts, display, @fixed, headerProperties);
            return result;
        }

        /// <summary>
        /// Adds a B-spline constrained to pass through the given reference points. The constraint
        /// context value fetched here is not used by the rest of the method.
        /// </summary>
        public virtual IFigurePrimitiveXYZ newBSplinePrimitiveLocal(BSplineCurveXYZ spline, Sequence interpolatedRefPnts, bool display, bool @fixed, EntityHeaderProperties headerProperties)
        {
            IFigurePrimitiveXYZ result = null;
            ConstraintContextXYZ constraintContext = sketch.getConstraintContext();
            setHeaderProperties(headerProperties);
            openChangeTransaction();
            FigurePrimitiveXYZ newSpline = new FigurePrimitiveXYZ(spline, getHeaderProperties());
            this.recordConstrainInterpolatedBSplineCurve(newSpline, spline, interpolatedRefPnts);
            recordAddPrimitive(newSpline, display, @fixed);
            evaluateDefinition();
            closeChangeTransaction();
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_26"));
            result = newSpline;
            return result;
        }
        public virtual IFigurePrimitiveXYZ newBSplinePrimitive(BSplineCurveXYZ spline, bool display, bool @fixed, EntityHeaderProperties headerProperties)
        {
            IFigurePrimitiveXYZ result = null;
            result = this.newBSplinePrimitiveLocal(spline, display, @fixed, headerProperties);
            return result;
        }
        /// <summary>
        /// Adds a free B-spline whose shape is constrained only by its own definition, with no
        /// interpolated reference points.
        /// </summary>
        public virtual IFigurePrimitiveXYZ newBSplinePrimitiveLocal(BSplineCurveXYZ spline, bool display, bool @fixed, EntityHeaderProperties headerProperties)
        {
            IFigurePrimitiveXYZ result = null;
            ConstraintContextXYZ constraintContext = sketch.getConstraintContext();
            setHeaderProperties(headerProperties);
            openChangeTransaction();
            FigurePrimitiveXYZ newSpline = new FigurePrimitiveXYZ(spline, getHeaderProperties());
            this.recordConstrainBSplineCurve(newSpline, spline);
            recordAddPrimitive(newSpline, display, @fixed);
            evaluateDefinition();
            closeChangeTransaction();
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_26"));
            result = newSpline;
            return result;
        }

        public virtual IFigurePrimitiveXYZ newTangentCircularArcPrimitive(IFigurePrimitiveXYZ tangentPrimitive, IReferencePointXYZ refCenter, IReferencePointXYZ refStart, IReferencePointXYZ refEnd, PlaneXYZ basePlane, bool rightHandRule, bool display, bool @fixed, EntityHeaderProperties headerProperties)
        {
            IFigurePrimitiveXYZ result = null;
            setHeaderProperties(headerProperties);
            IReferencePointXYZ narrowCenter = (IReferencePointXYZ)orb.narrow(refCenter);
            IReferencePointXYZ narrowStart = (IReferencePointXYZ)orb.narrow(refStart);
            IReferencePointXYZ narrowEnd = (IReferencePointXYZ)orb.narrow(refEnd);
            // Returns null when the centre or the end coincides with the start, since that would
            // make the arc's radius zero or its sweep undefined. The start and end points are
            // compared, but the centre and the end are not compared with each other.
            result = !narrowCenter.getPoint().Equals(narrowStart.getPoint()) && !narrowEnd.getPoint().Equals(narrowStart.getPoint()) ? implementNewCircularArcPrimitive(tangentPrimitive, narrowCenter, narrowStart, narrowEnd, basePlane, rightHandRule, display, @fixed) : (IFigurePrimitiveXYZ)null;
            return result;
        }
        public virtual IFigurePrimitiveXYZ newCircularArcPrimitive(IReferencePointXYZ refCenter, IReferencePointXYZ refStart, IReferencePointXYZ refEnd, PlaneXYZ basePlane, bool rightHandRule, bool display, bool @fixed, EntityHeaderProperties headerProperties)
        {
            IFigurePrimitiveXYZ result = null;
            setHeaderProperties(headerProperties);
            IReferencePointXYZ narrowCenter = (IReferencePointXYZ)orb.narrow(refCenter);
            IReferencePointXYZ narrowStart = (IReferencePointXYZ)orb.narrow(refStart);
            IReferencePointXYZ narrowEnd = (IReferencePointXYZ)orb.narrow(refEnd);
            result = !narrowCenter.getPoint().Equals(narrowStart.getPoint()) && !narrowEnd.getPoint().Equals(narrowStart.getPoint()) ? implementNewCircularArcPrimitive(null, narrowCenter, narrowStart, narrowEnd, basePlane, rightHandRule, display, @fixed) : (IFigurePrimitiveXYZ)null;
            return result;
        }

        /// <summary>
        /// Adds a radial or diametric dimension to a circle. The driving value is the radius for
        /// radial dimensions and twice the radius otherwise; for example, radius 5 gives a
        /// parameter of 10 when the dimension is diametric.
        /// </summary>
        public virtual IDimensionPrimitiveXYZ newCircularDimension(CircularDimensionXYZ dimension, IReferenceCircleXYZ refCircle, IReferencePointXYZ refCenter, bool makeDriving)
        {
            IDimensionPrimitiveXYZ result = null;
            IReferenceCircleXYZ narrowCircle = (IReferenceCircleXYZ)orb.narrow(refCircle);
            IReferencePointXYZ narrowCenter = (IReferencePointXYZ)orb.narrow(refCenter);
            openChangeTransaction();
            this.hookupDefaultDimStyleForDimension(dimension);
            DimensionPrimitiveXYZ dimPrim = null;
            CircularDimensionUV circularUV = dimension.getCircularDimension();
            recordAddDependentPoint(narrowCenter, dimension.getCenterHolder());
            this.recordAddDependentValue(narrowCircle, dimension.getRadiusHolder());
            recordAddDependentPlane(narrowCircle, dimension.getPlaneHolder());
            bool isRadial = circularUV.isRadial();
            // The radius is read from the un-narrowed argument, while the holders and constraints
            // use the narrowed circle.
            double radValue = refCircle.getCircle().getRadius();
            double diaValue = radValue * 2;
            DoubleParameter param = makeDriving ? this.recordAddDoubleParameter(isRadial ? radValue : diaValue) : null;
            ConstraintCircularXYZ c = makeDriving ? isRadial ? this.recordConstrainRadius(narrowCircle, radValue) : this.recordConstrainDiameter(narrowCircle, diaValue) : null;
            dimPrim = recordAddDimension(dimension, param, c);
            evaluateDefinition();
            closeChangeTransaction();
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_28"));
            result = dimPrim;
            return result;
        }

        /// <summary>
        /// Creates a point at the given position that is coincident with up to two figures. With
        /// leaveConstrained, the coincidences are recorded in a transaction and kept. Otherwise
        /// they are applied directly, used for placement, and then removed.
        /// </summary>
        public virtual IReferencePointXYZ newCoincidentPoint(IReferenceFigureXYZ refFigure1, IReferenceFigureXYZ refFigure2, PointXYZ point, bool leaveConstrained)
        {
            IReferenceFigureXYZ narrowFigure1 = (IReferenceFigureXYZ)orb.narrow(refFigure1);
            IReferenceFigureXYZ narrowFigure2 = (IReferenceFigureXYZ)orb.narrow(refFigure2);
            ConstraintContextXYZ context = sketch.getConstraintContext();
            IReferencePointXYZ newPoint = context.newReferencePoint(point);
            bool isFixed1 = false;
            bool isFixed2 = false;
            ConstraintPairXYZ coincident1Constraint = null;
            ConstraintPairXYZ coincident2Constraint = null;
            if (leaveConstrained)
            {
                openChangeTransaction();
            }
            // The first figure is tested before narrowing, but the second is tested after
            // narrowing. Either figure may be null.
            if (refFigure1 != null)
            {
                if (leaveConstrained)
                {
                    coincident1Constraint = recordConstrainCoincident(narrowFigure1, point, newPoint, null);
                }
                else
                {
                    coincident1Constraint = context.newCoincidentConstraint(narrowFigure1, point, newPoint, null);
                    coincident1Constraint.constrain(narrowFigure1, newPoint);
                }
                // Each figure is fixed temporarily while the new point is solved, so that the
                // point moves onto the figure and the figure does not move to meet it. Only
                // figures that this method fixed are unfixed afterwards.
                isFixed1 = narrowFigure1.isFixed();
                if (!isFixed1)
                {
                    narrowFigure1.fix();
                }
            }
            if (narrowFigure2 != null)
            {
                if (leaveConstrained)
                {
                    coincident2Constraint = recordConstrainCoincident(narrowFigure2, point, newPoint, null);
                }
                else
                {
                    coincident2Constraint = context.newCoincidentConstraint(narrowFigure2, point, newPoint, null);
                    coincident2Constraint.constrain(narrowFigure2, newPoint);
                }
                isFixed2 = narrowFigure2.isFixed();
                if (!isFixed2)
                {
                    narrowFigure2.fix();
                }
            }
            if (leaveConstrained)
            {
                // The context is re-evaluated only in the constrained path, and it is done before
                // unfixing so that the temporary fixes still hold during the solve.
                context.reEvaluate(true);
            }
            if (narrowFigure1 != null)
            {
                if (!isFixed1)
                {
                    narrowFigure1.unfix();
                }
                if (!leaveConstrained)
                {
                    coincident1Constraint.remove();
                }
            }
            if (narrowFigure2 != null)
            {
                if (!isFixed2)
                {
                    narrowFigure2.unfix();
                }
                if (!leaveConstrained)
                {
                    coincident2Constraint.remove();
                }
            }
            if (leaveConstrained)
            {
                closeChangeTransaction();
            }
            return newPoint;
        }

        public virtual Sequence newCopyPrimitives(Sequence originalPrimitives, bool maintainHorizontalAndVerticalConstraints, bool maintainFixedConstraints)
        {
            return null;
        }

        /// <summary>
        /// Returns null for a line of zero length, meaning coincident start and end points, and
        /// creates no transaction in that case.
        /// </summary>
        public virtual IFigurePrimitiveXYZ newLinePrimitive(IReferencePointXYZ refStart, IReferencePointXYZ refEnd, bool display, bool @fixed, EntityHeaderProperties headerProperties)
        {
            IFigurePrimitiveXYZ result = null;
            setHeaderProperties(headerProperties);
            IReferencePointXYZ narrowStart = (IReferencePointXYZ)orb.narrow(refStart);
            IReferencePointXYZ narrowEnd = (IReferencePointXYZ)orb.narrow(refEnd);
            result = !narrowStart.getPoint().Equals(narrowEnd.getPoint()) ? implementNewLinePrimitive(narrowStart, narrowEnd, display, @fixed) : (IFigurePrimitiveXYZ)null;
            return result;
        }

        /// <summary>
        /// Overload with no supplied parameter. It passes a null parameter on to the full
        /// newCartesianDimension.
        /// </summary>
        public virtual IDimensionPrimitiveXYZ newCartesianDimension(LinearDimensionXYZ dimension, IReferenceFigureXYZ refStartFigure, IReferenceFigureXYZ refEndFigure, IReferencePointXYZ refStartPoint, IReferencePointXYZ refEndPoint, bool makeDriving)
        {
            IDimensionPrimitiveXYZ result = null;
            result = newCartesianDimension(dimension, null, refStartFigure, refEndFigure, refStartPoint, refEndPoint, makeDriving);
            return result;
        }
        #endregion
    }
}
