/*
 * Default values for the sketch options: angle snapping, which inferred constraints are added
 * automatically, real-time dimensioning, and the display of DOF callouts and colour.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	public class SketchConstants
	{
		public SketchConstants()
		{
		}
		
		public const bool
			DEFAULT_SKETCH_POLAR_SNAP_ON = true,
			DEFAULT_INCRMNTL_SKETCH_ANGLE_SNAP_ON = true;
		/// <summary>
		/// Incremental snapping steps by 15. The additional snap angles below form a separate list
		/// with their own on/off default.
		/// </summary>
		public const double
			DEFAULT_INCRMNTL_SKETCH_ANGLE_SNAP = 15.0;
		public const bool
			DEFAULT_ADDTNL_SKETCH_ANGLE_SNAPS_ON = true;
		/// <summary>
		/// Extra snap angles in degrees, as Doubles (as the sketch options store them and the angle inference reads them).
		/// </summary>
		public static readonly Sequence
			DEFAULT_ADDTNL_SKETCH_ANGLE_SNAPS = new com.fenvovio.jgl.Array(new object[] {
			                                                                  new java.lang.Double(30),
			                                                                  new java.lang.Double(60)
			                                                                  });
		
		/// <summary>
		/// Horizontal and vertical constraints are added between lines by default but not between
		/// node pairs, and DOF callouts and DOF colouring start off.
		/// </summary>
		public const bool
			DEFAULT_SKETCH_ADD_HORIZONTAL_NODE_NODE_CONSTRAINT = false,
			DEFAULT_SKETCH_ADD_HORIZONTAL_LINES_CONSTRAINT = true,
			DEFAULT_SKETCH_ADD_VERTICAL_NODE_NODE_CONSTRAINT = false,
			DEFAULT_SKETCH_ADD_VERTICAL_LINES_CONSTRAINT = true,
			DEFAULT_SKETCH_ADD_CORADIAL_CONSTRAINT = true,
			DEFAULT_SKETCH_ADD_CONCENTRIC_CONSTRAINT = true,
			DEFAULT_SKETCH_ADD_COLLINEAR_CONSTRAINT = true,
			DEFAULT_SKETCH_ADD_EQUAL_CONSTRAINT = true,
			DEFAULT_SKETCH_ADD_TANGENT_CONSTRAINT = true,
			DEFAULT_SKETCH_ADD_PERPENDICULAR_CONSTRAINT = true,
			DEFAULT_SKETCH_ADD_PARALLEL_CONSTRAINT = true,
			DEFAULT_SKETCH_REAL_TIME_DIMENSIONING = true,
			DEFAULT_SKETCH_SHOW_DOF_CALLOUTS = false,
			DEFAULT_SKETCH_SHOW_DOF_COLOR = false;
		
		/// <summary>
		/// Clone and ToString add nothing to the base object's behaviour, since the class holds no
		/// instance state.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			object
				o;
		
			o = base.MemberwiseClone();
		
			return o;
		}
		
		public override string ToString()
		{
			string
				s;
		
			s = base.ToString();
		
			return s;
		}
	}
}
