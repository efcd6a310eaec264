/*
 * Builds one shared set of default settings for the bill-of-materials workspace and stores it in
 * the inherited profile when the class is first loaded. The private constructor fills keyed
 * entries with a main menu, a popup menu, toolbars, keyboard shortcuts, a command-category map and
 * two nested option profiles, each produced by a helper method. Menus are nested arrays: a
 * NameValuePair holds a caption key with its child entries, a plain string names a command, and
 * null entries sit between groups. Callers reach the filled instance only through getSingleton.
 */
using System;

namespace com.renvonix.BOM.app
{
	/// <summary>
	/// Inherits setValue and the base menu from ProfilePrototype; names such as TOOLBARS_KEY,
	/// FEATURESMAP and the TOOLBAR_* keys are used unqualified, so they resolve to inherited
	/// members of the base class or the implemented interface.
	/// </summary>
	public class BOMProfilePrototype : com.renvonix.utils.ProfilePrototype, IBOMProfileKeys
	{
		/// <summary>
		/// Built by the static initializer, so the whole profile exists before the first
		/// getSingleton call returns, and every caller shares this one object.
		/// </summary>
		private static BOMProfilePrototype singleton = new BOMProfilePrototype();
		
		/// <summary>
		/// Private, so instances exist only through the static field; every value is set here, so
		/// the profile is complete once construction ends.
		/// </summary>
		private BOMProfilePrototype()
		{
			setValue(IBOMProfileKeys.BOM_PROTOTYPE_PRESENT, java.lang.Boolean.TRUE);
			// Each prefixed key is BOM_PREFIX followed by a suffix; with a prefix of "X." this
			// gives "X.BOM.Menu". getStandardMenu is the override below, so this value also
			// carries the base class's menu entries.
			setValue(new java.lang.StringBuffer().append(IBOMProfileKeys.BOM_PREFIX).append("BOM.Menu").ToString(), getStandardMenu());
			setValue(new java.lang.StringBuffer().append(IBOMProfileKeys.BOM_PREFIX).append(TOOLBARS_KEY).ToString(), getStandardToolbars());
			setValue(new java.lang.StringBuffer().append(IBOMProfileKeys.BOM_PREFIX).append("BOM.PopupMenu").ToString(), getPopupMenu());
			setValue(new java.lang.StringBuffer().append(IBOMProfileKeys.BOM_PREFIX).append(DEFAULT_SHORTCUTS_KEY).ToString(), getStandardShortcuts());
			setValue(new java.lang.StringBuffer().append(IBOMProfileKeys.BOM_PREFIX).append(FEATURESMAP).ToString(), getFeatures());
			// These two keys are plain literals without BOM_PREFIX, and each value is a fresh
			// nested Profile rather than an array.
			setValue("Bill of Materials Workspace", getStandardBOMOptions());
			setValue("Recover Options", getStandardRecoveryOptions());
		}
		
		public static BOMProfilePrototype getSingleton()
		{
			return singleton;
		}
		
