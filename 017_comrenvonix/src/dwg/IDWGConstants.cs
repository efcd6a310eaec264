namespace com.renvonix.dwg
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IDWGConstants
	{
		/// <summary>
		/// Polyline flags are single bits, so they can be combined by OR; for example 1 | 8 gives
		/// 9.
		/// </summary>
		public const System.Int32 AD_PLINE_CLOSED = (System.Int32)1;
		public const System.Int32 AD_PLINE_CURVEFIT = (System.Int32)2;
		public const System.Int32 AD_PLINE_SPLINEFIT = (System.Int32)4;
		public const System.Int32 AD_PLINE_3DPLINE = (System.Int32)8;
		public const System.Int32 AD_PLINE_3DMESH = (System.Int32)16;
		public const System.Int32 AD_PLINE_CLOSEDN = (System.Int32)32;
		public const System.Int32 AD_PLINE_POLYFACEMESH = (System.Int32)64;
		public const System.Int32 AD_PLINE_CONTINUELT = (System.Int32)128;
		/// <summary>
		/// Vertex flags are bits as well; the value 4 is not defined here.
		/// </summary>
		public const System.Int32 AD_VERTEX_FROMFIT = (System.Int32)1;
		public const System.Int32 AD_VERTEX_HASTANGENT = (System.Int32)2;
		public const System.Int32 AD_VERTEX_SPLINEVERTEX = (System.Int32)8;
		public const System.Int32 AD_VERTEX_SPLINEFRAME = (System.Int32)16;
		public const System.Int32 AD_VERTEX_3DPLINE = (System.Int32)32;
		public const System.Int32 AD_VERTEX_3DMESHVERT = (System.Int32)64;
		public const System.Int32 AD_VERTEX_FACELIST = (System.Int32)128;
		/// <summary>
		/// Surface types are plain values, not bit flags.
		/// </summary>
		public const System.Int32 AD_PLINE_SURFTYPE_NONE = (System.Int32)0;
		public const System.Int32 AD_PLINE_SURFTYPE_QUAD = (System.Int32)5;
		public const System.Int32 AD_PLINE_SURFTYPE_CUBIC = (System.Int32)6;
		public const System.Int32 AD_PLINE_SURFTYPE_BEZIER = (System.Int32)8;
		/// <summary>
		/// Attachment values 1 to 9 form a 3x3 grid read row by row; for example 5 is the middle
		/// centre.
		/// </summary>
		public const System.Int32 AD_MTEXT_ATTACH_TOPLEFT = (System.Int32)1;
		public const System.Int32 AD_MTEXT_ATTACH_TOPCENTER = (System.Int32)2;
		public const System.Int32 AD_MTEXT_ATTACH_TOPRIGHT = (System.Int32)3;
		public const System.Int32 AD_MTEXT_ATTACH_MIDDLELEFT = (System.Int32)4;
		public const System.Int32 AD_MTEXT_ATTACH_MIDDLECENTER = (System.Int32)5;
		public const System.Int32 AD_MTEXT_ATTACH_MIDDLERIGHT = (System.Int32)6;
		public const System.Int32 AD_MTEXT_ATTACH_BOTTOMLEFT = (System.Int32)7;
		public const System.Int32 AD_MTEXT_ATTACH_BOTTOMCENTER = (System.Int32)8;
		public const System.Int32 AD_MTEXT_ATTACH_BOTTOMRIGHT = (System.Int32)9;
		public const System.Int32 AD_MTEXT_ATTACH_TOLERANCE = (System.Int32)10;
		/// <summary>
		/// Text drawing directions are numbered 1 to 4.
		/// </summary>
		public const System.Int32 AD_MTEXT_DRAWDIR_LTOR = (System.Int32)1;
		public const System.Int32 AD_MTEXT_DRAWDIR_RTOL = (System.Int32)2;
		public const System.Int32 AD_MTEXT_DRAWDIR_TTOB = (System.Int32)3;
		public const System.Int32 AD_MTEXT_DRAWDIR_BTOT = (System.Int32)4;
		/// <summary>
		/// Millimetres per typographic point, 25.4 / 72 = 0.3528; for example 10 pt is about 3.53
		/// mm.
		/// </summary>
		public const System.Double MM_PER_POINT = (System.Double)0.35277777777777775;
		/// <summary>
		/// 2.54 is the number of centimetres in an inch.
		/// </summary>
		public const System.Double RENVONIX_TO_AK_ARROWSIZE_RATIO = (System.Double)2.54;
		public const System.Double APPROX_MTEXT_HEIGHT_TO_CELL_RATIO = (System.Double)0.7;
		public const System.Double FENTABEX_FONT_HEIGHT_TO_WIDTH_RATIO = (System.Double)0.9;
		public const System.Double ADVANCE_TO_HEIGHT_RATIO = (System.Double)0.105;
		public const System.Double SINGLE_LINE_SPACING_FACTOR = (System.Double)1.6128;
		/// <summary>
		/// Unit codes skip the value 3.
		/// </summary>
		public const System.Int32 AUTOCAD_UNITLESS = (System.Int32)0;
		public const System.Int32 AUTOCAD_INCHES = (System.Int32)1;
		public const System.Int32 AUTOCAD_FEET = (System.Int32)2;
		public const System.Int32 AUTOCAD_MILLIMETERS = (System.Int32)4;
		public const System.Int32 AUTOCAD_CENTIMETERS = (System.Int32)5;
		public const System.Int32 AUTOCAD_METERS = (System.Int32)6;
		/// <summary>
		/// Entity type codes; the value 18 is not used.
		/// </summary>
		public const System.Int32 AD_ENT_LINE = (System.Int32)1;
		public const System.Int32 AD_ENT_POINT = (System.Int32)2;
		public const System.Int32 AD_ENT_CIRCLE = (System.Int32)3;
		public const System.Int32 AD_ENT_SHAPE = (System.Int32)4;
		public const System.Int32 AD_ENT_ELLIPSE = (System.Int32)5;
		public const System.Int32 AD_ENT_SPLINE = (System.Int32)6;
		public const System.Int32 AD_ENT_TEXT = (System.Int32)7;
		public const System.Int32 AD_ENT_ARC = (System.Int32)8;
		public const System.Int32 AD_ENT_TRACE = (System.Int32)9;
		public const System.Int32 AD_ENT_REGION = (System.Int32)10;
		public const System.Int32 AD_ENT_SOLID = (System.Int32)11;
		public const System.Int32 AD_ENT_BLOCK = (System.Int32)12;
		public const System.Int32 AD_ENT_ENDBLK = (System.Int32)13;
		public const System.Int32 AD_ENT_INSERT = (System.Int32)14;
		public const System.Int32 AD_ENT_ATTDEF = (System.Int32)15;
		public const System.Int32 AD_ENT_ATTRIB = (System.Int32)16;
		public const System.Int32 AD_ENT_SEQEND = (System.Int32)17;
		public const System.Int32 AD_ENT_POLYLINE = (System.Int32)19;
		public const System.Int32 AD_ENT_VERTEX = (System.Int32)20;
		public const System.Int32 AD_ENT_LINE3D = (System.Int32)21;
		public const System.Int32 AD_ENT_FACE3D = (System.Int32)22;
		public const System.Int32 AD_ENT_DIMENSION = (System.Int32)23;
		public const System.Int32 AD_ENT_VIEWPORT = (System.Int32)24;
		public const System.Int32 AD_ENT_SOLID3D = (System.Int32)25;
		public const System.Int32 AD_ENT_RAY = (System.Int32)26;
		public const System.Int32 AD_ENT_XLINE = (System.Int32)27;
		public const System.Int32 AD_ENT_MTEXT = (System.Int32)28;
		public const System.Int32 AD_ENT_LEADER = (System.Int32)29;
		public const System.Int32 AD_ENT_TOLERANCE = (System.Int32)30;
		public const System.Int32 AD_ENT_MLINE = (System.Int32)31;
		public const System.Int32 AD_OBJ_DICTIONARY = (System.Int32)32;
		public const System.Int32 AD_OBJ_MLINESTYLE = (System.Int32)33;
		public const System.Int32 AD_OBJ_CLASS = (System.Int32)34;
		public const System.Int32 AD_ENT_BODY = (System.Int32)35;
		public const System.Int32 AD_OBJ_GROUP = (System.Int32)36;
		/// <summary>
		/// Codes from 10000 up lie outside the main range; IRunTimeEntityTypes also returns types
		/// for lightweight polylines and hatches.
		/// </summary>
		public const System.Int32 AD_ENT_PROXY = (System.Int32)10000;
		public const System.Int32 AD_ENT_LWPOLYLINE = (System.Int32)10001;
		public const System.Int32 AD_ENT_HATCH = (System.Int32)10002;
		/// <summary>
		/// -1 marks that no entity type applies.
		/// </summary>
		public const System.Int32 AD_DWG_NONE = (System.Int32)(-1);
	}
}
