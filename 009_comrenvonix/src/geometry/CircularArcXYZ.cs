/*
 * Represents a circular arc in 3D space as a center, a start point and an end point on a base
 * plane, plus a flag for which way the arc runs from start to end. Geometry that depends on angles
 * is worked out by mapping points into the base plane's UV coordinates, measuring angles about the
 * mapped center, and mapping results back to XYZ. The start and end points live in owned holders
 * beside the center and radius holders kept by CircularFigureXYZ, so reversing or replacing them
 * affects every method that reads them. Constructors set the points through modifyCircularArc and
 * then set the base plane.
 */
namespace com.renvonix.geometry {
    using com.ms.vjsharp.cor;
    using com.fenvovio.jgl;

    [JavaInterfaces("1;com/renvonix/geometry/IHandedness;")]
    public sealed class CircularArcXYZ : CircularFigureXYZ, IHandedness {
        /// <summary>
        /// Holder for the start point; getStart, the tangents, the angles and the mesh all read
        /// through it, and reverse swaps it with endHolder.
        /// </summary>
        private OwnedPointHolderXYZ startHolder;
        private OwnedPointHolderXYZ endHolder;
        /// <summary>
        /// True when the arc runs from start to end by the right-hand rule about the base plane
        /// normal; the included angle, tangents and point test all change with it.
        /// </summary>
        private bool rightHandRule;
        /// <summary>
        /// Builds the plane normal from the two radials, so its direction follows the right-hand
        /// rule from start toward end. For example, a start radial along +x and an end radial along
        /// +y give a +z normal.
        /// </summary>
        public CircularArcXYZ(PointXYZ center, PointXYZ start, PointXYZ end, bool rightHandRule) {
            this.startHolder = new OwnedPointHolderXYZ(this);
            this.endHolder = new OwnedPointHolderXYZ(this);
            // Placeholder value; modifyCircularArc below replaces it with the argument.
            this.rightHandRule = true;
            VectorXYZ startRadial = start.subtract(center).asVector();
            VectorXYZ endRadial = end.subtract(center).asVector();
            VectorXYZ normal = startRadial.crossProduct(endRadial);
            // Sets center and radius first (radius is the center-to-start distance), then the
            // start, end and direction; the base plane is set afterward.
            this.modifyCircularArc(center, start, end, rightHandRule);
            this.setBasePlane(new PlaneXYZ(center, normal));
        }
        public CircularArcXYZ(PointXYZ center, PointXYZ start, PointXYZ end, VectorXYZ normal, bool rightHandRule) {
            this.startHolder = new OwnedPointHolderXYZ(this);
            this.endHolder = new OwnedPointHolderXYZ(this);
            this.rightHandRule = true;
            this.modifyCircularArc(center, start, end, rightHandRule);
            this.setBasePlane(new PlaneXYZ(center, normal));
        }
        public CircularArcXYZ(PointXYZ center, PointXYZ start, PointXYZ end, PlaneXYZ basePlane, bool rightHandRule) {
            this.startHolder = new OwnedPointHolderXYZ(this);
            this.endHolder = new OwnedPointHolderXYZ(this);
            this.rightHandRule = true;
            this.modifyCircularArc(center, start, end, rightHandRule);
            this.setBasePlane(new PlaneXYZ(basePlane));
        }
        public bool isRightHandRule() {
            return this.rightHandRule;
        }
        public void setRightHandRule(bool direction) {
            this.rightHandRule = direction;
        }
        /// <summary>
        /// Mirrors the base plane and all three points separately and keeps the same direction flag
        /// on the new arc.
        /// </summary>
        public override FigureXYZ mirror(PlaneXYZ plane) {
            PlaneXYZ basePlane = this.getBasePlane().mirror(plane);
            TransformXYZ transformXYZ = plane.mirrorAbout();
            return (new CircularArcXYZ(transformXYZ.transform(this.getCenter()), transformXYZ.transform(this.getStart()), transformXYZ.transform(this.getEnd()), basePlane, this.isRightHandRule()));
        }
        public override void applyTransform(TransformXYZ transform) {
            // Transforms the base plane before the points; the points and flag then go through
            // modifyCircularArc rather than the base class transform.
            this.setBasePlane(transform.transform(this.getBasePlane()));
            this.modifyCircularArc(transform.transform(this.getCenter()), transform.transform(this.getStart()), transform.transform(this.getEnd()), this.isRightHandRule());
        }
        public CircleXYZ asCircle() {
            return new CircleXYZ(this.getBasePlane(), this.getRadius());
        }
        public override FigureXYZ
            copy() {
            return (new CircularArcXYZ(this.getCenter(), this.getStart(), this.getEnd(), this.getBasePlane(), this.rightHandRule));
        }
        public void dump() {
            java.lang.System.@out.println("CircularArcXYZ.dump()");
            java.lang.System.@out.println("====================");
            java.lang.System.@out.println("      rightHandRule = " + (this.rightHandRule ? "true" : "false"));
            java.lang.System.@out.println("      startHolder.getPoint() = " + this.startHolder.getPoint());
            java.lang.System.@out.println("      endHolder.getPoint()   = " + this.endHolder.getPoint());
            java.lang.System.@out.println("      getCenterHolder().getPoint() = " + this.getCenterHolder().getPoint());
            java.lang.System.@out.println("      getRadiusHolder().getValue() = " + java.lang.Double.toString(this.getRadiusHolder().getValue()));
        }
        public CircularArcUV get2DArc() {
            return new CircularArcUV(this.getCenter().get2DPoint(), this.getStart().get2DPoint(), this.getEnd().get2DPoint(), this.rightHandRule);
        }
        public override PointXYZ getCentroid() {
            return this.getCenter();
        }
        /// <summary>
        /// Returns this arc alone only when its included angle equals a full turn, otherwise an
        /// empty sequence; getOpenFigures is the exact complement.
        /// </summary>
        public override Sequence getClosedFigures() {
            Sequence sequence = new Array();
            if (this.getIncludedAngle().Equals(AngleUV.TWO_PI)) {
                sequence.add(this);
            }
            return sequence;
        }
        public override PointXYZ getEnd() {
            return this.endHolder.getPoint();
        }
        public override IPointHolderXYZ getEndHolder() {
            return this.endHolder;
        }
        /// <summary>
        /// Angle of the end point about the center, measured in the base plane's UV coordinates.
        /// </summary>
        public AngleUV getEndAngle() {
            PlaneXYZ basePlane = this.getBasePlane();
            PointUV centerUV = basePlane.mapXYZtoUV(this.getCenter());
            PointUV endUV = basePlane.mapXYZtoUV(this.getEnd());
            return centerUV.findAngle(endUV);
        }
        /// <summary>
        /// The tangent is normal × radial, normalized, so for a +z normal and a +x radial it points
        /// along +y; for a left-hand arc it is negated so it still follows the direction of travel.
        /// </summary>
        public override AxisXYZ getEndTangent() {
            VectorXYZ normal = this.getBasePlane().normal;
            VectorXYZ endRadial = this.getEnd().subtract(this.getCenter()).asVector();
            VectorXYZ tangent = normal.crossProduct(endRadial).normalize();
            if (!this.rightHandRule) {
                tangent = tangent.negate();
            }
            return new AxisXYZ(this.getEnd(), tangent);
        }
        /// <summary>
        /// Measures the start and end angles about the center in UV and takes their difference; a
        /// full turn is added for a right-hand arc and subtracted for a left-hand one, so the sign
        /// of the result follows the direction of travel.
        /// </summary>
        public AngleUV getIncludedAngle() {
            PlaneXYZ basePlane = this.getBasePlane();
            PointUV startUV = basePlane.mapXYZtoUV(this.getStart());
            PointUV endUV = basePlane.mapXYZtoUV(this.getEnd());
            PointUV centerUV = basePlane.mapXYZtoUV(this.getCenter());
            AngleUV endAngleUV = centerUV.findAngle(endUV);
            AngleUV startAngleUV = centerUV.findAngle(startUV);
            AngleUV result;
            if (this.rightHandRule) {
                result = endAngleUV.subtract(startAngleUV).add(AngleUV.TWO_PI);
            } else {
                result = endAngleUV.subtract(startAngleUV).subtract(AngleUV.TWO_PI);
            }
            return result;
        }
        /// <summary>
        /// Static form of the included-angle calculation for callers that have the plane, points
        /// and direction but no arc object.
        /// </summary>
        public static AngleUV getIncludedAngle(PlaneXYZ basePlane, PointXYZ startPoint, PointXYZ endPoint, PointXYZ centerPoint, bool rightHandRule) {
            PointUV startUV = basePlane.mapXYZtoUV(startPoint);
            PointUV endUV = basePlane.mapXYZtoUV(endPoint);
            PointUV centerUV = basePlane.mapXYZtoUV(centerPoint);
            AngleUV endAngleUV = centerUV.findAngle(endUV);
            AngleUV startAngleUV = centerUV.findAngle(startUV);
            AngleUV result;
            if (rightHandRule) {
                result = endAngleUV.subtract(startAngleUV).add(AngleUV.TWO_PI);
            } else {
                result = endAngleUV.subtract(startAngleUV).subtract(AngleUV.TWO_PI);
            }
            return result;
        }
        /// <summary>
        /// Takes the sweep from start angle up to end angle, adding 2π when the end angle is
        /// smaller, and multiplies by the radius. For example, a start at 3π/2 and an end at π/2
        /// give an end of 5π/2, a sweep of π, and a length of π·r. The direction flag is not
        /// consulted here.
        /// </summary>
        public double getLength() {
            double radians = this.getStartAngle().getRadians();
            double radians2 = this.getEndAngle().getRadians();
            double
                result;
            if (radians > radians2) {
                radians2 += (2 * System.Math.PI);
            }
            result = ((radians2 - radians) * this.getRadius());
            return result;
        }
        public PointXYZ getMidpoint() {
            // Half the included angle is added to the start angle; the midpoint is then placed at
            // the radius from the UV center and mapped back to XYZ.
            AngleUV midAngle = this.getIncludedAngle().divideBy(2.0).add(this.getStartAngle());
            PlaneXYZ basePlane = this.getBasePlane();
            PointUV centerUV = basePlane.mapXYZtoUV(this.getCenter());
            PointUV midpointUV = new PointUV(centerUV.u + midAngle.getCosine() * this.getRadius(), centerUV.v + midAngle.getSine() * this.getRadius());
            return basePlane.mapUVtoXYZ(midpointUV);
        }
        public override Sequence getOpenFigures() {
            Sequence sequence = new Array();
            if (!this.getIncludedAngle().Equals(AngleUV.TWO_PI)) {
                sequence.add(this);
            }
            return sequence;
        }
        /// <summary>
        /// Appends start and end to the base holders, giving center, start and end in that order.
        /// </summary>
        public override Sequence getPointHolders() {
            Sequence pointHolders = base.getPointHolders();
            pointHolders.add(this.startHolder);
            pointHolders.add(this.endHolder);
            return pointHolders;
        }
        /// <summary>
        /// Order is start, end, center.
        /// </summary>
        public Sequence getReferencePoints() {
            Sequence sequence = new Array();
            sequence.add(this.getStart());
            sequence.add(this.getEnd());
            sequence.add(this.getCenter());
            return sequence;
        }
        public override PointXYZ getStart() {
            return this.startHolder.getPoint();
        }
        public override AxisXYZ getStartTangent() {
            VectorXYZ normal = this.getBasePlane().normal;
            VectorXYZ startRadial = this.getStart().subtract(this.getCenter()).asVector();
            VectorXYZ tangent = normal.crossProduct(startRadial).normalize();
            if (!this.rightHandRule) {
                tangent = tangent.negate();
            }
            return new AxisXYZ(this.getStart(), tangent);
        }
        public AngleUV getStartAngle() {
            PlaneXYZ basePlane = this.getBasePlane();
            PointUV centerUV = basePlane.mapXYZtoUV(this.getCenter());
            PointUV startUV = basePlane.mapXYZtoUV(this.getStart());
            return centerUV.findAngle(startUV);
        }
        public override IPointHolderXYZ getStartHolder() {
            return this.startHolder;
        }
        public bool hasMidpoint() {
            return true;
        }
        /// <summary>
        /// Tests which side of the start-to-end chord the point lies on, using the sign of the 2D
        /// cross product in UV. With start (1,0) and end (0,1), a test point at (1,1) gives +1 and
        /// passes for a right-hand arc; (0,0) gives −1 and fails. A point exactly on the chord
        /// gives 0 and fails either way.
        /// </summary>
        public bool isPointOnArc(PointXYZ point) {
            PointXYZ start = this.getStart();
            PointXYZ end = this.getEnd();
            VectorXYZ startToPoint = point.subtract(start).asVector();
            VectorXYZ startToEnd = end.subtract(start).asVector();
            PlaneXYZ basePlane = this.getBasePlane();
            PointUV startUV = basePlane.mapXYZtoUV(start);
            PointUV endUV = basePlane.mapXYZtoUV(end);
            PointUV testUV = basePlane.mapXYZtoUV(point);
            double crossValue = (testUV.u - startUV.u) * (endUV.v - startUV.v) - (testUV.v - startUV.v) * (endUV.u - startUV.u);
            bool result;
            if (this.rightHandRule) {
                result = crossValue > 0.0;
            } else {
                result = crossValue < 0.0;
            }
            return result;
        }
        /// <summary>
        /// Radius is derived from the center-to-start distance, so the end point is stored as given
        /// and is not projected onto the circle.
        /// </summary>
        public void modifyCircularArc(PointXYZ center, PointXYZ start, PointXYZ end, bool rightHandRule) {
            this.modifyCircularFigure(center, start);
            this.getStartHolder().setPoint(start);
            this.getEndHolder().setPoint(end);
            this.rightHandRule = rightHandRule;
        }
        /// <summary>
        /// Swapping the holders and flipping the direction keeps the arc covering the same points
        /// while it is traversed the other way.
        /// </summary>
        public override void reverse() {
            bool invert = true;
            OwnedPointHolderXYZ ownedPointHolderXYZ = this.startHolder;
            this.startHolder = this.endHolder;
            this.endHolder = ownedPointHolderXYZ;
            this.rightHandRule = this.rightHandRule ^ invert;
        }
        /// <summary>
        /// The new holder is given this arc as its owner, and cached data is cleared because the
        /// end point may have changed.
        /// </summary>
        public void setEndHolder(OwnedPointHolderXYZ endHolder) {
            this.endHolder = endHolder;
            endHolder.setOwner(this);
            this.resetCachedData();
        }
        public void setStartHolder(OwnedPointHolderXYZ startHolder) {
            this.startHolder = startHolder;
            startHolder.setOwner(this);
            this.resetCachedData();
        }
        /// <summary>
        /// Samples segmentCount + 1 points so both ends are included, stepping from the start angle
        /// by includedAngle / segmentCount. For example, 4 segments give 5 points and 15 floats.
        /// The UV radius is measured from the mapped start point rather than read from the radius
        /// holder.
        /// </summary>
        public override void generateMeshData() {
            int pointCount = this.getSegmentCount() + 1;
            float[] data = new float[pointCount * 3];
            PlaneXYZ basePlane = this.getBasePlane();
            PointUV centerUV = basePlane.mapXYZtoUV(this.getCenter());
            PointUV startUV = basePlane.mapXYZtoUV(this.getStart());
            double radiusUV = centerUV.distance(startUV);
            AngleUV currentAngle = centerUV.findAngle(startUV);
            AngleUV stepAngle = AngleUV.fromRadians(this.getIncludedAngle().getRadians() / this.getSegmentCount());
            int dataIndex = 0;
            for (int i = 0; i < pointCount; i++) {
                PointUV meshPointUV = new PointUV(centerUV.u + currentAngle.getCosine() * radiusUV, centerUV.v + currentAngle.getSine() * radiusUV);
                PointXYZ meshPoint = basePlane.mapUVtoXYZ(meshPointUV);
                // Coordinates are packed as consecutive x, y, z floats for each sample.
                data[dataIndex++] = (float)meshPoint.x;
                data[dataIndex++] = (float)meshPoint.y;
                data[dataIndex++] = (float)meshPoint.z;
                currentAngle = currentAngle.add(stepAngle);
            }
            this.buildSingleFaceMesh(data);
        }        
     }
}
