/*
 * Builds the default settings profile for the drawing workspace as one shared instance, created
 * when the type is first used. The constructor fills it by storing one setting per key. The menu
 * bar, toolbars, per-type popups, canvas popup, shortcuts and command categories are stored under
 * DRAWING_PREFIX joined to a base-class key. Option groups (view, collaboration, drawing, grid,
 * general, colour scheme, recovery, sketch) are each a new Profile filled by a static defaults
 * method on another class. Menus and toolbar buttons form trees: a NameValuePair pairs a name with
 * an item array, and items are command-id strings, nulls or nested pairs.
 */
namespace com.renvonix.drawing.app
{
	using System;
	using com.ms.vjsharp.cor;
	using vjsharp = com.ms.vjsharp;
	
	/// <summary>
	/// Drawing-specific profile prototype that also carries the IDrawingProfileKeys constants; the
	/// attribute repeats that interface in a Java-style descriptor string, and the private
	/// constructor plus the static field below mean the only instance is the one getSingleton
	/// returns.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/drawing/app/IDrawingProfileKeys;")]
	public class DrawingProfilePrototype : com.renvonix.utils.ProfilePrototype, IDrawingProfileKeys
	{
		/// <summary>
		/// Runs exactly once, from the static field initializer at the bottom of the class. The
		/// base class constructor has already run, so the inherited setValue and the base
		/// getStandardMenu can be used here. Each builder below returns a newly allocated
		/// structure, so no two keys share the same menu, toolbar or options object.
		/// </summary>
		private DrawingProfilePrototype()
		{
			{
				// Stores Boolean.TRUE under DRAWING_PROTOTYPE_PRESENT before any other entry is
				// written.
				setValue(IDrawingProfileKeys.DRAWING_PROTOTYPE_PRESENT, java.lang.Boolean.TRUE);
				// The key is the drawing prefix concatenated with the base key constant, then
				// ToString; getStandardMenu is the override in this class, so the stored tree is
				// the eight drawing menus followed by whatever the base class returns.
				setValue((IDrawingProfileKeys.DRAWING_PREFIX + com.renvonix.utils.ProfilePrototype.MAIN_MENU_KEY).ToString(), getStandardMenu());
				setValue((IDrawingProfileKeys.DRAWING_PREFIX + com.renvonix.utils.ProfilePrototype.TOOLBARS_KEY).ToString(), getStandardToolbars());
				setValue((IDrawingProfileKeys.DRAWING_PREFIX + com.renvonix.utils.ProfilePrototype.POPUP_MENUS_KEY).ToString(), getStandardPopups());
				setValue((IDrawingProfileKeys.DRAWING_PREFIX + com.renvonix.utils.ProfilePrototype.DEFAULT_SHORTCUTS_KEY).ToString(), getStandardShortcuts());
				// Unlike the per-type popups stored just above, this value is a flat Object[] of
				// command ids and nulls, with no type names.
				setValue((IDrawingProfileKeys.DRAWING_PREFIX + com.renvonix.utils.ProfilePrototype.CANVAS_POPUP_MENUS_KEY).ToString(), getCanvasPopups());
				// The only value here stored as a jgl HashMap rather than a Profile or an array;
				// getFeatures is virtual, so a subclass override would be used instead.
				setValue((IDrawingProfileKeys.DRAWING_PREFIX + com.renvonix.utils.ProfilePrototype.FEATURESMAP).ToString(), getFeatures());
				// The view options key comes from ViewOptionsMediator, the same class that fills
				// the value in getStandardViewOptions.
				setValue(ViewOptionsMediator.VIEW_OPTIONS_PROFILE_KEY, getStandardViewOptions());
				// These keys are literal strings, including spaces and mixed case, so any lookup
				// must spell them exactly as written here.
				setValue("Collaboration.Options", getStandardCollaborationOptions());
				setValue("Drawing Workspace", getStandardDrawingOptions());
				// IGES options come from a plain IgesOptions constructor rather than a setDefaults
				// call on an empty Profile.
				setValue("IGES", new com.renvonix.topology.IgesOptions());
				setValue("Grid", getStandardGridOptions());
				setValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY, getGeneralOptions());
				// The colour-scheme key is the literal text DRAWING_COLOR_SCHEME_KEY, not a
				// constant reference.
				setValue("DRAWING_COLOR_SCHEME_KEY", getColorSchemeOptions());
				setValue("Recover Options", getStandardRecoveryOptions());
				setValue(com.renvonix.client.IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY, getStandardSketchOptions());
			}
		}
		
		/// <summary>
		/// Returns the instance created by the static initializer; every call returns the same
		/// object, and if the constructor threw, the runtime reports a TypeInitializationException
		/// on first access to the type.
		/// </summary>
		public static DrawingProfilePrototype getSingleton()
		{
			return DrawingProfilePrototype.singleton;
		}
		
