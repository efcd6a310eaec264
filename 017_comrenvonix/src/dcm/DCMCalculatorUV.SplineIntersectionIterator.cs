/*
 * Read-only record of one candidate hit between a figure and a spline chord. It holds the mesh
 * segment index, the chord parameter, the [p0, p1] window around it for refinement, the hit point,
 * and the window width that the spline search reuses as the next convergent factor.
 */
using com.renvonix.geometry;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		private class SplineIntersectionIterator
		{
			private double parameter;

			private double p0;

			private double p1;

			private int knot;

			private PointUV chordPoint;

			private double convergentFactor;

			private DCMCalculatorUV _enclosingInstance;

			public SplineIntersectionIterator(DCMCalculatorUV calculator, int knot, double p0, double p1, double parameter, PointUV chordPoint, double convergentFactor)
			{
				_enclosingInstance = calculator;
				this.chordPoint = null;
				// Stores a fresh PointUV built from the caller's coordinates rather than the
				// caller's instance.
				this.chordPoint = new PointUV(chordPoint.u, chordPoint.v);
				this.knot = knot;
				this.p0 = p0;
				this.p1 = p1;
				this.parameter = parameter;
				this.convergentFactor = convergentFactor;
			}

			public virtual double getChordIntersectionParameter()
			{
				return parameter;
			}

			public virtual PointUV getChordPoint()
			{
				return chordPoint;
			}

			public virtual double getConvergentFactor()
			{
				return convergentFactor;
			}

			public virtual double getLeftBound()
			{
				return p0;
			}

			public virtual double getRightBound()
			{
				return p1;
			}

			public virtual int getSegmentIndex()
			{
				return knot;
			}
		}
	}
}
