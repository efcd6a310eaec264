/*
 * Fixes the string labels a measurement tool uses for subject kinds, geometric quantities, edge
 * and face types and mass properties. It also fixes integer codes for the measurement mode and
 * type. Any comparison against these labels depends on their exact text, including spaces,
 * underscores and spelling, not on the identifiers.
 */
using System;
using com.ms.lang;
namespace com.renvonix.engineering
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IMeasurementToolConstants
	{
		public const System.String SURFACE = @"SURFACE";
		public const System.String POINT = @"POINT";
		public const System.String EDGE = @"EDGE";
		public const System.String FACE = @"FACE";
		public const System.String VERTEX = @"VERTEX";
		public const System.String PLANE = @"PLANE";
		public const System.String AXIS = @"AXIS";
		public const System.String PART = @"PART";
		public const System.String ASSEMBLY = @"ASSEMBLY";
		/// <summary>
		/// SUBJECT_TYPE's text is just "TYPE", and START_POINT, END_POINT and CENTER_POINT drop the
		/// word POINT, so identifier and value differ.
		/// </summary>
		public const System.String SUBJECT_TYPE = @"TYPE";
		public const System.String START_POINT = @"START";
		public const System.String END_POINT = @"END";
		public const System.String CENTER_POINT = @"CENTER";
		public const System.String LENGTH = @"LENGTH";
		/// <summary>
		/// Totals are spelled in two ways: TOTAL_LENGTH and TOTAL_AREA use a space, while
		/// TOTAL_DISTANCE and TOTAL_ANGLE use an underscore.
		/// </summary>
		public const System.String TOTAL_LENGTH = @"TOTAL LENGTH";
		public const System.String SURFACE_AREA = @"SURFACE AREA";
		public const System.String TOTAL_AREA = @"TOTAL AREA";
		public const System.String PERIMETER = @"PERIMETER";
		public const System.String OUTER_PERIMETER = @"OUTER_PERIMETER";
		public const System.String INNER_PERIMETER = @"INNER_PERIMETER";
		/// <summary>
		/// The X, Y and Z deltas use the short values DX, DY and DZ, while the U and V deltas carry
		/// a DOM_ prefix.
		/// </summary>
		public const System.String DELTA_X = @"DX";
		public const System.String DELTA_Y = @"DY";
		public const System.String DELTA_Z = @"DZ";
		public const System.String DELTA_U = @"DOM_DELTA_U";
		public const System.String DELTA_V = @"DOM_DELTA_V";
		public const System.String CIRCUMFERENCE = @"CIRCUMFERENCE";
		public const System.String EDGE_TYPE_STRAIGHT = @"STRAIGHT";
		public const System.String EDGE_TYPE_CIRCLE = @"CIRCULAR EDGE";
		public const System.String EDGE_TYPE_CIRCULAR_ARC = @"CIRCULAR ARC";
		public const System.String EDGE_TYPE_ELLIPSE = @"ELLIPTICAL EDGE";
		public const System.String EDGE_TYPE_ELLIPTICAL_ARC = @"ELLIPTICAL ARC";
		/// <summary>
		/// EDGE_TYPE_BSPLINE and SPLINE below share the value "SPLINE", so a string test cannot
		/// tell which constant produced it.
		/// </summary>
		public const System.String EDGE_TYPE_BSPLINE = @"SPLINE";
		public const System.String FACE_TYPE_PLANAR = @"PLANAR";
		public const System.String FACE_TYPE_SPHERICAL = @"SPHERICAL";
		public const System.String FACE_TYPE_CYLINDRICAL = @"CYLINDRICAL";
		public const System.String FACE_TYPE_CONICAL = @"CONICAL";
		public const System.String FACE_TYPE_TOROIDAL = @"TOROIDAL";
		public const System.String FACE_TYPE_NONPLANAR = @"NON-PLANAR";
		public const System.String RADIUS = @"RADIUS";
		public const System.String DIAMETER = @"DIAMETER";
		public const System.String MAJOR_RADIUS = @"MAJOR RADIUS";
		public const System.String MINOR_RADIUS = @"MINOR RADIUS";
		public const System.String HEIGHT = @"HEIGHT";
		public const System.String ORIGIN = @"ORIGIN";
		public const System.String DIRECTION = @"DIRECTION";
		public const System.String NORMAL_DIRECTION = @"NORMAL DIRECTION";
		public const System.String U_DIRECTION = @"U DIRECTION";
		public const System.String V_DIRECTION = @"V DIRECTION";
		public const System.String DISTANCE = @"DISTANCE";
		public const System.String TOTAL_DISTANCE = @"TOTAL_DISTANCE";
		public const System.String ANGLE = @"ANGLE";
		public const System.String TOTAL_ANGLE = @"TOTAL_ANGLE";
		public const System.String CIRCULARARC = @"CIRCULARARC";
		public const System.String CIRCLE = @"CIRCLE";
		public const System.String ELLIPSE = @"ELLIPSE";
		public const System.String ELLIPTICALARC = @"ELLIPTICALARC";
		public const System.String SPLINE = @"SPLINE";
		public const System.String LINE = @"LINE";
		public const System.String NODE = @"NODE";
		public const System.String VOLUME = @"VOLUME";
		public const System.String MASS = @"MASS";
		public const System.String CENTER_OF_MASS = @"CENTER OF MASS";
		public const System.String PRINCIPAL_AXIS_X = @"PRINCIPAL AXIS X";
		public const System.String PRINCIPAL_AXIS_Y = @"PRINCIPAL AXIS Y";
		public const System.String PRINCIPAL_AXIS_Z = @"PRINCIPAL AXIS Z";
		public const System.String FACES = @"FACES";
		public const System.String EDGES = @"EDGES";
		/// <summary>
		/// VERTICIES is spelled this way in both identifier and value, and text compared against it
		/// must use the same spelling.
		/// </summary>
		public const System.String VERTICIES = @"VERTICIES";
		public const System.String PARTS = @"PARTS";
		public const System.String UNIQUE_PARTS = @"UNIQUE PARTS";
		public const System.String MOMENTS_OF_INERTIA = @"MOMENTS OF INERTIA";
		public const System.String PRINCIPAL_MOMENTS_OF_INERTIA = @"PRINCIPAL MOMENTS OF INERTIA";
		public const System.String OPEN_EDGE = @"OPEN EDGE";
		public const System.String CLOSED_EDGE = @"CLOSED EDGE";
		public const System.String COMPOSITE_FIGURE = @"COMPOSITE FIGURE";
		/// <summary>
		/// Mode codes 1-3 and type codes 1-2 overlap, so MEASUREMENT_MODE_CHAIN and
		/// MEASUREMENT_TYPE_LINEAR are both 1. Which kind of code a value is must be known from
		/// where it is held.
		/// </summary>
		public const int MEASUREMENT_MODE_CHAIN = 1;
		public const int MEASUREMENT_MODE_PAIRS = 2;
		public const int MEASUREMENT_MODE_FROMFIRST = 3;
		public const int MEASUREMENT_TYPE_LINEAR = 1;
		public const int MEASUREMENT_TYPE_ANGULAR = 2;
	}
}
