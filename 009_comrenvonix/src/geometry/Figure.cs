/*
 * Caches a figure's mesh (vertex floats, a face index list and normals) and converts planar lines,
 * circles, ellipses and their arcs into rational B-spline curves. In Figure, each mesh accessor
 * first calls checkMeshData, which asks the subclass to rebuild the arrays through
 * generateMeshData whenever faceData is null. A null faceData is the one flag meaning the cache is
 * stale; resetCachedData sets it, and so does setSegmentCount when the count changes. Subclasses
 * fill the cache through setMeshData, buildEmptyMesh or buildSingleFaceMesh.
 * FigureBSplineTransformer is stateless: a circular arc is split into one to four equal quadratic
 * sub-arcs by sweep, while an elliptical arc is moved into a frame centred on the origin with the
 * major axis along u, converted there as one or two rational quadratic pieces, and rotated back.
 */
using System;
using com.ms.vjsharp.cor;

using com.renvonix.utils;

using com.fenvovio.jgl.adapters;

using java.io;
using System.IO;
using com.ms.vjsharp;
using java;

namespace com.renvonix.geometry {
    [Serializable, JavaInterfaces("4;com/renvonix/geometry/ICachedData;com/renvonix/utils/IDataMeshProducer;com/renvonix/geometry/IFigure;System/ICloneable;")]
    public abstract partial class Figure : ICachedData, IDataMeshProducer, IFigure, ICloneable {
		/// <summary>
		/// Returns a shallow copy from MemberwiseClone, so the copy refers to the same vertex, face
		/// and normal arrays as the original until either object rebuilds or resets its own cache.
		/// </summary>
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

        /// <summary>
        /// Default tessellation resolution, applied by the constructor and again after
        /// deserialization because segmentCount is not serialized.
        /// </summary>
        public const int STANDARD_SEGMENT_COUNT = 36;

        /// <summary>
        /// Floats per vertex in vertexData; the count methods divide by the literal 3, which
        /// matches this value.
        /// </summary>
        public const int FLOATS_PER_VERTEX = 3;

        /// <summary>
        /// Packed coordinates, three floats per vertex; like the other cache fields it is not
        /// serialized and is rebuilt on demand.
        /// </summary>
        [NonSerialized, JavaFlags(0x82)]
        private float[] vertexData;

        /// <summary>
        /// In the layout written by buildSingleFaceMesh and buildEmptyMesh, a vertex count is
        /// followed by that many indices and a 0 closes the list. Null marks the whole cache as
        /// stale.
        /// </summary>
        [NonSerialized, JavaFlags(0x82)]
        private int[] faceData;

        /// <summary>
        /// Three floats per normal; the two-argument setMeshData leaves this field unchanged, so it
        /// keeps whatever value it held before.
        /// </summary>
        [NonSerialized, JavaFlags(0x82)]
        private float[] normalData;

        /// <summary>
        /// Tessellation resolution; changing it through setSegmentCount invalidates the cache.
        /// </summary>
        [NonSerialized, JavaFlags(0x82)]
        private int segmentCount;

        ///<summary>
        ///*
        ///     * Package-private method to generate the triangulation data.
        ///     * This method gets automatically called from the accessor
        ///     * methods upon reset of the triangulation data as needed.
        ///     </summary>
        [JavaFlags(0x404)]
        public abstract void generateMeshData();

        /// <summary>
        /// Only faceData is cleared; since isMeshReady tests that field alone, this is enough to
        /// make the next accessor call generateMeshData. The vertex and normal arrays stay as they
        /// are until they are replaced.
        /// </summary>
        public virtual void resetCachedData() {
            this.faceData = null;
        }

        /// <summary>
        /// Goes through getVertexCount, so calling this on a stale figure triggers mesh generation
        /// first; a figure built with buildEmptyMesh reports true.
        /// </summary>
        public virtual Boolean isFigureEmpty() {
            return ((this.getVertexCount() < 1) ? true : false);
        }

        public virtual IntArray getFaceData() {
            this.checkMeshData();
            return new com.fenvovio.jgl.adapters.IntArray(this.faceData);
        }

        public virtual int getFaceDataSize() {
            this.checkMeshData();
            // The length includes each face's count and the closing 0, so it exceeds the number of
            // indices; a single-face mesh of 4 vertices gives 6.
            return this.faceData.Length;
        }

