/*
 * Holds the single profile prototype for the repository browser's defaults: its main menu,
 * right-click menus, toolbars and keyboard shortcuts. The private constructor builds the popup
 * menu trees and then stores every default under a REPOSITORY_PREFIX key, so the fields must be
 * assigned before getStandardPopups is read. Menus are NameValuePair trees: a name maps to an
 * array whose strings are command IDs, nested NameValuePairs are submenus, and null entries sit
 * between groups of commands. getStandardMenu places the repository menus ahead of the base
 * prototype's menus in one new array.
 */
using System;
using System.Resources;

using com.ms.win32;
using com.ms.wfc.core;
using com.ms.com;
using com.ms.vjsharp.cor;

using com.renvonix.admin;
using com.renvonix.utils;
using com.renvonix.ui;

namespace com.renvonix.repository.app
{
	/// <summary>
	/// Summary description for RepositoryProfilePrototype.
	/// </summary>
	public class RepositoryProfilePrototype : ProfilePrototype, IRepositoryProfileKeys
	{
		/// <summary>
		/// Built once when the type initialises; since the constructor is private, getSingleton is
		/// the only way to reach it.
		/// </summary>
		static RepositoryProfilePrototype singleton = new RepositoryProfilePrototype();
	
		/// <summary>
		/// Combined with a "\\" separator and a command ID to form per-command keys, as the
		/// constructor does.
		/// </summary>
		public const System.String MENU_PROFILE_KEY = "RepositoryBrowser.Menu";

		// Context Menus
		private NameValuePair folderMenu;
		/// <summary>
		/// Like the other popup fields, this is returned by reference from getStandardPopups, so
		/// every caller shares the same tree.
		/// </summary>
		private NameValuePair itemMenu;
		private NameValuePair versionMenu;
		private NameValuePair recycleBinMenu;
		private NameValuePair recycleBinFolderMenu;
		
		private RepositoryProfilePrototype()
		{
			folderMenu = new NameValuePair("FOLDER", 
				new Object[]{
					"CREATE_REPOSITORY",
					"CREATE_FOLDER",
					null,
					"DEPOSIT", 
					null,
					"REPOSITORY_COPY", "MOVE",
					null,
					"DELETE", 
					"REPOSITORY_RENAME",
					null,
					"SECURITY", 
					"REPO_CACHING", null,
					"SAVE_SNAPSHOT_OF_REPOSITORY", "CREATE_REPOSITORY_FROM_SNAPSHOT", null,
					"REPO_PROPERTIES"});

			itemMenu = new NameValuePair("ITEM", 
				new Object[]{
					"OPEN_ITEM", "OPEN_ITEM_FOR_READONLY", "OPEN_ITEM_WITH", null,
					"WITHDRAW", null,
					"CHECK_IN",
					"CHECK_OUT",
					"UNDO_CHECK_OUT", null,
					"REPOSITORY_COPY", "MOVE", "DELETE", "REPOSITORY_RENAME", 
					null,
					new NameValuePair ("WHERE_USED", new Object[] {
																"WHERE_USED_TOP_LEVEL_ASSEMBLY",
															"WHERE_USED_IMMEDIATE_PARENT_ASSEMBLY",
															"WHERE_USED_DRAWINGS","WHERE_USED_BOMS"
														}
					),
					null,
					"TOOLS_CONSTITUENTS",
					"VIEW_NOTES", null,
					"SECURITY", 
					"REPO_CACHING", null,
					"REPO_PROPERTIES"});

			versionMenu = new NameValuePair("VERSION", 
				new Object[]{
					"OPEN_ITEM_FOR_READONLY", "OPEN_ITEM_WITH",
					"TOOLS_CONSTITUENTS", null,
					"WITHDRAW", null,
					"ROLLBACK", null,
					"REPO_PROPERTIES"});

				
			recycleBinMenu = new NameValuePair("RECYCLE_BIN", new Object[]{"RESTORE","DELETE"});

			recycleBinFolderMenu = new NameValuePair("RECYCLE_BIN_FOLDER", 
				new Object[]{"EMPTY_RECYCLE_BIN", null, 
				"SECURITY"});

			// Flags that the repository defaults have been stored in this profile.
			setValue(IRepositoryProfileKeys.REPOSITORY_PROTOTYPE_PRESENT, java.lang.Boolean.TRUE);
			setValue(IRepositoryProfileKeys.REPOSITORY_PREFIX+MAIN_MENU_KEY, getStandardMenu());
			setValue(IRepositoryProfileKeys.REPOSITORY_PREFIX+TOOLBARS_KEY, getStandardToolbars());
			// Must follow the popup assignments above, because getStandardPopups returns those
			// fields and would otherwise hand over nulls.
			setValue(IRepositoryProfileKeys.REPOSITORY_PREFIX+POPUP_MENUS_KEY, getStandardPopups());
			setValue(IRepositoryProfileKeys.REPOSITORY_PREFIX+DEFAULT_SHORTCUTS_KEY, getStandardShortcuts());
			// Added in 2.6.1.3
			setValue(MENU_PROFILE_KEY+"\\"+"OPEN_ITEM", 131151);
			// Produces the key "RepositoryBrowser.Menu\\EXIT_APPLICATION"; the OPEN_ITEM value set
			// just above matches the one in getStandardShortcuts.
			setValue(MENU_PROFILE_KEY+"\\"+"EXIT_APPLICATION", 131160);
		}

