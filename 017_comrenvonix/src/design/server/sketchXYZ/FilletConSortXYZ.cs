/*
 * Builds a fillet arc between two sketch primitives in a sketch session and returns the new arc
 * primitive. addFillet stores the primitives, their intersection points, two indicator points and
 * the radius in instance fields, then passes both figures to a two-level router. startRouter's
 * connectors, registered per figure class, hand the pair in reversed order to a second router,
 * whose connectors call an implementFilletDefinition method on this object. The line–line handler
 * reads the shared fields, computes the tangent points and center, records the new points, arc and
 * constraints in the session, and leaves the arc in filletPrimitive for addFillet to return.
 */
using System;
using jq = com.fenvovio.jgl;
using java.util;
using com.renvonix.constraint;
namespace com.renvonix.design.server.sketchXYZ{
    using com.renvonix.geometry;
    using com.renvonix.utils;

public class FilletConSortXYZ:CornerConSortXYZ {
    public const bool FIRST_PRIMITIVE = true;
    public const bool SECOND_PRIMITIVE = false;
    /// <summary>
    /// Indicator points mark which side of each figure the fillet lies on; the line–line handler
    /// overwrites them with projected, shortened copies, so they change during a call.
    /// </summary>
    private PointXYZ indicator1;
    private PointXYZ indicator2;
    /// <summary>
    /// Candidate intersection points of the two figures; getIntersection reads only the front and
    /// back elements.
    /// </summary>
    private jq::Sequence intersections;
    /// <summary>
    /// Result slot shared between addFillet and the handlers; it is reset to null before each
    /// routing pass and assigned only by the line–line handler.
    /// </summary>
    private FigurePrimitiveXYZ filletPrimitive;
    private double filletRadius;
    private FigurePrimitiveXYZ primitive1;
    private FigurePrimitiveXYZ primitive2;
    /// <summary>
    /// Second-level router used when the first figure is a line; its connectors are keyed by the
    /// class of the other figure.
    /// </summary>
    private Router axisRouter = new Router();
    private Router circularArcRouter = new Router();
    private Router ellipticalArcRouter = new Router();
    /// <summary>
    /// Entry router, keyed by figure class, whose connectors forward to axisRouter,
    /// circularArcRouter or ellipticalArcRouter.
    /// </summary>
    private Router startRouter = new Router();

    /// <summary>
    /// The field initializers create all four routers before this body runs, so the start router
    /// can capture the other routers before they are filled in. Each connector holds a reference to
    /// its router, and later registrations into that router are still seen.
    /// </summary>
    public FilletConSortXYZ(SketchXYZSession session):base(session)
    {
        initializeStartRouter();
        initializeAxisRouter();
        initializeCircularArcRouter();
        initializeEllipticalArcRouter();
    }

    /// <summary>
    /// Synchronized locks on this instance, so concurrent calls cannot interleave their writes to
    /// the shared fields that initialize sets and the handlers read.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public virtual FigurePrimitiveXYZ addFillet(
        FigurePrimitiveXYZ primitive1,
        FigurePrimitiveXYZ primitive2,
        jq.Sequence intersections,
        PointXYZ indicator1,
        PointXYZ indicator2,
        double filletRadius)
    {
        // initialize stores the arguments into fields with opposite numbers, while the routing
        // call below uses the parameters in their given order.
        initialize(
            primitive1,
            primitive2,
            intersections,
            indicator1,
            indicator2,
            filletRadius);
        filletPrimitive = null;
        startRouter.execute(primitive1.getFigure(), primitive2.getFigure());

        // Stays null when the routed handler does not assign filletPrimitive.
        return filletPrimitive;
    }

