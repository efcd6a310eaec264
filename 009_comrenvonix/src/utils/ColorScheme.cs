/*
 * Holds one set of 44 packed color ints, one per display index, together with the fixed schemes
 * built from the static arrays below and static helpers that pack, unpack and reorder color bytes.
 * A scheme keeps whatever array it is given, so the factory methods and the defaultSchemes list
 * hand out schemes that share those static arrays; copy() is how to get a scheme that can be
 * edited on its own. The index constants, the entry order of every array, MAXIMUM_INDEX_VALUE and
 * NUMBER_OF_COLORS must all agree. getColor falls back to the front scheme of defaultSchemes for
 * indices past the end of a short array, and readObject pads short deserialized arrays from the
 * dark array.
 */
using System;
using com.fenvovio.jgl;
namespace com.renvonix.utils
{
	/// <summary>
	/// When a stored scheme is read back, readObject widens a colors array that has fewer than
	/// NUMBER_OF_COLORS entries, so older stored schemes still cover every index.
	/// </summary>
	[Serializable]
	public class ColorScheme : System.ICloneable
	{
		/// <summary>
		/// Name returned by getDefaultSchemeName for getDefaultScheme; unlike the four background
		/// scheme names it is a fixed string, not read from resources.
		/// </summary>
		public const string DEFAULT_SCHEME = "Default";
		
		/// <summary>
		/// The four background scheme names are readonly statics set in the static constructor from
		/// the resource table, and each is paired with its scheme in defaultSchemes.
		/// </summary>
		public static readonly string VERY_DARK_BACKGROUND_SCHEME;
		
		public static readonly string DARK_BACKGROUND_SCHEME;
		
		public static readonly string LIGHT_BACKGROUND_SCHEME;
		
		public static readonly string VERY_LIGHT_BACKGROUND_SCHEME;
		
		public const string CURRENT_COLOR_SCHEME = "Current Color Scheme";
		
		public const string CUSTOM_COLOR_SCHEMES = "Custom Color Schemes";
		
		public const string UNNAMED_CUSTOM_SCHEME = "Un-Named Custom Scheme";
		
		public const string DRAWING_COLOR_SCHEME_KEY = "DRAWING_COLOR_SCHEME_KEY";
		
		public const string DESIGN_COLOR_SCHEME_KEY = "DESIGN_COLOR_SCHEME_KEY";
		
		/// <summary>
		/// Valid color IDs run from MINIMUM_INDEX_VALUE to MAXIMUM_INDEX_VALUE inclusive; each
		/// index below is a position in a scheme's colors array and in every static array further
		/// down.
		/// </summary>
		public const int MINIMUM_INDEX_VALUE = 0;
		
		/// <summary>
		/// Index 0 is the only entry GetHashCode reads, and readObject copies it into index 35 when
		/// it pads a short array.
		/// </summary>
		public const int BACKGROUND_COLOR_INDEX = 0;
		
		public const int ROLLOVER_COLOR_INDEX = 1;
		
		public const int REFERENCE_GEOMETRY_COLOR_INDEX = 2;
		
		public const int SKETCH_COLOR_INDEX = 3;
		
		public const int ANNOTATION_COLOR_INDEX = 4;
		
		public const int DESIGN_DIMENSION_COLOR_INDEX = 5;
		
		public const int DRAWING_DIMENSION_COLOR_INDEX = 6;
		
		public const int WIREFRAME_COLOR_INDEX = 7;
		
		public const int HIGHLIGHT_COLOR_INDEX = 8;
		
		public const int GRID_COLOR_INDEX = 9;
		
		public const int PREVIEW_COLOR_INDEX = 10;
		
		public const int SHADED_COLOR_INDEX = 11;
		
		public const int VIEWEXTENTS_COLOR_INDEX = 12;
		
		public const int ACTIVE_VIEW_RECT_COLOR_INDEX = 13;
		
		public const int HIDDEN_COLOR_INDEX = 14;
		
		public const int VISIBLE_COLOR_INDEX = 15;
		
		public const int HATCH_COLOR_INDEX = 16;
		
		public const int HINT_COLOR_INDEX = 17;
		
		public const int INFERENCE_COLOR_INDEX = 18;
		
		public const int PRIMITIVE_COLOR_INDEX = 19;
		
		public const int AMBIENT_LIGHT_INDEX = 20;
		
		public const int LIGHT_INDEX = 21;
		
		public const int PREVIEW_COLOR_LIGHT_INDEX = 22;
		
		public const int PREVIEW_COLOR_DARK_INDEX = 23;
		
		public const int PREVIEW_BLOCKSELECT_COLOR_INDEX = 24;
		
		public const int DESIGN_SECTION_VIEW_COLOR_INDEX = 25;
		
		public const int INSTANCE_COLOR_INDEX = 26;
		
		public const int CENTERLINE_COLOR_INDEX = 27;
		
		public const int SHEET_SIZE_COLOR_INDEX = 28;
		
		public const int OTHER_REFERENCE_GEOMETRY_COLOR_INDEX = 29;
		
		public const int SURFACE_GEOMETRY_COLOR_INDEX = 30;
		
		/// <summary>
		/// This and the next constant are color indices like the others (31 and 32), though their
		/// names lack the _INDEX suffix.
		/// </summary>
		public const int ELEVATION_GUIDE_COLOR = 31;
		
		public const int BASE_PLANE_GUIDE_COLOR = 32;
		
		public const int SKETCH3D_BLOCK_FIGURE_COLOR_INDEX = 33;
		
		public const int SKETCH3D_BLOCK_POINT_COLOR_INDEX = 34;
		
		/// <summary>
		/// Index 35; readObject overwrites it with the background color whenever it pads a stored
		/// array.
		/// </summary>
		public const int BACKGROUND_BOTTOM_COLOR_INDEX = 35;
		
		public const int TRIADARROW_COLOR_INDEX = 36;
		
		public const int UNBENT_BENDS_COLOR_INDEX = 37;
		
		public const int TRUE_HATCH_COLOR_INDEX = 38;
		
		public const int COSMETIC_THREAD_COLOR_INDEX = 39;
		
		public const int SKETCH_INFERENCE_LINES_COLOR_INDEX = 40;
		
		public const int PRIMITIVE_FULLY_DEFINED_COLOR_INDEX = 41;
		
		public const int PRIMITIVE_MAGNITUDE_DEFINED_COLOR_INDEX = 42;
		
		public const int PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR_INDEX = 43;
		
		/// <summary>
		/// Adding a color means a new index 44, raising this value and the literal in
		/// NUMBER_OF_COLORS, and appending an entry at position 44 in each of the six static
		/// arrays.
		/// </summary>
		public const int MAXIMUM_INDEX_VALUE = 43;
		
