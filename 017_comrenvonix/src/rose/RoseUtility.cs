using System;
using com.renvonix.geometry;

namespace com.renvonix.rose {
    /// <summary>
    /// Holds no state; every member outside the nested classes is static and works only on its
    /// arguments.
    /// </summary>
    public sealed class RoseUtility {
        /// <summary>
        /// B-spline curve data in UV space, kept as parallel sequences whose element order matches
        /// the stored lists: PointUV control points, java.lang.Double weights and knots, and
        /// java.lang.Integer knot multiplicities.
        /// </summary>
        public sealed class NurbCurveUV {
            private int degree;
            private String curveForm;
            private String knot_spec;
            /// <summary>
            /// One multiplicity per entry of knots, each boxed as java.lang.Integer; getPeriodic
            /// and fillNurBCurve2D cast the elements to that type.
            /// </summary>
            private com.fenvovio.jgl.Sequence knot_mult;
            private com.fenvovio.jgl.Sequence knots;
            private com.fenvovio.jgl.Sequence controlPoints;
            private com.fenvovio.jgl.Sequence weights;
            /// <summary>
            /// Not set by the constructor, so it stays false until setClosed is called.
            /// </summary>
            private bool closed;
            private bool selfIntersected;
            /// <summary>
            /// String values that callers can pass as knot_spec or curveForm; nothing in this class
            /// checks either field against them.
            /// </summary>
            public static String PIECEWISE_BEZIER_KNOTS = "piecewise_bezier_knots";
            public static String UNIFORM_KNOTS = "uniform_knots";
            public static String QUASI_UNIFORM_KNOTS = "quasi_uniform_knots";
            public static String CIRCULAR_ARC = "circular_arc";
            public static String ELLIPTIC_ARC = "elliptic_arc";
            public static String UNSPECIFIED = "unspecified";
            /// <summary>
            /// Stores the sequences it is given rather than copies made here, so later changes made
            /// through the caller's references, or through the getters, show up in this curve.
            /// </summary>
            public NurbCurveUV(int degree, String curveForm, String knot_spec, com.fenvovio.jgl.Sequence knot_mult, com.fenvovio.jgl.Sequence knots, com.fenvovio.jgl.Sequence controlPoints, com.fenvovio.jgl.Sequence weights) {
                this.degree = degree;
                this.curveForm = curveForm;
                this.knot_spec = knot_spec;
                this.knot_mult = knot_mult;
                this.knots = knots;
                this.controlPoints = controlPoints;
                this.weights = weights;
            }
            public bool getClosed() {
                System.Boolean RETURN = closed;
                return RETURN;
            }
            public com.fenvovio.jgl.Sequence getControlPoints() {
                return controlPoints;
            }
            public String getCurveForm() {
                System.String RETURN = curveForm;
                return RETURN;
            }
            public int getDegree() {
                System.Int32 RETURN = degree;
                return RETURN;
            }
            public com.fenvovio.jgl.Sequence getKnots() {
                return knots;
            }
            public String getKnotSpec() {
                System.String RETURN = knot_spec;
                return RETURN;
            }
            public com.fenvovio.jgl.Sequence getKnot_mult() {
                return knot_mult;
            }
            /// <summary>
            /// Decides periodicity only from the first and last knot multiplicities. With degree 3,
            /// multiplicities [4,1,1,4] give false because both ends equal degree + 1, while
            /// [1,1,1,1] or [4,1,1,2] give true. An empty multiplicity list gives false. A null
            /// knot_mult throws on the isEmpty call.
            /// </summary>
            public bool getPeriodic() {
                System.Int32 low;
                System.Int32 high;
                System.Boolean retVal;
                if (!knot_mult.isEmpty()) {
                    // The casts need java.lang.Integer elements, which is what makeNurbCurveUV
                    // pushes; any other element type makes the cast throw.
                    low = ((java.lang.Integer) knot_mult.front()).intValue();
                    high = ((java.lang.Integer) knot_mult.back()).intValue();
                    if (low == degree + 1 && high == degree + 1) {
                        retVal = false;
                    } else {
                        retVal = true;
                    }
                } else {
                    retVal = false;
                }
                return retVal;
            }
            public bool getSelfIntersected() {
                System.Boolean RETURN = selfIntersected;
                return RETURN;
            }
            public com.fenvovio.jgl.Sequence getWeights() {
                return weights;
            }
            /// <summary>
            /// The constructor takes no closed or self-intersection flags, so readers such as
            /// makeNurbCurveUV set them through these setters after construction.
            /// </summary>
            public void setClosed(bool closed) {
                this.closed = closed;
            }
            public void setControlPoints(com.fenvovio.jgl.Sequence controlPoints) {
                this.controlPoints = controlPoints;
            }
            /// <summary>
            /// Name spelled as it stands; makeNurbCurveUV calls it under this name.
            /// </summary>
            public void setSelfInterected(bool selfIntersected) {
                this.selfIntersected = selfIntersected;
            }
        }
        
