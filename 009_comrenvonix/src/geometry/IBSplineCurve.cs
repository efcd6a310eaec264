/*
 * B-spline curve contract: degree, dimension, knot vector, control points and optional rational
 * weights. evaluate takes a parameter, a count of derivatives and an upper-side flag for knots,
 * fills a caller-supplied results array and returns a bool. The Internal setters replace the raw
 * arrays and counts, and setDefinition takes the curve's definition from another spline.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	public interface IBSplineCurve
	{
		bool evaluate( double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results );

		double[] getControlPoints();

		int getDegree();

		int getDimension();

		double getKnot( int index );

		double[] getKnotVector();

		int getKnotVectorSize();

		int getNumControlPoints();

		bool getRational();

		double[] getWeights();

		int removeKnots( double knotParam, int numRemovals );

		void resetCachedData();

		void setClosedInternal( bool newClosed );

		void setControlPointsInternal( double[] newControlPoints );

		void setKnotVectorInternal( double[] newKnotVector );

		void setNumControlPointsInternal( int newNumControlPoints );

		void setWeightsInternal( double[] newWeights );

		void setDefinition( IBSplineCurve definingSpline );
	}
}