        public virtual int getNormalCount() {
            this.checkMeshData();
            // Integer division by three: a 12-float array gives 4 normals, and a trailing partial
            // triple would be dropped.
            return this.normalData.Length / 3;
        }

        public virtual FloatArray getNormalData() {
            this.checkMeshData();
            return new com.fenvovio.jgl.adapters.FloatArray(this.normalData);
        }

        public virtual int getVertexCount() {
            this.checkMeshData();
            return this.vertexData.Length / 3;
        }

        public virtual FloatArray getVertexData() {
            this.checkMeshData();
            return new com.fenvovio.jgl.adapters.FloatArray(this.vertexData);
        }

        /// <summary>
        /// Reads the field directly and never triggers generation.
        /// </summary>
        public virtual int getSegmentCount() {
            return this.segmentCount;
        }

        public virtual Boolean isCachedDataReset() {
            // Same test as isMeshReady with the opposite result.
            return ((this.faceData == null) ? true : false);
        }

        public virtual void normalize() {
        }

        public virtual void reverse() {
        }

        public virtual void setSegmentCount(int segmentCount) {
            // Setting the current value again leaves the cache alone; only a real change discards
            // faceData. Going from 36 to 72 forces a rebuild on the next accessor, while 36 to 36
            // does not.
            if (segmentCount != this.segmentCount) {
                this.segmentCount = segmentCount;
                this.faceData = null;
            }
        }

        public static double max(double first, double second) {
            // Equal values return second, and if either value is NaN the comparison is false, so
            // second is returned; min behaves the same way.
            return (first > second) ? first : second;
        }

        public static double min(double first, double second) {
            return (first < second) ? first : second;
        }

        [JavaFlags(4)]
        public virtual void buildEmptyMesh() {
            // Zero vertices and a face list holding only the closing 0, so faceData is non-null
            // and the mesh counts as ready, while getVertexCount returns 0 and isFigureEmpty
            // reports true.
            this.vertexData = new float[0];
            this.faceData = new int[1];
            this.faceData[0] = 0;
        }

        [JavaFlags(4)]
        public virtual void buildSingleFaceMesh(float[] vertexData) {
            // The caller's array is stored by reference, so later changes to it show up in the
            // mesh.
            this.vertexData = vertexData;
            // Integer division; 12 floats yield 4 vertices, and floats beyond the last full triple
            // are ignored.
            int vertexCount = vertexData.Length / 3;
            // One slot for the count, one per vertex index and one for the closing 0: 4 vertices
            // give [4, 0, 1, 2, 3, 0].
            this.faceData = (new int[vertexCount + 2]);
            this.faceData[0] = vertexCount;
            for (int i = 0; i < vertexCount; i++) {
                this.faceData[i + 1] = i;
            }
            this.faceData[vertexCount + 1] = 0;
        }


        [JavaFlags(4)]
        public virtual void checkMeshData() {
            // generateMeshData has to leave faceData non-null; if it does not, every accessor
            // calls it again.
            if (!this.isMeshReady()) {
                this.generateMeshData();
            }
        }

        [JavaFlags(0x14)]
        public void cloneMeshData(Figure clone) {
            // Reference assignment: the clone shares these arrays with this figure instead of
            // receiving copies.
            clone.vertexData = this.vertexData;
            clone.faceData = this.faceData;
            clone.normalData = this.normalData;
            clone.segmentCount = this.segmentCount;
        }

        ///<summary>
        ///*
        ///     * Package-private method to check is mesh data is packed.
        ///     </summary>
        [JavaFlags(4)]
        public virtual Boolean isMeshReady() {
            return ((this.faceData == null) ? false : true);
        }

        ///<summary>
        ///*
        ///     * Package-private method to set mesh data.
        ///     </summary>
        [JavaFlags(4)]
        public virtual void setMeshData(float[] vertexData, int[] faceData) {
            // Leaves normalData as it was: either the empty array set at construction or the
            // normals from an earlier call.
            this.vertexData = vertexData;
            this.faceData = faceData;
        }

        [JavaFlags(4)]
        public virtual void setMeshData(float[] vertexData, float[] normalData, int[] faceData) {
            // Replaces the normals as well; all three arrays are stored by reference.
            this.vertexData = vertexData;
            this.faceData = faceData;
            this.normalData = normalData;
        }