		public static RepositoryProfilePrototype getSingleton()
		{
			return singleton;
		}

		
		// get the standard menu as defined by the profile prototype
		public override Object[] getStandardMenu()
		{
			// The base prototype's menus are fetched first, but they end up after the seven
			// repository menus (FILE through HELP) in the result.
			Object[] systemPrototype = base.getStandardMenu();
			// File
			Object[] specificPrototype = new Object[] {
				// File Menu
				new NameValuePair("FILE",
					 new Object[] {
						 new NameValuePair("FILE_NEW", new Object[] {
							"FILE_NEW_PART",
							"FILE_NEW_SHEET_METAL_PART",
							"FILE_NEW_ASSEMBLY",
							"FILE_NEW_DRAWING",
							"FILE_NEW_BOM"}
						),
						 null,
						 "FILE_NEW_FOLDER",
						 "FILE_NEW_REPOSITORY",
						 null,
						 "OPEN_ITEM", "OPEN_ITEM_FOR_READONLY",
						 "OPEN_ITEM_WITH",
						 null,
						 "DEPOSIT", "WITHDRAW",
						 null,
						 "REPO_PROPERTIES",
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
						 "CLOSE_WINDOW"}
				),
				// Edit menu
				new NameValuePair("EDIT",
					 new Object[] {
						 "UNDO",
						 "REDO",
						 null,
						 "REPOSITORY_COPY", "MOVE",
						 null,
						 "DELETE",
						 "SELECT_ALL",
						 "REPOSITORY_RENAME"
					 }),
				// View Menu
				new NameValuePair("VIEW",
					 new Object[] {
						 new NameValuePair("FILTERS", new Object[] {
							"FILTER_ALL",
							"FILTER_DRAWINGS",
							"FILTER_DESIGNS",
							"FILTER_BOM",
							"FILTER_SYMBOLS",
							"FILTER_UNKNOWN"
						}),
					 "REFRESH", null,
					 "VIEW_VERSION_HISTORY", "VIEW_PROPERTIES",
					 null,
					 "CUSTOM_TOOLBARS"
					 }),
				// Search Menu
				new NameValuePair("SEARCH",
					 new Object[] {
						"REPOSITORY_SEARCH", 
						"REPOSITORY_LAST_SEARCH"
					 }),
				// Tools Menu
				new NameValuePair("TOOLS",
					 new Object[] {
						 "SECURITY", "REPO_CACHING", null,
						 "CHECK_IN", "CHECK_OUT", "UNDO_CHECK_OUT", null,
						 "REPOSITORY_DEFINE_CUSTOM_PROPERTIES", null,
						 "VIEW_NOTES", null,
						 "TOOLS_CONSTITUENTS", null,
						 "ROLLBACK", "PURGE",
						 null,
						 "EMPTY_RECYCLE_BIN", "RESTORE", null,
						 "SHOW_LOG_WINDOW", "REPLAY_SESSION", null,
						 "SAVE_SNAPSHOT_OF_REPOSITORY","CREATE_REPOSITORY_FROM_SNAPSHOT", null,
						 "REPO_OPTIONS"
					 }),
				// Window Menu
				new NameValuePair("WORKSPACE",
					 new Object[] {
						 "OPEN_COMMANDCENTER",
						 "OPEN_WORKAREA",
						 "OPEN_REPOSITORY_BROWSER",
						 null,
						 "ARRANGE",
						 null,
						 "OPENED_WINDOW_0",
						 "OPENED_WINDOW_1",
						 "OPENED_WINDOW_2",
						 "OPENED_WINDOW_3",
						 "OPENED_WINDOW_4",
						 "OPENED_WINDOW_5",
						 "WINDOW_LIST"}),
				// Help Menu
				new NameValuePair("HELP",
					 new Object[] {
						 "HELPITEM",
						 "TUTORIALS",
						 "RENVONIX_FORUM",
						 "RENVONIX_STORE",
						 "ABOUT"
					 })};

			// The length is the sum of both arrays: with 3 base entries the result holds 10, and
			// the base entries take indexes 7 to 9; an empty base array leaves just the repository
			// menus.
			Object[] newPrototype = new Object[specificPrototype.Length + systemPrototype.Length]; 
			
			for (int i=0; i<specificPrototype.Length; i++)
			{
				newPrototype[i] = specificPrototype[i];
			}

			for (int i=0; i<systemPrototype.Length; i++)
			{
				// Shifted past the repository menus so nothing in them is overwritten.
				newPrototype[i+specificPrototype.Length] = systemPrototype[i];
			}
			
			return newPrototype;
		}
		