		/// <summary>
		/// Puts the eight BOM top-level menus first and appends whatever the base class returns
		/// after them, so base entries always follow HELP.
		/// </summary>
		public override object[] getStandardMenu()
		{
			object[] baseMenu = base.getStandardMenu();
			// The size matches the eight assignments below; adding a top-level menu means raising
			// this count, or the new index throws IndexOutOfRangeException.
			object[] menu = new object[8];
			// FILE nests a FILE_NEW submenu of five creation commands, and MRU_0 to MRU_9 name ten
			// recent-file slots.
			menu[0] = new com.renvonix.utils.NameValuePair("FILE", new object[] {
				new com.renvonix.utils.NameValuePair("FILE_NEW", new object[] {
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
				"SAVE_ALL",
				"EXPORT_FILE",
				null,
				"CMD_PUBLISH_TO_PDF_FILE",
				"CMD_CONTINUE_PUBLISHING",
				null,
				"CMD_PRINT_PREVIEW",
				"PRINT_DRAWING",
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
			menu[1] = new com.renvonix.utils.NameValuePair("EDIT", new object[] {
				"UNDO",
				"REDO",
				null,
				"APPEND_ROW",
				"INSERT_COLUMN",
				"CLEAR_SELECTION",
				"DELETE",
				null,
				"USE_SYSTEM_VALUE"
			});
			menu[2] = new com.renvonix.utils.NameValuePair("VIEW", new object[] {
				"VIEW_HIDDEN_ROWS",
				"BOTTOM_UP_DISPLAY",
				null,
				"SELECT_TOOLBARS",
				"CUSTOM_TOOLBARS"
			});
			menu[3] = new com.renvonix.utils.NameValuePair("FORMAT", new object[] {
				new com.renvonix.utils.NameValuePair("BOM_ROW", new object[] {
					"ROW_HIDE",
					"ROW_UNHIDE",
					"ROW_HEIGHT"
				}),
				null,
				new com.renvonix.utils.NameValuePair("HEADER_ALIGNMENT", new object[] {
					"HEADER_ALIGN_LEFT",
					"HEADER_ALIGN_CENTER",
					"HEADER_ALIGN_RIGHT"
				}),
				new com.renvonix.utils.NameValuePair("DATA_ALIGNMENT", new object[] {
					"DATA_ALIGN_LEFT",
					"DATA_ALIGN_CENTER",
					"DATA_ALIGN_RIGHT"
				}),
				"AUTOFIT_COLUMN",
				null,
				"HEADER_FONT",
				"DATA_FONT",
				null,
				new com.renvonix.utils.NameValuePair("BOM_TABLE_STYLE", new object[] {
					"NO_LINES",
					"ROW_LINES",
					"COLUMN_LINES",
					"ROW_COLUMN_LINES"
				})
			});
			menu[4] = new com.renvonix.utils.NameValuePair("BOM_DATA", new object[] {
				new com.renvonix.utils.NameValuePair("SORT", new object[] {
					"SORT_ASCENDING",
					"SORT_DESCENDING"
				}),
				"RESEQUENCE",
				null,
				"UPDATE"
			});
			menu[5] = new com.renvonix.utils.NameValuePair("TOOLS", new object[] {
				"COMMANDCENTER_OPTIONS"
			});
			menu[6] = new com.renvonix.utils.NameValuePair("WORKSPACE", new object[] {
				"OPEN_COMMANDCENTER",
				null,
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
			menu[7] = new com.renvonix.utils.NameValuePair("HELP", new object[] {
				"HELPITEM",
				"TUTORIALS",
				"RENVONIX_FORUM",
				"RENVONIX_STORE",
				"ABOUT"
			});
			// Worked example: with two base entries, combined has 10 slots; the BOM menus fill 0
			// to 7 and the base entries land at 8 and 9. An empty base array leaves a copy of the
			// eight BOM menus.
			object[] combined = new object[baseMenu.Length + menu.Length];
			for (int i = 0; i < menu.Length; i++)
			{
				combined[i] = menu[i];
			}
			// Offsetting by menu.Length keeps base entries from overwriting the BOM menus.
			for (int i = 0; i < baseMenu.Length; i++)
			{
				combined[i + menu.Length] = baseMenu[i];
			}
			return combined;
		}
		
		/// <summary>
		/// Returns a new Profile that UnitOptions and then DimensionStyle both fill with their
		/// prototype defaults; the constructor stores it under the workspace key.
		/// </summary>
		private com.renvonix.utils.Profile getStandardBOMOptions()
		{
			com.renvonix.utils.Profile prof = new com.renvonix.utils.Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(prof);
			com.renvonix.engineering.DimensionStyle.setPrototypeDefaults(prof);
			return prof;
		}
		
		/// <summary>
		/// Returns a new Profile filled with RecoveryOptionsMediator defaults, stored under the
		/// recovery key.
		/// </summary>
		private com.renvonix.utils.Profile getStandardRecoveryOptions()
		{
			com.renvonix.utils.Profile prof = new com.renvonix.utils.Profile();
			com.renvonix.engineering.client.RecoveryOptionsMediator.setDefaults(prof);
			return prof;
		}
		
		/// <summary>
		/// Maps command names, spelled as in the menus and toolbars, to integer key codes; each
		/// setValue call adds one binding to a new Profile.
		/// </summary>
		private com.renvonix.utils.Profile getStandardShortcuts()
		{
			com.renvonix.utils.Profile prof = new com.renvonix.utils.Profile();
			prof.setValue("FILE_NEW_PART", 196692);
			prof.setValue("FILE_NEW_SHEET_METAL_PART", 196684);
			prof.setValue("FILE_NEW_ASSEMBLY", 196674);
			prof.setValue("FILE_NEW_DRAWING", 196676);
			prof.setValue("FILE_NEW_BOM", 196685);
			prof.setValue("OPEN_DESIGN", 131151);
			prof.setValue("SAVE_DESIGN", 131155);
			prof.setValue("SAVE_DESIGN_AS", 196691);
			prof.setValue("SAVE_ALL", 196694);
			prof.setValue("PRINT_DRAWING", 131152);
			prof.setValue("SELECTALL", 131137);
			prof.setValue("CUT", 131160);
			prof.setValue("COPY", 131139);
			prof.setValue("PASTE", 131158);
			prof.setValue("CLEAR_SELECTION", 46);
			prof.setValue("UNDO", 131162);
			prof.setValue("REDO", 131161);
			prof.setValue("HELPITEM", 112);
			prof.setValue("TOGGLE_WORKSPACES", 131081);
			prof.setValue("COMMANDCENTER_OPTIONS", 196687);
			return prof;
		}
		
		/// <summary>
		/// Returns the context menu as a flat 12-slot array. Slots 2, 5, 8 and 10 hold null between
		/// groups, and unlike the main menu it is not combined with any base entries.
		/// </summary>
		private object[] getPopupMenu()
		{
			object[] menu = new object[12];
			menu[0] = new com.renvonix.utils.NameValuePair("BOM_ROW", new object[] {
				"ROW_APPEND",
				"ROW_DELETE",
				"ROW_HIDE",
				"ROW_UNHIDE",
				"ROW_HEIGHT"
			});
			menu[1] = new com.renvonix.utils.NameValuePair("BOM_COLUMN", new object[] {
				"COLUMN_INSERT",
				"COLUMN_DELETE",
				"AUTOFIT"
			});
			menu[2] = null;
			menu[3] = new com.renvonix.utils.NameValuePair("HEADER_ALIGNMENT", new object[] {
				"HEADER_ALIGN_LEFT",
				"HEADER_ALIGN_CENTER",
				"HEADER_ALIGN_RIGHT"
			});
			menu[4] = new com.renvonix.utils.NameValuePair("DATA_ALIGNMENT", new object[] {
				"DATA_ALIGN_LEFT",
				"DATA_ALIGN_CENTER",
				"DATA_ALIGN_RIGHT"
			});
			menu[5] = null;
			menu[6] = "HEADER_FONT";
			menu[7] = "DATA_FONT";
			menu[8] = null;
			menu[9] = new com.renvonix.utils.NameValuePair("SORT", new object[] {
				"SORT_ASCENDING",
				"SORT_DESCENDING"
			});
			menu[10] = null;
			menu[11] = "USE_SYSTEM_VALUE";
			return menu;
		}
		
		/// <summary>
		/// Returns a Profile whose "toolbars" entry lists four toolbar names; each name is also a
		/// key holding that toolbar's own Profile of layout settings and buttons.
		/// </summary>
		private com.renvonix.utils.Profile getStandardToolbars()
		{
			com.renvonix.utils.Profile standardToolbars = new com.renvonix.utils.Profile();
			// The listed order differs from the order in which the toolbars are built below; each
			// listed name matches a key set later in this method.
			standardToolbars.setValue("toolbars", new string[]{"STANDARD_TOOLBAR", "PDF_PUBLISHING_TOOLBAR", "EDIT_TOOLBAR", "VIEW_TOOLBAR"});
			// All four toolbars are visible, use dock value 1 and have no band break; they differ
			// only in band index, width and buttons, here 0 and 200.
			com.renvonix.utils.Profile standardToolbarTB = new com.renvonix.utils.Profile();
			standardToolbarTB.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			standardToolbarTB.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			standardToolbarTB.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			standardToolbarTB.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(0));
			standardToolbarTB.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			// The first button is a NameValuePair named FILE_NEW_PART holding the same five
			// creation commands as the FILE_NEW submenu; null entries sit between button groups.
			standardToolbarTB.setValue("buttons", new object[] {
				new com.renvonix.utils.NameValuePair("FILE_NEW_PART", new object[] {
					"FILE_NEW_PART",
					"FILE_NEW_SHEET_METAL_PART",
					"FILE_NEW_ASSEMBLY",
					"FILE_NEW_DRAWING",
					"FILE_NEW_BOM"
				}),
				"OPEN_DESIGN",
				"SAVE_DESIGN",
				null,
				"EXPORT_FILE",
				null,
				"UNDO",
				"REDO"
			});
			standardToolbars.setValue("STANDARD_TOOLBAR", standardToolbarTB);
			// Band index 1 and width 100; this Profile holds the update and sort commands and is
			// stored under EDIT_TOOLBAR.
			com.renvonix.utils.Profile pdfpTB = new com.renvonix.utils.Profile();
			pdfpTB.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			pdfpTB.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			pdfpTB.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			pdfpTB.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(1));
			pdfpTB.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(100));
			pdfpTB.setValue("buttons", new object[]{"UPDATE", "SORT_ASCENDING", "SORT_DESCENDING"});
			standardToolbars.setValue("EDIT_TOOLBAR", pdfpTB);
			// Band index 2 and width 100, stored under VIEW_TOOLBAR; its line-style NameValuePair
			// offers the same four choices as the BOM_TABLE_STYLE submenu.
			com.renvonix.utils.Profile drawTB = new com.renvonix.utils.Profile();
			drawTB.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			drawTB.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			drawTB.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			drawTB.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(2));
			drawTB.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(100));
			drawTB.setValue("buttons", new object[] {
				"BOTTOM_UP_DISPLAY",
				new com.renvonix.utils.NameValuePair("ROW_COLUMN_LINES", new object[] {
					"NO_LINES",
					"ROW_LINES",
					"COLUMN_LINES",
					"ROW_COLUMN_LINES"
				}),
				"ALIGN_LEFT",
				"ALIGN_CENTER",
				"ALIGN_RIGHT",
				"FONT"
			});
			standardToolbars.setValue("VIEW_TOOLBAR", drawTB);
			com.renvonix.utils.Profile pubTB = new com.renvonix.utils.Profile();
			pubTB.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			pubTB.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			pubTB.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			// Band index 20, set against 0, 1 and 2 for the other three toolbars.
			pubTB.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(20));
			pubTB.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			pubTB.setValue("buttons", new object[]{"CMD_PUBLISH_TO_PDF_FILE", "CMD_CONTINUE_PUBLISHING"});
			standardToolbars.setValue("PDF_PUBLISHING_TOOLBAR", pubTB);
			return standardToolbars;
		}
		