		/// <summary>
		/// Length of a full colors array, 44 entries for indices 0..43; it is written with the
		/// literal 43, so it does not follow MAXIMUM_INDEX_VALUE by itself.
		/// </summary>
		private const int NUMBER_OF_COLORS = 43 + 1;
		
		/// <summary>
		/// Name/scheme pairs for the four background schemes, added very dark, dark, light, very
		/// light; getColor uses the front entry as its fallback, and getDefaultSchemes hands out
		/// this same list.
		/// </summary>
		private static readonly Sequence defaultSchemes;
		
		/// <summary>
		/// In C# the static field initializers, including the color arrays declared further down,
		/// run before this body, so those arrays are already filled when the schemes below are
		/// built.
		/// </summary>
		static ColorScheme()
		{
			{
				// Display names come from the resource table, so the names paired with the schemes
				// follow the resources and not any constant here.
				VERY_DARK_BACKGROUND_SCHEME = ResourceAccessor.getString("VERY_DARK_BG_COLOR");
				DARK_BACKGROUND_SCHEME = ResourceAccessor.getString("DARK_BG_COLOR");
				LIGHT_BACKGROUND_SCHEME = ResourceAccessor.getString("LIGHT_BG_COLOR");
				VERY_LIGHT_BACKGROUND_SCHEME = ResourceAccessor.getString("VERY_LIGHT_BG_COLOR");
			}
			// Each scheme added below wraps one static array directly, so setColor on a listed
			// scheme also changes that static array and every other scheme built on it.
			defaultSchemes = new SList();
			defaultSchemes.add(new NameValuePair(VERY_DARK_BACKGROUND_SCHEME, new ColorScheme(VERY_DARK_BACKGROUND_ARRAY)));
			defaultSchemes.add(new NameValuePair(DARK_BACKGROUND_SCHEME, new ColorScheme(DARK_BACKGROUND_ARRAY)));
			defaultSchemes.add(new NameValuePair(LIGHT_BACKGROUND_SCHEME, new ColorScheme(LIGHT_BACKGROUND_ARRAY)));
			defaultSchemes.add(new NameValuePair(VERY_LIGHT_BACKGROUND_SCHEME, new ColorScheme(VERY_LIGHT_BACKGROUND_ARRAY)));
		}
		
		private const long serialVersionUID = 5354081746219561047L;
		
		private const int DF_BACKGROUND_COLOR = - 3547683;
		
		private const int DF_ROLLOVER_COLOR = - 6572033;
		
		private const int DF_REFERENCE_GEOMETRY_COLOR = - 16736512;
		
		private const int DF_SKETCH_COLOR = - 6289400;
		
		private const int DF_ANNOTATION_COLOR = - 16448251;
		
		private const int DF_DESIGN_DIMENSION_COLOR = - 16448251;
		
		private const int DF_DRAWING_DIMENSION_COLOR = - 5587236;
		
		private const int DF_WIREFRAME_COLOR = - 14470146;
		
		private const int DF_HIGHLIGHT_COLOR = - 15904513;
		
		private const int DF_GRID_COLOR = - 3618616;
		
		private const int DF_PREVIEW_COLOR = - 16448251;
		
		private const int DF_SHADED_COLOR = - 3563415;
		
		private const int DF_VIEWEXTENTS_COLOR = - 8355712;
		
		private const int DF_ACTIVE_VIEW_RECT_COLOR = - 4715483;
		
		private const int DF_HIDDEN_COLOR = - 8355712;
		
		private const int DF_VISIBLE_COLOR = - 1;
		
		private const int DF_HATCH_COLOR = - 16448251;
		
		private const int DF_TRUE_HATCH_COLOR = - 9803009;
		
		private const int DF_HINT_COLOR = - 1;
		
		private const int DF_INFERENCE_COLOR = - 6250241;
		
		private const int DF_PRIMITIVE_COLOR = - 61681;
		
		private const int DF_PRIMITIVE_FULLY_DEFINED_COLOR = - 8355712;
		
		private const int DF_PRIMITIVE_MAGNITUDE_DEFINED_COLOR = - 256;
		
		private const int DF_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR = - 65536;
		
		private const int DF_AMBIENT = - 10197916;
		
		private const int DF_LIGHT = - 3618616;
		
		private const int DF_PREVIEW_COLOR_LIGHT = - 16711681;
		
		private const int DF_PREVIEW_COLOR_DARK = - 65536;
		
		private const int DF_PREVIEW_BLOCKSELECT_COLOR = - 16711936;
		
		private const int DF_DESIGN_SECTION_VIEW_COLOR = - 16744448;
		
		private const int DF_INSTANCE_COLOR = - 16448251;
		
		private const int DF_CENTERLINE_COLOR = - 16746746;
		
		private const int DF_SHEET_SIZE_COLOR = - 16776961;
		
		private const int DF_OTHER_REFERENCE_GEOMETRY_COLOR = - 8355712;
		
		private const int DF_SURFACE_GEOMETRY_COLOR = - 14936;
		
		private const int DF_ELEVATION_GUIDE_COLOR = - 4145152;
		
		private const int DF_BASE_PLANE_GUIDE_COLOR = - 16728064;
		
		private const int DF_SKETCH3D_BLOCK_FIGURE_COLOR = - 8355712;
		
		private const int DF_SKETCH3D_BLOCK_POINT_COLOR = - 8355712;
		
		private const int DF_BACKGROUND_BOTTOM_COLOR = - 1;
		
		private const int DF_TRIADARROW_COLOR = - 65281;
		
		private const int DF_UNBENT_BENDS_COLOR = - 2130737119;
		
		private const int DF_COSMETIC_THREAD_COLOR = - 16744448;
		
		private const int DF_SKETCH_INFERENCE_LINES_COLOR = - 65536;
		
		/// <summary>
		/// Colors of the very dark scheme, listed in index order by VERY_DARK_BACKGROUND_ARRAY.
		/// </summary>
		private const int VD_BACKGROUND_COLOR = - 13487566;
		
		private const int VD_ROLLOVER_COLOR = - 3563415;
		
		private const int VD_REFERENCE_GEOMETRY_COLOR = - 7566136;
		
		private const int VD_SKETCH_COLOR = - 65536;
		
		private const int VD_ANNOTATION_COLOR = - 11993272;
		
		private const int VD_DESIGN_DIMENSION_COLOR = - 29919;
		
		private const int VD_DRAWING_DIMENSION_COLOR = - 5587236;
		
		private const int VD_WIREFRAME_COLOR = - 14470146;
		
		private const int VD_HIGHLIGHT_COLOR = - 256;
		
		private const int VD_GRID_COLOR = - 8355712;
		
		private const int VD_PREVIEW_COLOR = - 5592406;
		
		private const int VD_SHADED_COLOR = - 3563415;
		
		private const int VD_VIEWEXTENTS_COLOR = - 8355712;
		
		private const int VD_ACTIVE_VIEW_RECT_COLOR = - 4715483;
		