        [JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
        private void readObject(ObjectInputStream stream) {
            // Restores the serialized fields. The mesh fields are not serialized, so faceData is
            // null afterwards and the mesh regenerates on first access.
            stream.defaultReadObject();
            // Both fields are set here because Java deserialization does not run this class's
            // constructor, which normally sets them.
            this.segmentCount = Figure.STANDARD_SEGMENT_COUNT;
            this.normalData = new float[0];
        }

        public Figure() {
            // Starting with an empty array instead of null makes getNormalCount return 0 before
            // any normals are supplied.
            this.normalData = new float[0];
            this.segmentCount = Figure.STANDARD_SEGMENT_COUNT;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
        public virtual Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }

    /// <summary>
    /// Holds only static conversions from planar figures to BSplineCurveUV; the constructor has
    /// nothing to set up.
    /// </summary>
    public sealed class FigureBSplineTransformer {
        /// <summary>
        /// Tolerance below which an elliptical piece's middle weight is treated as too small for
        /// one rational quadratic, so the arc is split in two.
        /// </summary>
        private static double SMALL = PointXYZ.EPSILON;

        public FigureBSplineTransformer() {
        }

        public static BSplineCurveUV convertToBSpline(LineUV figure) {
            LineUV line = figure;

            // Two control points of two coordinates each, stored as interleaved u, v pairs.
            double[] controlPoints = new double[4];
            double[] knots = new double[4];

            PointUV startPoint = line.getStart();
            PointUV endPoint = line.getEnd();

            controlPoints[0] = startPoint.u;
            controlPoints[1] = startPoint.v;
            controlPoints[2] = endPoint.u;
            controlPoints[3] = endPoint.v;

            // Clamped knots [0, 0, 1, 1] with two control points give a degree 1 curve, the
            // straight segment from start to end; weights are passed as null.
            knots[0] = knots[1] = 0.0;
            knots[2] = knots[3] = 1.0;

            BSplineCurveUV returnValue = new com.renvonix.geometry.BSplineCurveUV(1, false, false, 2, controlPoints, null, knots);

            return returnValue;
        }

        /// <summary>
        /// The overload is chosen by the argument's static type.
        /// </summary>
        public static BSplineCurveUV convertToBSpline(CircularFigureUV figure) {
            return FigureBSplineTransformer.convertCircularArcToBSpline(figure);
        }

        public static BSplineCurveUV convertToBSpline(EllipticalFigureUV figure) {
            return FigureBSplineTransformer.convertEllipticalArcToBSpline(figure);
        }

        private static BSplineCurveUV convertCircularArcToBSpline(CircularFigureUV figure) {
            CircularArcUV arc = null;

            // Any circular figure that is not an arc is cast to CircleUV, and that cast throws for
            // any other type.
            if (figure is CircularArcUV) {
                arc = (CircularArcUV)figure;
                if (!(arc.isRightHandRule())) {
                    // Swapping start and end and marking the arc right-handed traverses the same
                    // points counterclockwise, so the angle arithmetic below can assume increasing
                    // angles.
                    arc = new CircularArcUV(arc.getCenter(), arc.getEnd(), arc.getStart(), true);
                }
            } else {
                CircleUV circle = (CircleUV)figure;
                // A full circle becomes an arc whose start and end coincide; the equality test
                // below turns that into a full 2π sweep.
                arc = new CircularArcUV(circle.getCenter(), circle.getStart(), circle.getStart(), true);

            }


            double startAngle = arc.getStartAngle().getRadians();
            double endAngle = arc.getEndAngle().getRadians();

            // Moving the start down by 2π keeps the sweep positive across the angle wrap: a start
            // of 5.5 and an end of 0.5 radians become -0.783 and 0.5, a sweep of about 1.283.
            if (endAngle < startAngle) {
                startAngle -= 6.283185307179586;
            }

            double sweepAngle = endAngle - startAngle;

            bool closed = false;
            // Coincident endpoints mean a full turn and a closed curve, overriding the angle
            // difference.
            if (arc.getStart().Equals(arc.getEnd())) {
                sweepAngle = 6.283185307179586;
                closed = true;
            }

            int numberOfSubArcs = 1;

            // A sweep of 3.5 radians falls in the third band and is split into 3 sub-arcs of about
            // 1.167 radians each.
            if (sweepAngle <= 1.5707963267948966) {
                numberOfSubArcs = 1;
            } else if (sweepAngle <= 3.141592653589793)  {
                numberOfSubArcs = 2;
            } else if (sweepAngle <= 4.71238898038469) {
                numberOfSubArcs = 3;
            } else {
                numberOfSubArcs = 4;
            }


            double deltaSweep = sweepAngle / numberOfSubArcs;

            // Each sub-arc adds a middle point and an end point to the shared start point, so 3
            // sub-arcs give 7 control points.
            int numberOfControlPoints = 2 * numberOfSubArcs + 1;
            // Holds cos(deltaSweep / 2), the weight of each middle control point; a quarter-turn
            // sub-arc gets about 0.7071.
            double halfAngle = java.lang.Math.cos(deltaSweep * 0.5);

            PointUV preStartPoint = arc.getStart();
            // On a counterclockwise circle the tangent direction at angle θ is (-sin θ, cos θ).
            VectorUV preStartTangent = new VectorUV(-java.lang.Math.sin(startAngle), java.lang.Math.cos(startAngle));

            double preCurrentAngle = startAngle;

            int arrayCounter = 0;
            double[] controlPoints = new double[2 * numberOfControlPoints];
            double[] weights = new double[numberOfControlPoints];
            // A degree 2 curve needs 3 knots more than it has control points: 2n + 1 points need
            // 2n + 4 knots, which is 10 for 3 sub-arcs.
            double[] knots = new double[6 + 2 * (numberOfSubArcs - 1)];

            weights[0] = 1.0;

            controlPoints[0] = preStartPoint.u;
            controlPoints[1] = preStartPoint.v;

            for (int i = 1; i <= numberOfSubArcs; i++) {
                preCurrentAngle += deltaSweep;

                PointUV curEndPoint = new PointUV(arc.getCenter().u + arc.getRadius() * java.lang.Math.cos(preCurrentAngle), arc.getCenter().v + arc.getRadius() * java.lang.Math.sin(preCurrentAngle));

                // Slots are filled out of order: the end point goes two places past arrayCounter,
                // and the middle point goes one place past it once the tangent intersection is
                // known.
                controlPoints[2 * (arrayCounter + 2)] = curEndPoint.u;
                controlPoints[2 * (arrayCounter + 2) + 1] = curEndPoint.v;
                weights[arrayCounter + 2] = 1.0;

                VectorUV curEndTangent = new VectorUV(-java.lang.Math.sin(preCurrentAngle), java.lang.Math.cos(preCurrentAngle));

                AxisUV startAxis = new AxisUV(preStartPoint, preStartTangent);
                AxisUV endAxis = new AxisUV(curEndPoint, curEndTangent);

                // The middle control point is where the tangent lines at the sub-arc's two ends
                // meet.
                PointUV middlePoint = startAxis.findIntersection(endAxis);

                controlPoints[2 * (arrayCounter + 1)] = middlePoint.u;
                controlPoints[2 * (arrayCounter + 1) + 1] = middlePoint.v;
                weights[arrayCounter + 1] = halfAngle;

                arrayCounter += 2;
                // The end of this sub-arc becomes the start of the next, so neighbouring pieces
                // share a control point.
                if (i < numberOfSubArcs) {
                    preStartPoint = curEndPoint;
                    preStartTangent = curEndTangent;
                }
            }

            // Clamps both ends with triple knots: three zeros at the front and three copies of
            // numberOfSubArcs at the back.
            for (int i = 0; i < 3; i++) {
                knots[i] = 0.0;
                knots[3 + 2 * (numberOfSubArcs - 1) + i] = numberOfSubArcs;
            }

            double step = 1.0 / numberOfSubArcs;
            double levelValue = 0.0 + step;

            arrayCounter = 3;
            // Each interior joint gets a double knot at a multiple of 1/numberOfSubArcs. C#
            // evaluates the left index first, so one statement fills two consecutive slots:
            // positions 3 and 4, then 5 and 6. With 3 sub-arcs these are 1/3, 1/3, 2/3, 2/3.
            for (int i = 2; i <= numberOfSubArcs; i++) {
                knots[arrayCounter++] = knots[arrayCounter++] = levelValue;

                levelValue += step;
            }


            // Degree 2 rational curve; closed is true only for a full turn.
            BSplineCurveUV returnValue = new BSplineCurveUV(2, false, closed, numberOfControlPoints, controlPoints, weights, knots);

            return returnValue;
        }

        private static BSplineCurveUV convertEllipticalArcToBSpline(EllipticalFigureUV figure) {
            EllipticalArcUV arc = null;

            // Same normalisation as for circles: a left-handed arc swaps its endpoints, and a full
            // ellipse becomes an arc starting and ending at its start point.
            if (figure is EllipticalArcUV) {
                arc = (EllipticalArcUV)figure;
                if (!(arc.isRightHandRule())) {
                    arc = new EllipticalArcUV(arc.getCenter(), arc.getMajorRadiusPoint(), arc.getMinorRadiusPoint(), arc.getEnd(), arc.getStart(), true);
                }
            } else {
                EllipseUV ellipse = (EllipseUV)figure;
                arc = new EllipticalArcUV(ellipse.getCenter(), ellipse.getMajorRadiusPoint(), ellipse.getMinorRadiusPoint(), ellipse.getStart(), ellipse.getStart(), true);

            }

            // Unit vector from the center toward the major-radius point; its components are the
            // cosine and sine of the major axis direction.
            VectorUV normalizedVector = new VectorUV(arc.getCenter(), arc.getMajorRadiusPoint()).normalize();

            double cosinus = normalizedVector.u;
            double sinus = normalizedVector.v;

            PointUV center = arc.getCenter();

            PointUV startPointOld = arc.getStart();
            PointUV endPointOld = arc.getEnd();

            // Endpoint coordinates in a frame centred on the ellipse with u along the major axis:
            // the first value is the dot product with the axis direction, the second is the dot
            // product with its perpendicular.
            double startAngle = (startPointOld.u - center.u) * cosinus + (startPointOld.v - center.v) * sinus;
            double startHeight = (-(startPointOld.u - center.u)) * sinus + (startPointOld.v - center.v) * cosinus;

            double endAngle = (endPointOld.u - center.u) * cosinus + (endPointOld.v - center.v) * sinus;
            double endHeight = (-(endPointOld.u - center.u)) * sinus + (endPointOld.v - center.v) * cosinus;

            PointUV startPoint = new com.renvonix.geometry.PointUV(startAngle, startHeight);
            PointUV endPoint = new com.renvonix.geometry.PointUV(endAngle, endHeight);

            PointUV center2D = new com.renvonix.geometry.PointUV(0.0, 0.0);
            PointUV majorRadiusPoint = new com.renvonix.geometry.PointUV(arc.getMajorRadius(), 0.0);
            PointUV minorRadiusPoint = new com.renvonix.geometry.PointUV(0.0, arc.getMinorRadius());

            // In this frame the ellipse is axis-aligned and centred at the origin, which the
            // tangent and opposite-point formulas rely on.
            EllipticalArcUV principleArc = new com.renvonix.geometry.EllipticalArcUV(center2D, majorRadiusPoint, minorRadiusPoint, startPoint, endPoint, true);

            BSplineCurveUV returnValue = FigureBSplineTransformer.convertPrincipleEllipticalArcToBSpline(principleArc);

            double[] principleControlPoints = returnValue.getControlPoints();
            // Rotating each control point back by the major-axis angle and adding the center
            // returns the curve to its original position; weights need no change under this rigid
            // motion.
            for (int i = 0; i < returnValue.getControlPolygonSize(); i++) {
                double principleX = principleControlPoints[2 * i];
                double principleY = principleControlPoints[2 * i + 1];

                principleControlPoints[2 * i] = center.u + principleX * cosinus - principleY * sinus;
                principleControlPoints[2 * i + 1] = center.v + principleX * sinus + principleY * cosinus;
            }
            // Setting the array back keeps the result correct whether getControlPoints returned
            // the curve's own array or a copy.
            returnValue.setControlPoints(principleControlPoints);

            return returnValue;
        }

        private static BSplineCurveUV convertPrincipleEllipticalArcToBSpline(EllipticalArcUV arc) {
            BSplineCurveUV returnValue = null;
            // An open arc is converted directly. A full ellipse is split at the point opposite its
            // start, which is the negated start because the ellipse is centred at the origin.
            if (!(arc.getStart().Equals(arc.getEnd()))) {
                returnValue = FigureBSplineTransformer.doConvertPrincipleEllipticalArcToBSpline(arc);

            } else {
                PointUV oppositePoint = new PointUV(-arc.getStart().u, -arc.getStart().v);

                EllipticalArcUV firstArc = new EllipticalArcUV(arc.getCenter(), arc.getMajorRadiusPoint(), arc.getMinorRadiusPoint(), arc.getStart(), oppositePoint, true);

                EllipticalArcUV secondArc = new EllipticalArcUV(arc.getCenter(), arc.getMajorRadiusPoint(), arc.getMinorRadiusPoint(), oppositePoint, arc.getEnd(), true);

                BSplineCurveUV firstBSpleArc = FigureBSplineTransformer.doConvertPrincipleEllipticalArcToBSpline(firstArc);

                BSplineCurveUV secondBSpleArc = FigureBSplineTransformer.doConvertPrincipleEllipticalArcToBSpline(secondArc);

                returnValue = FigureBSplineTransformer.combineEllipticalBSplines(firstBSpleArc, secondBSpleArc, true);
            }

            return returnValue;
        }

        /// <summary>
        /// Concatenates two quadratic pieces whose end and start control points coincide, dropping
        /// the second piece's first point, so two pieces of 5 points give 9.
        /// </summary>
        private static BSplineCurveUV combineEllipticalBSplines(BSplineCurveUV nurbArc1, BSplineCurveUV nurbArc2, bool isClosed) {
            int controlPolygonSize1 = nurbArc1.getControlPolygonSize();
            int controlPolygonSize2 = nurbArc2.getControlPolygonSize();

            double[] controlPoints = new double[2 * (controlPolygonSize1 + controlPolygonSize2 - 1)];
            double[] weights = new double[controlPolygonSize1 + controlPolygonSize2 - 1];

            double[] controlPoints1 = nurbArc1.getControlPoints();
            double[] weights1 = nurbArc1.getWeights();
            for (int i = 0; i < controlPolygonSize1; i++) {
                controlPoints[2 * i] = controlPoints1[2 * i];
                controlPoints[2 * i + 1] = controlPoints1[2 * i + 1];
                weights[i] = weights1[i];
            }

            double[] controlPoints2 = nurbArc2.getControlPoints();
            double[] weights2 = nurbArc2.getWeights();
            for (int i = 1, j = controlPolygonSize1; i < controlPolygonSize2; i++, j++) {
                controlPoints[2 * j] = controlPoints2[2 * i];
                controlPoints[2 * j + 1] = controlPoints2[2 * i + 1];
                weights[j] = weights2[i];
            }

            // The knots are fixed at 12 entries, which fits exactly 9 degree-2 control points.
            // Each half ends at opposite points whose tangents are parallel, so both halves take
            // the two-segment branch and supply 5 points each.
            double[] knots = new double[12];

            knots[0] = knots[1] = knots[2] = 0.0;
            knots[3] = knots[4] = 0.25;
            knots[5] = knots[6] = 0.5;
            knots[7] = knots[8] = 0.75;
            knots[9] = knots[10] = knots[11] = 1.0;

            BSplineCurveUV returnValue = new com.renvonix.geometry.BSplineCurveUV(2, false, isClosed, controlPolygonSize1 + controlPolygonSize2 - 1, controlPoints, weights, knots);

            return returnValue;
        }

        private static BSplineCurveUV doConvertPrincipleEllipticalArcToBSpline(EllipticalArcUV arc) {
            BSplineCurveUV returnValue = null;

            PointUV startPoint = arc.getStart();
            PointUV endPoint = arc.getEnd();

            PointUV midPoint = startPoint.midPoint(endPoint);

            double a = arc.getMajorRadius();
            double b = arc.getMinorRadius();

            // For u²/a² + v²/b² = 1 the gradient at (u, v) is proportional to (b²u, a²v), and
            // (a²v, -b²u) is perpendicular to it, so it points along the tangent.
            VectorUV startTangentVector = new VectorUV(a * a * startPoint.v, -b * b * startPoint.u);
            // Lifted into 3D only so VectorXYZ.isParallel can be used.
            VectorXYZ startTangent = new VectorXYZ(startTangentVector.u, startTangentVector.v, 0.0);
            
            VectorUV endTangentVector = new VectorUV(a * a * endPoint.v, -b * b * endPoint.u);
            VectorXYZ endTangent = new VectorXYZ(endTangentVector.u, endTangentVector.v, 0.0);
            
            double weight = 0.0;

            PointUV shiftPoint = null;

            // Parallel end tangents mean the chord passes through the center, as for a half
            // ellipse. The tangents have no finite intersection, so the middle control point is
            // represented by a direction with weight 0.
            if (startTangent.isParallel(endTangent)) {
                weight = 0.0;

                AxisUV oneSegmentArcAxis = new AxisUV(midPoint, startTangentVector);

                // The line through the chord midpoint along the tangent direction meets the arc.
                // The first intersection returned serves as the shoulder point, and its offset
                // from the midpoint is the weighted middle point.
                IntersectionHolderUV qwe = CalculatorUV.getSingleton().findIntersectionPoints(oneSegmentArcAxis, arc);

                com.fenvovio.jgl.Sequence intersections = qwe.getIntersections();

                PointUV rwe = (PointUV)intersections.front();

                shiftPoint = new PointUV(rwe.u - midPoint.u, rwe.v - midPoint.v);

                ThreePointsPlusWeight threePointsPlusWeight = FigureBSplineTransformer.splitArc(startPoint, shiftPoint, weight, endPoint);

                returnValue = FigureBSplineTransformer.twoSegmentArcBSpline(startPoint, endPoint, threePointsPlusWeight);
            } else {
                AxisUV startAxis = new AxisUV(startPoint, startTangentVector);
                AxisUV endAxis = new AxisUV(endPoint, endTangentVector);

                // q0, the middle control point of the single-piece conic, is where the two end
                // tangents meet.
                PointUV q0 = startAxis.findIntersection(endAxis);

                AxisUV shiftRadiusAxis = new AxisUV(midPoint, q0);

                // The line from the chord midpoint through q0 meets the arc at the shoulder point
                // used to find the weight.
                IntersectionHolderUV qwe = CalculatorUV.getSingleton().findIntersectionPoints(shiftRadiusAxis, arc);

                com.fenvovio.jgl.Sequence intersections = qwe.getIntersections();

                PointUV rwe = (PointUV)intersections.front();

                // Weight = dot(S - M, q0 - S) / |q0 - S|², the ratio of the midpoint-to-shoulder
                // distance to the shoulder-to-q0 distance for collinear points. For a unit quarter
                // circle from (1,0) to (0,1): M = (0.5, 0.5), q0 = (1, 1), and with S at (0.7071,
                // 0.7071) the weight is about 0.7071.
                weight = ((rwe.u - midPoint.u) * (q0.u - rwe.u) + (rwe.v - midPoint.v) * (q0.v - rwe.v)) / ((q0.u - rwe.u) * (q0.u - rwe.u) + (q0.v - rwe.v) * (q0.v - rwe.v));
                // q0 scaled by the weight is the homogeneous form w·q0 that splitArc expects.
                shiftPoint = new PointUV(q0.u * weight, q0.v * weight);

                // A weight near zero means the arc is close to a half ellipse with q0 far away.
                // Splitting then gives middle weights of at least sqrt(0.5).
                if (weight < SMALL) {
                    ThreePointsPlusWeight threePointsPlusWeight = FigureBSplineTransformer.splitArc(startPoint, shiftPoint, weight, endPoint);

                    returnValue = FigureBSplineTransformer.twoSegmentArcBSpline(startPoint, endPoint, threePointsPlusWeight);
                } else {
                    returnValue = FigureBSplineTransformer.oneSegmentArcBSpline(startPoint, q0, endPoint, weight);
                }
            }


            return returnValue;

        }

        private static BSplineCurveUV oneSegmentArcBSpline(PointUV p0, PointUV p1, PointUV p2, double w) {
            double[] controlPoints = new double[6];
            double[] weights = new double[3];
            double[] knots = new double[6];

            // Layout is start, middle, end, each as u then v.
            controlPoints[0] = p0.u;
            controlPoints[1] = p0.v;
            controlPoints[2] = p1.u;
            controlPoints[3] = p1.v;
            controlPoints[4] = p2.u;
            controlPoints[5] = p2.v;

            // The end weights are 1; only the middle point carries the conic weight.
            weights[0] = weights[2] = 1.0;
            weights[1] = w;

            // Knots [0, 0, 0, 1, 1, 1] make a single rational quadratic Bézier segment.
            knots[0] = knots[1] = knots[2] = 0.0;
            knots[3] = knots[4] = knots[5] = 1.0;

            BSplineCurveUV returnValue = new com.renvonix.geometry.BSplineCurveUV(2, false, false, 3, controlPoints, weights, knots);

            return returnValue;
        }

        private static BSplineCurveUV twoSegmentArcBSpline(PointUV p0, PointUV p2, FigureBSplineTransformer.ThreePointsPlusWeight threePointsPlusWeight) {
            double[] controlPoints = new double[10];
            double[] weights = new double[5];
            double[] knots = new double[8];

            controlPoints[0] = p0.u;
            controlPoints[1] = p0.v;
            controlPoints[2] = threePointsPlusWeight.q1.u;
            controlPoints[3] = threePointsPlusWeight.q1.v;
            controlPoints[4] = threePointsPlusWeight.s.u;
            controlPoints[5] = threePointsPlusWeight.s.v;
            controlPoints[6] = threePointsPlusWeight.r1.u;
            controlPoints[7] = threePointsPlusWeight.r1.v;
            controlPoints[8] = p2.u;
            controlPoints[9] = p2.v;

            weights[0] = weights[2] = weights[4] = 1.0;
            // Both new middle points share weight wqr, and the joint s has weight 1.
            weights[1] = weights[3] = threePointsPlusWeight.wqr;

            knots[0] = knots[1] = knots[2] = 0.0;
            // A double knot at 0.5 joins the two pieces at s, giving [0, 0, 0, 0.5, 0.5, 1, 1, 1]
            // for 5 points.
            knots[3] = knots[4] = 0.5;
            knots[5] = knots[6] = knots[7] = 1.0;

            BSplineCurveUV returnValue = new com.renvonix.geometry.BSplineCurveUV(2, false, false, 5, controlPoints, weights, knots);

            return returnValue;
        }

        /// <summary>
        /// Splits a rational quadratic with end points p0 and p2 and weighted middle point p1w1 =
        /// w1·p1 at its shoulder: q1 = (p0 + w1·p1)/(1 + w1), r1 is formed the same way from p2, s
        /// is their midpoint, and both new middle weights become sqrt((1 + w1)/2). With w1 = 0,
        /// p1w1 is the half-ellipse offset, q1 = p0 + offset, and the weight is about 0.7071.
        /// </summary>
        private static ThreePointsPlusWeight splitArc(PointUV p0, PointUV p1w1, double w1, PointUV p2) {
            PointUV point1 = new com.renvonix.geometry.PointUV((p0.u + p1w1.u) / (1.0 + w1), (p0.v + p1w1.v) / (1.0 + w1));

            PointUV point2 = new com.renvonix.geometry.PointUV((p2.u + p1w1.u) / (1.0 + w1), (p2.v + p1w1.v) / (1.0 + w1));

            PointUV midPoint = point1.midPoint(point2);

            double resultWeight = java.lang.Math.sqrt((1.0 + w1) * 0.5);

            ThreePointsPlusWeight returnValue = new ThreePointsPlusWeight(point1, midPoint, point2, resultWeight);

            return returnValue;
        }

        /// <summary>
        /// Result holder for splitArc: the two new middle points, the joint point between them and
        /// their shared weight.
        /// </summary>
        [JavaFlags(42)]
        private class ThreePointsPlusWeight {
            [JavaFlags(0)]
            public PointUV q1;

            [JavaFlags(0)]
            public PointUV s;

            [JavaFlags(0)]
            public PointUV r1;

            [JavaFlags(0)]
            public double wqr;

            [JavaFlags(0)]
            public ThreePointsPlusWeight(PointUV q1, PointUV s, PointUV r1, double wqr) {
                this.q1 = q1;
                this.s = s;
                this.r1 = r1;
                this.wqr = wqr;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
            public virtual Object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0x408001)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
        public Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

    }
}