		/// <summary>
		/// Builds the full drawing menu bar: eight drawing top-level menus first, then every entry
		/// of the base class menu appended after them.
		/// </summary>
		public override Object[] getStandardMenu()
		{
			// Taken first so its length is known when sizing the result; if the base returned
			// null, reading its Length below would throw.
			Object[] baseMenu = base.getStandardMenu();
			Object[] newMenu;
			Object[] newMenu2;
			int i;
			// The count of drawing top-level menus; it is a constant 8, so the negative-size
			// branch below can never run, and it must be raised if a ninth menu is assigned.
			int ix = 8;
			if (ix >= 0)
			{
				newMenu2 = new Object[ix];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			// Each top-level menu is a NameValuePair of a menu name and an Object[] of items; a
			// nested pair such as FILE_NEW is a submenu, and null entries sit between groups of
			// commands. The MRU_0 to MRU_9 ids are ten fixed slots.
			newMenu2[0] = new com.renvonix.utils.NameValuePair("FILE", new Object[]{new com.renvonix.utils.NameValuePair("FILE_NEW", new Object[]{"FILE_NEW_PART", "FILE_NEW_SHEET_METAL_PART", "FILE_NEW_ASSEMBLY", "FILE_NEW_DRAWING", "FILE_NEW_BOM"}), "OPEN_DESIGN", null, "SAVE_DESIGN", "SAVE_DESIGN_AS", "SAVE_ALL", "IMPORT_FILE", "EXPORT_FILE", null, "CMD_PUBLISH_TO_PDF_FILE", "CMD_CONTINUE_PUBLISHING", null, "CMD_PRINT_PREVIEW", "PRINT_DRAWING", null, "DRAWING_PROPERTIES", null, "MRU_0", "MRU_1", "MRU_2", "MRU_3", "MRU_4", "MRU_5", "MRU_6", "MRU_7", "MRU_8", "MRU_9", null, "CLOSE_WINDOW"});
			newMenu2[1] = new com.renvonix.utils.NameValuePair("EDIT", new Object[]{"UNDO", "REDO", null, "CUT", "COPY", "PASTE", "PASTE_STAMPER", "DELETE", "SELECTALL", null, "EXPLODE_BLOCK", "HIDE_SELECTION", "SET_LAYER", "REORDER_SHEET"});
			// ZOOM is a nested submenu of four zoom commands placed between PAN_MODE and
			// PREVIOUS_VIEW.
			newMenu2[2] = new com.renvonix.utils.NameValuePair("VIEW", new Object[]{"SELECT_MODE", "PAN_MODE", new com.renvonix.utils.NameValuePair("ZOOM", new Object[]{"ZOOM_MODE", "ZOOM_SELECTION", "ZOOM_RECTANGLE", "ZOOM_FIT"}), "PREVIOUS_VIEW", "NEXT_VIEW", null, "TOGGLE_DRAWING_EXPLORER", "TOGGLE_ANNOTATIONS", "TOGGLE_REDLINES", "TOGGLE_CONSTRAINTS", null, "SELECT_TOOLBARS", "CUSTOM_TOOLBARS"});
			// Three nested submenus live here: ANNOTATION, and INSERT_REDLINE with six redline
			// commands, each separated from neighbours by nulls.
			newMenu2[3] = new com.renvonix.utils.NameValuePair("INSERT", new Object[]{"NEW_SHEET", null, "THREE_VIEW", "AUXILLIARY_VIEW", "DETAIL_VIEW", "SECTION_VIEW", "BROKEN_VIEW_ITEM", "CMD_PARTIAL_VIEW", null, "INSERT_BOM_VIEW", null, "INSERT_CENTERS_FOR_VIEW", "INSERT_CENTER_FOR_EDGE", "INSERT_COSMETIC_THREADS_FOR_VIEW", "INSERT_COSMETIC_THREAD_FOR_HOLE", "INSERT_EXTERNAL_THREAD_CALLOUTS_FOR_VIEW", "INSERT_EXTERNAL_THREAD_CALLOUT_FOR_BOSS", "INSERT_HOLE_ANNOTATIONS_FOR_VIEW", "INSERT_HOLE_ANNOTATION_FOR_HOLE", null, new com.renvonix.utils.NameValuePair("ANNOTATION", new Object[]{"INSERT_NOTE", "INSERT_DATUM", "INSERT_DATUM_TARGET", "INSERT_GDT", "INSERT_FINISH", "INSERT_WELD", "INSERT_CALLOUT"}), null, "INSERT_GENERAL_TABLE", null, new com.renvonix.utils.NameValuePair("INSERT_REDLINE", new Object[]{"REDLINE_FREEHAND", "REDLINE_CIRCLE", "REDLINE_RECTANGLE", "REDLINE_NOTE", "REDLINE_COLOR", "REDLINE_WIDTH"}), null, "INSERT_IMAGE"});
			// The deepest tree in the menu: SKETCH_FIGURES contains SKETCH_BSPLINE, which itself
			// contains the CREATE and MODIFY submenus, giving three levels of NameValuePair below
			// DRAFTING.
			newMenu2[4] = new com.renvonix.utils.NameValuePair("DRAFTING", new Object[]{"SKETCH_MODE", "SELECT_SKETCH", null, new com.renvonix.utils.NameValuePair("SKETCH_CONSTRAINTS", new Object[]{"SKETCH_CONSTRAINTS_PARALLEL", "SKETCH_CONSTRAINTS_PERPENDICULAR", "SKETCH_CONSTRAINTS_TANGENT", "SKETCH_CONSTRAINTS_EQUAL", "SKETCH_CONSTRAINTS_MIDPOINT", "SKETCH_CONSTRAINTS_COINCIDENT", "SKETCH_CONSTRAINTS_COLLINEAR", "SKETCH_CONSTRAINTS_CONCENTRIC", "SKETCH_CONSTRAINTS_CORADIAL", "SKETCH_CONSTRAINTS_SYMMETRIC", "SKETCH_CONSTRAINTS_INTERSECTION", "SKETCH_CONSTRAINTS_HORIZONTAL", "SKETCH_CONSTRAINTS_VERTICAL", "SKETCH_CONSTRAINTS_FIXED"}), "POLAR_SNAP_AND_CONSTRAINT_SETTINGS", "SKETCH_QUICK_DIMENSION", "SKETCH_ORDINATE_DIMENSION", "SKETCH_AUTO_DIMENSION", "TOGGLE_REAL_TIME_DIMENSION", null, new com.renvonix.utils.NameValuePair("SKETCH_FIGURES", new Object[]{"SKETCH_LINE", "SKETCH_DRAG_CIRCLE", new com.renvonix.utils.NameValuePair("SKETCH_CIRCLEARC", new Object[]{"SKETCH_CIRCLEARC_CENTER_START_END", "SKETCH_CIRCLEARC_THREEPOINT", "SKETCH_CIRCLEARC_TANGENT"}), new com.renvonix.utils.NameValuePair("SKETCH_RECTANGLE", new Object[]{"SKETCH_RECTANGLE_TWOPOINT", "SKETCH_RECTANGLE_THREEPOINT"}), "SKETCH_POLYGON", new com.renvonix.utils.NameValuePair("SKETCH_BSPLINE", new Object[]{new com.renvonix.utils.NameValuePair("SKETCH_BSPLINE_CREATE", new Object[]{"SKETCH_BSPLINE_CP", "SKETCH_BSPLINE_INTERP", "SKETCH_SPLINE_REF"}), new com.renvonix.utils.NameValuePair("SKETCH_BSPLINE_MODIFY", new Object[]{"SKETCH_BSPLINE_MOD_CTRL_PT", "SKETCH_BSPLINE_MOD_CRV_PT", "SKETCH_BSPLINE_MOD_INS_KNOT", "SKETCH_BSPLINE_MOD_REM_KNOT"})}), "SKETCH_ELLIPSE", "SKETCH_ELLIPSEARC", "SKETCH_NODE"}), null, "SKETCH_EXTEND", "TRIM_SKETCH", null, "SKETCH_FILLET", "SKETCH_CHAMFER", null, "SKETCH_TRANSLATION", "SKETCH_ROTATION", null, "OFFSET_SKETCH", "MIRROR_SKETCH", new com.renvonix.utils.NameValuePair("PATTERN_SKETCH", new Object[]{"SKETCH_LINEAR_PATTERN", "SKETCH_CIRCULAR_PATTERN"}), null, "SKETCH_ANALYZE", "DIRECT_COORDINATE_ENTRY", null, "CREATE_CUSTOM_SYMBOL", "INSERT_CUSTOM_SYMBOL", new com.renvonix.utils.NameValuePair("TEXT", new Object[]{"DEFINE_TAGGED_FIELDS", "CREATE_LABELTEXT"})});
			newMenu2[5] = new com.renvonix.utils.NameValuePair("TOOLS", new Object[]{new com.renvonix.utils.NameValuePair("SELECTION_FILTERS", new Object[]{"CMD_FILTER_VIEW", "CMD_FILTER_PART", "CMD_FILTER_ALLSEGMENTS", null, "CMD_FILTER_SKETCH", "CMD_FILTER_DIMENSIONS", "CMD_FILTER_ANNOTATIONS", "CMD_FILTER_VIEWVERTICES", "CMD_FILTER_REDLINE"}), null, new com.renvonix.utils.NameValuePair("BOM", new Object[]{"RELATE_BOM", "UNRELATE_BOM", "SPLIT_BOM_VIEW"}), "SCALE", null, "EQUATION", "LAYERS", "CMD_DIMENSION_STYLES", null, "REPROJECT_OUTDATED_VIEWS", "MANAGE_DESIGN_PROPERTIES", null, "SHOW_LOG_WINDOW", "REPLAY_SESSION", null, "LOADED_ADDONS", "OPEN_ADD_ON_MANAGER", null, "PROFILE_OPTIONS"});
			// OPENED_WINDOW_0 to OPENED_WINDOW_5 are six fixed slot ids followed by WINDOW_LIST.
			newMenu2[6] = new com.renvonix.utils.NameValuePair("WORKSPACE", new Object[]{"OPEN_COMMANDCENTER", "OPEN_WORKAREA", null, new com.renvonix.utils.NameValuePair("SPLIT", new Object[]{"NO_SPLIT", "SPLIT_HORIZONTAL", "SPLIT_VERTICAL", "SPLIT_BOTH_WAYS"}), "ARRANGE", null, "OPENED_WINDOW_0", "OPENED_WINDOW_1", "OPENED_WINDOW_2", "OPENED_WINDOW_3", "OPENED_WINDOW_4", "OPENED_WINDOW_5", "WINDOW_LIST"});
			newMenu2[7] = new com.renvonix.utils.NameValuePair("HELP", new Object[]{"HELPITEM", "TUTORIALS", "RENVONIX_FORUM", "RENVONIX_STORE", "ABOUT"});
			// Total length of the merged menu; both lengths are non-negative, so with a constant 8
			// for the drawing part the result is 8 plus the base length, for example 8 + 3 = 11.
			int ii = baseMenu.Length+newMenu2.Length;
			if (ii >= 0)
			{
				newMenu = new Object[ii];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			// Drawing menus are copied into indices 0 to 7 in their built order.
			for (i = 0; i < newMenu2.Length; i++)
				newMenu[i] = newMenu2[i];
			// Base entries follow at offset newMenu2.Length; with a base of 3 entries they land at
			// indices 8, 9 and 10, so the base menus always come after HELP.
			for (int j = 0; j < baseMenu.Length; j++)
				newMenu[j+newMenu2.Length] = baseMenu[j];
			return newMenu;
		}
		
		/// <summary>
		/// Returns one popup definition per selectable type: each NameValuePair pairs a type name
		/// with a String[] of command ids, where nulls fall between groups.
		/// </summary>
		public override com.renvonix.utils.NameValuePair[] getStandardPopups()
		{
			// cx equals the number of pairs in the array literal below, 24, but the array is sized
			// by the literal itself, so cx only feeds the always-true check.
			int cx = 24;
			if (cx >= 0)
			{
				// Keys come from Class.FromType(typeof(X)).getName(), so a renamed or moved type
				// changes its key. One key is the literal string "null", ViewDesignInstance maps
				// to an empty String[], and ISectionView repeats most of IDrawingView's list with
				// section-specific commands added.
				return new com.renvonix.utils.NameValuePair[]{new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(IDrawing)).getName(), new String[]{"NEW_SHEET", "RELATE_BOM", null, "DRAWING_PROPERTIES"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(IDrawingSheet)).getName(), new String[]{"ACTIVATE_SHEET", null, "RENAME", "REORDER_SHEET", "DELETE", null, "SHEET_PROPERTIES", null, "PROJECT_SHEET_DRAFT_VIEWS"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(IDrawingView)).getName(), new String[]{"ACTIVATE_VIEW", "EDIT_3D_MODEL", null, "MODIFY_SELECTION", "ADVANCED_PICK", null, "RENAME", "HIDE_SELECTION", "MOVE_TO_SHEET", "BREAK_ALIGNMENT", "DELETE", null, "SHOW_VIEW_DESIGN_IN_EXPLORER", "SHOW_HIDDEN_LINES", "SHOW_TANGENT_EDGES", "SHOW_EXPLODED_AUX_DATA", null, "CREATE_DEPENDENT_VIEWS", null, "PROJECT_DRAFT_VIEW", "REPROJECT_DESIGN_DIMENSIONS", "INSERT_CENTERS_FOR_VIEW", "INSERT_COSMETIC_THREADS_FOR_VIEW", "INSERT_EXTERNAL_THREAD_CALLOUTS_FOR_VIEW", "INSERT_HOLE_ANNOTATIONS_FOR_VIEW", null, "BROKEN_VIEW", "SCALE"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.engineering.IBlockInstance)).getName(), new String[]{"MODIFY_SELECTION", "ADVANCED_PICK", null, "DELETE", null, "EXPLODE_BLOCK", "SET_LAYER"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.engineering.IDecoratorPrimitive)).getName(), new String[]{"MODIFY_SELECTION", "ADVANCED_PICK", null, "DELETE", null, "SET_LAYER"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.engineering.IBlockPrimitive)).getName(), new String[]{"ADVANCED_PICK", null, "DELETE", null, "SET_LAYER"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(IViewDimension)).getName(), new String[]{"MODIFY_SELECTION", "ADVANCED_PICK", null, "DELETE", null, "SET_LAYER", "ENGINEERING_PROPERTIES"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(IProjectedSegment)).getName(), new String[]{"MODIFY_SELECTION", "EDIT_3D_MODEL", "ADVANCED_PICK", null, "INSERT_CENTER_FOR_EDGE", "REMOVE_CENTER_FOR_EDGE", "INSERT_COSMETIC_THREAD_FOR_HOLE", "REMOVE_COSMETIC_THREAD_FOR_HOLE", "INSERT_EXTERNAL_THREAD_CALLOUT_FOR_BOSS", "REMOVE_EXTERNAL_THREAD_CALLOUT_FOR_BOSS", "INSERT_HOLE_ANNOTATION_FOR_HOLE", "REMOVE_HOLE_ANNOTATION_FOR_HOLE", null, "HIDE_DESIGN_IN_DRAWING_VIEW", "TOGGLE_VIEW_DESIGN_SECTION", "REFINE_EDGE", "SET_LAYER"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(IProjectedFHLSilhouetteEdge)).getName(), new String[]{"EDIT_3D_MODEL", "ADVANCED_PICK", null, "INSERT_CENTER_FOR_EDGE", "REMOVE_CENTER_FOR_EDGE", "INSERT_COSMETIC_THREAD_FOR_HOLE", "REMOVE_COSMETIC_THREAD_FOR_HOLE", "INSERT_EXTERNAL_THREAD_CALLOUT_FOR_BOSS", "REMOVE_EXTERNAL_THREAD_CALLOUT_FOR_BOSS", "INSERT_HOLE_ANNOTATION_FOR_HOLE", "REMOVE_HOLE_ANNOTATION_FOR_HOLE", "TOGGLE_VIEW_DESIGN_SECTION"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.ViewEdgeInstance)).getName(), new String[]{"EDIT_3D_MODEL", "ADVANCED_PICK", null, "INSERT_CENTER_FOR_EDGE", "REMOVE_CENTER_FOR_EDGE", "INSERT_COSMETIC_THREAD_FOR_HOLE", "REMOVE_COSMETIC_THREAD_FOR_HOLE", "INSERT_EXTERNAL_THREAD_CALLOUT_FOR_BOSS", "REMOVE_EXTERNAL_THREAD_CALLOUT_FOR_BOSS", "INSERT_HOLE_ANNOTATION_FOR_HOLE", "REMOVE_HOLE_ANNOTATION_FOR_HOLE", "TOGGLE_VIEW_DESIGN_SECTION"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.ViewPartInstance)).getName(), new String[]{"EDIT_3D_MODEL", null, "HIDE_DESIGN_IN_DRAWING_VIEW", "TOGGLE_VIEW_DESIGN_SECTION", "CHANGE_CROSS_HATCH"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.ViewAssemblyInstance)).getName(), new String[]{"EDIT_3D_MODEL"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(ISectionView)).getName(), new String[]{"ACTIVATE_VIEW", "EDIT_3D_MODEL", null, "MODIFY_SELECTION", "ADVANCED_PICK", null, "RENAME", "HIDE_SELECTION", "MOVE_TO_SHEET", "BREAK_ALIGNMENT", "DELETE", null, "SHOW_VIEW_DESIGN_IN_EXPLORER", "SHOW_HIDDEN_LINES", "SHOW_TANGENT_EDGES", null, "PROJECT_DRAFT_VIEW", "INSERT_CENTERS_FOR_VIEW", "INSERT_COSMETIC_THREADS_FOR_VIEW", "INSERT_EXTERNAL_THREAD_CALLOUTS_FOR_VIEW", "INSERT_HOLE_ANNOTATIONS_FOR_VIEW", null, "CHANGE_CROSS_HATCH", "REVERSE_SECTION_VIEW", null, "BROKEN_VIEW", "SCALE"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.engineering.IAnnotationHolder)).getName(), new String[]{"MODIFY_SELECTION", "ADVANCED_PICK", "REVERSE_SECTION_VIEW", null, "CUT", "COPY", "DELETE", null, "SET_LAYER"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.engineering.ITaggedFieldDefinition)).getName(), new String[]{"MODIFY_SELECTION", "SET_LAYER", "ADVANCED_PICK", "RENAME", "DELETE"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.engineering.IRedlineHolder)).getName(), new String[]{"MODIFY_SELECTION", "ADVANCED_PICK", null, "DELETE"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.BOM.IBOMTable)).getName(), new String[]{"EDIT_BOM_TABLE", "INSERT_BOM_VIEW", null, "UNRELATE_BOM"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(IBOMView)).getName(), new String[]{"EDIT_BOM_TABLE", "ADVANCED_PICK", null, "HIDE_SELECTION", "RENAME", "MOVE_TO_SHEET", "DELETE", null, "SPLIT_BOM_VIEW"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(IImageView)).getName(), new String[]{"ADVANCED_PICK", null, "HIDE_SELECTION", "RENAME", "MOVE_TO_SHEET", "DELETE", null, "SCALE"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.ViewDesignInstance)).getName(), new String[]{}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.ViewInclusionInstance)).getName(), new String[]{"EDIT_3D_MODEL", null, "TOGGLE_VIEW_DESIGN_PROJECTION", "TOGGLE_VIEW_DESIGN_SECTION", "CHANGE_CROSS_HATCH"}), new com.renvonix.utils.NameValuePair("null", new String[]{"ACTIVATE_SHEET", null, "MODIFY_SELECTION", "PASTE", null, "ADVANCED_PICK"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.TableCellAdapter)).getName(), new String[]{"INSERT_ROW_ABOVE", "INSERT_ROW_BELOW", null, "INSERT_COLUMN_LEFT", "INSERT_COLUMN_RIGHT", null, "DELETE_ROWS_COLUMNS", "DELETE_TABLE", null, "CUT", "COPY", "PASTE", null, "SET_ROW_HEIGHT", "SET_COLUMN_WIDTH", null, "MERGE", "UNMERGE", null, "CLEAR_CONTENTS"}), new com.renvonix.utils.NameValuePair(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.DrawingTableAdapter)).getName(), new String[]{"ACTIVATE_TABLE", null, "CUT", "COPY", "DELETE"})};
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
		}
		/// <summary>
		/// Builds the fixed context list stored under the canvas popup key: 17 slots filled by
		/// index, with nulls at 1, 6 and 12 between command groups.
		/// </summary>
		private Object[] getCanvasPopups()
		{
			Object[] newMenu;
			// Must match the highest index assigned below plus one; assigning newMenu[17] without
			// raising it would throw IndexOutOfRangeException.
			int ix = 17;
			if (ix >= 0)
			{
				newMenu = new Object[ix];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			newMenu[0] = "ACTIVATE_VIEW";
			newMenu[1] = null;
			newMenu[2] = "MODIFY_SELECTION";
			newMenu[3] = "ADVANCED_PICK";
			newMenu[4] = "RENAME";
			newMenu[5] = "DELETE";
			newMenu[6] = null;
			newMenu[7] = "SHOW_VIEW_DESIGN_IN_EXPLORER";
			newMenu[8] = "SHOW_HIDDEN_LINES";
			newMenu[9] = "SHOW_TANGENT_EDGES";
			newMenu[10] = "SHOW_EXPLODED_AUX_DATA";
			newMenu[11] = "INSERT_CENTERS_FOR_VIEW";
			newMenu[12] = null;
			newMenu[13] = "CHANGE_CROSS_HATCH";
			newMenu[14] = "REVERSE_SECTION_VIEW";
			newMenu[15] = "BREAK_ALIGNMENT";
			newMenu[16] = "SCALE";
			return newMenu;
		}
		
		/// <summary>
		/// Builds a Profile of toolbar layouts. The "toolbars" entry lists nine toolbar names, and
		/// each name is also a key whose value is a per-toolbar Profile holding visibility, dock,
		/// band break, band index, width and a "buttons" array.
		/// </summary>
		private com.renvonix.utils.Profile getStandardToolbars()
		{
			com.renvonix.utils.Profile newToolbars = new com.renvonix.utils.Profile();
			// Every name in this list has a matching setValue call below, and the list order
			// differs from the order in which the details are built.
			newToolbars.setValue("toolbars", new String[]{"STANDARD_TOOLBAR", "VIEW_TOOLBAR", "PDF_PUBLISHING_TOOLBAR", "REDLINE_TOOLBAR", "SKETCH_TOOLBAR", "DETAILING_TOOLBAR", "FILTERS_TOOLBAR", "VISIBILITY_TOOLBAR", "SKETCH_OPTIONS_TOOLBAR"});
			com.renvonix.utils.Profile newTooldetails;
			// A new Profile is created before each toolbar, so the nine detail entries never share
			// an object even though the same local is reused.
			newTooldetails = new com.renvonix.utils.Profile();
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(0));
			// STANDARD_TOOLBAR is the only one with width 350 and band index 0; every other
			// toolbar uses width 200.
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, new java.lang.Integer(350));
			// "buttons" holds an Object[] here because the first element is a NameValuePair (a
			// group named FILE_NEW_PART containing itself and four other new-file commands). Other
			// toolbars store a String[]; array covariance lets a String[] be read as an Object[].
			newTooldetails.setValue("buttons", new Object[]{new com.renvonix.utils.NameValuePair("FILE_NEW_PART", new Object[]{"FILE_NEW_PART", "FILE_NEW_SHEET_METAL_PART", "FILE_NEW_ASSEMBLY", "FILE_NEW_DRAWING", "FILE_NEW_BOM"}), "OPEN_DESIGN", "SAVE_DESIGN", null, "IMPORT_FILE", "EXPORT_FILE", null, "PRINT_DRAWING", null, "CUT", "COPY", "PASTE", "DELETE", null, "UNDO", "REDO"});
			newToolbars.setValue("STANDARD_TOOLBAR", newTooldetails);
			newTooldetails = new com.renvonix.utils.Profile();
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(1));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			newTooldetails.setValue("buttons", new String[]{"SELECT_MODE", "PAN_MODE", null, "ZOOM_MODE", "ZOOM_RECTANGLE", "ZOOM_FIT", null, "PREVIOUS_VIEW", "NEXT_VIEW"});
			newToolbars.setValue("VIEW_TOOLBAR", newTooldetails);
			newTooldetails = new com.renvonix.utils.Profile();
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(3));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			newTooldetails.setValue("buttons", new String[]{"REDLINE_FREEHAND", "REDLINE_CIRCLE", "REDLINE_RECTANGLE", "REDLINE_NOTE", "REDLINE_COLOR", "REDLINE_WIDTH"});
			newToolbars.setValue("REDLINE_TOOLBAR", newTooldetails);
			newTooldetails = new com.renvonix.utils.Profile();
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			// SKETCH_TOOLBAR and DETAILING_TOOLBAR are the two toolbars with dock value 4; the
			// other seven use 1.
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, new java.lang.Integer(4));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(5));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			// Contains CMD_BILL_OF_MATERIALS, which does not appear in the menu bar built by
			// getStandardMenu.
			newTooldetails.setValue("buttons", new String[]{"NEW_SHEET", "REORDER_SHEET", "CMD_BILL_OF_MATERIALS", null, "THREE_VIEW", "AUXILLIARY_VIEW", "DETAIL_VIEW", "SECTION_VIEW", "BROKEN_VIEW_ITEM", "CMD_PARTIAL_VIEW", null, "INSERT_NOTE", "INSERT_DATUM", "INSERT_DATUM_TARGET", "INSERT_GDT", "INSERT_FINISH", "INSERT_WELD", "INSERT_CALLOUT", null, "INSERT_GENERAL_TABLE", null, "REPROJECT_OUTDATED_VIEWS", "MANAGE_DESIGN_PROPERTIES", null, "LAYERS"});
			newToolbars.setValue("DETAILING_TOOLBAR", newTooldetails);
			newTooldetails = new com.renvonix.utils.Profile();
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, new java.lang.Integer(4));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(4));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			// Button groups here are named after one of their own members. The constraint group is
			// named SKETCH_CONSTRAINTS_PARALLEL but lists the constraints in reverse menu order,
			// so PARALLEL comes last. The rectangle group also includes SKETCH_POLYGON.
			newTooldetails.setValue("buttons", new Object[]{"SKETCH_MODE", "SELECT_SKETCH", null, new com.renvonix.utils.NameValuePair("SKETCH_CONSTRAINTS_PARALLEL", new Object[]{"SKETCH_CONSTRAINTS_FIXED", "SKETCH_CONSTRAINTS_VERTICAL", "SKETCH_CONSTRAINTS_HORIZONTAL", "SKETCH_CONSTRAINTS_INTERSECTION", "SKETCH_CONSTRAINTS_SYMMETRIC", "SKETCH_CONSTRAINTS_CORADIAL", "SKETCH_CONSTRAINTS_CONCENTRIC", "SKETCH_CONSTRAINTS_COLLINEAR", "SKETCH_CONSTRAINTS_COINCIDENT", "SKETCH_CONSTRAINTS_MIDPOINT", "SKETCH_CONSTRAINTS_EQUAL", "SKETCH_CONSTRAINTS_TANGENT", "SKETCH_CONSTRAINTS_PERPENDICULAR", "SKETCH_CONSTRAINTS_PARALLEL"}), "SKETCH_QUICK_DIMENSION", null, "SKETCH_LINE", "SKETCH_DRAG_CIRCLE", new com.renvonix.utils.NameValuePair("SKETCH_CIRCLEARC_CENTER_START_END", new Object[]{"SKETCH_CIRCLEARC_CENTER_START_END", "SKETCH_CIRCLEARC_THREEPOINT", "SKETCH_CIRCLEARC_TANGENT"}), new com.renvonix.utils.NameValuePair("SKETCH_RECTANGLE_TWOPOINT", new Object[]{"SKETCH_RECTANGLE_TWOPOINT", "SKETCH_RECTANGLE_THREEPOINT", "SKETCH_POLYGON"}), new com.renvonix.utils.NameValuePair("SKETCH_BSPLINE_CP", new Object[]{"SKETCH_BSPLINE_CP", "SKETCH_BSPLINE_INTERP", null, "SKETCH_BSPLINE_MOD_CTRL_PT", "SKETCH_BSPLINE_MOD_CRV_PT", "SKETCH_BSPLINE_MOD_INS_KNOT", "SKETCH_BSPLINE_MOD_REM_KNOT"}), "SKETCH_NODE", null, "DIRECT_COORDINATE_ENTRY", null, "SKETCH_EXTEND", "TRIM_SKETCH", null, "SKETCH_FILLET", "SKETCH_CHAMFER", null, "OFFSET_SKETCH", "MIRROR_SKETCH"});
			newToolbars.setValue("SKETCH_TOOLBAR", newTooldetails);
			newTooldetails = new com.renvonix.utils.Profile();
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(6));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			newTooldetails.setValue("buttons", new Object[]{new com.renvonix.utils.NameValuePair("CMD_FILTER_VIEW", new Object[]{"CMD_FILTER_VIEW", "CMD_FILTER_PART", "CMD_FILTER_ALLSEGMENTS"}), "CMD_FILTER_SKETCH", "CMD_FILTER_DIMENSIONS", "CMD_FILTER_ANNOTATIONS", "CMD_FILTER_VIEWVERTICES", "CMD_FILTER_REDLINE"});
			newToolbars.setValue("FILTERS_TOOLBAR", newTooldetails);
			newTooldetails = new com.renvonix.utils.Profile();
			// VISIBILITY_TOOLBAR is the only toolbar stored with visibility FALSE.
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, java.lang.Boolean.FALSE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(10));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			newTooldetails.setValue("buttons", new Object[]{"TOGGLE_DRAWING_EXPLORER", null, "TOGGLE_ANNOTATIONS", "TOGGLE_REDLINES"});
			newToolbars.setValue("VISIBILITY_TOOLBAR", newTooldetails);
			newTooldetails = new com.renvonix.utils.Profile();
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
			// Band indices are not contiguous: the values used across the toolbars are 0, 1, 3, 4,
			// 5, 6, 10, 20 and 30.
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(30));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			// Includes TOGGLE_GRID, SNAP_GRID and GRID_OPTIONS, which appear in no menu but are
			// listed in the VIEW command category of getFeatures.
			newTooldetails.setValue("buttons", new Object[]{"SKETCH_ANALYZE", null, "PASTE_STAMPER", null, "TOGGLE_REAL_TIME_DIMENSION", null, "TOGGLE_GRID", "SNAP_GRID", "GRID_OPTIONS"});
			newToolbars.setValue("SKETCH_OPTIONS_TOOLBAR", newTooldetails);
			newTooldetails = new com.renvonix.utils.Profile();
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(20));
			newTooldetails.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			newTooldetails.setValue("buttons", new Object[]{"CMD_PUBLISH_TO_PDF_FILE", "CMD_CONTINUE_PUBLISHING"});
			newToolbars.setValue("PDF_PUBLISHING_TOOLBAR", newTooldetails);
			return newToolbars;
		}
		
		private void  setStandardControlLocations()
		{
		}
		
		/// <summary>
		/// Maps command ids to integer shortcut codes in a new Profile. Each id is stored once, and
		/// the integers are stored as given, without interpretation in this class.
		/// </summary>
		private com.renvonix.utils.Profile getStandardShortcuts()
		{
			com.renvonix.utils.Profile shortcuts;
			shortcuts = new com.renvonix.utils.Profile();
			shortcuts.setValue("SELECTALL", 131137);
			shortcuts.setValue("COPY", 131139);
			shortcuts.setValue("OPEN_DESIGN", 131151);
			shortcuts.setValue("SAVE_DESIGN", 131155);
			shortcuts.setValue("PASTE", 131158);
			shortcuts.setValue("PASTE_STAMPER", 131156);
			shortcuts.setValue("CUT", 131160);
			shortcuts.setValue("REDO", 131161);
			shortcuts.setValue("UNDO", 131162);
			// DELETE and the plain numbers further down (HELPITEM, ZOOM_FIT, PREVIOUS_VIEW,
			// NEXT_VIEW, REFRESH_DRAWING_CANVAS) are small values, while the others are above
			// 131000.
			shortcuts.setValue("DELETE", 46);
			shortcuts.setValue("DRAWING_PROPERTIES", 262157);
			shortcuts.setValue("PROFILE_OPTIONS", 196687);
			shortcuts.setValue("SKETCH_MODE", 131147);
			shortcuts.setValue("INSERT_BOM_VIEW", 131138);
			shortcuts.setValue("INSERT_CUSTOM_SYMBOL", 131145);
			shortcuts.setValue("LAYERS", 131148);
			shortcuts.setValue("CMD_DIMENSION_STYLES", 131140);
			shortcuts.setValue("TOGGLE_ANNOTATIONS", 196673);
			shortcuts.setValue("TOGGLE_CONSTRAINTS", 196675);
			shortcuts.setValue("TOGGLE_REDLINES", 196690);
			// TOGGLE_WORKSPACES and REFRESH_DRAWING_CANVAS have shortcuts here but appear in none
			// of the menus or toolbars built in this class.
			shortcuts.setValue("TOGGLE_WORKSPACES", 131081);
			shortcuts.setValue("PRINT_DRAWING", 131152);
			shortcuts.setValue("HELPITEM", 112);
			shortcuts.setValue("ZOOM_FIT", 36);
			shortcuts.setValue("PREVIOUS_VIEW", 114);
			shortcuts.setValue("NEXT_VIEW", 115);
			shortcuts.setValue("SAVE_DESIGN_AS", 196691);
			shortcuts.setValue("SAVE_ALL", 196694);
			shortcuts.setValue("FILE_NEW_PART", 196692);
			shortcuts.setValue("FILE_NEW_SHEET_METAL_PART", 196684);
			shortcuts.setValue("FILE_NEW_ASSEMBLY", 196674);
			shortcuts.setValue("FILE_NEW_DRAWING", 196676);
			shortcuts.setValue("FILE_NEW_BOM", 196685);
			shortcuts.setValue("REFRESH_DRAWING_CANVAS", 116);
			shortcuts.setValue("REPROJECT_OUTDATED_VIEWS", 131154);
			shortcuts.setValue("MANAGE_DESIGN_PROPERTIES", 131149);
			return shortcuts;
		}
		
		/// <summary>
		/// Returns the command categories: eight keys, each mapped to a flat String[] of command
		/// ids. Unlike menus these arrays hold no nulls and no nested pairs, so each id appears
		/// directly.
		/// </summary>
		public virtual com.fenvovio.jgl.HashMap getFeatures()
		{
			com.fenvovio.jgl.HashMap features;
			features = new com.fenvovio.jgl.HashMap();
			features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DRAWINGS_FILE", new String[]{"FILE_NEW_PART", "FILE_NEW_SHEET_METAL_PART", "FILE_NEW_ASSEMBLY", "FILE_NEW_DRAWING", "FILE_NEW_BOM", "OPEN_DESIGN", "SAVE_DESIGN", "SAVE_DESIGN_AS", "SAVE_ALL", "IMPORT_FILE", "EXPORT_FILE", "CMD_PUBLISH_TO_PDF_FILE", "CMD_CONTINUE_PUBLISHING", "CMD_PRINT_PREVIEW", "PRINT_DRAWING", "DRAWING_PROPERTIES"});
			// The EDIT category includes CMD_BILL_OF_MATERIALS, which reaches the UI elsewhere in
			// this class only through DETAILING_TOOLBAR.
			features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DRAWINGS_EDIT", new String[]{"UNDO", "REDO", "CUT", "COPY", "PASTE", "PASTE_STAMPER", "DELETE", "SELECTALL", "HIDE_SELECTION", "REORDER_SHEET", "CMD_BILL_OF_MATERIALS"});
			features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DRAWINGS_VIEW", new String[]{"SELECT_MODE", "PAN_MODE", "ZOOM_MODE", "ZOOM_SELECTION", "ZOOM_RECTANGLE", "ZOOM_FIT", "PREVIOUS_VIEW", "NEXT_VIEW", "TOGGLE_DRAWING_EXPLORER", "TOGGLE_ANNOTATIONS", "TOGGLE_REDLINES", "TOGGLE_CONSTRAINTS", "TOGGLE_GRID", "TOGGLE_REAL_TIME_DIMENSION", "SNAP_GRID", "GRID_OPTIONS", "SELECT_TOOLBARS", "CUSTOM_TOOLBARS"});
			features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DRAWINGS_INSERT", new String[]{"NEW_SHEET", "THREE_VIEW", "AUXILLIARY_VIEW", "DETAIL_VIEW", "SECTION_VIEW", "BROKEN_VIEW_ITEM", "CMD_PARTIAL_VIEW", "INSERT_BOM_VIEW", "INSERT_CENTERS_FOR_VIEW", "INSERT_COSMETIC_THREADS_FOR_VIEW", "INSERT_EXTERNAL_THREAD_CALLOUTS_FOR_VIEW", "INSERT_HOLE_ANNOTATIONS_FOR_VIEW", "INSERT_NOTE", "INSERT_DATUM", "INSERT_DATUM_TARGET", "INSERT_GDT", "INSERT_FINISH", "INSERT_WELD", "INSERT_CALLOUT", "INSERT_GENERAL_TABLE", "REDLINE_FREEHAND", "REDLINE_CIRCLE", "REDLINE_RECTANGLE", "REDLINE_NOTE", "REDLINE_COLOR", "REDLINE_WIDTH", "INSERT_IMAGE"});
			// The SKETCH category flattens the nested DRAFTING submenus, constraints, figures,
			// arcs, rectangles and B-spline create/modify, into a single list.
			features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DRAWINGS_SKETCH", new String[]{"SKETCH_MODE", "SELECT_SKETCH", "SKETCH_CONSTRAINTS_PARALLEL", "SKETCH_CONSTRAINTS_PERPENDICULAR", "SKETCH_CONSTRAINTS_TANGENT", "SKETCH_CONSTRAINTS_EQUAL", "SKETCH_CONSTRAINTS_MIDPOINT", "SKETCH_CONSTRAINTS_COINCIDENT", "SKETCH_CONSTRAINTS_COLLINEAR", "SKETCH_CONSTRAINTS_CONCENTRIC", "SKETCH_CONSTRAINTS_CORADIAL", "SKETCH_CONSTRAINTS_SYMMETRIC", "SKETCH_CONSTRAINTS_INTERSECTION", "SKETCH_CONSTRAINTS_HORIZONTAL", "SKETCH_CONSTRAINTS_VERTICAL", "SKETCH_CONSTRAINTS_FIXED", "POLAR_SNAP_AND_CONSTRAINT_SETTINGS", "SKETCH_QUICK_DIMENSION", "SKETCH_ORDINATE_DIMENSION", "SKETCH_AUTO_DIMENSION", "SKETCH_LINE", "SKETCH_DRAG_CIRCLE", "SKETCH_CIRCLEARC_CENTER_START_END", "SKETCH_CIRCLEARC_THREEPOINT", "SKETCH_CIRCLEARC_TANGENT", "SKETCH_RECTANGLE_TWOPOINT", "SKETCH_RECTANGLE_THREEPOINT", "SKETCH_POLYGON", "SKETCH_BSPLINE_CP", "SKETCH_BSPLINE_INTERP", "SKETCH_SPLINE_REF", "SKETCH_BSPLINE_MOD_CTRL_PT", "SKETCH_BSPLINE_MOD_CRV_PT", "SKETCH_BSPLINE_MOD_INS_KNOT", "SKETCH_BSPLINE_MOD_REM_KNOT", "SKETCH_ELLIPSE", "SKETCH_ELLIPSEARC", "SKETCH_NODE", "SKETCH_EXTEND", "TRIM_SKETCH", "SKETCH_FILLET", "SKETCH_CHAMFER", "SKETCH_TRANSLATION", "SKETCH_ROTATION", "OFFSET_SKETCH", "MIRROR_SKETCH", "SKETCH_LINEAR_PATTERN", "SKETCH_CIRCULAR_PATTERN", "SKETCH_ANALYZE", "DIRECT_COORDINATE_ENTRY", "CREATE_CUSTOM_SYMBOL", "INSERT_CUSTOM_SYMBOL", "DEFINE_TAGGED_FIELDS", "CREATE_LABELTEXT"});
			features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DRAWINGS_TOOLS", new String[]{"CMD_FILTER_VIEW", "CMD_FILTER_PART", "CMD_FILTER_ALLSEGMENTS", "CMD_FILTER_SKETCH", "CMD_FILTER_DIMENSIONS", "CMD_FILTER_ANNOTATIONS", "CMD_FILTER_VIEWVERTICES", "CMD_FILTER_REDLINE", "SPLIT_BOM_VIEW", "EQUATION", "LAYERS", "CMD_DIMENSION_STYLES", "REPROJECT_OUTDATED_VIEWS", "MANAGE_DESIGN_PROPERTIES", "OPEN_ADD_ON_MANAGER", "PROFILE_OPTIONS"});
			features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DRAWINGS_WINDOW", new String[]{"OPEN_COMMANDCENTER", "NO_SPLIT", "SPLIT_HORIZONTAL", "SPLIT_VERTICAL", "SPLIT_BOTH_WAYS", "ARRANGE"});
			// The HELP category lists four commands, while the HELP menu has five, since
			// RENVONIX_STORE is not included here.
			features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DRAWINGS_HELP", new String[]{"HELPITEM", "TUTORIALS", "RENVONIX_FORUM", "ABOUT"});
			return features;
		}
		
		/// <summary>
		/// Each options builder below follows one pattern: create an empty Profile, hand it to a
		/// static defaults method that writes into it, and return it; the result is stored by the
		/// constructor under its key.
		/// </summary>
		private com.renvonix.utils.Profile getStandardCollaborationOptions()
		{
			com.renvonix.utils.Profile collaborationPreset = new com.renvonix.utils.Profile();
			com.renvonix.client.ProfileMediator.setDefaults(collaborationPreset);
			return collaborationPreset;
		}
		
		/// <summary>
		/// Layers five sets of defaults into one Profile in a fixed order: units (given the
		/// millimetres delimiter string), dimension style, detailing, display and thread
		/// representation.
		/// </summary>
		private com.renvonix.utils.Profile getStandardDrawingOptions()
		{
			com.renvonix.utils.Profile drawingOptions;
			drawingOptions = new com.renvonix.utils.Profile();
			// The unit defaults take DelimiterSet.MILLIMETERS_STRING as an argument, so this is
			// where the drawing default unit is chosen.
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(drawingOptions, com.renvonix.engineering.DelimiterSet.MILLIMETERS_STRING);
			com.renvonix.engineering.DimensionStyle.setPrototypeDefaults(drawingOptions);
			com.renvonix.engineering.DetailingOptions.setPrototypeDefaults(drawingOptions);
			DrawingDisplayOptions.setPrototypeDefaults(drawingOptions);
			ThreadRepresentationOptions.setPrototypeDefaults(drawingOptions);
			return drawingOptions;
		}
		
		/// <summary>
		/// General options are filled by GeneralOptionsMediator from the design application package
		/// rather than the drawing package.
		/// </summary>
		private com.renvonix.utils.Profile getGeneralOptions()
		{
			com.renvonix.utils.Profile generalOptions;
			generalOptions = new com.renvonix.utils.Profile();
			com.renvonix.design.app.GeneralOptionsMediator.setDefaults(generalOptions);
			return generalOptions;
		}
		
		private com.renvonix.utils.Profile getStandardGridOptions()
		{
			com.renvonix.utils.Profile gridProfile;
			gridProfile = new com.renvonix.utils.Profile();
			com.renvonix.engineering.client.GridOptionsMediator.setDefaults(gridProfile);
			return gridProfile;
		}
		
		private com.renvonix.utils.Profile getStandardSketchOptions()
		{
			com.renvonix.utils.Profile sketchProfile;
			sketchProfile = new com.renvonix.utils.Profile();
			com.renvonix.engineering.client.SketchOptionsMediator.setDefaults(sketchProfile);
			return sketchProfile;
		}
		
		private com.renvonix.utils.Profile getStandardViewOptions()
		{
			com.renvonix.utils.Profile viewOptionsProfile = new com.renvonix.utils.Profile();
			ViewOptionsMediator.setDefaults(viewOptionsProfile);
			return viewOptionsProfile;
		}
		
		/// <summary>
		/// Holds two entries: the current scheme from ColorScheme.getDrawingDefaultScheme and an
		/// empty jgl Array for custom schemes, so a new profile starts with no custom schemes.
		/// </summary>
		private com.renvonix.utils.Profile getColorSchemeOptions()
		{
			com.renvonix.utils.Profile colorSchemeProfile;
			colorSchemeProfile = new com.renvonix.utils.Profile();
			colorSchemeProfile.setValue("Current Color Scheme", com.renvonix.utils.ColorScheme.getDrawingDefaultScheme());
			colorSchemeProfile.setValue("Custom Color Schemes", new com.fenvovio.jgl.Array());
			return colorSchemeProfile;
		}
		
		/// <summary>
		/// Recovery defaults come from RecoveryOptionsMediator and are stored by the constructor
		/// under the literal key "Recover Options".
		/// </summary>
		private com.renvonix.utils.Profile getStandardRecoveryOptions()
		{
			com.renvonix.utils.Profile recoveryProfile;
			recoveryProfile = new com.renvonix.utils.Profile();
			com.renvonix.engineering.client.RecoveryOptionsMediator.setDefaults(recoveryProfile);
			return recoveryProfile;
		}
		/// <summary>
		/// A C# const, so its value is copied into any code that uses it at compile time; changing
		/// the text requires recompiling those users.
		/// </summary>
		public const System.String MENU_PROFILE_KEY = "DrawingBrowser.Menu";
		/// <summary>
		/// Created by the static field initializer, so the private constructor runs once when the
		/// type is first used, before getSingleton can return it.
		/// </summary>
		private static DrawingProfilePrototype singleton = new DrawingProfilePrototype();
	}
}