		private const int VD_HIDDEN_COLOR = - 8355712;
		
		private const int VD_VISIBLE_COLOR = - 1;
		
		private const int VD_HATCH_COLOR = - 9803009;
		
		private const int VD_TRUE_HATCH_COLOR = - 9803009;
		
		private const int VD_HINT_COLOR = - 1;
		
		private const int VD_INFERENCE_COLOR = - 6250241;
		
		private const int VD_PRIMITIVE_COLOR = - 65536;
		
		private const int VD_PRIMITIVE_FULLY_DEFINED_COLOR = - 16731136;
		
		private const int VD_PRIMITIVE_MAGNITUDE_DEFINED_COLOR = - 256;
		
		private const int VD_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR = - 65536;
		
		private const int VD_AMBIENT = - 10197916;
		
		private const int VD_LIGHT = - 3618616;
		
		private const int VD_PREVIEW_COLOR_LIGHT = - 16711681;
		
		private const int VD_PREVIEW_COLOR_DARK = - 65536;
		
		private const int VD_PREVIEW_BLOCKSELECT_COLOR = - 16711936;
		
		private const int VD_DESIGN_SECTION_VIEW_COLOR = - 11993272;
		
		private const int VD_INSTANCE_COLOR = - 1;
		
		private const int VD_CENTERLINE_COLOR = - 16711936;
		
		private const int VD_SHEET_SIZE_COLOR = - 16776961;
		
		private const int VD_OTHER_REFERENCE_GEOMETRY_COLOR = - 8355712;
		
		private const int VD_SURFACE_GEOMETRY_COLOR = - 6723943;
		
		private const int VD_ELEVATION_GUIDE_COLOR = - 256;
		
		private const int VD_BASE_PLANE_GUIDE_COLOR = - 16711936;
		
		private const int VD_SKETCH3D_BLOCK_FIGURE_COLOR = - 1;
		
		private const int VD_SKETCH3D_BLOCK_POINT_COLOR = - 1;
		
		private const int VD_BACKGROUND_BOTTOM_COLOR = - 13487566;
		
		private const int VD_TRIADARROW_COLOR = - 16776961;
		
		private const int VD_UNBENT_BENDS_COLOR = - 2130737119;
		
		private const int VD_COSMETIC_THREAD_COLOR = - 7566136;
		
		private const int VD_SKETCH_INFERENCE_LINES_COLOR = - 7566136;
		
		/// <summary>
		/// Colors of the dark scheme; DEFAULT_ARRAY and DARK_BACKGROUND_ARRAY both list them, so
		/// the default and dark schemes start with equal values held in separate arrays.
		/// </summary>
		private const int D_BACKGROUND_COLOR = - 16243378;
		
		private const int D_ROLLOVER_COLOR = - 65536;
		
		private const int D_REFERENCE_GEOMETRY_COLOR = - 16742400;
		
		private const int D_SKETCH_COLOR = - 65281;
		
		private const int D_ANNOTATION_COLOR = - 1;
		
		private const int D_DESIGN_DIMENSION_COLOR = - 65281;
		
		private const int D_DRAWING_DIMENSION_COLOR = - 1;
		
		private const int D_WIREFRAME_COLOR = - 16776961;
		
		private const int D_HIGHLIGHT_COLOR = - 256;
		
		private const int D_GRID_COLOR = - 11508864;
		
		private const int D_PREVIEW_COLOR = - 5592406;
		
		private const int D_SHADED_COLOR = - 1;
		
		private const int D_VIEWEXTENTS_COLOR = 0;
		
		private const int D_ACTIVE_VIEW_RECT_COLOR = - 16711936;
		
		private const int D_HIDDEN_COLOR = - 8355712;
		
		private const int D_VISIBLE_COLOR = - 1;
		
		private const int D_HATCH_COLOR = - 16711936;
		
		private const int D_TRUE_HATCH_COLOR = - 16711936;
		
		private const int D_HINT_COLOR = - 1;
		
		private const int D_INFERENCE_COLOR = - 6250241;
		
		private const int D_PRIMITIVE_COLOR = - 14470146;
		
		private const int D_PRIMITIVE_FULLY_DEFINED_COLOR = - 8355712;
		
		private const int D_PRIMITIVE_MAGNITUDE_DEFINED_COLOR = - 256;
		
		private const int D_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR = - 65536;
		
		private const int D_AMBIENT = - 12566464;
		
		private const int D_LIGHT = - 1;
		
		private const int D_PREVIEW_COLOR_LIGHT = - 16711681;
		
		private const int D_PREVIEW_COLOR_DARK = - 16776961;
		
		private const int D_PREVIEW_BLOCKSELECT_COLOR = - 16711936;
		
		private const int D_DESIGN_SECTION_VIEW_COLOR = - 16711936;
		
		private const int D_INSTANCE_COLOR = - 1;
		
		private const int D_CENTERLINE_COLOR = - 16711936;
		
		private const int D_SHEET_SIZE_COLOR = - 16776961;
		
		private const int D_OTHER_REFERENCE_GEOMETRY_COLOR = - 3638001;
		
		private const int D_SURFACE_GEOMETRY_COLOR = - 6723892;
		
		private const int D_ELEVATION_GUIDE_COLOR = - 256;
		
		private const int D_BASE_PLANE_GUIDE_COLOR = - 16711936;
		
		private const int D_SKETCH3D_BLOCK_FIGURE_COLOR = - 16711681;
		
		private const int D_SKETCH3D_BLOCK_POINT_COLOR = - 16711681;
		
		private const int D_BACKGROUND_BOTTOM_COLOR = - 8474639;
		
		private const int D_TRIADARROW_COLOR = - 16776961;
		
		private const int D_UNBENT_BENDS_COLOR = - 2130737119;
		
		private const int D_COSMETIC_THREAD_COLOR = - 16742400;
		
		private const int D_SKETCH_INFERENCE_LINES_COLOR = - 16742400;
		
		/// <summary>
		/// Colors of the light scheme, listed in index order by LIGHT_BACKGROUND_ARRAY.
		/// </summary>
		private const int L_BACKGROUND_COLOR = - 12519169;
		
		private const int L_ROLLOVER_COLOR = - 65536;
		
		private const int L_REFERENCE_GEOMETRY_COLOR = - 986896;
		
		private const int L_SKETCH_COLOR = - 7733248;
		
		private const int L_ANNOTATION_COLOR = - 3801088;
		
		private const int L_DESIGN_DIMENSION_COLOR = - 32513;
		
		private const int L_DRAWING_DIMENSION_COLOR = - 15461356;
		
		private const int L_WIREFRAME_COLOR = - 14470146;
		
		private const int L_HIGHLIGHT_COLOR = - 15335659;
		
		private const int L_GRID_COLOR = - 3618816;
		