    /// <summary>
    /// Chooses the endpoint of segment p1–p2 that bounds the fillet side, given the intersection q
    /// and the indicator d. If q coincides with an endpoint within 1E-06, or lies beyond that end,
    /// that endpoint is returned.
    /// </summary>
    private IReferencePointXYZ getActivatedBoundaryPoint(
        IReferencePointXYZ p1,
        IReferencePointXYZ p2,
        PointXYZ q,
        PointXYZ d)
    {
        DomainFinderXYZ enterprise = new DomainFinderXYZ();
        PointXYZ p1Point = p1.getPoint();
        PointXYZ p2Point = p2.getPoint();
        LineXYZ axis = new LineXYZ(p1Point, p2Point);
        int domain = 0;
        IReferencePointXYZ boundaryPoint;
        // The assignment to domain runs only when the first distance test fails; the else-if reads
        // domain only in that same case, so it is never read at its initial 0.
        if (p1Point.distance(q) < 1E-06
            || (domain = enterprise.getDomain(axis, q)) == DomainFinderXYZ.DOMAIN_OUTSIDE_START_POINT)
            boundaryPoint = p1;
        else if (p2Point.distance(q) < 1E-06
            || domain == DomainFinderXYZ.DOMAIN_OUTSIDE_END_POINT)
            boundaryPoint = p2;
        else {
            // When q lies inside the segment, d is projected onto the segment's line and a line is
            // built from that projection to q. If p1 lies beyond the projection end of that line,
            // p2 is chosen; otherwise p1 is chosen.
            PointXYZ intersection = axis.asAxis().getPointProjection(d);
            axis = new LineXYZ(intersection, q);
            if (enterprise.getDomain(axis, p1Point) == DomainFinderXYZ.DOMAIN_OUTSIDE_START_POINT)
                boundaryPoint = p2;
            else
                boundaryPoint = p1;
        }
        return boundaryPoint;
    }

    /// <summary>
    /// Returns the arc endpoint that bounds the fillet side for q and d. Within the arc's domain, a
    /// point coinciding with q wins; otherwise a sub-arc runs from the rule-dependent start through
    /// q, and start is returned if d falls inside it, end if not.
    /// </summary>
    private PointXYZ getActivatedArcBoundaryPoint(
        CircularArcXYZ arc,
        PointXYZ q,
        PointXYZ d)
    {
        DomainFinderXYZ enterprise = new DomainFinderXYZ();
        PointXYZ center = arc.getCenter();
        PointXYZ start = null;
        PointXYZ end = null;
        int domain = enterprise.getDomain(arc, q);
        PointXYZ boundaryPoint;
        if (arc.getStart().distance(q) > 1E-06
            || arc.getEnd().distance(q) > 1E-06) {
            if (domain == DomainFinderXYZ.DOMAIN_WITHIN) {
                if (arc.getStart().distance(q) < 1E-06)
                    return arc.getStart();
                else if (arc.getEnd().distance(q) < 1E-06)
                    return arc.getEnd();
                // Start and end are exchanged when the arc follows the right-hand rule, so the
                // sub-arc built below always sweeps from the same side.
                if (!arc.isRightHandRule()) {
                    start = arc.getStart();
                    end = arc.getEnd();
                }
                else {
                    end = arc.getStart();
                    start = arc.getEnd();
                }
                CircularArcXYZ startAxis = new CircularArcXYZ(center,
                    start,
                    q,
                    true /*We know that the primitive should be bounded by the given domain*/);
                if (enterprise.getDomain(startAxis, d) == DomainFinderXYZ.DOMAIN_WITHIN)
                    return start;
                else
                    return end;
            }
        }
        // Fallback: returns whichever endpoint is nearer to q, and end on a tie.
        start = arc.getStart();
        end = arc.getEnd();
        if (q.distance(start) < q.distance(end))
            boundaryPoint = start;
        else
            boundaryPoint = end;
        return boundaryPoint;
    }

    private bool getFilletArcOrientation(
        PointXYZ indicator1,
        PointXYZ indicator2,
        PointXYZ intersection,
        PlaneXYZ basePlane)
    {
        return false;
    }

    /// <summary>
    /// Builds a plane through the intersection with the normal v2 × v1. Swapping the indicators
    /// flips the normal.
    /// </summary>
    private PlaneXYZ getBasePlane(
        PointXYZ indicator1,
        PointXYZ indicator2,
        PointXYZ intersection)
    {
        VectorXYZ v1 = new VectorXYZ(indicator1, intersection);
        VectorXYZ v2 = new VectorXYZ(indicator2, intersection);
        VectorXYZ normal = v2.crossProduct(v1);
        return new PlaneXYZ(intersection, normal);
    }

    /// <summary>
    /// With more than one candidate, returns whichever of the first and last points is nearer to
    /// indicator1, and the first on a tie. For example, with distances 3 and 5 the front point is
    /// kept; with 5 and 3 the back point is taken.
    /// </summary>
    private PointXYZ getIntersection()
    {
        PointXYZ intersection = (PointXYZ)intersections.front();
        if (intersections.size() > 1) {
            PointXYZ intersection2 = (PointXYZ)intersections.back();
            intersection =
                indicator1.distance(intersection)
                    > indicator1.distance(intersection2)
                    ? intersection2
                    : intersection;
        }
        return intersection;
    }

