/*
 * Builds a smooth curve through an ordered list of 3D control points as piecewise cubic Hermite
 * segments, and samples it into vertices for a single-face mesh. For segment i, the a arrays hold
 * the chord to the next point, and the b and c arrays hold the start and end tangents. The
 * position, derivative and meshing code all evaluate these same coefficients at a local parameter
 * t from 0 to 1. generateSpline fills them by solving one tridiagonal system per axis through
 * matrixSolve, so they must be filled before any evaluation.
 */
using System;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;

namespace com.renvonix.geometry {
 public class SplineXYZ : PolyPointXYZ {
		public override void generateMeshData()
		{
			prepareMesh();
		}

		
		/// <summary>
		/// Per-segment coefficients are not serialized, so they have to be rebuilt from the points:
		/// a is the chord to the next point, b the start tangent, c the end tangent.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private double[] aX;
		[NonSerialized]
		[JavaFlags(130)]
		private double[] aY;
		[NonSerialized]
		[JavaFlags(130)]
		private double[] aZ;
		[NonSerialized]
		[JavaFlags(130)]
		private double[] bX;
		[NonSerialized]
		[JavaFlags(130)]
		private double[] bY;
		[NonSerialized]
		[JavaFlags(130)]
		private double[] bZ;
		[NonSerialized]
		[JavaFlags(130)]
		private double[] cX;
		[NonSerialized]
		[JavaFlags(130)]
		private double[] cY;
		[NonSerialized]
		[JavaFlags(130)]
		private double[] cZ;
		/// <summary>
		/// k[j] is the length of chord j divided by the length of chord j+1, with the last entry
		/// fixed at 1; two coincident consecutive points give a zero divisor and an infinite or NaN
		/// ratio.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private double[] k;
		/// <summary>
		/// Tridiagonal rows: column 0 is the sub-diagonal, 1 the diagonal, 2 the super-diagonal.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private double[][] matrix;
		
		public SplineXYZ() {
		}
		
		public SplineXYZ(Sequence points) : 
				base(points) {
		}
		
		/// <summary>
		/// Results go into element 0 of each array, rounded through float; the weights are the
		/// t-derivatives of the basis weights in calculateSplinePosition, and
		/// calculateSpline2ndDerivative differentiates them once more.
		/// </summary>
		virtual public void  calculateSpline1stDerivative(int i, double t, double[] x, double[] y, double[] z) {
			double t2 = t * t;
			double c3, c2, c1;
			c1 = 6 * t - 6 * t2;
			c2 = 3 * t2 - 4 * t + 1;
			c3 = 3 * t2 - 2 * t;
			x[0] = (float) (aX[i] * c1 + bX[i] * c2 + cX[i] * c3);
			y[0] = (float) (aY[i] * c1 + bY[i] * c2 + cY[i] * c3);
			z[0] = (float) (aZ[i] * c1 + bZ[i] * c2 + cZ[i] * c3);
		}
		
		virtual public void  calculateSpline2ndDerivative(int i, double t, double[] x, double[] y, double[] z) {
			double c3, c2, c1;
			c1 = 6 - 12 * t;
			c2 = 6 * t - 4;
			c3 = 6 * t - 2;
			x[0] = (float) (aX[i] * c1 + bX[i] * c2 + cX[i] * c3);
			y[0] = (float) (aY[i] * c1 + bY[i] * c2 + cY[i] * c3);
			z[0] = (float) (aZ[i] * c1 + bZ[i] * c2 + cZ[i] * c3);
		}
		
		/// <summary>
		/// Hermite form: point i plus the chord weighted by t²(3−2t) and the two tangents weighted
		/// by t(t−1)² and t²(t−1); t=0 gives point i and t=1 gives point i+1, because the tangent
		/// weights vanish at both ends.
		/// </summary>
		virtual public void  calculateSplinePosition(int i, double t, double[] x, double[] y, double[] z) {
			Sequence points = getPoints();
			double t2 = t * t;
			double c3, c2, c1;
			c1 = t2 * (3 - 2 * t);
			c2 = t * (t - 1) * (t - 1);
			c3 = t2 * (t - 1);
			x[0] = (float) (((PointXYZ) points.at(i)).x + aX[i] * c1 + bX[i] * c2 + cX[i] * c3);
			y[0] = (float) (((PointXYZ) points.at(i)).y + aY[i] * c1 + bY[i] * c2 + cY[i] * c3);
			z[0] = (float) (((PointXYZ) points.at(i)).z + aZ[i] * c1 + bZ[i] * c2 + cZ[i] * c3);
		}
		