        /// <summary>
        /// The XYZ counterpart of NurbCurveUV: the same fields and rules, with PointXYZ control
        /// points.
        /// </summary>
        public sealed class NurbCurveXYZ {
            private int degree;
            private String curveForm;
            private String knot_spec;
            private com.fenvovio.jgl.Sequence knot_mult;
            private com.fenvovio.jgl.Sequence knots;
            private com.fenvovio.jgl.Sequence controlPoints;
            private com.fenvovio.jgl.Sequence weights;
            private bool closed;
            private bool selfIntersected;
            public static String PIECEWISE_BEZIER_KNOTS = "piecewise_bezier_knots";
            public static String UNIFORM_KNOTS = "uniform_knots";
            public static String QUASI_UNIFORM_KNOTS = "quasi_uniform_knots";
            public static String CIRCULAR_ARC = "circular_arc";
            public static String ELLIPTIC_ARC = "elliptic_arc";
            public static String UNSPECIFIED = "unspecified";
            public NurbCurveXYZ(int degree, String curveForm, String knot_spec, com.fenvovio.jgl.Sequence knot_mult, com.fenvovio.jgl.Sequence knots, com.fenvovio.jgl.Sequence controlPoints, com.fenvovio.jgl.Sequence weights) {
                this.degree = degree;
                this.curveForm = curveForm;
                this.knot_spec = knot_spec;
                this.knot_mult = knot_mult;
                this.knots = knots;
                this.controlPoints = controlPoints;
                this.weights = weights;
            }
            public bool getClosed() {
                System.Boolean RETURN = closed;
                return RETURN;
            }
            public com.fenvovio.jgl.Sequence getControlPoints() {
                return controlPoints;
            }
            public String getCurveForm() {
                System.String RETURN = curveForm;
                return RETURN;
            }
            public int getDegree() {
                System.Int32 RETURN = degree;
                return RETURN;
            }
            public com.fenvovio.jgl.Sequence getKnots() {
                return knots;
            }
            public String getKnotSpec() {
                System.String RETURN = knot_spec;
                return RETURN;
            }
            public com.fenvovio.jgl.Sequence getKnot_mult() {
                return knot_mult;
            }
            /// <summary>
            /// Same rule as the UV form: false when the multiplicity list is empty or both end
            /// multiplicities equal degree + 1, true otherwise. For degree 2, [3,1,3] gives false
            /// and [1,1,1,1,1] gives true.
            /// </summary>
            public bool getPeriodic() {
                System.Int32 low;
                System.Int32 high;
                System.Boolean retVal;
                if (!knot_mult.isEmpty()) {
                    low = ((java.lang.Integer) knot_mult.front()).intValue();
                    high = ((java.lang.Integer) knot_mult.back()).intValue();
                    if (low == degree + 1 && high == degree + 1) {
                        retVal = false;
                    } else {
                        retVal = true;
                    }
                } else {
                    retVal = false;
                }
                return retVal;
            }
            public bool getSelfIntersected() {
                System.Boolean RETURN = selfIntersected;
                return RETURN;
            }
            public com.fenvovio.jgl.Sequence getWeights() {
                return weights;
            }
            public void setClosed(bool closed) {
                this.closed = closed;
            }
            public void setControlPoints(com.fenvovio.jgl.Sequence controlPoints) {
                this.controlPoints = controlPoints;
            }
            /// <summary>
            /// Spelled correctly here, unlike the UV class's setter; makeNurbCurveXYZ calls this
            /// name.
            /// </summary>
            public void setSelfIntersected(bool selfIntersected) {
                this.selfIntersected = selfIntersected;
            }
        }
        