    /// <summary>
    /// Builds a fillet between two lines. It fixes both line reference figures so the session
    /// cannot move them while constraints are recorded, then restores their earlier fixed state at
    /// the end.
    /// </summary>
    private void implementFilletDefinition(LineXYZ figure1, LineXYZ figure2)
    {
        FilletConSortXYZ filletConSortInitializer = this;
        PointXYZ intersection = filletConSortInitializer.getIntersection();
        IReferenceFigureXYZ primReferenceFigure1 =
            primitive1.getPrimaryReferenceFigureLocal();
        IReferenceFigureXYZ primReferenceFigure2 =
            primitive2.getPrimaryReferenceFigureLocal();
        bool prim1Fixed = primReferenceFigure1.isFixed();
        bool prim2Fixed = primReferenceFigure2.isFixed();
        primReferenceFigure1.fix();
        primReferenceFigure2.fix();
        IReferencePointXYZ primitive1start =
            primitive1.getReferencePointLocal(figure1.getStart());
        IReferencePointXYZ primitive1end =
            primitive1.getReferencePointLocal(figure1.getEnd());
        IReferencePointXYZ primitive2start =
            primitive2.getReferencePointLocal(figure2.getStart());
        IReferencePointXYZ primitive2end =
            primitive2.getReferencePointLocal(figure2.getEnd());
        // The indicators are replaced by their projections onto the lines, so every later
        // direction lies along a line.
        indicator1
            = figure1.getProjection(indicator1);
        indicator2
            = figure2.getProjection(indicator2);
        // Halves the distance to the intersection until it is at most 2.5 × radius. For example,
        // with radius 1 and distance 10 the steps are 5, then 2.5, and the loop stops because 2.5
        // is not greater than 2.5.
        while (indicator1.distance(intersection) > 2.5 * filletRadius)
            indicator1 = PointXYZ.midPoint(indicator1, intersection);
        while (indicator2.distance(intersection) > 2.5 * filletRadius)
            indicator2 = PointXYZ.midPoint(indicator2, intersection);
        PointXYZ start1 =
            filletConSortInitializer
                .getActivatedBoundaryPoint(primitive1start, primitive1end,
                    intersection, indicator1)
                .getPoint();
        PointXYZ start2 =
            filletConSortInitializer
                .getActivatedBoundaryPoint(primitive2start, primitive2end,
                    intersection, indicator2)
                .getPoint();
        // The line end nearest the activated boundary point becomes the holder that the fillet's
        // start depends on.
        IPointHolderXYZ endHolder1 =
            figure1.getNearestEndHolder(start1);
        IPointHolderXYZ endHolder2 =
            figure2.getNearestEndHolder(start2);
        prepareEndPoint(endHolder1, primitive1);
        prepareEndPoint(endHolder2, primitive2);
        VectorXYZ norm1 = new VectorXYZ(intersection, indicator1);
        VectorXYZ norm2 = new VectorXYZ(intersection, indicator2);
        // The plane's normal is norm1 × norm2 and norm1 is passed as its third argument; the UV
        // angles below are measured in this plane.
        PlaneXYZ basePlane =
            new PlaneXYZ(
                intersection,
                norm1.crossProduct(norm2),
                norm1);
        PointUV P = basePlane.mapXYZtoUV(indicator1);
        PointUV Z = basePlane.mapXYZtoUV(indicator2);
        PointUV thisDock = basePlane.mapXYZtoUV(intersection);
        VectorUV vector1 = new VectorUV(thisDock, P);
        VectorUV vector2 = new VectorUV(thisDock, Z);
        AngleUV angle1 = vector1.asAngle();
        AngleUV angle2 = vector2.asAngle();
        AngleUV angleBetween = null;
        // angleBetween is half the angle between the two directions; the order of subtraction is
        // chosen by whether angle1 − angle2 exceeds π.
        if (angle1.subtract(angle2).getRadians() > AngleUV.PI.getRadians())
            angleBetween =
                AngleUV.fromRadians(
                    Math.Abs(angle2.subtract(angle1).getRadians() / 2.0));
        else
            angleBetween =
                AngleUV.fromRadians(
                    Math.Abs(angle1.subtract(angle2).getRadians() / 2.0));
        // The tangent distance from the intersection is r / tan θ and the center distance is r /
        // sin θ. For lines at 90° with r = 1, θ = 45°, which gives 1 and about 1.414. The lines
        // must meet at a nonzero angle, because at θ = 0 both divisions are by zero.
        double radiusLength = filletRadius / Math.Tan(angleBetween.getRadians());
        double centerLength = filletRadius / Math.Sin(angleBetween.getRadians());
        VectorXYZ norm3 =
            new VectorXYZ(intersection, indicator1).normalize();
        VectorXYZ norm4 =
            new VectorXYZ(intersection, indicator2).normalize();
        PointXYZ start = intersection.asVector().add(norm3.scale(radiusLength)).asPoint();
        PointXYZ end = intersection.asVector().add(norm4.scale(radiusLength)).asPoint();
        // Both tangent points lie the same distance from the intersection, so the direction to
        // their midpoint is the angle bisector, along which the center lies.
        PointXYZ midPoint = PointXYZ.midPoint(start, end);
        VectorXYZ norm5 =
            new VectorXYZ(intersection, midPoint).normalize();
        PointXYZ center =
            intersection.asVector().add(norm5.scale(centerLength)).asPoint();
        IReferencePointXYZ newCenter = filletConSortInitializer.getSession().newReferencePointLocal(center);
        IReferencePointXYZ newStart =
            filletConSortInitializer.getSession().newReferencePointLocal(start);
        IReferencePointXYZ newEnd =
            filletConSortInitializer.getSession().newReferencePointLocal(end);
        // The new start and end points are tied to the line end holders and made coincident with
        // the lines before the arc primitive is created from them.
        filletConSortInitializer.getSession().recordAddDependentPoint(newStart, endHolder1);
        filletConSortInitializer.getSession().recordAddDependentPoint(newEnd, endHolder2);
        filletConSortInitializer.getSession().recordConstrainCoincident(primReferenceFigure1, newStart);
        filletConSortInitializer.getSession().recordConstrainCoincident(primReferenceFigure2, newEnd);
        filletConSortInitializer.getSession().recordAddReferenceFigure(primitive1, newStart);
        filletConSortInitializer.getSession().recordAddReferenceFigure(primitive2, newEnd);
        filletPrimitive = (FigurePrimitiveXYZ)filletConSortInitializer.getSession().newCircularArcPrimitive(
            newCenter,
            newStart,
            newEnd,
            basePlane,
            filletConSortInitializer.getFilletArcOrientation(
                indicator1,
                indicator2,
                intersection,
                basePlane),
            true,
            false,
            filletConSortInitializer.getSession().getHeaderProperties());
        IReferenceCircleXYZ circularReferenceFigure =
            (IReferenceCircleXYZ)filletPrimitive.getPrimaryReferenceFigureLocal();
        IReferencePointXYZ referencePoint1 =
            primitive1.getReferencePointLocal(endHolder1.getPoint());
        IReferencePointXYZ referencePoint2 =
            primitive2.getReferencePointLocal(endHolder2.getPoint());
        // The tangent constraints need the arc's reference figure, so they are recorded only after
        // the arc primitive exists; evaluateMinimumDefinition then runs while both lines are still
        // fixed.
        filletConSortInitializer.getSession().recordConstrainTangent(circularReferenceFigure, start, primReferenceFigure1, start);
        filletConSortInitializer.getSession().recordConstrainTangent(circularReferenceFigure, end, primReferenceFigure2, end);
        filletConSortInitializer.getSession().evaluateMinimumDefinition();
        if (!prim1Fixed)
            primReferenceFigure1.unfix();
        if (!prim2Fixed)
            primReferenceFigure2.unfix();
    }

