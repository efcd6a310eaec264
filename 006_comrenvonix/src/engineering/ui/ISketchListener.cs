/*
 * Declares what a sketch listener offers a sketch plugin: constraint symbols and their alerter,
 * the color scheme, guide and display primitives, the constraint session, the active canvas and an
 * unsnapped point lookup. It also holds shared constants for mesh priorities, inference size,
 * dimension distances and angle snapping.
 */
using System;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.ui
{
	/// <summary>
	/// Summary description for SketchListener.
	/// </summary>
	public interface ISketchListener
	{
		/// <summary>
		/// Each priority is a single bit, so priorities can be combined with OR and tested with
		/// AND. They run from bit 30 down to bit 24, and the lower dimension priority is bit 0.
		/// </summary>
		const int CONSTRAINT_SYMBOL_PRIORITY      = 1 << 30;
		const int REFPOINT_HOTSPOT_PRIORITY       = 1 << 29;
		const int HATCH_MESH_PRIORITY             = 1 << 28;
		const int PRIMITIVE_MESH_PRIORITY         = 1 << 27;
		const int DIMENSION_MESH_PRIORITY         = 1 << 26;
		const int INSTANCE_MESH_PRIORITY          = 1 << 25;
		const int CENTERLINE_MESH_PRIORITY        = 1 << 24;
		const int LOWER_DIMENSION_MESH_PRIORITY   = 1 << 0;
		/// <summary>
		/// CENTERLINE_MESH_PRIORITY - 1 is 0x00FFFFFF. Its complement ANDed with -1 gives
		/// 0xFF000000, which is -16777216, so the mask holds bits 24 to 31. It covers every
		/// priority above except LOWER_DIMENSION_MESH_PRIORITY.
		/// </summary>
		const int ALL_PRIORITIES                  = -1 & (~(CENTERLINE_MESH_PRIORITY - 1));

		const int INFERENCE_SIZE                  = 50;
		const double  PERPENDICULAR_CLICK_THRESHOLD_DEGREES = 7.0;
		const int LINEAR_DIM_DIST                 = 40;
		const int RADIAL_DIM_DIST                 = 70;
		
		const double ANGLE_SNAP_IN_DEGREES        = 5.0;

		void setPlugin(ISketchPlugin plugin);
	
		String getActionTextResourceID();
	
		Alerter getConstraintSymbolAlerter();
	
		ConstraintSymbolConsort getConstraintSymbolConsort();
	
		ColorScheme getColorScheme();
	
		Sequence getGuidePrimitives();
	
		Sequence getDisplayPrimitives();
	
		ISketchConstraintSession getSketchConstraintSession();
	
		PointUV getUnsnappedPoint(int u, int v);

		com.renvonix.ui.directX.GeometryCanvas getActiveCanvas();
	}
}