        /// <summary>
        /// Has nothing to initialize, since every helper is static.
        /// </summary>
        public RoseUtility() {
        }
        
        /// <summary>
        /// Reads only the first two entries of the coordinates aggregate as u and v, in that order;
        /// any further entries are ignored.
        /// </summary>
        public static com.renvonix.geometry.PointUV makePointUV(RoseObject cartesianPoint) {
            RoseAggregate coords;
            com.renvonix.geometry.PointUV RETURN;
            coords = cartesianPoint.getAggregate("coordinates");
            RETURN = new com.renvonix.geometry.PointUV(coords.getDouble(0), coords.getDouble(1));
            return RETURN;
        }
        
        /// <summary>
        /// Rebuilds the full vector by scaling the orientation's direction ratios by the stored
        /// magnitude. For example, magnitude 2 with ratios (0.6, 0.8) gives (1.2, 1.6). Ratios that
        /// are not unit length are not rescaled, so the result is then magnitude times their
        /// length.
        /// </summary>
        public static com.renvonix.geometry.VectorUV makeVectorUV(RoseObject vector) {
            RoseObject direction;
            RoseAggregate directionRatios;
            System.Double xRatio;
            System.Double yRatio;
            System.Double magnitude;
            com.renvonix.geometry.VectorUV RETURN;
            direction = vector.getObject("orientation");
            directionRatios = direction.getAggregate("direction_ratios");
            xRatio = directionRatios.getDouble(0);
            yRatio = directionRatios.getDouble(1);
            magnitude = vector.getDouble("magnitude");
            RETURN = new com.renvonix.geometry.VectorUV(magnitude * xRatio, magnitude * yRatio);
            return RETURN;
        }
        
        /// <summary>
        /// Returns the raw direction ratios with no scaling or normalizing. Ratios (2, 0) give the
        /// vector (2, 0), not (1, 0).
        /// </summary>
        public static com.renvonix.geometry.VectorUV makeVectorUVFromDirection(RoseObject direction) {
            RoseAggregate directionRatios;
            System.Double xRatio;
            System.Double yRatio;
            com.renvonix.geometry.VectorUV RETURN;
            directionRatios = direction.getAggregate("direction_ratios");
            xRatio = directionRatios.getDouble(0);
            yRatio = directionRatios.getDouble(1);
            RETURN = new com.renvonix.geometry.VectorUV(xRatio, yRatio);
            return RETURN;
        }
        
        /// <summary>
        /// Creates a new cartesian_point in roseDesign on every call, even for equal coordinates.
        /// It writes u then v, the order makePointUV reads back.
        /// </summary>
        public static RoseObject newCartesianPoint2D(RoseDesign roseDesign, com.renvonix.geometry.PointUV pointUV) {
            RoseObject cartesianPoint;
            RoseAggregate coordinates;
            RoseObject RETURN;
            cartesianPoint = roseDesign.newInstance("cartesian_point", null);
            coordinates = roseDesign.newListAggregation("double");
            coordinates.addDouble(pointUV.u);
            coordinates.addDouble(pointUV.v);
            cartesianPoint.putAggregate(coordinates, "coordinates");
            RETURN = cartesianPoint;
            return RETURN;
        }
        
        /// <summary>
        /// Stores the normalized vector's components as the direction ratios, so the given length
        /// is dropped here. newVector2D records that length separately as the magnitude.
        /// </summary>
        public static RoseObject newDirection2D(RoseDesign roseDesign, com.renvonix.geometry.VectorUV vector) {
            RoseObject direction;
            RoseAggregate ratios;
            RoseObject RETURN;
            direction = roseDesign.newInstance("direction", null);
            ratios = roseDesign.newListAggregation("double");
            // Rebinds only this method's parameter to the normalize result; the caller's variable
            // is not reassigned.
            vector = vector.normalize();
            ratios.addDouble(vector.u);
            ratios.addDouble(vector.v);
            direction.putAggregate(ratios, "direction_ratios");
            RETURN = direction;
            return RETURN;
        }
        
