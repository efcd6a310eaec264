/*
 * String keys for sheet metal profile settings. Thickness, minimum bend radius, global bend
 * radius, K factor, and bend relief width and depth each get three keys, for a double value, an
 * equation and a user expression; bend relief type has one key.
 */
namespace com.renvonix.design.SM
{
	using System;
	
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ISheetMetalProfileKeys
	{
		/// <summary>
		/// These two are static readonly and go through Globals.toStringStatic when the interface's
		/// statics initialize. The prefix literal is the SHEET_METAL literal followed by a bar.
		/// </summary>
		public static readonly System.String SHEET_METAL = com.renvonix.utils.Globals.toStringStatic("Sheet Metal");
		public static readonly System.String SHEET_METAL_PREFIX = com.renvonix.utils.Globals.toStringStatic("Sheet Metal|");
		
		/// <summary>
		/// The keys below are const, so their text is copied into each caller at compile time, and
		/// changing one means rebuilding those callers.
		/// </summary>
		public const System.String THICKNESS_DOUBLE = "Thickness Double";
		public const System.String THICKNESS_EQ = "Thickness Equation";
		public const System.String THICKNESS_USER_EXPRESSION = "ThicknessUser Expression";
		
		public const System.String MIN_BEND_RADIUS_DOUBLE = "Minimum Bend Radius Double";
		public const System.String MIN_BEND_RADIUS_EQ = "Minimum Bend Radius Equation";
		public const System.String MIN_BEND_RADIUS_USER_EXPRESSION = "Minimum Bend Radius User Expression";
		
		public const System.String GLOBAL_BEND_RADIUS_DOUBLE = "Global Bend Radius Double";
		public const System.String GLOBAL_BEND_RADIUS_EQ = "Global Bend Radius Equation";
		public const System.String GLOBAL_BEND_RADIUS_USER_EXPRESSION = "Global Bend Radius User Expression";
		
		public const System.String KFACTOR_DOUBLE = "K Factor Double";
		public const System.String KFACTOR_EQ = "K Factor Equation";
		public const System.String KFACTOR_USER_EXPRESSION = "K Factor User Expression";
		
		public const System.String BEND_RELIEF_WIDTH_DOUBLE = "Bend Relief Width Double";
		public const System.String BEND_RELIEF_WIDTH_EQ = "Bend Relief Width Equation";
		public const System.String BEND_RELIEF_WIDTH_USER_EXPRESSION = "Bend Relief Width User Expression";
		
		public const System.String BEND_RELIEF_DEPTH_DOUBLE = "Bend Relief Depth Double";
		public const System.String BEND_RELIEF_DEPTH_EQ = "Bend Relief Depth Equation";
		public const System.String BEND_RELIEF_DEPTH_USER_EXPRESSION = "Bend Relief Depth User Expression";
		
		public const System.String BEND_RELIEF_TYPE = "Bend Relief Type";
	}
}