		private const int L_PREVIEW_COLOR = - 11184811;
		
		private const int L_SHADED_COLOR = - 13210;
		
		private const int L_VIEWEXTENTS_COLOR = - 16777216;
		
		private const int L_ACTIVE_VIEW_RECT_COLOR = - 65536;
		
		private const int L_HIDDEN_COLOR = - 7602176;
		
		private const int L_VISIBLE_COLOR = - 1;
		
		private const int L_HATCH_COLOR = - 8371969;
		
		private const int L_TRUE_HATCH_COLOR = - 8371969;
		
		private const int L_HINT_COLOR = - 1;
		
		private const int L_INFERENCE_COLOR = - 1973791;
		
		private const int L_PRIMITIVE_COLOR = - 32704;
		
		private const int L_PRIMITIVE_FULLY_DEFINED_COLOR = - 8355712;
		
		private const int L_PRIMITIVE_MAGNITUDE_DEFINED_COLOR = - 256;
		
		private const int L_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR = - 65536;
		
		private const int L_AMBIENT = - 10197916;
		
		private const int L_LIGHT = - 3618616;
		
		private const int L_PREVIEW_COLOR_LIGHT = - 12255094;
		
		private const int L_PREVIEW_COLOR_DARK = - 32704;
		
		private const int L_PREVIEW_BLOCKSELECT_COLOR = - 16711936;
		
		private const int L_DESIGN_SECTION_VIEW_COLOR = - 3801088;
		
		private const int L_INSTANCE_COLOR = - 1;
		
		private const int L_CENTERLINE_COLOR = - 16711936;
		
		private const int L_SHEET_SIZE_COLOR = - 16776961;
		
		private const int L_OTHER_REFERENCE_GEOMETRY_COLOR = - 3638001;
		
		private const int L_SURFACE_GEOMETRY_COLOR = - 6723841;
		
		private const int L_ELEVATION_GUIDE_COLOR = - 256;
		
		private const int L_BASE_PLANE_GUIDE_COLOR = - 16711936;
		
		private const int L_SKETCH3D_BLOCK_FIGURE_COLOR = - 16711681;
		
		private const int L_SKETCH3D_BLOCK_POINT_COLOR = - 16711681;
		
		private const int L_BACKGROUND_BOTTOM_COLOR = - 13395508;
		
		private const int L_TRIADARROW_COLOR = - 16776961;
		
		private const int L_UNBENT_BENDS_COLOR = - 2130737119;
		
		private const int L_COSMETIC_THREAD_COLOR = - 986896;
		
		private const int L_SKETCH_INFERENCE_LINES_COLOR = - 986896;
		
		/// <summary>
		/// Colors of the very light scheme; VERY_LIGHT_BACKGROUND_ARRAY backs both the very light
		/// entry of defaultSchemes and every scheme from getDrawingDefaultScheme.
		/// </summary>
		private const int VL_BACKGROUND_COLOR = - 1;
		
		private const int VL_ROLLOVER_COLOR = - 42406;
		
		private const int VL_REFERENCE_GEOMETRY_COLOR = - 9474049;
		
		private const int VL_SKETCH_COLOR = - 16750900;
		
		private const int VL_ANNOTATION_COLOR = - 16777216;
		
		private const int VL_DESIGN_DIMENSION_COLOR = - 32001;
		
		private const int VL_DRAWING_DIMENSION_COLOR = - 16777216;
		
		private const int VL_WIREFRAME_COLOR = - 13487566;
		
		private const int VL_HIGHLIGHT_COLOR = - 11876865;
		
		private const int VL_GRID_COLOR = - 3618616;
		
		private const int VL_PREVIEW_COLOR = - 12566464;
		
		private const int VL_SHADED_COLOR = - 11876865;
		
		private const int VL_VIEWEXTENTS_COLOR = - 16777216;
		
		private const int VL_ACTIVE_VIEW_RECT_COLOR = - 65536;
		
		private const int VL_HIDDEN_COLOR = - 11513601;
		
		private const int VL_VISIBLE_COLOR = - 14470146;
		
		private const int VL_HATCH_COLOR = - 8355712;
		
		private const int VL_TRUE_HATCH_COLOR = - 8355712;
		
		private const int VL_HINT_COLOR = - 14342875;
		
		private const int VL_INFERENCE_COLOR = - 6250241;
		
		private const int VL_PRIMITIVE_COLOR = - 4618686;
		
		private const int VL_PRIMITIVE_FULLY_DEFINED_COLOR = - 8355712;
		
		private const int VL_PRIMITIVE_MAGNITUDE_DEFINED_COLOR = - 2763520;
		
		private const int VL_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR = - 65536;
		
		private const int VL_AMBIENT = - 8355712;
		
		private const int VL_LIGHT = - 5592406;
		
		private const int VL_PREVIEW_COLOR_LIGHT = - 8561875;
		
		private const int VL_PREVIEW_COLOR_DARK = - 4618686;
		
		private const int VL_PREVIEW_BLOCKSELECT_COLOR = - 8355776;
		
		private const int VL_DESIGN_SECTION_VIEW_COLOR = - 16744448;
		
		private const int VL_INSTANCE_COLOR = - 16777216;
		
		private const int VL_CENTERLINE_COLOR = - 16711936;
		
		private const int VL_SHEET_SIZE_COLOR = - 16776961;
		
		private const int VL_OTHER_REFERENCE_GEOMETRY_COLOR = - 3638001;
		
		private const int VL_SURFACE_GEOMETRY_COLOR = - 6710785;
		
		private const int VL_ELEVATION_GUIDE_COLOR = - 4145152;
		
		private const int VL_BASE_PLANE_GUIDE_COLOR = - 16728064;
		
		private const int VL_SKETCH3D_BLOCK_FIGURE_COLOR = - 8355712;
		
		private const int VL_SKETCH3D_BLOCK_POINT_COLOR = - 8355712;
		
		private const int VL_BACKGROUND_BOTTOM_COLOR = - 1;
		
		private const int VL_TRIADARROW_COLOR = - 16776961;
		
		private const int VL_UNBENT_BENDS_COLOR = - 2130737119;
		
		private const int VL_COSMETIC_THREAD_COLOR = - 9474049;
		
		private const int VL_SKETCH_INFERENCE_LINES_COLOR = - 9474049;
		
		/// <summary>
		/// Colors of the preview scheme returned by getPreviewScheme, which is not among the listed
		/// schemes in defaultSchemes.
		/// </summary>
		private const int PV_BACKGROUND_COLOR = - 6400;
		
		private const int PV_ROLLOVER_COLOR = - 14549248;
		
		private const int PV_REFERENCE_GEOMETRY_COLOR = - 10223691;
		
		private const int PV_SKETCH_COLOR = - 16743292;
		
		private const int PV_ANNOTATION_COLOR = - 11337935;
		