		// get the standard popups as defined by the profile prototype
		public override NameValuePair[] getStandardPopups()
		{
			// The order here (folder, item, recycle bin, version, recycle bin folder) is the order
			// callers receive, and it differs from the order the fields are declared in.
			return new NameValuePair[] {folderMenu,itemMenu,recycleBinMenu,versionMenu,recycleBinFolderMenu};
		}
		
		/// <summary>
		/// The "toolbars" value lists toolbar names, and each name is also the key of a sub-profile
		/// holding that toolbar's settings and buttons. Both toolbars share dock value 1 and differ
		/// in band index (0 and 1) and width (400 and 200).
		/// </summary>
		private Profile getStandardToolbars() 
		{
			Profile toolbarsProfile = new Profile();
			toolbarsProfile.setValue("toolbars", new String[] {"STANDARD_TOOLBAR", "REPOSITORY_TOOLS_TOOLBAR"});
			
			Profile standard = new Profile();
			standard.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			standard.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			standard.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			standard.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(0));
			standard.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(400));
			// The first button is a NameValuePair that groups the five new-file commands under
			// FILE_NEW_PART, which is why this list is an Object array while the tools toolbar
			// uses a String array.
			standard.setValue("buttons", new Object[] {
				new NameValuePair("FILE_NEW_PART", new Object[] {
					"FILE_NEW_PART",
					"FILE_NEW_SHEET_METAL_PART",
					"FILE_NEW_ASSEMBLY",
					"FILE_NEW_DRAWING",
					"FILE_NEW_BOM"}
				),
				 "CREATE_FOLDER", "CREATE_REPOSITORY", null,
				 "OPEN_ITEM", "OPEN_ITEM_FOR_READONLY", 
				 "REFRESH",
				 null,
				 "REPOSITORY_COPY", "MOVE", "DELETE", "REPOSITORY_RENAME", null,
				 "UNDO", "REDO", null,
				 "VIEW_VERSION_HISTORY", "VIEW_PROPERTIES"});
			toolbarsProfile.setValue("STANDARD_TOOLBAR", standard);
			
			Profile advanced = new Profile();
			advanced.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
			advanced.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
			advanced.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
			advanced.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(1));
			advanced.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
			advanced.setValue("buttons", new String[] {
				"SECURITY", "REPO_CACHING", null,
					 "CHECK_IN", "CHECK_OUT", "UNDO_CHECK_OUT", null,
					 "VIEW_NOTES",
					 "TOOLS_CONSTITUENTS", null,
					 "ROLLBACK", "PURGE"});
			toolbarsProfile.setValue("REPOSITORY_TOOLS_TOOLBAR", advanced);
			
			return toolbarsProfile;
		}
		
		private void setStandardControlLocations()
		{
		}
		
		
		/// <summary>
		/// Maps each command ID to an integer shortcut value; the constructor stores these under
		/// DEFAULT_SHORTCUTS_KEY with the repository prefix.
		/// </summary>
		private Profile getStandardShortcuts() 
		{
			Profile shortcutProfile = new Profile();
			 shortcutProfile.setValue("OPEN_ITEM", 131151);				 
			 shortcutProfile.setValue("OPEN_ITEM_FOR_READONLY", 131154);				 
			 shortcutProfile.setValue("DEPOSIT", 131140);				 
			 shortcutProfile.setValue("WITHDRAW", 131159);				 
			 shortcutProfile.setValue("UNDO", 131162);				 
			 shortcutProfile.setValue("REDO", 131161);				 
			 shortcutProfile.setValue("REFRESH", 116);				 
			 shortcutProfile.setValue("VIEW_VERSION_HISTORY", 117);				 
			 shortcutProfile.setValue("VIEW_PROPERTIES", 118);				 
			 shortcutProfile.setValue("REPOSITORY_SEARCH", 131142);				 
			 shortcutProfile.setValue("CHECK_IN", 131157);				 
			 shortcutProfile.setValue("CHECK_OUT", 131147);				 
			 shortcutProfile.setValue("UNDO_CHECK_OUT", 196683);				 
			 shortcutProfile.setValue("HELPITEM", 112);				 
			 shortcutProfile.setValue("SELECT_ALL", 131137);				 
			 shortcutProfile.setValue("FILE_NEW_PART", 196692);				 
			 shortcutProfile.setValue("FILE_NEW_SHEET_METAL_PART", 196684);				 
			 shortcutProfile.setValue("FILE_NEW_ASSEMBLY", 196674);				 
			 shortcutProfile.setValue("FILE_NEW_DRAWING", 196676);				 
			 shortcutProfile.setValue("FILE_NEW_BOM", 196685);				 
			 shortcutProfile.setValue("FILE_NEW_FOLDER", 196678);				 
			 shortcutProfile.setValue("FILE_NEW_REPOSITORY", 196677);				 
			 shortcutProfile.setValue("REPO_OPTIONS", 196687);				 
			 return shortcutProfile;
		}
		
	}
}
