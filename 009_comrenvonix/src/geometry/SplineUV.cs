/*
 * Fits a piecewise cubic Hermite curve through a sequence of 2D points and turns it into vertex
 * data. First the point holders are reduced to a list of points in which no point equals the one
 * before it (meshPoints). Each pair of neighbouring points is one segment i with a local parameter
 * t in [0,1]. The start and end tangents of each segment come from a tridiagonal system that is
 * solved by a fixed number of Jacobi sweeps. The position, sampling, hit-test and mesh code
 * evaluate p_i + a·h1 + b·h2 + c·h3 from the shared coefficient arrays, and the derivative methods
 * differentiate that same basis, so the arrays must be rebuilt whenever meshPoints changes.
 * prepareMesh samples either every segment or only the stretch stored in the nested
 * DisplayInterval, then passes x, y, 0 float triplets to buildSingleFaceMesh.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.renvonix.geometry
{
    public partial class SplineUV : PolyPointUV
    {
        /// <summary>
        /// Step in t of 0.0618; the sampling loops in getLocationIndex and getLocationParameter use
        /// the same value written as a literal.
        /// </summary>
        private double POINT_INSERT_INTERVAL;
        /// <summary>
        /// Optional restriction of the drawn curve to a start point on one segment and an end point
        /// on a later or the same segment; prepareMesh checks it first.
        /// </summary>
        private SplineUV.DisplayInterval displayInterval;
        /// <summary>
        /// Points the curve passes through in order; segment i runs from element i to element i+1,
        /// and the coefficient arrays are indexed the same way.
        /// </summary>
        private com.fenvovio.jgl.Sequence meshPoints;
        // Per segment: the chord (a), the start tangent (b) and the end tangent (c), and the
        // ratio of each chord to the next (k); matrix holds the tridiagonal system's three bands.
        private double[] aX;
        private double[] aY;
        private double[] bX;
        private double[] bY;
        private double[] cX;
        private double[] cY;
        private double[] k;
        /// <summary>
        /// Row i holds the sub-diagonal at [i][0], the diagonal at [i][1] and the super-diagonal at
        /// [i][2]; row 0 leaves [0][0] unset and the last row leaves [2] unset.
        /// </summary>
        private double[][] matrix;

		public override void generateMeshData()
		{
			// Mesh building reads meshPoints and the coefficient arrays as they stand, so the
			// spline must already have been generated for the current points.
			prepareMesh();
		}

        /// <summary>
        /// Each constructor sets the same defaults: no display interval and an empty meshPoints,
        /// which stays empty until generateSpline or setMeshPoints fills it.
        /// </summary>
        public SplineUV()
        {
            POINT_INSERT_INTERVAL = 0.0618;
            displayInterval = new DisplayInterval(this);
            meshPoints = new com.fenvovio.jgl.Array();
        }
        public SplineUV(com.fenvovio.jgl.Sequence points) : base(points)
        {
            POINT_INSERT_INTERVAL = 0.0618;
            displayInterval = new DisplayInterval(this);
            meshPoints = new com.fenvovio.jgl.Array();
        }
        public SplineUV(PointUV[] points) : base(points)
        {
            POINT_INSERT_INTERVAL = 0.0618;
            displayInterval = new DisplayInterval(this);
            meshPoints = new com.fenvovio.jgl.Array();
        }
        public override double getLength()
        {
            return 0;
        }
        public virtual void calculateSpline1stDerivative(int i, double t, double[] u, double[] v)
        {
            // These are the t-derivatives of the three Hermite weights used in
            // calculateSplinePosition, 6t−6t², 3t²−4t+1 and 3t²−2t, so the result is the curve's
            // tangent in segment i. Each value is narrowed to float before being stored in the
            // one-element output arrays.
            double a = 6 * t - 6 * t * t;
            double b = 3 * t * t - 4 * t + 1;
            double d = 3 * t * t - 2 * t;
            u[0] = (float)(aX[i] * a + bX[i] * b + cX[i] * d);
            v[0] = (float)(aY[i] * a + bY[i] * b + cY[i] * d);
        }
        public virtual void calculateSpline2ndDerivative(int i, double t, double[] u, double[] v)
        {
            // Second t-derivatives of the same weights; each value falls linearly from t=0 to t=1
            // because the basis is cubic.
            double a = 6 - 12 * t;
            double b = 6 * t - 4;
            double d = 6 * t - 2;
            u[0] = (float)(aX[i] * a + bX[i] * b + cX[i] * d);
            v[0] = (float)(aY[i] * a + bY[i] * b + cY[i] * d);
        }
        public override PointUV getParametricPoint(double param)
        {
            // The integer part picks the segment and the fractional part is t. For example, 2.25
            // gives segment 2 at t=0.25, and 3.0 gives segment 3 at t=0.
            int i = (int)System.Math.Round(System.Math.Floor(param));
            double t = param - i;
            double[] u = new double [1];
            double[] v = new double [1];
            calculateSplinePosition(i, t, u, v);
            return new PointUV(u[0], v[0]);
        }
        public override PointUV getReferencePoint()
        {
            // Uses the first holder, which must be an OwnedPointHolderUV for this cast to succeed.
            return ((OwnedPointHolderUV) getPointHolders().front()).getPoint();
        }
        public virtual void calculateSplinePosition(int i, double t, double[] u, double[] v)
        {
            // Hermite weights: h1 = 3t²−2t³ scales the chord a, so at t=1 the position is p_i + a
            // = p_{i+1}; h2 and h3 weight the start tangent b and the end tangent c, and both
            // vanish at t=0 and t=1.
            double h1 = t * t * (3 - 2 * t);
            double h2 = t * (t - 1) * (t - 1);
            double h3 = t * t * (t - 1);
            u[0] = (float) (((PointUV) meshPoints.at(i)).
                u + aX[i] * h1 + bX[i] *
                       h2 + cX[i] * h3);
            v[0] = (float) (((PointUV) meshPoints.at(i)).
                v + aY[i] * h1 + bY[i] *
                       h2 + cY[i] * h3);
        }
        public override FigureUV copy()
        {
            // The copy is built from the points alone, so it starts with empty meshPoints and no
            // display interval.
            return new SplineUV(asPoints());
        }
        public override bool isEquivalent(FigureUV figure)
        {
            // Two splines count as equivalent when they have the same number of holders and their
            // points match either in the same order (matching0) or in reverse order (matching1).
            // For example, A,B,C against C,B,A keeps matching1 true. Two empty splines are
            // equivalent.
            bool areEquivalent = true;
            if (!(figure is SplineUV))
            {
                return false;
            }
            SplineUV thatSplineUV = (SplineUV) figure;
            com.fenvovio.jgl.Sequence thisHolders = getPointHolders();
            com.fenvovio.jgl.Sequence thatHolders = thatSplineUV.
                getPointHolders();
            int size = thisHolders.size();
            int lastIndex = size - 1;
            bool matching0 = true;
            bool matching1 = true;
            if (size != thatHolders.size())
            {
                return false;
            }
            for (int i = 0; i < size; i++)
            {
                PointUV thisPoint = holderPoint(thisHolders.at(i));
                PointUV thatPoint0 = holderPoint(thatHolders.at(i));
                // lastIndex walks down from the end while i walks up, which pairs each point with
                // its mirror position for the reverse-order check.
                PointUV thatPoint1 = holderPoint(thatHolders.at(lastIndex));
                if (!thisPoint.Equals(thatPoint0))
                {
                    matching0 = false;
                }
                if (!thisPoint.Equals(thatPoint1))
                {
                    matching1 = false;
                }
                lastIndex--;
            }
            if (!matching0 && !matching1)
            {
                return false;
            }
            return areEquivalent;
        }
        private static PointUV holderPoint(object holder)
        {
            // Holder lists may contain bare PointUV objects as well as OwnedPointHolderUV objects,
            // and both are read as their point.
            if (holder is PointUV)
            {
                return (PointUV) holder;
            }
            return ((OwnedPointHolderUV) holder).getPoint();
        }
        public virtual SplineUV.DisplayInterval getDisplayInterval()
        {
            return this.displayInterval;
        }
        public virtual int getLocationIndex(PointUV point)
        {
            com.fenvovio.jgl.Sequence meshPoints = getMeshPoints();
            // Each segment is sampled at t = 0, 0.0618, … up to 0.9888 (17 samples; t=1 itself is
            // not reached). For each pair of consecutive samples, the dot product of point−p0 and
            // point−p1 is negative exactly when the point lies inside the circle whose diameter is
            // p0p1. That test decides whether the point is treated as lying on the curve between
            // those samples.
            for (int i = 0; i < meshPoints.size() - 1; i++)
            {
                com.fenvovio.jgl.Array samplePoints = new com.fenvovio.jgl.Array();
                double t = 0;
                while (t < 1)
                {
                    double[] u = new double [1];
                    double[] v = new double [1];
                    calculateSplinePosition(i, t, u, v);
                    samplePoints.add(new PointUV(u[0], v[0]));
                    t += 0.0618;
                }
                for (int j = 0; j < samplePoints.size() - 1; j++)
                {
                    PointUV p0 = (PointUV) samplePoints.at(j);
                    PointUV p1 = (PointUV) samplePoints.at(j + 1);
                    PointUV vec0 = point.subtract(p0);
                    PointUV vec1 = point.subtract(p1);
                    if (vec0.dotProduct(vec1) < 0)
                    {
                        return i;
                    }
                }
            }
            // Returned when no pair of samples in any segment passes the test.
            return -1;
        }
        public override double getParameterAtPoint(PointUV candidatePoint)
        {
            return getLocationParameter(candidatePoint);
        }
        public virtual double getLocationParameter(PointUV point)
        {
            // Unlike getLocationIndex, the loop does not stop at the first hit, so the last
            // matching sample pair wins. If nothing matches the result stays 0, the same value as
            // the curve's start.
            double param = 0;
            com.fenvovio.jgl.Sequence meshPoints = getMeshPoints();
            for (int i = 0; i < meshPoints.size() - 1; i++)
            {
                com.fenvovio.jgl.Array samplePoints = new com.fenvovio.jgl.Array();
                double t = 0;
                while (t < 1)
                {
                    double[] u = new double [1];
                    double[] v = new double [1];
                    calculateSplinePosition(i, t, u, v);
                    samplePoints.add(new PointUV(u[0], v[0]));
                    t += 0.0618;
                }
                for (int j = 0; j < samplePoints.size() - 1; j++)
                {
                    PointUV p0 = (PointUV) samplePoints.at(j);
                    PointUV p1 = (PointUV) samplePoints.at(j + 1);
                    PointUV vec0 = point.subtract(p0);
                    PointUV vec1 = point.subtract(p1);
                    if (vec0.dotProduct(vec1) < 0)
                    {
                        // Segment index plus the t of sample j. For example, segment 2 with j=5
                        // gives 2 + 0.309 = 2.309.
                        param = 0.0618 * j + i;
                    }
                }
            }
            return param;
        }
        public virtual com.fenvovio.jgl.Sequence getMeshPoints()
        {
            // Callers receive the result of MemberwiseClone on the stored sequence rather than the
            // field itself.
            com.fenvovio.jgl.Sequence meshPoints = (com.fenvovio.jgl.Sequence)this.
                meshPoints.MemberwiseClone();
            return meshPoints;
        }
        public virtual com.fenvovio.jgl.Sequence getLocalPolygon(int index,
            int number, double param1, double param2)
        {
            com.fenvovio.jgl.Array sampledPoints = new com.fenvovio.jgl.Array();
            // index may be as large as meshPoints.size()−1, which is the last point rather than
            // the start of a segment. number=0 returns null, which also keeps the division below
            // from dividing by zero.
            if (number == 0 || index < 0 || index > meshPoints.size() - 1)
            {
                return null;
            }
            double[] u = new double [1];
            double[] v = new double [1];
            for (int i = 0; i <= number; i++)
            {
                // number+1 evenly spaced values from param1 to param2 inclusive. For example,
                // number=4 on [0,1] gives t = 0, 0.25, 0.5, 0.75, 1.
                double t = param1 + i * (param2 - param1) / number;
                calculateSplinePosition(index, t, u, v);
                PointUV p = new PointUV(u[0], v[0]);
                sampledPoints.add(p);
            }
            com.fenvovio.jgl.Sequence arrayPoints = (com.fenvovio.jgl.Sequence)sampledPoints.
                MemberwiseClone();
            return arrayPoints;
        }
        public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
        {
            return null;
        }
        public override void modifyFigure(PointUV referencePoint)
        {
            // Translates the whole figure so that its first point lands on referencePoint while
            // every other point keeps its offset from the first. For example, (1,1),(3,2) with
            // reference (10,10) becomes (10,10),(12,11). Every holder must be an
            // OwnedPointHolderUV.
            com.fenvovio.jgl.Sequence modifiedHolders = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence holders = getPointHolders();
            for (int i = 0; i < holders.size(); i++)
            {
                PointUV pLocal = ((OwnedPointHolderUV) holders.at(i)).getPoint();
                VectorUV globalVector = new VectorUV(((OwnedPointHolderUV) holders.
                    front()).getPoint(), pLocal);
                OwnedPointHolderUV newHolder = new OwnedPointHolderUV();
                newHolder.setPoint(referencePoint.offset(globalVector));
                modifiedHolders.add(newHolder);
            }
            setPointHolders(modifiedHolders);
        }
        public virtual void setDisplayInterval(int index0, PointUV point0, int
            index1, PointUV point1)
        {
            displayInterval.setDisplayInterval(index0, point0, index1, point1);
        }
        public virtual void setMeshPoints(com.fenvovio.jgl.Sequence meshPoints)
        {
            // The new points invalidate anything derived from the old ones, hence resetCachedData.
            this.meshPoints = meshPoints;
            resetCachedData();
        }
        private void generateSpline()
        {
            SplineUV spline = this;
            double tmpDist;
            double lastDist;
            com.fenvovio.jgl.Sequence holders = getPointHolders();
            // A point equal to the one just before it is dropped, so consecutive mesh points
            // differ and every chord length used as a divisor for k is nonzero. Equal points that
            // are not adjacent are kept.
            meshPoints.clear();
            PointUV samePoint = null;
            com.fenvovio.jgl.ForwardIterator iterator0 = ((com.fenvovio.
                jgl.Container) holders).start();
            while (!iterator0.atEnd())
            {
                PointUV holderPoint = null;
                Object theHolder = iterator0.get();
                if (theHolder is PointUV)
                {
                    PointUV p = (PointUV) theHolder;
                    // Bare PointUV holders are copied into a new PointUV; points from owned
                    // holders are used as returned.
                    holderPoint = new PointUV(p.u, p.v);
                }
                else
                {
                    holderPoint = ((OwnedPointHolderUV) theHolder).getPoint();
                }
                if (!holderPoint.Equals(samePoint))
                {
                    meshPoints.add(holderPoint);
                    samePoint = holderPoint;
                }
                iterator0.advance();
            }
            int size = meshPoints.size();
            // With fewer than two distinct points there is no segment, and the coefficient arrays
            // keep whatever they held before.
            if (size <= 1)
            {
                return;
            }
            aX = new double[size];
            aY = new double[size];
            bX = new double[size];
            bY = new double[size];
            cX = new double[size];
            cY = new double[size];
            k = new double[size];
            matrix = new double[size][];
            for (int i = 0; i < size; i++)
            {
                matrix[i] = new double[3];
            }
            PointUV p0 = (PointUV) meshPoints.at(0);
            for (int i = 0; i <= size - 2; i++)
            {
                PointUV p1 = (PointUV) meshPoints.at(i + 1);
                aX[i] = p1.u - p0.u;
                aY[i] = p1.v - p0.v;
                p0 = p1;
            }
            // k[i] is the ratio of the length of chord i to the length of chord i+1. For example,
            // points (0,0),(1,0),(3,0) give chord lengths 1 and 2, so k[0]=0.5. The last used
            // entry, k[size−2], has no next chord and is set to 1.
            lastDist = java.lang.Math.sqrt(aX[0] * aX[0] + aY[0] * aY[0]);
            for (int i = 0; i <= meshPoints.size() -
                     3; i++)
            {
                tmpDist = java.lang.Math.sqrt(aX[i + 1] * aX[i + 1] + aY[i + 1] *
                    aY[i + 1]);
                k[i] = lastDist / tmpDist;
                lastDist = tmpDist;
            }
            k[meshPoints.size() - 2] = 1;
            // Rows 1 to size−2 tie the tangent at each interior point to its two neighbours, with
            // the chord-length ratios in the coefficients. In the three-point example, row 1 is
            // [1, 1.5, 0.25].
            for (int i = 1; i <= size - 2; i++)
            {
                matrix[i][0] = 1;
                matrix[i][1] = 2 * k[i - 1] * (1 + k[i - 1]);
                matrix[i][2] = k[i - 1] * k[i - 1] * k[i];
            }
            // The end rows use the diagonal values 2 and 2·k[size−2].
            matrix[0][1] = 2;
            matrix[0][2] = k[0];
            matrix[size - 1][0] = 1;
            matrix[size - 1][1] = 2 * k[size - 2];
            for (int i = 1; i <= size - 2; i++)
            {
                // The right-hand side mixes the two chords that meet at point i, the later one
                // weighted by k². In the example, bX[1] = 3·(1 + 0.25·2) = 4.5, and the end values
                // are 3·a[0] = 3 and 3·a[last] = 6.
                bX[i] = 3 * (aX[i - 1] + k[i - 1] * k[i - 1] * aX[i]);
                bY[i] = 3 * (aY[i - 1] + k[i - 1] * k[i - 1] * aY[i]);
            }
            bX[0] = 3 * aX[0];
            bY[0] = 3 * aY[0];
            bX[size - 1] = 3 * aX[size - 2];
            bY[size - 1] = 3 * aY[size - 2];
            // matrixSolve overwrites bX and bY in place, so afterwards they hold the start tangent
            // of each segment.
            spline.matrixSolve(bX);
            spline.matrixSolve(bY);
            for (int i = 0; i <= size - 2; i++)
            {
                // Each end tangent is the next segment's start tangent scaled by the chord ratio,
                // so the two tangents at a shared point have the same direction and their lengths
                // are in proportion to the chord lengths.
                cX[i] = k[i] * bX[i + 1];
                cY[i] = k[i] * bY[i + 1];
            }
            return;
        }
        /// <summary>
        /// Solves the tridiagonal system in matrix for right-hand side B and writes the answer back
        /// into B. It needs at least two rows because it reads r[1] and r[n−2], and generateSpline
        /// returns early unless that holds. n comes from meshPoints.size(), so meshPoints must not
        /// change between sizing the arrays and solving.
        /// </summary>
        private void matrixSolve(double[] B)
        {
            int n = meshPoints.size();
            double[] x = new double [n];
            double[] r = new double [n];
            for (int i = 0; i <= n - 1; i++)
            {
                // Starting guess: each right-hand side divided by its diagonal entry. Every
                // diagonal is positive (2, 2k(1+k) or 2k with k>0), so these divisions are
                // defined.
                x[i] = B[i] / matrix[i][1];
                r[i] = x[i];
            }
            // Ten Jacobi sweeps, each computing every x[i] from the previous sweep's values held
            // in r. The loop counter k is local and hides the field k.
            for (int k = 0; k < 10; k++)
            {
                x[0] = (B[0] - matrix[0][2] * r[1]) / matrix[0][1];
                for (int i = 1; i <= n - 2; i++)
                {
                    x[i] = (B[i] - matrix[i][0] * r[i - 1] - matrix[i][2] *
                        r[i + 1]) / matrix[i][1];
                }
                x[n - 1] = (B[n - 1] - matrix[n - 1][0] * r[n - 2]) / matrix[n -
                    1][1];
                for (int i = 0; i <= n - 1; i++)
                {
                    r[i] = x[i];
                }
            }
            for (int i = 0; i <= n - 1; i++)
            {
                B[i] = x[i];
            }
        }
        private void prepareMesh()
        {
            float[] verts;
            // Restricted drawing: each segment from index0 to index1 is sampled at n =
            // 2·getSegmentCount() values t = i/(n−1), which include both t=0 and t=1. The start
            // point and the end point are inserted where they fall between consecutive samples.
            if (displayInterval.hasDisplayInterval())
            {
                com.fenvovio.jgl.Array spVertices = new com.fenvovio.jgl.Array();
                int n = 2 * getSegmentCount();
                int index1 = displayInterval.getEndIndex();
                int index0 = displayInterval.getStartIndex();
                int count = index1 - index0 + 1;
                double interval = 1D / (n - 1);
                for (int curIndex = index0; curIndex < index0 + count; curIndex++)
                {
                    PointUV p = (PointUV) meshPoints.at(curIndex);
                    PointUV lastPoint = p;
                    bool bHasSpecialPoint0 = false;
                    for (int i = 0; i < n; i++)
                    {
                        double t = interval * i;
                        double h1 = t * t * (3 - 2 * t);
                        double h2 = t * (t - 1) * (t - 1);
                        double h3 = t * t * (t - 1);
                        double newu = (float) (p.u + aX[curIndex] * h1 + bX[curIndex] *
                            h2 + cX[curIndex] * h3);
                        double newv = (float) (p.v + aY[curIndex] * h1 + bY[curIndex] *
                            h2 + cY[curIndex] * h3);
                        PointUV currentPoint = new PointUV(newu, newv);
                        double dp0 = 1;
                        double dp1 = 1;
                        PointUV vecP = displayInterval.getStartPoint().
                            subtract(currentPoint);
                        PointUV vecL = displayInterval.getStartPoint().
                            subtract(lastPoint);
                        // dp0 and dp1 use the same circle test as getLocationIndex: a negative
                        // value means the start point or end point lies between the previous
                        // sample and the current one, and a value near zero means it coincides
                        // with a sample.
                        dp0 = vecP.dotProduct(vecL);
                        vecP = displayInterval.getEndPoint().subtract(currentPoint);
                        vecL = displayInterval.getEndPoint().subtract(lastPoint);
                        dp1 = vecP.dotProduct(vecL);
                        if (curIndex == index0)
                        {
                            // Nothing from the first segment is emitted until the start point has
                            // been reached. From then on the start point comes first, followed by
                            // the samples after it.
                            if (dp0 < 0 || System.Math.Abs(dp0) < 0.000001)
                            {
                                spVertices.add(displayInterval.getStartPoint());
                                bHasSpecialPoint0 = true;
                            }
                            if (bHasSpecialPoint0)
                            {
                                // When the interval starts and ends in the same segment, sampling
                                // stops as soon as the end point is passed.
                                if (curIndex == index1 && (dp1 < 0 || System.Math.Abs(
                                    dp1) < 0.000001))
                                {
                                    break;
                                }
                                spVertices.add(currentPoint);
                            }
                        }
                        else if (curIndex == index1 && index0 != index1)
                        {
                            // When this test passes, the end point is emitted in place of the
                            // current sample and the segment's sampling stops; otherwise the
                            // sample is kept.
                            if (dp1 < 0 || System.Math.Abs(dp0) < 0.000001)
                            {
                                spVertices.add(displayInterval.getEndPoint());
                                break;
                            }
                            else
                            {
                                spVertices.add(currentPoint);
                            }
                        }
                        else
                        {
                            // Segments in between are emitted whole, so each shared point between
                            // two of them appears twice, once as t=1 and once as t=0.
                            spVertices.add(currentPoint);
                        }
                        lastPoint = new PointUV(currentPoint.u, currentPoint.v);
                    }
                }
                int size = spVertices.size();
                int n2 = size * 3;
                verts = new float [n2];
                int vIndex = 0;
                com.fenvovio.jgl.ForwardIterator iterator1 = spVertices.
                    start();
                while (!iterator1.atEnd())
                {
                    PointUV point = (PointUV) iterator1.get();
                    verts[vIndex++] = (float) point.u;
                    verts[vIndex++] = (float) point.v;
                    verts[vIndex++] = 0;
                    iterator1.advance();
                }
            }
            else if (meshPoints.size() <= 0)
            {
                // An empty curve yields an empty vertex array.
                verts = new float [0];
            }
            else if (meshPoints.size() == 1)
            {
                // A single point is emitted twice, giving a zero-length line instead of a lone
                // vertex.
                verts = new float [6];
                verts[0] = verts[3] = (float) ((PointUV) meshPoints.at(0)).u;
                verts[1] = verts[4] = (float) ((PointUV) meshPoints.at(0)).v;
                verts[2] = verts[5] = 0;
            }
            else
            {
                // With S = getSegmentCount() and m points, this is 1 + (m−1)(S−1) vertices: the
                // first point, then S−1 samples per segment, skipping t=0 because it repeats the
                // previous segment's end. For example, S=5 and m=3 give 9 vertices.
                int size = getSegmentCount() * (
                    meshPoints.size() - 1) - (
                    meshPoints.size() - 2);
                int n2 = size * 3;
                verts = new float [n2];
                int vIndex = 0;
                verts[vIndex++] = (float) ((PointUV) meshPoints.at(0)).u;
                verts[vIndex++] = (float) ((PointUV) meshPoints.at(0)).v;
                verts[vIndex++] = 0;
                // The samples t = j/(S−1) for j = 1 … S−1 end exactly at t=1, the next mesh point.
                double interval = (double) 1 / (getSegmentCount() - 1);
                for (int i = 0; i < meshPoints.size() -
                         1; i++)
                {
                    for (int j = 1; j < getSegmentCount(); j++)
                    {
                        double t = interval * j;
                        double h1 = t * t * (3 - 2 * t);
                        double h2 = t * (t - 1) * (t - 1);
                        double h3 = t * t * (t - 1);
                        verts[vIndex++] = (float) (((PointUV) meshPoints.at(i)).
                            u + aX[i] * h1 + bX[i] * h2 + cX[i] * h3);
                        verts[vIndex++] = (float) (((PointUV) meshPoints.at(i)).
                            v + aY[i] * h1 + bY[i] * h2 + cY[i] * h3);
                        verts[vIndex++] = 0;
                    }
                }
            }
            // Every branch produces flat x, y, 0 triplets, which are handed to
            // buildSingleFaceMesh.
            buildSingleFaceMesh(verts);
        }
        [System.Serializable][com.ms.vjsharp.cor.InnerAttribute][
            com.ms.vjsharp.cor.JavaFlags(34)]
        public partial class DisplayInterval
        {
            /// <summary>
            /// The owning spline is stored here but not read by any of the shown members.
            /// </summary>
            private readonly SplineUV owner;
            private bool hasIntervalDefined;
            private int index0;
            private int index1;
            private PointUV point0;
            private PointUV point1;

            public DisplayInterval(SplineUV owner)
            {
                this.owner = owner;
                // The flag becomes true when setDisplayInterval is called, and the points stay
                // null until then.
                hasIntervalDefined = false;
                point0 = null;
                point1 = null;
            }
            public virtual int getStartIndex()
            {
                return index0;
            }
            public virtual int getEndIndex()
            {
                return index1;
            }
            public virtual PointUV getStartPoint()
            {
                return point0;
            }
            public virtual PointUV getEndPoint()
            {
                return point1;
            }
            public virtual bool hasDisplayInterval()
            {
                return hasIntervalDefined;
            }
            /// <summary>
            /// The indices are segment indices into the owner's meshPoints, and the points are
            /// expected to lie on segments index0 and index1 for prepareMesh's crossing tests to
            /// find them.
            /// </summary>
            public virtual void setDisplayInterval(int index0, PointUV point0,
                int index1, PointUV point1)
            {
                this.index0 = index0;
                this.index1 = index1;
                this.point0 = point0;
                this.point1 = point1;
                hasIntervalDefined = true;
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                // ObjectImpl.clone is called first, but the value returned is that of the base
                // MemberwiseClone.
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