    /// <summary>
    /// Swaps the stored primitives and indicators, then forwards with the arguments reversed, which
    /// selects the (FigureXYZ, LineXYZ) overload.
    /// </summary>
    private void implementFilletDefinition(
        LineXYZ axis,
        FigureXYZ arc)
    {
        FilletConSortXYZ filletConSortInitializer = this;
        filletConSortInitializer.switchBlockPrimitives();
        filletConSortInitializer.implementFilletDefinition(arc, axis);
    }

    private void implementFilletDefinition(
        FigureXYZ figure1,
        LineXYZ figure2)
    {
    }

    private void implementFilletDefinitionOnArcs(
        FigureXYZ figure1,
        FigureXYZ figure2)
    {
    }

    /// <summary>
    /// Stores the radius and intersections unchanged, but writes each primitive and indicator into
    /// the field with the other number.
    /// </summary>
    private void initialize(
        FigurePrimitiveXYZ primitive1,
        FigurePrimitiveXYZ primitive2,
        jq.Sequence intersections,
        PointXYZ indicator1,
        PointXYZ indicator2,
        double filletRadius)
    {
        this.filletRadius = filletRadius;
        this.indicator2 = indicator1;
        this.indicator1 = indicator2;
        this.intersections = intersections;
        this.primitive2 = primitive1;
        this.primitive1 = primitive2;
    }

