/*
 * Builds an EllipseUV or an EllipticalArcUV from a center, a major-axis endpoint, an axis ratio
 * and start/end parameters. create derives the radii and rotation angle. For an arc, computePoint
 * finds points on an unrotated ellipse at the origin, and pointTransformed rotates them by the
 * major-axis angle and moves them to the center.
 */
namespace com.renvonix.dwg
{
	using EllipseUV = com.renvonix.geometry.EllipseUV;
	using EllipticalArcUV = com.renvonix.geometry.EllipticalArcUV;
	using AngleUV = com.renvonix.geometry.AngleUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointUV = com.renvonix.geometry.PointUV;
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	using TransformUV = com.renvonix.geometry.TransformUV;
	using Math = java.lang.Math;

	public sealed class EllipticalArcHelper
	{
		/// <summary>
		/// How far the parameter span may differ from 2π and still count as a full ellipse.
		/// </summary>
		private static double small = 0.0001;

		public EllipticalArcHelper()
		{
		}

		public object create(PointUV center, PointUV majorAxisPoint, double ratio, double startParam, double endParam)
		{
			double majorRadius = center.distance(majorAxisPoint);
			AngleUV angle = center.findAngle(majorAxisPoint);
			double minorRadius = majorRadius * ratio;
			double extent = endParam - startParam - 6.283185307179586;
			object res;
			// A span from 0 to 6.2832 is within 0.0001 of 2π, so it yields an EllipseUV.
			if (extent < small && extent > (-small))
			{
				res = new EllipseUV(center, majorRadius, minorRadius, angle);
			}
			else
			{
				// Example: center (0,0), major point (4,0) and ratio 0.5 give a minor radius of 2.
				// Start parameter 0 maps to (4,0) and end parameter π/2 to (0,2).
				PointUV prime_start = computePoint(majorRadius, minorRadius, 1.5707963267948966);
				PointUV startPoint = computePoint(majorRadius, minorRadius, startParam);
				PointUV endPoint = computePoint(majorRadius, minorRadius, endParam);
				PointUV majorAxis_point = pointTransformed(prime_start, angle.getCosine(), angle.getSine(), center);
				PointUV startPoint_2 = pointTransformed(startPoint, angle.getCosine(), angle.getSine(), center);
				PointUV endPoint_2 = pointTransformed(endPoint, angle.getCosine(), angle.getSine(), center);
				object ea = new EllipticalArcUV(center, majorAxisPoint, majorAxis_point, startPoint_2, endPoint_2, true);
				res = ea;
			}
			return res;
		}

		private PointUV computePoint(double majorRadius, double minorRadius, double angle)
		{
			double x = majorRadius * Math.cos(angle);
			double y = minorRadius * Math.sin(angle);
			return new PointUV(x, y);
		}

		private PointUV pointTransformed(PointUV prime, double cos, double sin, PointUV center)
		{
			double x2 = prime.u * cos - prime.v * sin + center.u;
			double y2 = prime.u * sin + prime.v * cos + center.v;
			return new PointUV(x2, y2);
		}
	}
}
