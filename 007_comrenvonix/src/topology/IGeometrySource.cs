/*
 * Declares shape queries shared by topology objects, plus geometry type codes. The five surface
 * codes occupy bits 0 to 4 and the three curve codes bits 8 to 10.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterface]public interface IGeometrySource
	{
		/// <summary>
		/// Each code is a single bit, so codes can be ORed without clashing: plane | cone = 3, and
		/// straight curve | plane = 257.
		/// </summary>
		public const int PLANE_SURFACE_GEOMETRY_TYPE = 1;
		public const int CONE_SURFACE_GEOMETRY_TYPE = 2;
		public const int SPHERE_SURFACE_GEOMETRY_TYPE = 4;
		public const int TORUS_SURFACE_GEOMETRY_TYPE = 8;
		public const int SPLINE_SURFACE_GEOMETRY_TYPE = 16;
		public const int STRAIGHT_CURVE_GEOMETRY_TYPE = 256;
		public const int ELLIPSE_CURVE_GEOMETRY_TYPE = 512;
		public const int SPLINE_CURVE_GEOMETRY_TYPE = 1024;
		
		com.renvonix.geometry.PlaneXYZ getNormalPlane();
		
		com.renvonix.geometry.AxisXYZ getSymmetryAxis(bool refine);
		
		com.renvonix.geometry.AxisXYZ getSymmetryAxis();
		
		bool hasNormalPlane();
		
		com.renvonix.geometry.ConeXYZ getCone();
		
		com.renvonix.geometry.ToroidXYZ getToroid();
		
		double getRadiusRatio();
		
		double getMajorRadius();
		
		bool hasSymmetryAxis();
		
		bool isCircular();
		
		bool isConical();
		
		bool isCylindrical();
		
		com.renvonix.geometry.PointXYZ getCenter();
		
		bool isSpherical();
		
		bool isToroidal();
	}
}