        /// <summary>
        /// Copies each aggregate of the stored B-spline entity into a new jgl Array, index by
        /// index, so the list order is kept. Control points go through makePointUV, weights and
        /// knots are boxed as java.lang.Double, and multiplicities as java.lang.Integer, which are
        /// the types getPeriodic and fillNurBCurve2D cast to. An empty aggregate gives an empty
        /// Array.
        /// </summary>
        public static NurbCurveUV makeNurbCurveUV(RoseObject rbsCurveRose) {
            System.Int32 degree;
            RoseAggregate cpoints;
            com.fenvovio.jgl.Array cpoints1;
            System.Int32 I;
            RoseObject point;
            RoseAggregate weights;
            com.fenvovio.jgl.Array weights1;
            System.Int32 I1;
            System.String knot_spec;
            RoseAggregate knots;
            com.fenvovio.jgl.Array knots1;
            System.Int32 I2;
            RoseAggregate multiplicities;
            com.fenvovio.jgl.Array multiplicities1;
            System.Int32 I3;
            System.String curveForm;
            RoseUtility.NurbCurveUV RETURN;
            RoseUtility.NurbCurveUV curve;
            degree = rbsCurveRose.getInteger("degree");
            cpoints = rbsCurveRose.getAggregate("control_points_list");
            cpoints1 = new com.fenvovio.jgl.Array();
            // getCount is re-read on each pass, and each entry must be a cartesian_point with a
            // coordinates aggregate or makePointUV cannot read it.
            for (I = 0; I < cpoints.getCount(); I++) {
                point = cpoints.getObject(I);
                cpoints1.pushBack(RoseUtility.makePointUV(point));
            }
            weights = rbsCurveRose.getAggregate("weights_data");
            weights1 = new com.fenvovio.jgl.Array();
            for (I1 = 0; I1 < weights.getCount(); I1++) {
                weights1.pushBack(new java.lang.Double(weights.getDouble(I1)));
            }
            knot_spec = rbsCurveRose.getString("knot_spec");
            knots = rbsCurveRose.getAggregate("knots");
            knots1 = new com.fenvovio.jgl.Array();
            for (I2 = 0; I2 < knots.getCount(); I2++) {
                knots1.pushBack(new java.lang.Double(knots.getDouble(I2)));
            }
            multiplicities = rbsCurveRose.getAggregate("knot_multiplicities");
            multiplicities1 = new com.fenvovio.jgl.Array();
            for (I3 = 0; I3 < multiplicities.getCount(); I3++) {
                multiplicities1.pushBack(new java.lang.Integer(multiplicities.getInteger(I3)));
            }
            curveForm = rbsCurveRose.getString("curve_form");
            curve = new RoseUtility.NurbCurveUV(degree, curveForm, knot_spec, multiplicities1, knots1, cpoints1, weights1);
            // The closed and self-intersection flags are set after construction because the
            // constructor does not take them.
            curve.setClosed(rbsCurveRose.getBoolean("closed_curve"));
            curve.setSelfInterected(rbsCurveRose.getBoolean("self_intersect"));
            RETURN = curve;
            return RETURN;
        }
        