    /// <summary>
    /// Exchanges both primitive fields and both indicator fields together, so each indicator stays
    /// paired with its primitive.
    /// </summary>
    private void switchBlockPrimitives()
    {
        FigurePrimitiveXYZ temporaryPrimitive = primitive1;
        primitive1 = primitive2;
        primitive2 = temporaryPrimitive;
        PointXYZ temporaryPoint = indicator1;
        indicator1 = indicator2;
        indicator2 = temporaryPoint;
    }

    /// <summary>
    /// Keys each first-figure class to a connector that forwards to the matching second-level
    /// router.
    /// </summary>
    private void initializeStartRouter()
    {
        startRouter.registerConnector(
            java.lang.Class.FromType(typeof(LineXYZ)), new ArgumentRouteConnector(axisRouter));
        startRouter.registerConnector(
            java.lang.Class.FromType(typeof(CircularArcXYZ)), new ArgumentRouteConnector(circularArcRouter));
        startRouter.registerConnector(
            java.lang.Class.FromType(typeof(EllipticalArcXYZ)), new ArgumentRouteConnector(ellipticalArcRouter));
    }

    private void initializeAxisRouter()
    {
        axisRouter.registerConnector(
            java.lang.Class.FromType(typeof(LineXYZ)), 
            new AxisAxisConnector(this));
        axisRouter.registerConnector(
            java.lang.Class.FromType(typeof(CircularArcXYZ)), 
            new AxisCircularArcConnector(this));
        axisRouter.registerConnector(
            java.lang.Class.FromType(typeof(EllipticalArcXYZ)), 
            new AxisEllipticalArcConnector(this));
    }

    private void initializeCircularArcRouter()
    {
        circularArcRouter.registerConnector(
            java.lang.Class.FromType(typeof(LineXYZ)), 
            new CircularArcAxisConnector(this));
        circularArcRouter.registerConnector(
            java.lang.Class.FromType(typeof(CircularArcXYZ)), 
            new CircularArcCircularArcConnector(this));
        circularArcRouter.registerConnector(
            java.lang.Class.FromType(typeof(EllipticalArcXYZ)), 
            new CircularArcEllipticalArcConnector(this));
    }

    private void initializeEllipticalArcRouter()
    {
        ellipticalArcRouter.registerConnector(
            java.lang.Class.FromType(typeof(LineXYZ)), 
            new EllipticalArcAxisConnector(this));
        ellipticalArcRouter.registerConnector(
            java.lang.Class.FromType(typeof(CircularArcXYZ)), 
            new EllipticalArcCircularArcConnector(this));
        ellipticalArcRouter.registerConnector(
            java.lang.Class.FromType(typeof(EllipticalArcXYZ)), 
            new EllipticalArcEllipticalArcConnector(this));
    }

    /// <summary>
    /// Forwards to another router with the two arguments swapped, so the second router receives the
    /// other figure first.
    /// </summary>
    class ArgumentRouteConnector:IRouteConnector {
        private Router argumentRouter;

        public ArgumentRouteConnector(Router argumentRouter)
        {
            this.argumentRouter = argumentRouter;
        }

        public virtual void execute(Object @object, Object argument)
        {
            argumentRouter.execute(argument, @object);
        }
    }

    /// <summary>
    /// Nested connectors keep a reference to the owning instance so that they can call its private
    /// fillet methods. Each casts its arguments, and an argument of the wrong type raises
    /// InvalidCastException.
    /// </summary>
    public class AxisAxisConnector:IRouteConnector {
        private FilletConSortXYZ owner;