		private const int PV_DESIGN_DIMENSION_COLOR = - 65536;
		
		private const int PV_DRAWING_DIMENSION_COLOR = - 5587236;
		
		private const int PV_WIREFRAME_COLOR = - 14470146;
		
		private const int PV_HIGHLIGHT_COLOR = - 16715777;
		
		private const int PV_GRID_COLOR = - 4849780;
		
		private const int PV_PREVIEW_COLOR = - 65281;
		
		private const int PV_SHADED_COLOR = - 3563415;
		
		private const int PV_VIEWEXTENTS_COLOR = - 8355712;
		
		private const int PV_ACTIVE_VIEW_RECT_COLOR = - 4715483;
		
		private const int PV_HIDDEN_COLOR = - 8355712;
		
		private const int PV_VISIBLE_COLOR = - 1;
		
		private const int PV_HATCH_COLOR = - 7039745;
		
		private const int PV_TRUE_HATCH_COLOR = - 7039745;
		
		private const int PV_HINT_COLOR = - 1;
		
		private const int PV_INFERENCE_COLOR = - 6250241;
		
		private const int PV_PRIMITIVE_COLOR = - 4357054;
		
		private const int PV_PRIMITIVE_FULLY_DEFINED_COLOR = - 8355712;
		
		private const int PV_PRIMITIVE_MAGNITUDE_DEFINED_COLOR = - 256;
		
		private const int PV_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR = - 65536;
		
		private const int PV_AMBIENT = - 10197916;
		
		private const int PV_LIGHT = - 3618616;
		
		private const int PV_PREVIEW_COLOR_LIGHT = - 65281;
		
		private const int PV_PREVIEW_COLOR_DARK = - 65536;
		
		private const int PV_PREVIEW_BLOCKSELECT_COLOR = - 16711936;
		
		private const int PV_DESIGN_SECTION_VIEW_COLOR = - 16745728;
		
		private const int PV_INSTANCE_COLOR = - 12405249;
		
		private const int PV_CENTERLINE_COLOR = - 38062;
		
		private const int PV_SHEET_SIZE_COLOR = - 16776961;
		
		private const int PV_OTHER_REFERENCE_GEOMETRY_COLOR = - 8355712;
		
		private const int PV_SURFACE_GEOMETRY_COLOR = - 3735784;
		
		private const int PV_ELEVATION_GUIDE_COLOR = - 29630;
		
		private const int PV_BASE_PLANE_GUIDE_COLOR = - 5898480;
		
		private const int PV_SKETCH3D_BLOCK_FIGURE_COLOR = - 54917;
		
		private const int PV_SKETCH3D_BLOCK_POINT_COLOR = - 16240195;
		
		private const int PV_BACKGROUND_BOTTOM_COLOR = - 13487566;
		
		private const int PV_TRIADARROW_COLOR = - 16776961;
		
		private const int PV_UNBENT_BENDS_COLOR = - 2130737119;
		
		private const int PV_COSMETIC_THREAD_COLOR = - 3563415;
		
		private const int PV_SKETCH_INFERENCE_LINES_COLOR = - 3563415;
		
		/// <summary>
		/// Entry i of each array below is the color for index i, so entries follow the index
		/// constants and not the order the constants are declared in: TRUE_HATCH sits at position
		/// 38, far from HATCH at 16. Each array has 44 entries.
		/// </summary>
		private static readonly int[] DEFAULT_ARRAY = new int[]{D_BACKGROUND_COLOR, D_ROLLOVER_COLOR, D_REFERENCE_GEOMETRY_COLOR, D_SKETCH_COLOR, D_ANNOTATION_COLOR, D_DESIGN_DIMENSION_COLOR, D_DRAWING_DIMENSION_COLOR, D_WIREFRAME_COLOR, D_HIGHLIGHT_COLOR, D_GRID_COLOR, D_PREVIEW_COLOR, D_SHADED_COLOR, D_VIEWEXTENTS_COLOR, D_ACTIVE_VIEW_RECT_COLOR, D_HIDDEN_COLOR, D_VISIBLE_COLOR, D_HATCH_COLOR, D_HINT_COLOR, D_INFERENCE_COLOR, D_PRIMITIVE_COLOR, D_AMBIENT, D_LIGHT, D_PREVIEW_COLOR_LIGHT, D_PREVIEW_COLOR_DARK, D_PREVIEW_BLOCKSELECT_COLOR, D_DESIGN_SECTION_VIEW_COLOR, D_INSTANCE_COLOR, D_CENTERLINE_COLOR, D_SHEET_SIZE_COLOR, D_OTHER_REFERENCE_GEOMETRY_COLOR, D_SURFACE_GEOMETRY_COLOR, D_ELEVATION_GUIDE_COLOR, D_BASE_PLANE_GUIDE_COLOR, D_SKETCH3D_BLOCK_FIGURE_COLOR, D_SKETCH3D_BLOCK_POINT_COLOR, D_BACKGROUND_BOTTOM_COLOR, D_TRIADARROW_COLOR, D_UNBENT_BENDS_COLOR, D_TRUE_HATCH_COLOR, D_COSMETIC_THREAD_COLOR, D_SKETCH_INFERENCE_LINES_COLOR, D_PRIMITIVE_FULLY_DEFINED_COLOR, D_PRIMITIVE_MAGNITUDE_DEFINED_COLOR, D_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR};
		
		/// <summary>
		/// Backs the very dark scheme, the first one the static constructor adds to defaultSchemes.
		/// </summary>
		private static readonly int[] VERY_DARK_BACKGROUND_ARRAY = new int[]{VD_BACKGROUND_COLOR, VD_ROLLOVER_COLOR, VD_REFERENCE_GEOMETRY_COLOR, VD_SKETCH_COLOR, VD_ANNOTATION_COLOR, VD_DESIGN_DIMENSION_COLOR, VD_DRAWING_DIMENSION_COLOR, VD_WIREFRAME_COLOR, VD_HIGHLIGHT_COLOR, VD_GRID_COLOR, VD_PREVIEW_COLOR, VD_SHADED_COLOR, VD_VIEWEXTENTS_COLOR, VD_ACTIVE_VIEW_RECT_COLOR, VD_HIDDEN_COLOR, VD_VISIBLE_COLOR, VD_HATCH_COLOR, VD_HINT_COLOR, VD_INFERENCE_COLOR, VD_PRIMITIVE_COLOR, VD_AMBIENT, VD_LIGHT, VD_PREVIEW_COLOR_LIGHT, VD_PREVIEW_COLOR_DARK, VD_PREVIEW_BLOCKSELECT_COLOR, VD_DESIGN_SECTION_VIEW_COLOR, VD_INSTANCE_COLOR, VD_CENTERLINE_COLOR, VD_SHEET_SIZE_COLOR, VD_OTHER_REFERENCE_GEOMETRY_COLOR, VD_SURFACE_GEOMETRY_COLOR, VD_ELEVATION_GUIDE_COLOR, VD_BASE_PLANE_GUIDE_COLOR, VD_SKETCH3D_BLOCK_FIGURE_COLOR, VD_SKETCH3D_BLOCK_POINT_COLOR, VD_BACKGROUND_BOTTOM_COLOR, VD_TRIADARROW_COLOR, VD_UNBENT_BENDS_COLOR, VD_TRUE_HATCH_COLOR, VD_COSMETIC_THREAD_COLOR, VD_SKETCH_INFERENCE_LINES_COLOR, VD_PRIMITIVE_FULLY_DEFINED_COLOR, VD_PRIMITIVE_MAGNITUDE_DEFINED_COLOR, VD_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR};
		