        /// <summary>
        /// Writes every curve attribute into the existing rbsCurveRose, replacing each list with a
        /// freshly built aggregate. New cartesian_point entities are created in roseDesign for
        /// every control point on each call, so calling it twice adds a second set of points. Lists
        /// are written in sequence order, so a curve from makeNurbCurveUV comes back with the same
        /// ordering. Sequence elements must be PointUV, java.lang.Double and java.lang.Integer as
        /// makeNurbCurveUV builds them, or the casts throw.
        /// </summary>
        public static void fillNurBCurve2D(RoseDesign roseDesign, RoseObject rbsCurveRose, NurbCurveUV nurbCurve) {
            RoseAggregate control;
            com.fenvovio.jgl.Sequence conPoints;
            com.fenvovio.jgl.ForwardIterator iter;
            com.renvonix.geometry.PointUV cPoint;
            RoseAggregate weights;
            com.fenvovio.jgl.Sequence weightPoints;
            com.fenvovio.jgl.ForwardIterator iter1;
            java.lang.Double weightPoint;
            RoseAggregate knots;
            com.fenvovio.jgl.ForwardIterator iter2;
            RoseAggregate multiplicities;
            com.fenvovio.jgl.ForwardIterator iter3;
            rbsCurveRose.putBoolean(nurbCurve.getClosed(), "closed_curve");
            rbsCurveRose.putBoolean(nurbCurve.getSelfIntersected(), "self_intersect");
            rbsCurveRose.putInteger(nurbCurve.getDegree(), "degree");
            control = roseDesign.newListAggregation("cartesian_point");
            conPoints = nurbCurve.getControlPoints();
            // The for loop has no step clause; nextElement both returns the current element and
            // advances the iterator, so leaving it out of the body would loop forever.
            for (iter = conPoints.start(); !iter.atEnd(); ) {
                cPoint = ((com.renvonix.geometry.PointUV) iter.nextElement());
                control.addObject(RoseUtility.newCartesianPoint2D(roseDesign, cPoint));
            }
            rbsCurveRose.putAggregate(control, "control_points_list");
            rbsCurveRose.putString(nurbCurve.getCurveForm(), "curve_form");
            weights = roseDesign.newListAggregation("double");
            weightPoints = nurbCurve.getWeights();
            for (iter1 = weightPoints.start(); !iter1.atEnd(); ) {
                weightPoint = ((java.lang.Double) iter1.nextElement());
                weights.addDouble(weightPoint.doubleValue());
            }
            rbsCurveRose.putAggregate(weights, "weights_data");
            rbsCurveRose.putString(nurbCurve.getKnotSpec(), "knot_spec");
            knots = roseDesign.newListAggregation("double");
            // Knots are written as doubles in stored order, so their pairing with the multiplicity
            // list written below is kept index by index.
            for (iter2 = nurbCurve.getKnots().start(); !iter2.atEnd(); ) {
                knots.addDouble(((java.lang.Double) iter2.nextElement()).doubleValue());
            }
            rbsCurveRose.putAggregate(knots, "knots");
            // Each multiplicity is unboxed from java.lang.Integer; the count should match the
            // knots list above, but nothing here checks that.
            multiplicities = roseDesign.newListAggregation("Integer");
            for (iter3 = nurbCurve.getKnot_mult().start(); !iter3.atEnd(); ) {
                multiplicities.addInteger(((java.lang.Integer) iter3.nextElement()).intValue());
            }
            rbsCurveRose.putAggregate(multiplicities, "knot_multiplicities");
        }
        
        /// <summary>
        /// Creates a placement whose only attribute set here is location, a new cartesian_point
        /// holding u and v. Other placement attributes stay as newInstance leaves them.
        /// </summary>
        public static RoseObject newPlacement2D(RoseDesign roseDesign, com.renvonix.geometry.PointUV pointUV) {
            RoseObject placement;
            RoseObject point;
            RoseAggregate coordinates;
            RoseObject RETURN;
            placement = roseDesign.newInstance("axis2_placement_2d", null);
            point = roseDesign.newInstance("cartesian_point", null);
            coordinates = roseDesign.newListAggregation("double");
            coordinates.addDouble(pointUV.u);
            coordinates.addDouble(pointUV.v);
            point.putAggregate(coordinates, "coordinates");
            placement.putObject(point, "location");
            RETURN = placement;
            return RETURN;
        }
        
        /// <summary>
        /// Splits the vector into a direction entity built from its normalized components and a
        /// magnitude taken from vector.getLength(), the two parts makeVectorUV multiplies back
        /// together. If normalize returns the unit vector, (3, 4) is stored as ratios (0.6, 0.8)
        /// with magnitude 5, and makeVectorUV gives back (3, 4).
        /// </summary>
        public static RoseObject newVector2D(RoseDesign roseDesign, com.renvonix.geometry.VectorUV vector) {
            RoseObject vObj;
            RoseObject dirObj;
            RoseObject RETURN;
            vObj = roseDesign.newInstance("vector", null);
            dirObj = RoseUtility.newDirection2D(roseDesign, vector);
            vObj.putObject(dirObj, "orientation");
            vObj.putDouble(vector.getLength(), "magnitude");
            RETURN = vObj;
            return RETURN;
        }
        
