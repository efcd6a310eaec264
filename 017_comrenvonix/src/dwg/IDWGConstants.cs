/*
 * Collects the integer and double constants used by the DWG code. These include polyline and
 * vertex flag bits, polyline surface types, MText attachment and drawing-direction codes, unit
 * codes, entity and object type codes, and text and arrow sizing ratios.
 */
namespace com.renvonix.dwg
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IDWGConstants
	{
		/// <summary>
		/// The polyline flags are the distinct powers of two from 1 to 128, so they combine with
		/// bitwise OR. For example, a closed 3D polyline is AD_PLINE_CLOSED | AD_PLINE_3DPLINE = 1
		/// | 8 = 9, and is tested with (flags &amp; 8) != 0.
		/// </summary>
		public const System.Int32 AD_PLINE_CLOSED = 1;
		public const System.Int32 AD_PLINE_CURVEFIT = 2;
		public const System.Int32 AD_PLINE_SPLINEFIT = 4;
		public const System.Int32 AD_PLINE_3DPLINE = 8;
		public const System.Int32 AD_PLINE_3DMESH = 16;
		public const System.Int32 AD_PLINE_CLOSEDN = 32;
		public const System.Int32 AD_PLINE_POLYFACEMESH = 64;
		public const System.Int32 AD_PLINE_CONTINUELT = 128;
		/// <summary>
		/// The vertex flags are also single bits but skip 4, running 1, 2, 8, 16, 32, 64, 128.
		/// </summary>
		public const System.Int32 AD_VERTEX_FROMFIT = 1;
		public const System.Int32 AD_VERTEX_HASTANGENT = 2;
		public const System.Int32 AD_VERTEX_SPLINEVERTEX = 8;
		public const System.Int32 AD_VERTEX_SPLINEFRAME = 16;
		public const System.Int32 AD_VERTEX_3DPLINE = 32;
		public const System.Int32 AD_VERTEX_3DMESHVERT = 64;
		public const System.Int32 AD_VERTEX_FACELIST = 128;
		/// <summary>
		/// The surface types are plain codes, not bits: 0, 5, 6 and 8. Compare them with ==, not
		/// with a mask.
		/// </summary>
		public const System.Int32 AD_PLINE_SURFTYPE_NONE = 0;
		public const System.Int32 AD_PLINE_SURFTYPE_QUAD = 5;
		public const System.Int32 AD_PLINE_SURFTYPE_CUBIC = 6;
		public const System.Int32 AD_PLINE_SURFTYPE_BEZIER = 8;
		/// <summary>
		/// Attachment codes 1–9 form a 3x3 grid read row by row. The value is row*3 + column + 1
		/// with zero-based row and column. For example, middle (row 1) center (column 1) gives 1*3
		/// + 1 + 1 = 5.
		/// </summary>
		public const System.Int32 AD_MTEXT_ATTACH_TOPLEFT = 1;
		public const System.Int32 AD_MTEXT_ATTACH_TOPCENTER = 2;
		public const System.Int32 AD_MTEXT_ATTACH_TOPRIGHT = 3;
		public const System.Int32 AD_MTEXT_ATTACH_MIDDLELEFT = 4;
		public const System.Int32 AD_MTEXT_ATTACH_MIDDLECENTER = 5;
		public const System.Int32 AD_MTEXT_ATTACH_MIDDLERIGHT = 6;
		public const System.Int32 AD_MTEXT_ATTACH_BOTTOMLEFT = 7;
		public const System.Int32 AD_MTEXT_ATTACH_BOTTOMCENTER = 8;
		public const System.Int32 AD_MTEXT_ATTACH_BOTTOMRIGHT = 9;
		/// <summary>
		/// TOLERANCE continues the sequence at 10, outside the grid. The draw-direction codes that
		/// follow restart at 1.
		/// </summary>
		public const System.Int32 AD_MTEXT_ATTACH_TOLERANCE = 10;
		public const System.Int32 AD_MTEXT_DRAWDIR_LTOR = 1;
		public const System.Int32 AD_MTEXT_DRAWDIR_RTOL = 2;
		public const System.Int32 AD_MTEXT_DRAWDIR_TTOB = 3;
		public const System.Int32 AD_MTEXT_DRAWDIR_BTOT = 4;
		/// <summary>
		/// 0.35277... equals 25.4 / 72, the number of millimetres in one point of 1/72 inch. For
		/// example, a 12-point height is 12 * 0.35277... ≈ 4.233 mm.
		/// </summary>
		public const System.Double MM_PER_POINT = 0.35277777777777775;
		/// <summary>
		/// These ratios are plain double factors with no unit stated here. Whether to multiply or
		/// divide by them is up to each use site.
		/// </summary>
		public const System.Double RENVONIX_TO_AK_ARROWSIZE_RATIO = 2.54;
		public const System.Double APPROX_MTEXT_HEIGHT_TO_CELL_RATIO = 0.7;
		public const System.Double FENTABEX_FONT_HEIGHT_TO_WIDTH_RATIO = 0.9;
		public const System.Double ADVANCE_TO_HEIGHT_RATIO = 0.105;
		public const System.Double SINGLE_LINE_SPACING_FACTOR = 1.6128;
		/// <summary>
		/// The unit codes skip 3, so they cannot be treated as a contiguous range from 0 to 6.
		/// </summary>
		public const System.Int32 AUTOCAD_UNITLESS = 0;
		public const System.Int32 AUTOCAD_INCHES = 1;
		public const System.Int32 AUTOCAD_FEET = 2;
		public const System.Int32 AUTOCAD_MILLIMETERS = 4;
		public const System.Int32 AUTOCAD_CENTIMETERS = 5;
		public const System.Int32 AUTOCAD_METERS = 6;
		/// <summary>
		/// The entity codes run from 1 to 31 with no 18.
		/// </summary>
		public const System.Int32 AD_ENT_LINE = 1;
		public const System.Int32 AD_ENT_POINT = 2;
		public const System.Int32 AD_ENT_CIRCLE = 3;
		public const System.Int32 AD_ENT_SHAPE = 4;
		public const System.Int32 AD_ENT_ELLIPSE = 5;
		public const System.Int32 AD_ENT_SPLINE = 6;
		public const System.Int32 AD_ENT_TEXT = 7;
		public const System.Int32 AD_ENT_ARC = 8;
		public const System.Int32 AD_ENT_TRACE = 9;
		public const System.Int32 AD_ENT_REGION = 10;
		public const System.Int32 AD_ENT_SOLID = 11;
		public const System.Int32 AD_ENT_BLOCK = 12;
		public const System.Int32 AD_ENT_ENDBLK = 13;
		public const System.Int32 AD_ENT_INSERT = 14;
		public const System.Int32 AD_ENT_ATTDEF = 15;
		public const System.Int32 AD_ENT_ATTRIB = 16;
		public const System.Int32 AD_ENT_SEQEND = 17;
		public const System.Int32 AD_ENT_POLYLINE = 19;
		public const System.Int32 AD_ENT_VERTEX = 20;
		public const System.Int32 AD_ENT_LINE3D = 21;
		public const System.Int32 AD_ENT_FACE3D = 22;
		public const System.Int32 AD_ENT_DIMENSION = 23;
		public const System.Int32 AD_ENT_VIEWPORT = 24;
		public const System.Int32 AD_ENT_SOLID3D = 25;
		public const System.Int32 AD_ENT_RAY = 26;
		public const System.Int32 AD_ENT_XLINE = 27;
		public const System.Int32 AD_ENT_MTEXT = 28;
		public const System.Int32 AD_ENT_LEADER = 29;
		public const System.Int32 AD_ENT_TOLERANCE = 30;
		public const System.Int32 AD_ENT_MLINE = 31;
		/// <summary>
		/// Object codes (AD_OBJ_) share this numbering with entity codes, for example 32–34 and 36
		/// around AD_ENT_BODY = 35. A switch on type codes cannot assume every value is a drawable
		/// entity.
		/// </summary>
		public const System.Int32 AD_OBJ_DICTIONARY = 32;
		public const System.Int32 AD_OBJ_MLINESTYLE = 33;
		public const System.Int32 AD_OBJ_CLASS = 34;
		public const System.Int32 AD_ENT_BODY = 35;
		public const System.Int32 AD_OBJ_GROUP = 36;
		/// <summary>
		/// These three codes sit at 10000 and above, well apart from the low sequence. Range checks
		/// written for the low codes will not cover them.
		/// </summary>
		public const System.Int32 AD_ENT_PROXY = 10000;
		public const System.Int32 AD_ENT_LWPOLYLINE = 10001;
		public const System.Int32 AD_ENT_HATCH = 10002;
		/// <summary>
		/// -1 is the only negative code and lies outside every range above.
		/// </summary>
		public const System.Int32 AD_DWG_NONE = -1;
	}
}