		/// <summary>
		/// Same values as DEFAULT_ARRAY but a separate array, so edits through the listed dark
		/// scheme do not reach getDefaultScheme, nor the reverse; readObject also takes its padding
		/// from here.
		/// </summary>
		private static readonly int[] DARK_BACKGROUND_ARRAY = new int[]{D_BACKGROUND_COLOR, D_ROLLOVER_COLOR, D_REFERENCE_GEOMETRY_COLOR, D_SKETCH_COLOR, D_ANNOTATION_COLOR, D_DESIGN_DIMENSION_COLOR, D_DRAWING_DIMENSION_COLOR, D_WIREFRAME_COLOR, D_HIGHLIGHT_COLOR, D_GRID_COLOR, D_PREVIEW_COLOR, D_SHADED_COLOR, D_VIEWEXTENTS_COLOR, D_ACTIVE_VIEW_RECT_COLOR, D_HIDDEN_COLOR, D_VISIBLE_COLOR, D_HATCH_COLOR, D_HINT_COLOR, D_INFERENCE_COLOR, D_PRIMITIVE_COLOR, D_AMBIENT, D_LIGHT, D_PREVIEW_COLOR_LIGHT, D_PREVIEW_COLOR_DARK, D_PREVIEW_BLOCKSELECT_COLOR, D_DESIGN_SECTION_VIEW_COLOR, D_INSTANCE_COLOR, D_CENTERLINE_COLOR, D_SHEET_SIZE_COLOR, D_OTHER_REFERENCE_GEOMETRY_COLOR, D_SURFACE_GEOMETRY_COLOR, D_ELEVATION_GUIDE_COLOR, D_BASE_PLANE_GUIDE_COLOR, D_SKETCH3D_BLOCK_FIGURE_COLOR, D_SKETCH3D_BLOCK_POINT_COLOR, D_BACKGROUND_BOTTOM_COLOR, D_TRIADARROW_COLOR, D_UNBENT_BENDS_COLOR, D_TRUE_HATCH_COLOR, D_COSMETIC_THREAD_COLOR, D_SKETCH_INFERENCE_LINES_COLOR, D_PRIMITIVE_FULLY_DEFINED_COLOR, D_PRIMITIVE_MAGNITUDE_DEFINED_COLOR, D_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR};
		
		private static readonly int[] LIGHT_BACKGROUND_ARRAY = new int[]{L_BACKGROUND_COLOR, L_ROLLOVER_COLOR, L_REFERENCE_GEOMETRY_COLOR, L_SKETCH_COLOR, L_ANNOTATION_COLOR, L_DESIGN_DIMENSION_COLOR, L_DRAWING_DIMENSION_COLOR, L_WIREFRAME_COLOR, L_HIGHLIGHT_COLOR, L_GRID_COLOR, L_PREVIEW_COLOR, L_SHADED_COLOR, L_VIEWEXTENTS_COLOR, L_ACTIVE_VIEW_RECT_COLOR, L_HIDDEN_COLOR, L_VISIBLE_COLOR, L_HATCH_COLOR, L_HINT_COLOR, L_INFERENCE_COLOR, L_PRIMITIVE_COLOR, L_AMBIENT, L_LIGHT, L_PREVIEW_COLOR_LIGHT, L_PREVIEW_COLOR_DARK, L_PREVIEW_BLOCKSELECT_COLOR, L_DESIGN_SECTION_VIEW_COLOR, L_INSTANCE_COLOR, L_CENTERLINE_COLOR, L_SHEET_SIZE_COLOR, L_OTHER_REFERENCE_GEOMETRY_COLOR, L_SURFACE_GEOMETRY_COLOR, L_ELEVATION_GUIDE_COLOR, L_BASE_PLANE_GUIDE_COLOR, L_SKETCH3D_BLOCK_FIGURE_COLOR, L_SKETCH3D_BLOCK_POINT_COLOR, L_BACKGROUND_BOTTOM_COLOR, L_TRIADARROW_COLOR, L_UNBENT_BENDS_COLOR, L_TRUE_HATCH_COLOR, L_COSMETIC_THREAD_COLOR, L_SKETCH_INFERENCE_LINES_COLOR, L_PRIMITIVE_FULLY_DEFINED_COLOR, L_PRIMITIVE_MAGNITUDE_DEFINED_COLOR, L_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR};
		
		private static readonly int[] VERY_LIGHT_BACKGROUND_ARRAY = new int[]{VL_BACKGROUND_COLOR, VL_ROLLOVER_COLOR, VL_REFERENCE_GEOMETRY_COLOR, VL_SKETCH_COLOR, VL_ANNOTATION_COLOR, VL_DESIGN_DIMENSION_COLOR, VL_DRAWING_DIMENSION_COLOR, VL_WIREFRAME_COLOR, VL_HIGHLIGHT_COLOR, VL_GRID_COLOR, VL_PREVIEW_COLOR, VL_SHADED_COLOR, VL_VIEWEXTENTS_COLOR, VL_ACTIVE_VIEW_RECT_COLOR, VL_HIDDEN_COLOR, VL_VISIBLE_COLOR, VL_HATCH_COLOR, VL_HINT_COLOR, VL_INFERENCE_COLOR, VL_PRIMITIVE_COLOR, VL_AMBIENT, VL_LIGHT, VL_PREVIEW_COLOR_LIGHT, VL_PREVIEW_COLOR_DARK, VL_PREVIEW_BLOCKSELECT_COLOR, VL_DESIGN_SECTION_VIEW_COLOR, VL_INSTANCE_COLOR, VL_CENTERLINE_COLOR, VL_SHEET_SIZE_COLOR, VL_OTHER_REFERENCE_GEOMETRY_COLOR, VL_SURFACE_GEOMETRY_COLOR, VL_ELEVATION_GUIDE_COLOR, VL_BASE_PLANE_GUIDE_COLOR, VL_SKETCH3D_BLOCK_FIGURE_COLOR, VL_SKETCH3D_BLOCK_POINT_COLOR, VL_BACKGROUND_BOTTOM_COLOR, VL_TRIADARROW_COLOR, VL_UNBENT_BENDS_COLOR, VL_TRUE_HATCH_COLOR, VL_COSMETIC_THREAD_COLOR, VL_SKETCH_INFERENCE_LINES_COLOR, VL_PRIMITIVE_FULLY_DEFINED_COLOR, VL_PRIMITIVE_MAGNITUDE_DEFINED_COLOR, VL_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR};
		