        /// <summary>
        /// Reads exactly the first three coordinates as x, y and z; a 2D point with only two
        /// coordinates cannot supply index 2.
        /// </summary>
        public static com.renvonix.geometry.PointXYZ makePointXYZ(RoseObject cartesianPoint) {
            RoseAggregate coords;
            com.renvonix.geometry.PointXYZ RETURN;
            coords = cartesianPoint.getAggregate("coordinates");
            RETURN = new com.renvonix.geometry.PointXYZ(coords.getDouble(0), coords.getDouble(1), coords.getDouble(2));
            return RETURN;
        }
        
        /// <summary>
        /// Scales each direction ratio by the stored magnitude. For example, magnitude 3 with
        /// ratios (0, 0, 1) gives (0, 0, 3), and non-unit ratios scale the result by their length
        /// as well.
        /// </summary>
        public static com.renvonix.geometry.VectorXYZ makeVectorXYZ(RoseObject vector) {
            RoseObject direction;
            RoseAggregate directionRatios;
            System.Double xRatio;
            System.Double yRatio;
            System.Double zRatio;
            System.Double magnitude;
            com.renvonix.geometry.VectorXYZ RETURN;
            direction = vector.getObject("orientation");
            directionRatios = direction.getAggregate("direction_ratios");
            xRatio = directionRatios.getDouble(0);
            yRatio = directionRatios.getDouble(1);
            zRatio = directionRatios.getDouble(2);
            magnitude = vector.getDouble("magnitude");
            RETURN = new com.renvonix.geometry.VectorXYZ((magnitude * xRatio), (magnitude * yRatio), (magnitude * zRatio));
            return RETURN;
        }
        
        /// <summary>
        /// Uses the direction ratios as they are stored, without normalizing, so (0, 0, 5) gives a
        /// vector of length 5.
        /// </summary>
        public static com.renvonix.geometry.VectorXYZ makeVectorXYZFromDirection(RoseObject direction) {
            RoseAggregate directionRatios;
            System.Double xRatio;
            System.Double yRatio;
            System.Double zRatio;
            com.renvonix.geometry.VectorXYZ RETURN;
            directionRatios = direction.getAggregate("direction_ratios");
            xRatio = directionRatios.getDouble(0);
            yRatio = directionRatios.getDouble(1);
            zRatio = directionRatios.getDouble(2);
            RETURN = new com.renvonix.geometry.VectorXYZ(xRatio, yRatio, zRatio);
            return RETURN;
        }
        
        /// <summary>
        /// Always creates a new cartesian_point in roseDesign, writing x, y and z in the order
        /// makePointXYZ reads them.
        /// </summary>
        public static RoseObject newCartesianPoint3D(RoseDesign roseDesign, com.renvonix.geometry.PointXYZ pointXYZ) {
            RoseObject cartesianPoint;
            RoseAggregate coordinates;
            RoseObject RETURN;
            cartesianPoint = roseDesign.newInstance("cartesian_point", null);
            coordinates = roseDesign.newListAggregation("double");
            coordinates.addDouble(pointXYZ.x);
            coordinates.addDouble(pointXYZ.y);
            coordinates.addDouble(pointXYZ.z);
            cartesianPoint.putAggregate(coordinates, "coordinates");
            RETURN = cartesianPoint;
            return RETURN;
        }
        
        /// <summary>
        /// Writes the normalized components, so only the direction survives; newVector3D stores the
        /// length separately.
        /// </summary>
        public static RoseObject newDirection3D(RoseDesign roseDesign, com.renvonix.geometry.VectorXYZ vector) {
            RoseObject direction;
            RoseAggregate ratios;
            RoseObject RETURN;
            direction = roseDesign.newInstance("direction", null);
            ratios = roseDesign.newListAggregation("double");
            vector = vector.normalize();
            ratios.addDouble(vector.x);
            ratios.addDouble(vector.y);
            ratios.addDouble(vector.z);
            direction.putAggregate(ratios, "direction_ratios");
            RETURN = direction;
            return RETURN;
        }
        
