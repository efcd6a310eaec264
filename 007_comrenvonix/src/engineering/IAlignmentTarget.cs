using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	
	/// <summary>
	/// Supplies the points and values other entities snap or align to; the boundary and center
	/// results come as JGL containers rather than arrays of a fixed size.
	/// </summary>
	public interface IAlignmentTarget
	{
		/// <returns>
		/// All boundarys (top,bottom,left,right) of the IAlignmentTarget object
		/// </returns>
		com.fenvovio.jgl.Array getBoundaryPoints();
		
		/// <returns>
		/// The center points of the IAlignmentTarget object
		/// </returns>
		com.fenvovio.jgl.Array getCenterPoints();
		
		/// <returns>
		/// The upper boundary values of the IAlignmentTarget object
		/// </returns>
		Sequence getVerticalBoundaryValues();
		
		/// <returns>
		///  The right and left boundary values of the IAlignmentTarget object
		/// </returns>
		Sequence getHorizontalBoundaryValues();
		
		/// <returns>
		/// The horizontal center values of the IAlignmentTarget object
		/// </returns>
		Sequence getHorizontalCenterValues();
		
		/// <returns>
		/// The vertical center values of the IAlignmentTarget object
		/// </returns>
		Sequence getVerticalCenterValues();
		
		/// <returns>
		/// The extents of the IAlignmentTarget object, this doesn't include extension lines
		/// </returns>
		ExtentUV getAlignExtentUV();
		
	}
}
