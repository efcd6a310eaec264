namespace com.renvonix.utils
{
	using System;

	using com.fenvovio.jgl;
	using com.renvonix.geometry;
	
	
	/// <summary> This Interface is object based 3-D CAlculation interface. 
	/// </summary>
	public abstract class CalculatorXYZ
	{
		/*
		* Intersection definitions 
		*/
		public const int SINGLETON = 0;
		/// <summary>
		/// The values match the CalculatorUV codes, so a result code means the same thing in 2D and
		/// 3D.
		/// </summary>
		public const int FIRST_SECOND_DISJOINT = 1;
		public const int FIRST_START_SECOND_START = 2;
		public const int FIRST_START_SECOND_END = 3;
		public const int FIRST_END_SECOND_START = 4;
		public const int FIRST_END_SECOND_END = 5;
	
		/// <summary> The method calculating what is refered to as fillets. A fillet is a blend between lines and arcs
		/// </summary>
		/// <param name="axisA">:  The first axis the fillet is to be applied to
		/// </param>
		/// <param name="axisB"> :  The second axis the fillet is to be applied to
		/// </param>
		/// <param name="radius">:  The radius of the fillet
		/// </param>
		/// <param name="indicator1 ">:  (Optional) The first point orientation indicator
		/// </param>
		/// <param name="indicator2 ">:  (Optional) The second point orientation indicator
		/// </param>
		/// <returns> CircularArc : The calculated fillet arc
		/// </returns>
		public abstract CircularArcXYZ getFillet(AxisXYZ axisA, AxisXYZ axisB, double radius, PointXYZ indicator1, PointXYZ indicator2, PointXYZ[] help1, PointXYZ[] help2, int[] startPointIndicator);
		/// <summary>
		/// The nullable magnitude parameters may be null, which leaves that end magnitude
		/// unspecified.
		/// </summary>
		public abstract BSplineCurveXYZ createBSplineByInterpolation(double[] points, int degree, VectorXYZ slopeAtStart, VectorXYZ slopeAtEnd,
			VectorXYZ curvatureAtStart, VectorXYZ curvatureAtEnd, java.lang.Double startDerivMagnitude, java.lang.Double endDerviMagnitude);
		
		abstract public BSplineCurveXYZ createBSplineByInterpolation(int ipDegree, int ipPeriodicity, int ipRationality, int ipRigidity, double[] ipVectors,
			double[] ipParameters, int[] ipTypes, double[] ipWeights, int[] ipDurations);
		abstract public bool changeBSplineSlopeAtParameter(BSplineCurveXYZ curve, double parameter, VectorXYZ slope);
		abstract public bool evaluateBSplineAtParameter(BSplineCurveXYZ curve, double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results);
		
		/// <summary> A method to find the intersection points of a given figure
		/// if the parameter is of type 'CircularArc' circles are calculated
		/// if the parameter is of type 'Ellipse' ellipses are calculated
		/// if the parameter is of type 'NURBSCurve' nurbs are calculated
		/// if the parameter is of type 'Line' lines are calculated
		/// if the parameter is of type 'Axis' axes are calculated
		/// if the parameter is of type 'Sketch2D' sketch2ds are calculated
		/// 
		/// A comprehensive list of possible combinations is found with "PlacementUtil.createIntersection(...)
		/// 
		/// </summary>
		/// <param name="first">/second : The analysed figures</param>
		/// <returns> IntersectionHolderXYZ an IntersectionHolderXYZ containing all possible solution points and the type these points belong to.
		/// </returns>
		public abstract IntersectionHolderXYZ findIntersectionPoints(Object first, Object second);

		
		/// <summary> Returns the CalculatorXYZ instance.
		/// 
		/// </summary>
		public static CalculatorXYZ getSingleton()
		{
			// Returns null until initializeClass has supplied an implementation.
			return singleton;
		}
		
		public static void  initializeClass(CalculatorXYZ singleton)
		{
			CalculatorXYZ.singleton = singleton;
		}
		
		/// <summary>Private variables </summary>
		private static CalculatorXYZ singleton;
	}
}