        public AxisAxisConnector(FilletConSortXYZ owner)
        {
            this.owner = owner;
        }

        public virtual void execute(Object @object, Object assumedAxis) {
            owner.implementFilletDefinition(
                (LineXYZ)@object,
                (LineXYZ)assumedAxis);
        }
    }

    public class AxisCircularArcConnector:IRouteConnector {
        private FilletConSortXYZ owner;

        public AxisCircularArcConnector(FilletConSortXYZ owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The static types of the casts select the (FigureXYZ, LineXYZ) overload of
        /// implementFilletDefinition.
        /// </summary>
        public virtual void execute(Object @object, Object assumedAxis) {
            owner.implementFilletDefinition(
                (FigureXYZ)@object,
                (LineXYZ)assumedAxis);
        }
    }

    public class AxisEllipticalArcConnector:IRouteConnector {
        private FilletConSortXYZ owner;

        public AxisEllipticalArcConnector(FilletConSortXYZ owner)
        {
            this.owner = owner;
        }

        public virtual void execute(Object @object, Object assumedAxis) {
            owner.implementFilletDefinition(
                (FigureXYZ)@object,
                (LineXYZ)assumedAxis);
        }
    }

    public class CircularArcAxisConnector:IRouteConnector {
        private FilletConSortXYZ owner;

        public CircularArcAxisConnector(FilletConSortXYZ owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The casts select the (LineXYZ, FigureXYZ) overload, which swaps the primitives before
        /// forwarding.
        /// </summary>
        public virtual void execute(Object @object, Object assumedCircularArc) {
            owner.implementFilletDefinition(
                (LineXYZ)@object,
                (FigureXYZ)assumedCircularArc);
        }
    }

    public class CircularArcCircularArcConnector:IRouteConnector {
        private FilletConSortXYZ owner;

        public CircularArcCircularArcConnector(FilletConSortXYZ owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The cast to CircularArcXYZ checks the second figure's type before it is passed on as a
        /// FigureXYZ.
        /// </summary>
        public virtual void execute(Object @object, Object assumedCircularArc) {
            owner.implementFilletDefinitionOnArcs(
                (FigureXYZ)@object,
                (CircularArcXYZ)assumedCircularArc);
        }
    }

    public class CircularArcEllipticalArcConnector:IRouteConnector {
        private FilletConSortXYZ owner;

        public CircularArcEllipticalArcConnector(FilletConSortXYZ owner)
        {
            this.owner = owner;
        }

        public virtual void execute(Object @object, Object assumedCircularArc) {
            owner.implementFilletDefinitionOnArcs(
                (FigureXYZ)@object,
                (CircularArcXYZ)assumedCircularArc);
        }
    }

    public class EllipticalArcAxisConnector:IRouteConnector {
        private FilletConSortXYZ owner;

        public EllipticalArcAxisConnector(FilletConSortXYZ owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Uses the same (LineXYZ, FigureXYZ) overload as CircularArcAxisConnector, so the stored
        /// primitives are swapped here too.
        /// </summary>
        public virtual void execute(Object @object, Object assumedEllipticalArc) {
            owner.implementFilletDefinition(
                (LineXYZ)@object,
                (FigureXYZ)assumedEllipticalArc);
        }
    }

    public class EllipticalArcCircularArcConnector:IRouteConnector {
        private FilletConSortXYZ owner;

        public EllipticalArcCircularArcConnector(FilletConSortXYZ owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The cast to EllipticalArcXYZ checks the type before the figure is passed to
        /// implementFilletDefinitionOnArcs.
        /// </summary>
        public virtual void execute(Object @object, Object assumedEllipticalArc) {
            owner.implementFilletDefinitionOnArcs(
                (FigureXYZ)@object,
                (EllipticalArcXYZ)assumedEllipticalArc);
        }
    }

    public class EllipticalArcEllipticalArcConnector:IRouteConnector {
        private FilletConSortXYZ owner;

        public EllipticalArcEllipticalArcConnector(FilletConSortXYZ owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Both figures reach implementFilletDefinitionOnArcs, the second after a cast to
        /// EllipticalArcXYZ.
        /// </summary>
        public virtual void execute(Object @object, Object assumedEllipticalArc) {
            owner.implementFilletDefinitionOnArcs(
                (FigureXYZ)@object,
                (EllipticalArcXYZ)assumedEllipticalArc);
        }
    }
}
}
