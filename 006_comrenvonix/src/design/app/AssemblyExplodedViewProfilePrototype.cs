/*
 * Builds the default user-interface layout for the exploded-view editor of an assembly: a main
 * menu, popup menus keyed by type, a canvas popup list, keyboard shortcut codes, toolbar layouts
 * and a map of command ids grouped by category. A single instance is created when the class's
 * static fields initialize. Its private constructor calls each builder once and stores each result
 * through setValue under ASSEMBLYEXPLODEDVIEW_PREFIX joined to an inherited key name. The menu and
 * popup builders override base versions and put their own entries ahead of whatever the base
 * returns. Entries are command-id strings, nulls between groups, and NameValuePair objects for
 * nested submenus or drop-down buttons.
 */
namespace com.renvonix.design.app
{
	/// <summary>
	/// The constructor is private, so the static singleton is the only instance made here, and
	/// callers reach it through getSingleton.
	/// </summary>
	public class AssemblyExplodedViewProfilePrototype
		: com.renvonix.utils.ProfilePrototype
		, IAssemblyExplodedViewProfileKeys
	{
		public const string MENU_PROFILE_KEY = "DesignAssembly.Menu";
		
		/// <summary>
		/// Created eagerly along with the static fields, so the constructor and every builder it
		/// calls have already run by the time getSingleton can hand this object out.
		/// </summary>
		private static AssemblyExplodedViewProfilePrototype singleton = new AssemblyExplodedViewProfilePrototype();
		
		/// <summary>
		/// Makes seven setValue calls in a fixed sequence. The first marks the prototype as
		/// present. Each of the other six joins ASSEMBLYEXPLODEDVIEW_PREFIX to an inherited key
		/// name, so changing the prefix moves all six stored entries together.
		/// </summary>
		private AssemblyExplodedViewProfilePrototype()
			: base()
		{
			// _this refers to the same object as this, so calls made through it and calls made
			// without it reach the same methods.
			AssemblyExplodedViewProfilePrototype _this = this;
			// This is the only value stored under a key without the prefix, and its value is
			// always TRUE.
			setValue(IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PROTOTYPE_PRESENT, java.lang.Boolean.TRUE);
			// getStandardMenu is overridden below, so this call runs that override during
			// construction, and the override in turn calls base.getStandardMenu() to build the
			// combined array.
			setValue((IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PREFIX + MAIN_MENU_KEY), getStandardMenu());
			setValue((IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PREFIX + TOOLBARS_KEY), _this.getStandardToolbars());
			setValue((IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PREFIX + POPUP_MENUS_KEY), getStandardPopups());
			setValue((IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PREFIX + DEFAULT_SHORTCUTS_KEY), _this.getStandardShortcuts());
			setValue((IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PREFIX + CANVAS_POPUP_MENUS_KEY), _this.getCanvasPopups());
			// getFeatures builds a new HashMap on every call. The map stored here is the one built
			// during construction, and any later call to getFeatures returns a separate map.
			setValue((IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PREFIX + FEATURESMAP), getFeatures());
		}
		
		/// <summary>
		/// Returns the instance created during static initialization, so every call gets the same
		/// object.
		/// </summary>
		public static AssemblyExplodedViewProfilePrototype getSingleton()
		{
			return singleton;
		}
		
		/// <summary>
		/// Builds the main menu as an object array. Its first seven entries are FILE, EDIT, VIEW,
		/// INSERT, TOOLS, WORKSPACE and HELP, each a NameValuePair of a title and its item array,
		/// followed by every base menu entry in its original order. Any code walking these arrays
		/// meets strings, nulls and nested NameValuePair submenus side by side. Each call builds
		/// fresh arrays.
		/// </summary>
		public override object[] getStandardMenu()
		{
			// Fetched first because its length is needed to size the combined result at the end.
			object[] standardMenu = base.getStandardMenu();
			// Sized at exactly seven slots, one per top-level menu assigned below. Adding a
			// top-level menu needs a larger size here: an index of 7 would throw
			// IndexOutOfRangeException, and an unassigned slot would be copied into the result as
			// null.
			object[] menu = new object[7];
			// MRU_0 to MRU_9 are ten consecutive ids grouped between nulls near the end of FILE,
			// just before CLOSE_WINDOW. FILE_NEW is the only nested submenu in FILE.
			menu[0] = new com.renvonix.utils.NameValuePair("FILE", new object[]
			{
				new com.renvonix.utils.NameValuePair("FILE_NEW", new object[]
				{
					"FILE_NEW_PART",
					"FILE_NEW_SHEET_METAL_PART",
					"FILE_NEW_ASSEMBLY",
					"FILE_NEW_DRAWING",
					"FILE_NEW_BOM"
				}),
				"OPEN_DESIGN",
				null,
				"SAVE_DESIGN",
				"SAVE_DESIGN_AS",
				"IMPORT_FILE",
				"EXPORT_FILE",
				null,
				"CMD_PUBLISH_TO_PDF_FILE",
				"CMD_CONTINUE_PUBLISHING",
				"CMD_PUBLISH_TO_HTML",
				null,
				"PRINT_DESIGN",
				null,
				"DESIGN_PROPERTIES",
				null,
				"MRU_0",
				"MRU_1",
				"MRU_2",
				"MRU_3",
				"MRU_4",
				"MRU_5",
				"MRU_6",
				"MRU_7",
				"MRU_8",
				"MRU_9",
				null,
				"CLOSE_WINDOW"
			});
			// EDIT has no submenus. Its last group holds the three ids for editing the exploded
			// view and the base assembly.
			menu[1] = new com.renvonix.utils.NameValuePair("EDIT", new object[]
			{
				"UNDO",
				"REDO",
				null,
				"CUT",
				"COPY",
				"PASTE",
				"DELETE",
				"SELECTALL",
				null,
				"EDIT_PARTS_SUBASSEM",
				"SELECT_MEMBER_COLOR",
				"HIDE_SELECTION",
				null,
				"EDIT_EXPLODEDVIEW",
				"CMD_EDIT_EXPLODED_VIEW_STEPS",
				"EDIT_BASE_ASSEMBLY"
			});
			// VIEW nests four submenus: ZOOM, DISPLAY_SETTING, REFERENCES and MATINGS.
			// DISPLAY_SETTING has a null inside its own item list, so nulls can appear at any
			// nesting level.
			menu[2] = new com.renvonix.utils.NameValuePair("VIEW", new object[]
			{
				"SET_SELECT_MODE",
				"SET_ROTATE_MODE",
				"PAN_MODE",
				new com.renvonix.utils.NameValuePair("ZOOM", new object[]
				{
					"ZOOM_MODE",
					"ZOOM_SELECTION",
					"ZOOM_RECTANGLE",
					"ZOOM_FIT"
				}),
				"CMD_DESIGN_LOOK_AT_VIEW",
				"PREVIOUS_VIEW",
				"NEXT_VIEW",
				null,
				"CUSTOM_ORIENTATIONS",
				"ROTATION_POINTS",
				null,
				"SET_ORTHOGRAPHIC",
				"SET_PERSPECTIVE",
				"CMD_FAST_DISPLAY_MODE",
				null,
				new com.renvonix.utils.NameValuePair("DISPLAY_SETTING", new object[]
				{
					"SET_WIREFRAME",
					"SET_SHADED",
					"SET_SHADED_WITH_BORDERS",
					"SET_SHADED_WITH_EDGES",
					null,
					"SET_SILHOUETTE_EDGES"
				}),
				null,
				"TOGGLE_DESIGN_EXPLORER",
				"TOGGLE_SUPPRESSED_ASSM_COMPONENTS",
				new com.renvonix.utils.NameValuePair("REFERENCES", new object[]
				{
					"TOGGLE_ALLREFS",
					"TOGGLE_PLANES",
					"TOGGLE_AXES",
					"TOGGLE_POINTS",
					"TOGGLE_SURFACES"
				}),
				"TOGGLE_SKETCHES",
				"TOGGLE_ANNOTATIONS",
				"TOGGLE_SKETCH_DIMENSIONS",
				"TOGGLE_REDLINES",
				"TOGGLE_CONSTRAINTS",
				new com.renvonix.utils.NameValuePair("MATINGS", new object[]
				{
					"TOGGLE_MATINGS_ALL",
					"TOGGLE_MATINGS_BY_CONSTITUENT",
					"TOGGLE_SUPPRESSED_ASSM_CONSTRAINTS"
				}),
				"TOGGLE_TRAILS",
				null,
				"SELECT_TOOLBARS",
				"CUSTOM_TOOLBARS"
			});
			// INSERT nests PATTERN_ASSEMBLY, ANNOTATION and INSERT_REDLINE, and ends with the two
			// exploded-view ids after a null.
			menu[3] = new com.renvonix.utils.NameValuePair("INSERT", new object[]
			{
				"INSERT_DESIGN",
				new com.renvonix.utils.NameValuePair("PATTERN_ASSEMBLY", new object[]
				{
					"LINEAR_PATTERN",
					"CIRCULAR_PATTERN"
				}),
				"INSERT_ANOTHER_INSTANCE",
				"INSERT_NEW_PART",
				"INSERT_NEW_SHEET_METAL_PART",
				"INSERT_NEW_ASSEMBLY",
				"MATE_DESIGNS",
				null,
				"PLANE_GENERAL",
				"AXIS",
				"INSERT_POINT",
				"CMD_DESIGN_SECTION_VIEW",
				new com.renvonix.utils.NameValuePair("ANNOTATION", new object[]
				{
					"INSERT_NOTE",
					"INSERT_DATUM",
					"INSERT_DATUM_TARGET",
					"INSERT_GDT",
					"INSERT_FINISH",
					"INSERT_WELD"
				}),
				new com.renvonix.utils.NameValuePair("INSERT_REDLINE", new object[]
				{
					"REDLINE_FREEHAND",
					"REDLINE_CIRCLE",
					"REDLINE_RECTANGLE",
					"REDLINE_NOTE",
					"REDLINE_COLOR",
					"REDLINE_WIDTH"
				}),
				null,
				"INSERT_NEW_EXPLODEDVIEW",
				"DUPLICATE_EXPLODEDVIEW"
			});
			// TOOLS opens with the SELECTION_FILTERS submenu. MANUAL_EXPLODE through
			// CONTRACT_EXPLOSION form one group between nulls.
			menu[4] = new com.renvonix.utils.NameValuePair("TOOLS", new object[]
			{
				new com.renvonix.utils.NameValuePair("SELECTION_FILTERS", new object[]
				{
					"CMD_FILTER_ASSEMBLY",
					"CMD_FILTER_PART",
					"CMD_FILTER_DEFAULT_TOPOLOGY",
					"CMD_FILTER_FACE",
					"CMD_FILTER_EDGE",
					null,
					"CMD_FILTER_AXIS",
					"CMD_FILTER_PLANE",
					"CMD_FILTER_POINT",
					"CMD_FILTER_REDLINE"
				}),
				null,
				"EQUATION",
				null,
				"AUTO_REGENERATE",
				"REGENERATE_ASSEMBLY",
				null,
				"QUICK_CONSTRAINT",
				"FIX_MEMBER",
				null,
				"CMD_PRECISE_PLACEMENT",
				"MINIMUM_MOVE_MODE",
				null,
				"MANUAL_EXPLODE",
				"EXPLODE_ASSEMBLY",
				"EXPAND_EXPLOSION",
				"CONTRACT_EXPLOSION",
				null,
				"CMD_MEASUREMENTTOOL",
				"CMD_PHYSICAL_PROPERTIES",
				"VIEW_INTERFERENCES",
				null,
				"SHOW_LOG_WINDOW",
				"REPLAY_SESSION",
				null,
				"LOADED_ADDONS",
				"OPEN_ADD_ON_MANAGER",
				null,
				"PROFILE_OPTIONS"
			});
			// OPENED_WINDOW_0 to OPENED_WINDOW_5 are six numbered ids, followed by WINDOW_LIST.
			menu[5] = new com.renvonix.utils.NameValuePair("WORKSPACE", new object[]
			{
				"OPEN_COMMANDCENTER",
				"OPEN_WORKAREA",
				null,
				new com.renvonix.utils.NameValuePair("SPLIT", new object[]
				{
					"NO_SPLIT",
					"SPLIT_HORIZONTAL",
					"SPLIT_VERTICAL",
					"SPLIT_BOTH_WAYS"
				}),
				"ARRANGE",
				null,
				"OPENED_WINDOW_0",
				"OPENED_WINDOW_1",
				"OPENED_WINDOW_2",
				"OPENED_WINDOW_3",
				"OPENED_WINDOW_4",
				"OPENED_WINDOW_5",
				"WINDOW_LIST"
			});
			// HELP is a flat list of five ids with no nulls.
			menu[6] = new com.renvonix.utils.NameValuePair("HELP", new object[]
			{
				"HELPITEM",
				"TUTORIALS",
				"RENVONIX_FORUM",
				"RENVONIX_STORE",
				"ABOUT"
			});
			// Worked example: if the base menu returns 2 entries, result has length 9, with the
			// seven own menus at indices 0 to 6 and the base entries at 7 and 8.
			object[] result = new object[menu.Length + standardMenu.Length];
			System.Array.Copy(menu, 0, result, 0, menu.Length);
			System.Array.Copy(standardMenu, 0, result, menu.Length, standardMenu.Length);
			return result;
		}
		
		/// <summary>
		/// Returns popup definitions, each pairing a type's Java class name with a string array of
		/// command ids. The eleven entries built here come first, then every base entry. Six of
		/// them, the axis, plane, point, edge, vertex and face instance types, carry empty arrays,
		/// so those types have a key but no commands of their own here.
		/// </summary>
		public override com.renvonix.utils.NameValuePair[] getStandardPopups()
		{
			// Fetched first because its length is needed to size the combined result.
			com.renvonix.utils.NameValuePair[] standardPopups = base.getStandardPopups();
			// Each key comes from java.lang.Class.FromType(typeof(T)).getName(), so renaming or
			// moving one of these types changes its key string. The DELETE id appears under both
			// the exploded-view type and DesignSectionView.
			com.renvonix.utils.NameValuePair[] popups = new com.renvonix.utils.NameValuePair[]
			{
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.IAssemblyExplodedView)).getName(), new string[]
				{
					"EDIT_EXPLODEDVIEW",
					"EDIT_BASE_ASSEMBLY",
					"CMD_EDIT_EXPLODED_VIEW_STEPS",
					"RENAME",
					"DUPLICATE_EXPLODEDVIEW",
					"DELETE"
				}),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.client.AssemblyInstance)).getName(), new string[]
				{
					"EDIT_PARTS_SUBASSEM_CONTEXT",
					"SELECT_COLOR"
				}),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.client.InclusionInstance)).getName(), new string[]
				{
					"TOGGLE_PART_TRAIL",
					"RESTORE_PARTS",
					null,
					"SET_MEMBER_WIREFRAME",
					"SET_MEMBER_SHADED",
					"SET_MEMBER_SHADED_WITH_BORDERS",
					"SET_MEMBER_SHADED_WITH_EDGES"
				}),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.client.AxisInstance)).getName(), new string[0]),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.client.PlaneInstance)).getName(), new string[0]),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.client.PointInstance)).getName(), new string[0]),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.client.EdgeInstance)).getName(), new string[0]),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.client.VertexInstance)).getName(), new string[0]),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.client.FaceInstance)).getName(), new string[0]),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.DesignSectionView)).getName(), new string[]
				{
					"CMD_VIEW_DESIGN_SECTION",
					"DELETE"
				}),
				new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.design.client.DesignConfigurationInstance)).getName(), new string[]
				{
					"ACTIVATE_CONFIGURATION_COMMAND"
				})
			};
			// Uses the same concatenation as the menu. Worked example: with 3 base popups the
			// result holds 14 entries, the own ones at indices 0 to 10 and the base ones at 11 to
			// 13.
			com.renvonix.utils.NameValuePair[] result = new com.renvonix.utils.NameValuePair[popups.Length + standardPopups.Length];
			System.Array.Copy(popups, 0, result, 0, popups.Length);
			System.Array.Copy(standardPopups, 0, result, popups.Length, standardPopups.Length);
			return result;
		}
		
		/// <summary>
		/// Returns a flat id list for the canvas popup. Unlike the popups above, it has no
		/// class-name key and is not merged with any base list. The constructor stores it alone
		/// under the prefixed CANVAS_POPUP_MENUS_KEY.
		/// </summary>
		private string[] getCanvasPopups()
		{
			return new string[]
			{
				"MANUAL_EXPLODE",
				null,
				"TOGGLE_PART_TRAIL",
				"RESTORE_PARTS",
				null,
				"LOCATE_NODE",
				null,
				"CMD_EDIT_EXPLODED_VIEW_STEPS",
				"EDIT_BASE_ASSEMBLY"
			};
		}
		
		/// <summary>
		/// Maps command ids to integer codes in a new Profile, one setValue per command. The codes
		/// are literals, not computed, and every code in this list is distinct, so a new binding
		/// needs a value not already used here. Keys are not limited to ids in the main menu:
		/// TOGGLE_WORKSPACES, TOGGLE_GRID, TOGGLE_WIREFRAME and the CMD_ORIENT_* ids get codes but
		/// do not appear in getStandardMenu's arrays.
		/// </summary>
		private com.renvonix.utils.Profile getStandardShortcuts()
		{
			com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();
			profile.setValue("SELECTALL", 131137);
			profile.setValue("COPY", 131139);
			profile.setValue("OPEN_DESIGN", 131151);
			profile.setValue("SAVE_DESIGN", 131155);
			profile.setValue("PRINT_DESIGN", 131152);
			profile.setValue("PASTE", 131158);
			profile.setValue("CUT", 131160);
			profile.setValue("REDO", 131161);
			profile.setValue("UNDO", 131162);
			profile.setValue("DELETE", 46);
			profile.setValue("DESIGN_PROPERTIES", 262157);
			profile.setValue("PROFILE_OPTIONS", 196687);
			profile.setValue("CUSTOM_ORIENTATIONS", 131157);
			profile.setValue("ROTATION_POINTS", 131154);
			profile.setValue("CMD_MEASUREMENTTOOL", 131149);
			profile.setValue("EQUATION", 131141);
			profile.setValue("TOGGLE_WORKSPACES", 131081);
			profile.setValue("HELPITEM", 112);
			profile.setValue("PREVIOUS_VIEW", 114);
			profile.setValue("NEXT_VIEW", 115);
			profile.setValue("REGENERATE_ASSEMBLY", 116);
			profile.setValue("ZOOM_FIT", 36);
			profile.setValue("INSERT_DESIGN", 196681);
			profile.setValue("INSERT_NEW_PART", 196686);
			profile.setValue("HIDE_SELECTION", 131144);
			profile.setValue("TOGGLE_ANNOTATIONS", 196673);
			profile.setValue("TOGGLE_SKETCH_DIMENSIONS", 196677);
			profile.setValue("TOGGLE_CONSTRAINTS", 196675);
			profile.setValue("TOGGLE_GRID", 196679);
			profile.setValue("TOGGLE_REDLINES", 196690);
			profile.setValue("TOGGLE_SKETCHES", 196683);
			profile.setValue("TOGGLE_ALLREFS", 196688);
			profile.setValue("SAVE_DESIGN_AS", 196691);
			profile.setValue("TOGGLE_WIREFRAME", 196695);
			profile.setValue("QUICK_CONSTRAINT", 131153);
			profile.setValue("FILE_NEW_PART", 196692);
			profile.setValue("FILE_NEW_SHEET_METAL_PART", 196684);
			profile.setValue("FILE_NEW_ASSEMBLY", 196674);
			profile.setValue("FILE_NEW_DRAWING", 196676);
			profile.setValue("FILE_NEW_BOM", 196685);
			// The seven CMD_ORIENT_* codes run consecutively from 131121 to 131127, in the same
			// order as the first seven ORIENT_TOOLBAR buttons.
			profile.setValue("CMD_ORIENT_FRONT", 131121);
			profile.setValue("CMD_ORIENT_BACK", 131122);
			profile.setValue("CMD_ORIENT_LEFT", 131123);
			profile.setValue("CMD_ORIENT_RIGHT", 131124);
			profile.setValue("CMD_ORIENT_TOP", 131125);
			profile.setValue("CMD_ORIENT_BOTTOM", 131126);
			profile.setValue("CMD_ORIENT_ISOMETRIC", 131127);
			return profile;
		}
		
		/// <summary>
		/// Builds a Profile with a "toolbars" list naming nine toolbars. Each name also gets its
		/// own nested Profile holding visible, dock, band-break, band-index and width settings plus
		/// a "buttons" array. A name added to the list without a matching setValue below would have
		/// no settings in this profile.
		/// </summary>
		private com.renvonix.utils.Profile getStandardToolbars()
		{
			com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();
			// The list order differs from the band order: PDF_PUBLISHING_TOOLBAR is second here
			// but has band index 20, the highest one used.
			profile.setValue("toolbars", new string[]
			{
				"STANDARD_TOOLBAR",
				"PDF_PUBLISHING_TOOLBAR",
				"VIEW_TOOLBAR",
				"REDLINE_TOOLBAR",
				"INSPECTION_TOOLBAR",
				"ASSEMBLY_TOOLBAR",
				"FILTERS_TOOLBAR",
				"ORIENT_TOOLBAR",
				"VISIBILITY_TOOLBAR"
			});
			// profile2 is reassigned to a new Profile before each toolbar is filled, so each
			// toolbar name maps to its own distinct object.
			com.renvonix.utils.Profile profile2 = new com.renvonix.utils.Profile();
			profile2.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			profile2.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			profile2.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			profile2.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(0));
			profile2.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(350));
			// A NameValuePair inside buttons groups several ids under one entry. Its name,
			// FILE_NEW_PART here, is also one of its own items, as with LINEAR_PATTERN,
			// CMD_FILTER_DEFAULT_TOPOLOGY and SET_SHADED later.
			profile2.setValue("buttons", new object[]
			{
				new com.renvonix.utils.NameValuePair("FILE_NEW_PART", new object[]
				{
					"FILE_NEW_PART",
					"FILE_NEW_SHEET_METAL_PART",
					"FILE_NEW_ASSEMBLY",
					"FILE_NEW_DRAWING",
					"FILE_NEW_BOM"
				}),
				"OPEN_DESIGN",
				"SAVE_DESIGN",
				null,
				"ASSEMBLY_IMPORT_FILE",
				"EXPORT_FILE",
				null,
				"PRINT_DESIGN",
				null,
				"CUT",
				"COPY",
				"PASTE",
				"DELETE",
				null,
				"UNDO",
				"REDO"
			});
			// Stored under the same string that appears in the "toolbars" list, which is what
			// links the name to its settings.
			profile.setValue("STANDARD_TOOLBAR", profile2);
			profile2 = new com.renvonix.utils.Profile();
			profile2.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			profile2.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			profile2.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			profile2.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(1));
			profile2.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(350));
			profile2.setValue("buttons", new object[]
			{
				"SET_SELECT_MODE",
				"PAN_MODE",
				"SET_ROTATE_MODE",
				null,
				"ZOOM_MODE",
				"ZOOM_RECTANGLE",
				"ZOOM_FIT",
				null,
				"PREVIOUS_VIEW",
				"NEXT_VIEW",
				null,
				"SET_ORTHOGRAPHIC",
				"SET_PERSPECTIVE",
				null,
				"CMD_FAST_DISPLAY_MODE",
				null,
				"CUSTOM_ORIENTATIONS",
				"ROTATION_POINTS"
			});
			profile.setValue("VIEW_TOOLBAR", profile2);
			profile2 = new com.renvonix.utils.Profile();
			profile2.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			profile2.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			profile2.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			profile2.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(3));
			profile2.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			profile2.setValue("buttons", new object[]
			{
				"REDLINE_FREEHAND",
				"REDLINE_CIRCLE",
				"REDLINE_RECTANGLE",
				"REDLINE_NOTE",
				"REDLINE_COLOR",
				"REDLINE_WIDTH"
			});
			profile.setValue("REDLINE_TOOLBAR", profile2);
			profile2 = new com.renvonix.utils.Profile();
			profile2.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			profile2.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			profile2.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			profile2.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(4));
			profile2.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			profile2.setValue("buttons", new object[]
			{
				"PLANE_GENERAL",
				"AXIS",
				"INSERT_POINT",
				"CMD_DESIGN_SECTION_VIEW",
				null,
				"CMD_MEASUREMENTTOOL",
				"CMD_PHYSICAL_PROPERTIES",
				"VIEW_INTERFERENCES"
			});
			profile.setValue("INSPECTION_TOOLBAR", profile2);
			// ASSEMBLY_TOOLBAR is the only toolbar with dock value 4 and the only one with width
			// 300. Every other toolbar uses dock value 1.
			profile2 = new com.renvonix.utils.Profile();
			profile2.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			profile2.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(4));
			// Band break is TRUE for only three toolbars: this one, FILTERS_TOOLBAR and
			// VISIBILITY_TOOLBAR.
			profile2.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
			profile2.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(5));
			profile2.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(300));
			profile2.setValue("buttons", new object[]
			{
				"INSERT_DESIGN",
				null,
				"INSERT_NEW_PART",
				"INSERT_NEW_SHEET_METAL_PART",
				"INSERT_NEW_ASSEMBLY",
				null,
				new com.renvonix.utils.NameValuePair("LINEAR_PATTERN", new object[]
				{
					"LINEAR_PATTERN",
					"CIRCULAR_PATTERN"
				}),
				"INSERT_ANOTHER_INSTANCE",
				"EDIT_PARTS_SUBASSEM",
				null,
				"MATE_DESIGNS",
				"QUICK_CONSTRAINT",
				null,
				"TOGGLE_TRIAD",
				"CMD_PRECISE_PLACEMENT",
				"MINIMUM_MOVE_MODE",
				null,
				"EQUATION",
				"SELECT_COLOR",
				null,
				"REGENERATE_ASSEMBLY",
				null,
				"MANUAL_EXPLODE",
				"EXPLODE_ASSEMBLY",
				"EXPAND_EXPLOSION",
				"CONTRACT_EXPLOSION",
				null,
				"TOGGLE_TRAILS",
				"CMD_EDIT_EXPLODED_VIEW_STEPS"
			});
			profile.setValue("ASSEMBLY_TOOLBAR", profile2);
			profile2 = new com.renvonix.utils.Profile();
			// FILTERS, ORIENT and VISIBILITY are the three toolbars stored with visible set to
			// FALSE. The other six are stored as visible.
			profile2.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.FALSE);
			profile2.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			profile2.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
			profile2.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(6));
			profile2.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			profile2.setValue("buttons", new object[]
			{
				new com.renvonix.utils.NameValuePair("CMD_FILTER_DEFAULT_TOPOLOGY", new object[]
				{
					"CMD_FILTER_ASSEMBLY",
					"CMD_FILTER_PART",
					"CMD_FILTER_DEFAULT_TOPOLOGY",
					"CMD_FILTER_FACE",
					"CMD_FILTER_EDGE"
				}),
				"CMD_FILTER_AXIS",
				"CMD_FILTER_PLANE",
				"CMD_FILTER_POINT",
				"CMD_FILTER_REDLINE"
			});
			profile.setValue("FILTERS_TOOLBAR", profile2);
			profile2 = new com.renvonix.utils.Profile();
			profile2.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.FALSE);
			profile2.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			profile2.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			profile2.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(7));
			profile2.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			profile2.setValue("buttons", new object[]
			{
				"CMD_ORIENT_FRONT",
				"CMD_ORIENT_BACK",
				"CMD_ORIENT_LEFT",
				"CMD_ORIENT_RIGHT",
				"CMD_ORIENT_TOP",
				"CMD_ORIENT_BOTTOM",
				"CMD_ORIENT_ISOMETRIC",
				null,
				"CMD_ROLL_COUNTER_CLOCKWISE",
				"CMD_ROLL_CLOCKWISE"
			});
			profile.setValue("ORIENT_TOOLBAR", profile2);
			profile2 = new com.renvonix.utils.Profile();
			profile2.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.FALSE);
			profile2.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			profile2.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
			// The band index jumps from 7 to 10 here and to 20 for the PDF toolbar. Indices 2, 8
			// and 9 are not used by any toolbar in this profile.
			profile2.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(10));
			profile2.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			profile2.setValue("buttons", new object[]
			{
				"TOGGLE_DESIGN_EXPLORER",
				null,
				new com.renvonix.utils.NameValuePair("SET_SHADED", new object[]
				{
					"SET_WIREFRAME",
					"SET_SHADED",
					"SET_SHADED_WITH_BORDERS",
					"SET_SHADED_WITH_EDGES"
				}),
				"SET_SILHOUETTE_EDGES",
				null,
				"TOGGLE_ALLREFS",
				"TOGGLE_COORDINATE_SYSTEM",
				"TOGGLE_ORIENTATION_GLYPH",
				"TOGGLE_PLANES",
				"TOGGLE_AXES",
				"TOGGLE_POINTS",
				"TOGGLE_SURFACES",
				null,
				"TOGGLE_ANNOTATIONS",
				"TOGGLE_REDLINES"
			});
			profile.setValue("VISIBILITY_TOOLBAR", profile2);
			profile2 = new com.renvonix.utils.Profile();
			profile2.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			profile2.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			profile2.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			profile2.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(20));
			profile2.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			profile2.setValue("buttons", new object[]
			{
				"CMD_PUBLISH_TO_PDF_FILE",
				"CMD_CONTINUE_PUBLISHING",
				"CMD_PUBLISH_TO_HTML"
			});
			// This is the last of the nine toolbars named in the list, so every listed name now
			// has settings.
			profile.setValue("PDF_PUBLISHING_TOOLBAR", profile2);
			return profile;
		}
		
		/// <summary>
		/// Builds a new map from category key to the command ids for that category, seven
		/// categories in all. Unlike the menu arrays, the ids here are flat strings with no nulls
		/// or nested pairs. Some ids appear here without being in the main menu, such as
		/// TOGGLE_TRIAD and the CMD_ORIENT_* ids.
		/// </summary>
		public virtual com.fenvovio.jgl.HashMap getFeatures()
		{
			com.fenvovio.jgl.HashMap hashMap = new com.fenvovio.jgl.HashMap();
			// Each category key is spelled with EXPODEDASSM, and any lookup must use exactly the
			// same string.
			hashMap.@add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_EXPODEDASSM_FILE", new string[]
			{
				"FILE_NEW_PART",
				"FILE_NEW_SHEET_METAL_PART",
				"FILE_NEW_ASSEMBLY",
				"FILE_NEW_DRAWING",
				"FILE_NEW_BOM",
				"OPEN_DESIGN",
				"SAVE_DESIGN",
				"SAVE_DESIGN_AS",
				"ASSEMBLY_IMPORT_FILE",
				"EXPORT_FILE",
				"CMD_PUBLISH_TO_PDF_FILE",
				"CMD_CONTINUE_PUBLISHING",
				"CMD_PUBLISH_TO_HTML",
				"PRINT_DESIGN",
				"DESIGN_PROPERTIES"
			});
			hashMap.@add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_EXPODEDASSM_EDIT", new string[]
			{
				"UNDO",
				"REDO",
				"CUT",
				"COPY",
				"PASTE",
				"DELETE",
				"SELECTALL",
				"EDIT_PARTS_SUBASSEM",
				"HIDE_SELECTION",
				"CMD_EDIT_EXPLODED_VIEW_STEPS",
				"EDIT_BASE_ASSEMBLY"
			});
			hashMap.@add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_EXPODEDASSM_VIEW", new string[]
			{
				"SET_SELECT_MODE",
				"SET_ROTATE_MODE",
				"PAN_MODE",
				"ZOOM_MODE",
				"ZOOM_SELECTION",
				"ZOOM_RECTANGLE",
				"ZOOM_FIT",
				"CMD_DESIGN_LOOK_AT_VIEW",
				"PREVIOUS_VIEW",
				"NEXT_VIEW",
				"CUSTOM_ORIENTATIONS",
				"CMD_ORIENT_FRONT",
				"CMD_ORIENT_BACK",
				"CMD_ORIENT_LEFT",
				"CMD_ORIENT_RIGHT",
				"CMD_ORIENT_TOP",
				"CMD_ORIENT_BOTTOM",
				"CMD_ORIENT_ISOMETRIC",
				"CMD_ROLL_COUNTER_CLOCKWISE",
				"CMD_ROLL_CLOCKWISE",
				"ROTATION_POINTS",
				"SET_ORTHOGRAPHIC",
				"SET_PERSPECTIVE",
				"CMD_FAST_DISPLAY_MODE",
				"SET_WIREFRAME",
				"SET_SHADED",
				"SET_SHADED_WITH_BORDERS",
				"SET_SHADED_WITH_EDGES",
				"SET_SILHOUETTE_EDGES",
				"TOGGLE_DESIGN_EXPLORER",
				"TOGGLE_ALLREFS",
				"TOGGLE_COORDINATE_SYSTEM",
				"TOGGLE_ORIENTATION_GLYPH",
				"TOGGLE_PLANES",
				"TOGGLE_AXES",
				"TOGGLE_POINTS",
				"TOGGLE_SURFACES",
				"TOGGLE_SKETCHES",
				"TOGGLE_ANNOTATIONS",
				"TOGGLE_SKETCH_DIMENSIONS",
				"TOGGLE_REDLINES",
				"TOGGLE_CONSTRAINTS",
				"TOGGLE_TRAILS",
				"SELECT_TOOLBARS",
				"CUSTOM_TOOLBARS"
			});
			hashMap.@add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_EXPODEDASSM_INSERT", new string[]
			{
				"INSERT_DESIGN",
				"LINEAR_PATTERN",
				"CIRCULAR_PATTERN",
				"INSERT_ANOTHER_INSTANCE",
				"INSERT_NEW_PART",
				"INSERT_NEW_SHEET_METAL_PART",
				"INSERT_NEW_ASSEMBLY",
				"MATE_DESIGNS",
				"PLANE_GENERAL",
				"AXIS",
				"INSERT_POINT",
				"CMD_DESIGN_SECTION_VIEW",
				"REDLINE_FREEHAND",
				"REDLINE_CIRCLE",
				"REDLINE_RECTANGLE",
				"REDLINE_NOTE",
				"REDLINE_COLOR",
				"REDLINE_WIDTH"
			});
			hashMap.@add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_EXPODEDASSM_TOOLS", new string[]
			{
				"CMD_FILTER_ASSEMBLY",
				"CMD_FILTER_PART",
				"CMD_FILTER_DEFAULT_TOPOLOGY",
				"CMD_FILTER_FACE",
				"CMD_FILTER_EDGE",
				"CMD_FILTER_AXIS",
				"CMD_FILTER_PLANE",
				"CMD_FILTER_POINT",
				"CMD_FILTER_REDLINE",
				"SELECT_COLOR",
				"EQUATION",
				"REGENERATE_ASSEMBLY",
				"QUICK_CONSTRAINT",
				"FIX_MEMBER",
				"TOGGLE_TRIAD",
				"CMD_PRECISE_PLACEMENT",
				"MINIMUM_MOVE_MODE",
				"MANUAL_EXPLODE",
				"EXPLODE_ASSEMBLY",
				"EXPAND_EXPLOSION",
				"CONTRACT_EXPLOSION",
				"CMD_MEASUREMENTTOOL",
				"CMD_PHYSICAL_PROPERTIES",
				"VIEW_INTERFERENCES",
				"OPEN_ADD_ON_MANAGER",
				"PROFILE_OPTIONS"
			});
			// Draws its ids from the WORKSPACE menu but includes only OPEN_COMMANDCENTER and the
			// split and arrange commands, leaving out OPEN_WORKAREA and the numbered window ids.
			hashMap.@add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_EXPODEDASSM_WINDOW", new string[]
			{
				"OPEN_COMMANDCENTER",
				"NO_SPLIT",
				"SPLIT_HORIZONTAL",
				"SPLIT_VERTICAL",
				"SPLIT_BOTH_WAYS",
				"ARRANGE"
			});
			// Lists four of the five ids from the HELP menu.
			hashMap.@add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_EXPODEDASSM_HELP", new string[]
			{
				"HELPITEM",
				"TUTORIALS",
				"RENVONIX_FORUM",
				"ABOUT"
			});
			return hashMap;
		}
	}
}