		public override FigureXYZ copy() {
			Sequence points = getPoints();
			Sequence copyPoints;
			int i;
			copyPoints = new com.fenvovio.jgl.Array();
			for (i = 0; i < points.size(); i++) {
				copyPoints.add((PointXYZ)points.at(i));
			}
			FigureXYZ copySpline;
			copySpline = new SplineXYZ(copyPoints);
			return copySpline;
		}
		
		public override FigureXYZ copyTransform(TransformXYZ transform) {
			if (transform == null) {
				transform = TransformXYZ.IDENTITY_TRANSFORM;
			}
			SplineXYZ copy = new SplineXYZ();
			java.util.Enumeration pItr = getPoints().elements();
			while (pItr.hasMoreElements()) {
				PointXYZ pt = (PointXYZ) pItr.nextElement();
				copy.addTail(transform.transform(pt));
			}
			return copy;
		}
		
		/// <summary>
		/// This is the plain mean of the control points, not of the curve; with no points, the 0/0
		/// divisions give NaN coordinates.
		/// </summary>
		public override PointXYZ getCentroid() {
			double cx, cy, cz;
			cx = 0;
			cy = 0;
			cz = 0;
			Sequence points = getPoints();
			int i;
			for (i = 0; i < points.size(); i++) {
				cx += ((PointXYZ) points.at(i)).x;
				cy += ((PointXYZ) points.at(i)).y;
				cz += ((PointXYZ) points.at(i)).z;
			}
			double pointsSize = points.size();
			double x = cx / pointsSize;
			double y = cy / pointsSize;
			double z = cz / pointsSize;
			return new PointXYZ(x, y, z);
		}
		
		/// <summary>
		/// For n points there are n−1 segments. Example: chord lengths 1 then 2 give k[0]=0.5 and
		/// k[1]=1, and the interior diagonal entry 2·0.5·(0.5+1)=1.5.
		/// </summary>
		private void  generateSpline() {
			double lenAB, lenBC;
			Sequence points = getPoints();
			int i, j;
			for (i = 0; i <= points.size() - 2; i++) {
				aX[i] = ((PointXYZ) points.at(i + 1)).x - ((PointXYZ) points.at(i)).x;
				aY[i] = ((PointXYZ) points.at(i + 1)).y - ((PointXYZ) points.at(i)).y;
				this.aZ[i] = ((PointXYZ) points.at(i + 1)).z - ((PointXYZ) points.at(i)).z;
			}
			lenAB = System.Math.Sqrt(aX[0] * aX[0] + aY[0] * aY[0] + aZ[0] * aZ[0]);
			 for (j = 0; j <= points.size() - 3; j++) {
				lenBC = System.Math.Sqrt(aX[j + 1] * aX[j + 1] + aY[j + 1] * aY[j + 1] + aZ[j + 1] * aZ[j + 1]);
				k[j] = lenAB / lenBC;
				lenAB = lenBC;
			}
			k[points.size() - 2] = 1;
			for (int m = 1; m <= points.size() - 2; m++) {
				matrix[m][0] = 1;
				matrix[m][1] = 2 * k[m - 1] * (k[m - 1] + 1);
				matrix[m][2] = k[m - 1] * k[m - 1] * k[m];
			}
			matrix[0][1] = 2;
			matrix[0][2] = k[0];
			matrix[points.size() - 1][0] = 1;
			matrix[points.size() - 1][1] = 2 * k[points.size() - 2];
			for (int n = 1; n <= points.size() - 2; n++) {
				bX[n] = 3 * (aX[n - 1] + k[n - 1] * k[n - 1] * aX[n]);
				bY[n] = 3 * (aY[n - 1] + k[n - 1] * k[n - 1] * aY[n]);
				bZ[n] = 3 * (aZ[n - 1] + k[n - 1] * k[n - 1] * aZ[n]);
			}
			bX[0] = 3 * aX[0];
			bY[0] = 3 * aY[0];
			bZ[0] = 3 * aZ[0];
			bX[points.size() - 1] = 3 * aX[points.size() - 2];
			bY[points.size() - 1] = 3 * aY[points.size() - 2];
			bZ[points.size() - 1] = 3 * aZ[points.size() - 2];
			// Each axis is solved in place, after which the b arrays hold the start tangent at
			// every point.
			matrixSolve(bX);
			matrixSolve(bY);
			matrixSolve(bZ);
			// The end tangent of segment p is the start tangent at point p+1 scaled by k[p].
			for (int p = 0; p <= points.size() - 2; p++) {
				cX[p] = k[p] * bX[p + 1];
				cY[p] = k[p] * bY[p + 1];
				cZ[p] = k[p] * bZ[p + 1];
			}
		}
		