        /// <summary>
        /// Same reading order and element types as makeNurbCurveUV, but control points are read as
        /// three-coordinate PointXYZ values. The result can be passed to fillNurBCurve3D to write
        /// the curve back unchanged in order.
        /// </summary>
        public static NurbCurveXYZ makeNurbCurveXYZ(RoseObject rbsCurveRose) {
            System.Int32 degree;
            RoseAggregate cpoints;
            com.fenvovio.jgl.Array cpoints1;
            System.Int32 I;
            RoseObject point;
            RoseAggregate weights;
            com.fenvovio.jgl.Array weights1;
            System.Int32 I1;
            System.String knot_spec;
            RoseAggregate knots;
            com.fenvovio.jgl.Array knots1;
            System.Int32 I2;
            RoseAggregate multiplicities;
            com.fenvovio.jgl.Array multiplicities1;
            System.Int32 I3;
            System.String curveForm;
            RoseUtility.NurbCurveXYZ RETURN;
            RoseUtility.NurbCurveXYZ curve;
            degree = rbsCurveRose.getInteger("degree");
            cpoints = rbsCurveRose.getAggregate("control_points_list");
            cpoints1 = new com.fenvovio.jgl.Array();
            // Each control point entry must carry at least three coordinates for makePointXYZ.
            for (I = 0; I < cpoints.getCount(); I++) {
                point = cpoints.getObject(I);
                cpoints1.pushBack(RoseUtility.makePointXYZ(point));
            }
            weights = rbsCurveRose.getAggregate("weights_data");
            weights1 = new com.fenvovio.jgl.Array();
            for (I1 = 0; I1 < weights.getCount(); I1++) {
                weights1.pushBack(new java.lang.Double(weights.getDouble(I1)));
            }
            knot_spec = rbsCurveRose.getString("knot_spec");
            knots = rbsCurveRose.getAggregate("knots");
            knots1 = new com.fenvovio.jgl.Array();
            for (I2 = 0; I2 < knots.getCount(); I2++) {
                knots1.pushBack(new java.lang.Double(knots.getDouble(I2)));
            }
            multiplicities = rbsCurveRose.getAggregate("knot_multiplicities");
            multiplicities1 = new com.fenvovio.jgl.Array();
            for (I3 = 0; I3 < multiplicities.getCount(); I3++) {
                multiplicities1.pushBack(new java.lang.Integer(multiplicities.getInteger(I3)));
            }
            curveForm = rbsCurveRose.getString("curve_form");
            curve = new RoseUtility.NurbCurveXYZ(degree, curveForm, knot_spec, multiplicities1, knots1, cpoints1, weights1);
            // The flags go through the setters because the NurbCurveXYZ constructor has no
            // parameters for them.
            curve.setClosed(rbsCurveRose.getBoolean("closed_curve"));
            curve.setSelfIntersected(rbsCurveRose.getBoolean("self_intersect"));
            RETURN = curve;
            return RETURN;
        }
        