		/// <summary>
		/// Builds a HashMap from command-category keys to the command names each category offers.
		/// Because the method is virtual, the constructor's call reaches any override.
		/// </summary>
		public virtual com.fenvovio.jgl.HashMap getFeatures()
		{
			com.fenvovio.jgl.HashMap featuresmap = new com.fenvovio.jgl.HashMap();
			// Each add pairs one category string with a string array; the eight categories follow
			// the order of the main menu's eight top-level menus, from FILE to HELP.
			featuresmap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_BOMS_FILE", new string[]{"FILE_NEW_PART", "FILE_NEW_SHEET_METAL_PART", "FILE_NEW_ASSEMBLY", "FILE_NEW_DRAWING", "FILE_NEW_BOM", "OPEN_DESIGN", "SAVE_DESIGN", "SAVE_DESIGN_AS", "SAVE_ALL", "EXPORT_FILE", "CMD_PUBLISH_TO_PDF_FILE", "CMD_CONTINUE_PUBLISHING", "PRINT_DRAWING"});
			featuresmap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_BOMS_EDIT", new string[]{"UNDO", "REDO", "APPEND_ROW", "INSERT_COLUMN", "CLEAR_SELECTION", "DELETE", "USE_SYSTEM_VALUE"});
			featuresmap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_BOMS_VIEW", new string[]{"ALIGN_LEFT", "ALIGN_CENTER", "ALIGN_RIGHT", "FONT", "VIEW_HIDDEN_ROWS", "BOTTOM_UP_DISPLAY", "SELECT_TOOLBARS", "CUSTOM_TOOLBARS"});
			featuresmap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_BOMS_FORMAT", new string[]{"ROW_HIDE", "ROW_UNHIDE", "CMD_BOM_ROW_HEIGHT", "AUTOFIT_COLUMN", "NO_LINES", "ROW_LINES", "COLUMN_LINES", "ROW_COLUMN_LINES"});
			featuresmap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_BOMS_DATA", new string[]{"SORT_ASCENDING", "SORT_DESCENDING", "RESEQUENCE", "UPDATE"});
			featuresmap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_BOMS_TOOLS", new string[]{"COMMANDCENTER_OPTIONS"});
			featuresmap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_BOMS_WINDOW", new string[]{"OPEN_COMMANDCENTER", "ARRANGE"});
			featuresmap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_BOMS_HELP", new string[]{"HELPITEM", "TUTORIALS", "RENVONIX_FORUM", "ABOUT"});
			return featuresmap;
		}
	}
}