		/// <summary>
		/// Solves matrix·x = B by Jacobi iteration. It starts from B divided by the diagonal and
		/// runs exactly 10 sweeps with no convergence test, each sweep reading only the previous
		/// sweep's values in xk. It then overwrites B. It needs at least two points, since row 0
		/// reads xk[1].
		/// </summary>
		private void  matrixSolve(double[] B) {
			Sequence points = getPoints();
			double[] x = new double[points.size()];
			double[] xk = new double[points.size()];
			int i, j;
			for (i = 0; i <= points.size() - 1; i++) {
				x[i] = B[i] / matrix[i][1];
				xk[i] = x[i];
			}
			for (j = 0; j < 10; j++) {
				x[0] = (B[0] - matrix[0][2] * xk[1]) / matrix[0][1];
				for (i = 1; i < points.size() - 1; i++) {
					x[i] = (B[i] - matrix[i][0] * xk[i - 1] - matrix[i][2] * xk[i + 1]) / matrix[i][1];
				}
				x[points.size() - 1] = (B[points.size() - 1] - matrix[points.size() - 1][0] * xk[points.size() - 2]) / matrix[points.size() - 1][1];
				for (int m = 0; m <= points.size() - 1; m++) {
					xk[m] = x[m];
				}
			}
			for (int n = 0; n <= points.size() - 1; n++) {
				B[n] = x[n];
			}
		}
		
		/// <summary>
		/// The vertex count is (segmentCount−1)·(n−1)+1. The first point is written once, then each
		/// span is sampled at t=q/(segmentCount−1) from q=1, so a span's t=1 vertex also serves as
		/// the next span's start. Example: 5 samples over 3 points give 9 vertices, 27 floats.
		/// </summary>
		private void  prepareMesh() {
			Sequence points = getPoints();
			int i, n;
			int precision = getSegmentCount() * (points.size() - 1) - (points.size() - 2);
			float[] d = new float[precision * 3];
			i = 0;
			d[i++] = (float) ((PointXYZ) points.at(0)).x;
			d[i++] = (float) ((PointXYZ) points.at(0)).y;
			d[i++] = (float) ((PointXYZ) points.at(0)).z;
			double incrementT = 1d / (getSegmentCount() - 1);
			for (n = 0; n < points.size() - 1; n++) {
				for (int q = 1; q < getSegmentCount(); q++) {
					double t = incrementT * q;
					double t2 = t * t;
					double c3, c2, c1;
					c1 = t2 * (3 - 2 * t);
					c2 = t * (t - 1) * (t - 1);
					c3 = t2 * (t - 1);
					d[i++] = (float) (((PointXYZ) points.at(n)).x + aX[n] * c1 + bX[n] * c2 + cX[n] * c3);
					d[i++] = (float) (((PointXYZ) points.at(n)).y + aY[n] * c1 + bY[n] * c2 + cY[n] * c3);
					d[i++] = (float) (((PointXYZ) points.at(n)).z + aZ[n] * c1 + bZ[n] * c2 + cZ[n] * c3);
				}
			}
			buildSingleFaceMesh(d);
		}
	}
}