		private static readonly int[] SCHEME_PREVIEW_ARRAY = new int[]{PV_BACKGROUND_COLOR, PV_ROLLOVER_COLOR, PV_REFERENCE_GEOMETRY_COLOR, PV_SKETCH_COLOR, PV_ANNOTATION_COLOR, PV_DESIGN_DIMENSION_COLOR, PV_DRAWING_DIMENSION_COLOR, PV_WIREFRAME_COLOR, PV_HIGHLIGHT_COLOR, PV_GRID_COLOR, PV_PREVIEW_COLOR, PV_SHADED_COLOR, PV_VIEWEXTENTS_COLOR, PV_ACTIVE_VIEW_RECT_COLOR, PV_HIDDEN_COLOR, PV_VISIBLE_COLOR, PV_HATCH_COLOR, PV_HINT_COLOR, PV_INFERENCE_COLOR, PV_PRIMITIVE_COLOR, PV_AMBIENT, PV_LIGHT, PV_PREVIEW_COLOR_LIGHT, PV_PREVIEW_COLOR_DARK, PV_PREVIEW_BLOCKSELECT_COLOR, PV_DESIGN_SECTION_VIEW_COLOR, PV_INSTANCE_COLOR, PV_CENTERLINE_COLOR, PV_SHEET_SIZE_COLOR, PV_OTHER_REFERENCE_GEOMETRY_COLOR, PV_SURFACE_GEOMETRY_COLOR, PV_ELEVATION_GUIDE_COLOR, PV_BASE_PLANE_GUIDE_COLOR, PV_SKETCH3D_BLOCK_FIGURE_COLOR, PV_SKETCH3D_BLOCK_POINT_COLOR, PV_BACKGROUND_BOTTOM_COLOR, PV_TRIADARROW_COLOR, PV_UNBENT_BENDS_COLOR, PV_TRUE_HATCH_COLOR, PV_COSMETIC_THREAD_COLOR, PV_SKETCH_INFERENCE_LINES_COLOR, PV_PRIMITIVE_FULLY_DEFINED_COLOR, PV_PRIMITIVE_MAGNITUDE_DEFINED_COLOR, PV_PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR};
		
		/// <summary>
		/// One packed color per index; it is never copied on construction, so it may be a static
		/// array or one shared with another scheme.
		/// </summary>
		private int[] colors;
		
		private ColorScheme(int[] colors)
		{
			this.colors = new int[NUMBER_OF_COLORS];
			// The scheme keeps the caller's array, not a copy: setColor writes land in that array,
			// and this scheme sees later changes made to it from elsewhere.
			this.colors = colors;
		}
		
		/// <summary>
		/// Each call wraps the shared DEFAULT_ARRAY, so edits through setColor show up in later
		/// default schemes too. Use copy() before editing.
		/// </summary>
		/// <summary>
		/// Splits a 0xAARRGGBB color into { alpha, red, green, blue }.
		/// </summary>
		public static int[] getARGBComponentsFromInt(int argb)
		{
			// Each byte is shifted down and masked, so negative inputs still give components in
			// 0..255; for 0x80FF0010 the result is { 128, 255, 0, 16 }.
			return new int[] { (argb >> 24) & 0xff, (argb >> 16) & 0xff, (argb >> 8) & 0xff, argb & 0xff };
		}

		/// <summary>
		/// The WFC color as 0x00RRGGBB, the form of the scheme's colors without their alpha.
		/// </summary>
		public static int convertWFCColorToColorInt(com.ms.wfc.ui.Color color)
		{
			// Red 0x12, green 0x34 and blue 0x56 give 0x00123456.
			return (color.getRed() << 16) | (color.getGreen() << 8) | color.getBlue();
		}

		/// <summary>
		/// The 0x00RRGGBB color as a WFC color; the inverse of convertWFCColorToColorInt.
		/// </summary>
		public static com.ms.wfc.ui.Color convertColorIntToWFCColor(int colorInt)
		{
			// The top byte is dropped, so any alpha in colorInt is lost: 0xFF123456 and 0x00123456
			// give the same color.
			return new com.ms.wfc.ui.Color((colorInt >> 16) & 0xff, (colorInt >> 8) & 0xff, colorInt & 0xff);
		}

		/// <summary>
		/// Packs the components as 0xAARRGGBB.
		/// </summary>
		public static int getARGBColorInt(int alpha, int red, int green, int blue)
		{
			// No component is masked, so each must be 0..255; a red of 256 would carry into the
			// alpha byte. An alpha of 128 or more makes the result negative.
			return (alpha << 24) | (red << 16) | (green << 8) | blue;
		}

		/// <summary>
		/// Swaps the red and blue bytes of a color int (0xAARRGGBB to 0xAABBGGRR and back).
		/// </summary>
		public static int convertRGBColorIntToBGRColorInt(int colorInt)
		{
			// The uint mask makes the first AND a long operation, and the cast keeps its low 32
			// bits, alpha and green. The masked shifts move red to the low byte and blue to bits
			// 16..23, so 0x11223344 becomes 0x11443322.
			return (int)(colorInt & 0xff00ff00) | ((colorInt >> 16) & 0xff) | ((colorInt & 0xff) << 16);
		}

		/// <summary>
		/// The inverse of convertRGBColorIntToBGRColorInt (the same swap of red and blue).
		/// </summary>
		public static int convertBGRColorIntToRGBColorInt(int colorInt)
		{
			// Swapping red and blue twice restores the input, so the same code serves both
			// directions.
			return convertRGBColorIntToBGRColorInt(colorInt);
		}

		/// <summary>
		/// The 0xAABBGGRR color (red in the low byte, as the renderer keeps it) as a WFC color.
		/// </summary>
		public static com.ms.wfc.ui.Color convertABGRColorIntToWFCColor(int abgr)
		{
			// Red comes from the low byte and blue from bits 16..23, and the alpha byte is
			// ignored; 0x00563412 gives red 0x12, green 0x34, blue 0x56.
			return new com.ms.wfc.ui.Color(abgr & 0xff, (abgr >> 8) & 0xff, (abgr >> 16) & 0xff);
		}

		/// <summary>
		/// The WFC color as 0xAABBGGRR, with the alpha byte from an opacity in percent (100 opaque).
		/// </summary>
		public static int convertWFCColorToABGRInt(com.ms.wfc.ui.Color color, int percentOpacity)
		{
			// Integer division truncates: 100 percent gives alpha 255, 50 gives 12750 / 100 = 127,
			// and 0 gives 0. Values outside 0..100 are not clamped.
			return ((percentOpacity * 255 / 100) << 24) | (color.getBlue() << 16) | (color.getGreen() << 8) | color.getRed();
		}

