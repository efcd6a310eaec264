/*
 * Describes a hole for callout text and geometry. Integer tokens fall in two bracketed ranges:
 * placeholder tokens 1-14 for hole and thread values, and constant tokens 2001-2014 for symbols,
 * words, spaces and line breaks. 3000 is the offset for user-defined tokens. Most tokens have a
 * _NAME string that spells their identifier. The methods return the hole's sizes, thread data,
 * centre nodes and callout structures.
 */
using System;
using com.ms.lang;
namespace com.renvonix.engineering
{
	using AngleUV = com.renvonix.geometry.AngleUV;
	using Hole = com.renvonix.design.Hole;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IHoleInfoProvider
	{
		/// <summary>
		/// The bounds are not symmetric: START (0) lies below the first real token, THREAD_CLASS =
		/// 1, but END (14) is the last real token itself, THREAD_MINOR_DIAMETER. Adding a
		/// placeholder 15 therefore means raising END to 15 as well.
		/// </summary>
		public const int PLACEHOLDER_VALUE_TOKEN_START = 0;
		public const int THREAD_CLASS = 1;
		public const int THREAD_DEPTH = 2;
		public const int THREAD_DRILL = 3;
		public const int THREAD_CALLOUT = 4;
		public const int COUNTER_DIA = 5;
		public const int HOLE_DEPTH = 6;
		public const int NUMBER_OF_HOLES = 7;
		public const int DIAMETER = 8;
		public const int DIAMETER_TOLERANCE = 9;
		public const int CSINK_ANGLE = 10;
		public const int CBORE_DEPTH = 11;
		public const int THREAD_MAJOR_DIAMETER = 12;
		public const int THREAD_PITCH_DIAMETER = 13;
		public const int THREAD_MINOR_DIAMETER = 14;
		public const int PLACEHOLDER_VALUE_TOKEN_END = 14;
		/// <summary>
		/// The constant range follows the same pattern: START 2000 precedes CBORE_STRING = 2001,
		/// and END 2014 equals NEW_LINE. So 2000 &lt; t &lt;= 2014 covers all fourteen constants,
		/// and a new constant must move END.
		/// </summary>
		public const int CONSTANT_VALUE_TOKEN_START = 2000;
		public const int CBORE_STRING = 2001;
		public const int CBORE_SYMBOL = 2002;
		public const int CSINK_STRING = 2003;
		public const int CSINK_SYMBOL = 2004;
		public const int DASH = 2005;
		public const int DEGREE_SYMBOL = 2006;
		public const int DEPTH_SYMBOL = 2007;
		public const int DIAMETER_SYMBOL = 2008;
		public const int EXTERNAL_SYMBOL = 2009;
		public const int INTERNAL_SYMBOL = 2010;
		public const int SPACE = 2011;
		public const int UPPERCASE_X = 2012;
		public const int LOWERCASE_X = 2013;
		public const int NEW_LINE = 2014;
		public const int CONSTANT_VALUE_TOKEN_END = 2014;
		/// <summary>
		/// This offset sits above both ranges, leaving 15-1999 and 2015-2999 unused. Any value 3000
		/// + n with n &gt;= 0 therefore cannot collide with a built-in token, for example 3000 + 5
		/// = 3005.
		/// </summary>
		public const int USER_DEFINED_TOKEN_OFFSET = 3000;
		/// <summary>value tokens start with same #'s as enums, but the minor diameter is different</summary>
		public static readonly System.String CONSTANT_VALUE_TOKEN_START_NAME = @"CONSTANT_VALUE_TOKEN_START";
		/// <summary>
		/// Each name string spells its token's identifier, so CBORE_STRING_NAME is "CBORE_STRING"
		/// for 2001.
		/// </summary>
		public static readonly System.String CBORE_STRING_NAME = @"CBORE_STRING";
		public static readonly System.String CBORE_SYMBOL_NAME = @"CBORE_SYMBOL";
		public static readonly System.String CSINK_STRING_NAME = @"CSINK_STRING";
		public static readonly System.String CSINK_SYMBOL_NAME = @"CSINK_SYMBOL";
		public static readonly System.String DASH_NAME = @"DASH";
		public static readonly System.String DEGREE_SYMBOL_NAME = @"DEGREE_SYMBOL";
		public static readonly System.String DEPTH_SYMBOL_NAME = @"DEPTH_SYMBOL";
		public static readonly System.String DIAMETER_SYMBOL_NAME = @"DIAMETER_SYMBOL";
		public static readonly System.String EXTERNAL_SYMBOL_NAME = @"EXTERNAL_SYMBOL";
		public static readonly System.String INTERNAL_SYMBOL_NAME = @"INTERNAL_SYMBOL";
		public static readonly System.String SPACE_NAME = @"SPACE";
		public static readonly System.String CONSTANT_VALUE_TOKEN_END_NAME = @"CONSTANT_VALUE_TOKEN_END";
		public static readonly System.String PLACEHOLDER_VALUE_TOKEN_START_NAME = @"PLACEHOLDER_VALUE_TOKEN_START";
		public static readonly System.String THREAD_CLASS_NAME = @"THREAD_CLASS";
		public static readonly System.String THREAD_DEPTH_NAME = @"THREAD_DEPTH";
		public static readonly System.String THREAD_DRILL_NAME = @"THREAD_DRILL";
		public static readonly System.String THREAD_CALLOUT_NAME = @"THREAD_CALLOUT";
		public static readonly System.String THREAD_MAJOR_DIAMETER_NAME = @"THREAD_MAJOR_DIAMETER";
		public static readonly System.String THREAD_PITCH_DIAMETER_NAME = @"THREAD_PITCH_DIAMETER";
		public static readonly System.String THREAD_MINOR_DIAMETER_NAME = @"THREAD_MINOR_DIAMETER";
		public static readonly System.String THREAD_TAP_DRILL_DIAMETER_NAME = @"THREAD_TAP_DRILL_DIAMETER";
		public static readonly System.String COUNTER_DIA_NAME = @"COUNTER_DIA";
		public static readonly System.String HOLE_DEPTH_NAME = @"HOLE_DEPTH";
		public static readonly System.String NUMBER_OF_HOLES_NAME = @"NUMBER_OF_HOLES";
		public static readonly System.String DIAMETER_NAME = @"DIAMETER";
		public static readonly System.String DIAMETER_TOLERANCE_NAME = @"DIAMETER_TOLERANCE";
		public static readonly System.String CSINK_ANGLE_NAME = @"CSINK_ANGLE";
		public static readonly System.String CBORE_DEPTH_NAME = @"CBORE_DEPTH";
		public static readonly System.String PLACEHOLDER_VALUE_TOKEN_END_NAME = @"PLACEHOLDER_VALUE_TOKEN_END";
		public static readonly System.String NEW_LINE_NAME = @"NEW_LINE";
		public static readonly System.String USER_DEFINED_TOKEN_OFFSET_NAME = @"USER_DEFINED_TOKEN_OFFSET";
		/// <summary>
		/// Sizes are returned as doubles, with the countersink angle as an AngleUV; this interface
		/// does not fix their units.
		/// </summary>
		double getCBoreDepth();
		double getCounterDiameter();
		AngleUV getCounterSinkAngle();
		/// <summary>
		/// Callouts come as two Sequences, the default structure and the available structures; the
		/// signature does not fix their element types.
		/// </summary>
		com.fenvovio.jgl.Sequence getDefaultCalloutStructure();
		com.fenvovio.jgl.Sequence getAvailableCalloutStructure();
		double getDiameter();
		Hole getHole();
		com.fenvovio.jgl.Sequence getHoleCenterNodes();
		// Added to get the real hole nodes, some holes in the same place that are both in a OR in the configuration
		com.fenvovio.jgl.Sequence getHoleCenterNodes(java.lang.Integer configurationId);
		PlaneXYZ getHoleDefinitionPlane();
		double getHoleDepth();
		double getLargestDiameter();
		int getNumberOfHoles();
		/// <summary>
		/// These return thread data: tap drill, class, name, length and minor, pitch and major
		/// diameters. hasTappedThread lets callers check for a tapped thread before reading them.
		/// </summary>
		double getTapDrill();
		System.String getThreadClass();
		System.String getThreadName();
		double getThreadLength();
		double getMinorDiameter();
		double getPitchDiameter();
		double getMajorDiameter();
		bool hasTappedThread();
	}
}
