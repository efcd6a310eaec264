using System;
using com.renvonix.geometry;
using com.ms.vjsharp;
using com.fenvovio.jgl;

namespace com.renvonix.dwg
{

	/// <summary> A helper class to ease conversion from COM SafeArrays of DWG data to
	/// java objects and versions of splines.
	/// 
	/// </summary>
	public sealed class SplineHelper
	{
		public SplineHelper()
		{
		}

		/// <summary> Creates an renvonix spline from handed in spline data.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public System.Object  create(int degree, int flag, int numknots, int numctlpts, int numfitpts, com.ms.com.SafeArray knotArray, com.ms.com.SafeArray controlPointArray, com.ms.com.SafeArray weightArray, com.ms.com.SafeArray fitPointArray)
		{
			// Builds a SplineUV from the fit points only; degree, flag, knots, control points and
			// weights are not used.
			Sequence points = new com.fenvovio.jgl.Array();

			SplineUV spline = new SplineUV();
			double[] fitPoints = fitPointArray.toDoubleArray();
			for (int i= 0; i < fitPoints.Length / 3; i++)
			{
				// The z of each triple is dropped and no viewport transform is applied.
				PointUV pt = new PointUV(fitPoints[3 * i], fitPoints[3 * i + 1]);
				points.add(pt);
			}

			spline.addPoints(points);
			return spline;
			
		}
	}
}