        /// <summary>
        /// Writes the 3D curve into rbsCurveRose in the same attribute order as fillNurBCurve2D,
        /// creating new cartesian_point entities through newCartesianPoint3D on every call. Each
        /// list replaces the previous aggregate under its attribute name, and elements must have
        /// the types makeNurbCurveXYZ puts in.
        /// </summary>
        public static void fillNurBCurve3D(RoseDesign roseDesign, RoseObject rbsCurveRose, NurbCurveXYZ nurbCurve) {
            RoseAggregate control;
            com.fenvovio.jgl.Sequence conPoints;
            com.fenvovio.jgl.ForwardIterator iter;
            com.renvonix.geometry.PointXYZ cPoint;
            RoseAggregate weights;
            com.fenvovio.jgl.Sequence weightPoints;
            com.fenvovio.jgl.ForwardIterator iter1;
            java.lang.Double weightPoint;
            RoseAggregate knots;
            com.fenvovio.jgl.ForwardIterator iter2;
            RoseAggregate multiplicities;
            com.fenvovio.jgl.ForwardIterator iter3;
            rbsCurveRose.putBoolean(nurbCurve.getClosed(), "closed_curve");
            rbsCurveRose.putBoolean(nurbCurve.getSelfIntersected(), "self_intersect");
            rbsCurveRose.putInteger(nurbCurve.getDegree(), "degree");
            control = roseDesign.newListAggregation("cartesian_point");
            conPoints = nurbCurve.getControlPoints();
            // nextElement advances the iterator, which is why the loop header has no step clause.
            for (iter = conPoints.start(); !iter.atEnd(); ) {
                cPoint = ((com.renvonix.geometry.PointXYZ) iter.nextElement());
                control.addObject(RoseUtility.newCartesianPoint3D(roseDesign, cPoint));
            }
            rbsCurveRose.putAggregate(control, "control_points_list");
            rbsCurveRose.putString(nurbCurve.getCurveForm(), "curve_form");
            weights = roseDesign.newListAggregation("double");
            weightPoints = nurbCurve.getWeights();
            for (iter1 = weightPoints.start(); !iter1.atEnd(); ) {
                weightPoint = ((java.lang.Double) iter1.nextElement());
                weights.addDouble(weightPoint.doubleValue());
            }
            rbsCurveRose.putAggregate(weights, "weights_data");
            rbsCurveRose.putString(nurbCurve.getKnotSpec(), "knot_spec");
            knots = roseDesign.newListAggregation("double");
            for (iter2 = nurbCurve.getKnots().start(); !iter2.atEnd(); ) {
                knots.addDouble(((java.lang.Double) iter2.nextElement()).doubleValue());
            }
            rbsCurveRose.putAggregate(knots, "knots");
            // Multiplicities are written after the knots and keep the same index pairing as in the
            // source sequences.
            multiplicities = roseDesign.newListAggregation("Integer");
            for (iter3 = nurbCurve.getKnot_mult().start(); !iter3.atEnd(); ) {
                multiplicities.addInteger(((java.lang.Integer) iter3.nextElement()).intValue());
            }
            rbsCurveRose.putAggregate(multiplicities, "knot_multiplicities");
        }
        
        /// <summary>
        /// Sets only the location of a new axis2_placement_3d, using a new cartesian_point with x,
        /// y and z. Axis and reference direction are left as newInstance creates them.
        /// </summary>
        public static RoseObject newPlacement3D(RoseDesign roseDesign, com.renvonix.geometry.PointXYZ pointXYZ) {
            RoseObject placement;
            RoseObject point;
            RoseAggregate coordinates;
            RoseObject RETURN;
            placement = roseDesign.newInstance("axis2_placement_3d", null);
            point = roseDesign.newInstance("cartesian_point", null);
            coordinates = roseDesign.newListAggregation("double");
            coordinates.addDouble(pointXYZ.x);
            coordinates.addDouble(pointXYZ.y);
            coordinates.addDouble(pointXYZ.z);
            point.putAggregate(coordinates, "coordinates");
            placement.putObject(point, "location");
            RETURN = placement;
            return RETURN;
        }
        
        /// <summary>
        /// Stores the normalized direction and the vector's length as two attributes, which
        /// makeVectorXYZ multiplies back into the full vector. A vector (0, 0, 4) becomes ratios
        /// (0, 0, 1) with magnitude 4, if normalize returns the unit vector.
        /// </summary>
        public static RoseObject newVector3D(RoseDesign roseDesign, com.renvonix.geometry.VectorXYZ vector) {
            RoseObject vObj;
            RoseObject dirObj;
            RoseObject RETURN;
            vObj = roseDesign.newInstance("vector", null);
            dirObj = RoseUtility.newDirection3D(roseDesign, vector);
            vObj.putObject(dirObj, "orientation");
            vObj.putDouble(vector.getLength(), "magnitude");
            RETURN = vObj;
            return RETURN;
        }
    }
}
