namespace com.renvonix.utils
{
	using System;
	
	using com.fenvovio.jgl;
	using com.renvonix.geometry;
	
	/// <summary> The CAlculator interface provides a generic interface to be bound by true implementation.  The intent is that this interface is implemented
	/// and exposed to the executive via the Executive.setCalculatorUV(), while instances of this interface will be returned from the sketch2Dcontext's
	/// getCalculatorUV method.
	/// </summary>
	public abstract class CalculatorUV 
	{
		/*
		* Intersection definitions 
		*/
		public const int SINGLETON = 0;
		/// <summary>
		/// These codes classify how two figures meet, for example at the start of the first and the
		/// end of the second; SINGLETON is 0, and the remaining codes run 1 to 5.
		/// </summary>
		public const int FIRST_SECOND_DISJOINT = 1;
		public const int FIRST_START_SECOND_START = 2;
		public const int FIRST_START_SECOND_END = 3;
		public const int FIRST_END_SECOND_START = 4;
		public const int FIRST_END_SECOND_END = 5;
		
		abstract public java.lang.Double evaluateExpression(String expression);
		abstract public IntersectionHolderUV findIntersectionPoints(Object first, Object second);
		abstract public Sequence getConnectedFigures(Sequence offsets, Sequence codes);
		abstract public bool hasConstantTerms(String expression);
		
		/// <summary> finding the fillet the new implementation takes care of all the different intersecting and disjoint cases of the original two circles and the axes
		/// where the new fillet is supposed to sit on. The returned value contains the fillet and also the knowledge about the type where the consturctions
		/// took place.
		/// </summary>
		/// <returns> CircularArc the newly created fillet.
		/// </returns>
		abstract public CircularArcUV getFillet(AxisUV axisA, AxisUV axisB, double radius, PointUV indicator1, PointUV indicator2, PointUV[] help1, PointUV[] help2, int[] startPointIndicator);
		
		abstract public BSplineCurveUV createBSplineByInterpolation(double[] points, int degree, VectorUV slopeAtStart, VectorUV slopeAtEnd,
			VectorUV curvatureAtStart, VectorUV curvatureAtEnd);
		abstract public bool changeBSplineSlopeAtParameter(BSplineCurveUV curve, double parameter, VectorUV slope);
		abstract public bool evaluateBSplineAtParameter(BSplineCurveUV curve, double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results);
		
		
		
		/// <summary> Returns the CalculatorUV instance.
		/// 
		/// </summary>
		public static CalculatorUV getSingleton()
		{
			// Returns null until initializeClass has supplied an implementation.
			return singleton;
		}
		
		/// <summary>
		/// The implementation is set from outside; a later call replaces the instance every caller
		/// gets.
		/// </summary>
		public static void  initializeClass(CalculatorUV singleton)
		{
			CalculatorUV.singleton = singleton;
		}
		
		/// <summary>Private variables </summary>
		private static CalculatorUV singleton;
	}
}