		/// <summary>
		/// The alpha byte of a color int as an opacity in percent (255 gives 100).
		/// </summary>
		public static int getPercentOpacity(int colorInt)
		{
			// Adding 127 before dividing by 255 rounds to the nearest percent: alpha 255 gives
			// 25627 / 255 = 100, alpha 128 gives 12927 / 255 = 50, alpha 0 gives 0.
			return (((colorInt >> 24) & 0xff) * 100 + 127) / 255;
		}

		/// <summary>
		/// The color's red, green and blue with the alpha byte of opacitySource.
		/// </summary>
		public static int setColorIntOpacity(int colorInt, int opacitySource)
		{
			// This uses the same long AND as the red/blue swap. The top byte comes from
			// opacitySource and the low 24 bits from colorInt, so it works for either byte order.
			return (int)((opacitySource & 0xff000000) | (colorInt & 0x00ffffff));
		}

		public static ColorScheme getDefaultScheme()
		{
			return new ColorScheme(DEFAULT_ARRAY);
		}
		
		/// <summary>
		/// This wraps SCHEME_PREVIEW_ARRAY itself, so setColor on the result changes what every
		/// later call returns.
		/// </summary>
		public static ColorScheme getPreviewScheme()
		{
			return new ColorScheme(SCHEME_PREVIEW_ARRAY);
		}
		
		/// <summary>
		/// This returns the fixed name, not a resource string, so it need not equal any name paired
		/// in defaultSchemes.
		/// </summary>
		public static string getDefaultSchemeName()
		{
			return DEFAULT_SCHEME;
		}
		
		/// <summary>
		/// This returns the shared list itself, and its schemes wrap the static background arrays.
		/// A scheme taken from it should be copied before editing, and adding, removing or
		/// reordering entries changes which scheme getColor falls back to.
		/// </summary>
		public static Sequence getDefaultSchemes()
		{
			return defaultSchemes;
		}
		
		/// <summary>
		/// This wraps the same VERY_LIGHT_BACKGROUND_ARRAY as the very light entry of
		/// defaultSchemes, so an edit through either shows in the other and in later calls.
		/// </summary>
		public static ColorScheme getDrawingDefaultScheme()
		{
			return new ColorScheme(VERY_LIGHT_BACKGROUND_ARRAY);
		}
		
		/// <summary>
		/// This is the resource-based name paired with the very light scheme, matching what
		/// getDrawingDefaultScheme builds.
		/// </summary>
		public static string getDrawingDefaultSchemeName()
		{
			return VERY_LIGHT_BACKGROUND_SCHEME;
		}

		/// <summary>
		/// This builds a scheme over a new array of the same length and copies each entry, so the
		/// result shares nothing with this scheme, unlike Clone.
		/// </summary>
		public virtual ColorScheme copy()
		{
			ColorScheme scheme = new ColorScheme(new int[colors.Length]);
			for (int i = 0; i < colors.Length; i++)
			{
				scheme.colors[i] = colors[i];
			}
			return scheme;
		}

		public override bool Equals(System.Object @object)
		{
			// A null argument fails the type test, so it gives false, as does any object that is
			// not a ColorScheme.
			if (!(@object is ColorScheme))
				return false;
			else
			{
				ColorScheme scheme = (ColorScheme) @object;
				// Entries are compared only up to the shorter array's length, so two arrays of
				// different lengths that agree on their common entries count as equal.
				for (int i = 0; i < colors.Length && i < scheme.colors.Length; i++)
				{
					if (colors[i] != scheme.colors[i])
						return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// This returns the packed color for ID, which must be in 0..43 or the assertion fails.
		/// </summary>
		public virtual int getColor(int ID)
		{
			ErrorHandling.assert((ID >= MINIMUM_INDEX_VALUE && ID <= MAXIMUM_INDEX_VALUE)?true:false);
			// An ID in range but past the end of this array is read from the front scheme of
			// defaultSchemes instead. Every listed scheme holds all 44 entries, so that second
			// lookup returns directly.
			if (ID >= colors.Length && ID <= MAXIMUM_INDEX_VALUE)
			{
				return (((ColorScheme) ((NameValuePair) defaultSchemes.front()).getValue()).getColor(ID));
			}
			else
				return (colors[ID]);
		}
		
		/// <summary>
		/// This returns the live array, not a copy, so writes into it change this scheme and
		/// anything sharing the array.
		/// </summary>
		public virtual int[] getColors()
		{
			return (colors);
		}
		
		/// <summary>
		/// Only the background entry feeds the hash; schemes that Equals calls equal share that
		/// entry, so the two agree.
		/// </summary>
		public override int GetHashCode()
		{
			return (colors[BACKGROUND_COLOR_INDEX]);
		}
		
		public virtual void  setColor(int ID, int color)
		{
			// IDs outside 0..43 are ignored without any error, unlike getColor, which asserts.
			if (ID < BACKGROUND_COLOR_INDEX || ID > MAXIMUM_INDEX_VALUE)
				return ;
			// The write goes into the array this scheme holds, so on a scheme from a factory
			// method or defaultSchemes it changes the static colors seen by every later user.
			colors[ID] = color;
		}
		
		public virtual System.Object Clone()
		{
			// MemberwiseClone copies only the field reference, so the clone and this scheme share
			// one colors array; copy() gives independent colors.
			return MemberwiseClone();
		}
		
		/// <summary>
		/// This runs during deserialization. After the stored fields are read, a colors array with
		/// fewer than NUMBER_OF_COLORS entries is grown to full length, so getColor and setColor
		/// stay within bounds.
		/// </summary>
		private void  readObject(java.io.ObjectInputStream @in)
		{
			@in.defaultReadObject();
			if (colors.Length < NUMBER_OF_COLORS)
			{
				int[] newarray = new int[NUMBER_OF_COLORS];
				int tlen = colors.Length;
				global::System.Array.Copy(colors, 0, newarray, 0, tlen);
				// Positions from tlen on take the dark scheme's values: with 35 stored colors,
				// positions 35..43, nine entries, are copied from DARK_BACKGROUND_ARRAY.
				global::System.Array.Copy(DARK_BACKGROUND_ARRAY, tlen, newarray, tlen, NUMBER_OF_COLORS - tlen);
				colors = newarray;
				// The bottom background then takes the stored background color, replacing the dark
				// value just copied. This runs for any short array, so one that already held index
				// 35 also has it overwritten.
				colors[BACKGROUND_BOTTOM_COLOR_INDEX] = colors[BACKGROUND_COLOR_INDEX];
			}
		}
	}
}
