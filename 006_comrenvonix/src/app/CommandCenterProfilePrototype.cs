/*
 * Builds the single shared default profile for the command center. On creation it stores a
 * presence flag, a menu tree, a table of shortcut codes, three display options and a rendering
 * setting under fixed keys. The menu is this class's FILE, TOOLS, WORKSPACE, TUTORIALS and HELP
 * groups followed by whatever the base prototype's menu returns. The shortcut table is a separate
 * Profile keyed by command names. Callers reach the instance only through getSingleton, because
 * the constructor is private.
 */
namespace com.renvonix.app{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/app/ICommandCenterProfileKeys;")]
	public class CommandCenterProfilePrototype:com.renvonix.utils.ProfilePrototype,ICommandCenterProfileKeys
	{

		public const string MENU_PROFILE_KEY="CommandCenterBrowser.Menu" ;
		/// <summary>
		/// The one instance, made when the class is first used.
		/// </summary>
		private static CommandCenterProfilePrototype singleton = new CommandCenterProfilePrototype();
		/// <summary>
		/// Runs once, from the static field initializer. The menu and shortcuts are built here and
		/// stored as values, so a later call to getStandardMenu yields a new array, not the stored
		/// one. Each key is COMMAND_CENTER_PREFIX joined directly to MAIN_MENU_KEY or
		/// DEFAULT_SHORTCUTS_KEY, with no separator.
		/// </summary>
		private CommandCenterProfilePrototype():base()
			{
			setValue(ICommandCenterProfileKeys.COMMAND_CENTER_PROTOTYPE_PRESENT, java.lang.Boolean.TRUE);
			setValue(new System.Text.StringBuilder().Append(ICommandCenterProfileKeys.COMMAND_CENTER_PREFIX).Append(MAIN_MENU_KEY).ToString(), this.getStandardMenu());
			setValue(new System.Text.StringBuilder().Append(ICommandCenterProfileKeys.COMMAND_CENTER_PREFIX).Append(DEFAULT_SHORTCUTS_KEY).ToString(), this.getStandardShortcuts());
			// Each display option key is a group name and an option name joined by one backslash,
			// as in Display Options\Maximize Browsers, which starts true while the other two start
			// false.
			setValue(new System.Text.StringBuilder().Append("Display Options").Append('\\').Append("Alert on Display Errors").ToString(), java.lang.Boolean.FALSE);
			setValue(new System.Text.StringBuilder().Append("Display Options").Append('\\').Append("Maximize Browsers").ToString(), java.lang.Boolean.TRUE);
			setValue(new System.Text.StringBuilder().Append("Display Options").Append('\\').Append("Prompt For Filenames").ToString(), java.lang.Boolean.FALSE);
			// Passed as the integer 1 rather than as a Boolean like the options above.
			setValue("EnableAdvancedRendering",1);
			return ;
		}
		/// <summary>
		/// Returns the same instance on every call; nothing is created here.
		/// </summary>
		public static CommandCenterProfilePrototype getSingleton()
		{
			return singleton;
		}
		/// <summary>
		/// Builds a new array on each call. Each pair maps a menu name to its items, and an item is
		/// a command name string, a nested pair for a submenu (FILE_NEW inside FILE), or null. Null
		/// entries are copied through at their positions.
		/// </summary>
		public override object[] getStandardMenu()
		{
			object[] system= base.getStandardMenu();
			object[] standard=new object[]{
																		   new com.renvonix.utils.NameValuePair("FILE",new object[]{
																																	 new com.renvonix.utils.NameValuePair("FILE_NEW",new object[]{
																																																  "FILE_NEW_PART",
																																																  "FILE_NEW_SHEET_METAL_PART",
																																																  "FILE_NEW_ASSEMBLY",
																																																  "FILE_NEW_DRAWING",
																																																  "FILE_NEW_BOM"}),
																																	 "COMMANDCENTER_OPEN_DESIGN",
																																	 "IMPORT_FILE",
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
																																	 "CLOSE_ALL",
																																	 "EXIT_APPLICATION"}),
																		   new com.renvonix.utils.NameValuePair("TOOLS",new object[]{
																																	  "SHOW_LOG_WINDOW",
																																	  "REPLAY_SESSION",
																																	  "RESOURCE_EDITOR",
																																	  null,
																																	  "LOADED_ADDONS",
																																	  "OPEN_ADD_ON_MANAGER",
																																	  null,
																																	  "COMMANDCENTER_OPTIONS",
																																	  null,
																																	  "SHOW_CONSTITUENTS"}),
																		   new com.renvonix.utils.NameValuePair("WORKSPACE",new object[]{
																																		  "OPEN_REPOSITORY_BROWSER",
																																		  "ARRANGE",
																																		  null,
																																		  "OPENED_WINDOW_0",
																																		  "OPENED_WINDOW_1",
																																		  "OPENED_WINDOW_2",
																																		  "OPENED_WINDOW_3",
																																		  "OPENED_WINDOW_4",
																																		  "OPENED_WINDOW_5",
																																		  "WINDOW_LIST"}),
																		   new com.renvonix.utils.NameValuePair("TUTORIALS",new object[]{
																																		  "TUTORIAL_OPEN"}),
																		   new com.renvonix.utils.NameValuePair("HELP",new object[]{
																																	 "HELPITEM",
																																	 "CMD_SHORTCUT_KEYS",
																																	 "RENVONIX_FORUM",
																																	 "RENVONIX_STORE",
																																	 "ABOUT"})};
			// Standard entries come first, then the system entries. For example, with a base menu
			// of 2 entries the result has 7: indexes 0 to 4 hold FILE through HELP and index 5
			// holds system[0]. The base must return a non-null array, since its Length is read.
			object[] menu=new object[standard.Length+system.Length];
			for(int i=0;i<standard.Length;i++)
				menu[i]=standard[i];
			for(int i=0;i<system.Length;i++)
				menu[i+standard.Length]=system[i];
			return menu;
		}
		/// <summary>
		/// Defines no popup menus, and returns null rather than an empty array.
		/// </summary>
		public override com.renvonix.utils.NameValuePair[] getStandardPopups()
		{
			return null;
		}
		/// <summary>
		/// Maps command names to integer codes in a fresh Profile, which the constructor stores.
		/// Every name matches a menu item listed in this class except COMMUNITY_HOME.
		/// </summary>
		private com.renvonix.utils.Profile getStandardShortcuts()
		{
			com.renvonix.utils.Profile shortcuts=new com.renvonix.utils.Profile();
			shortcuts.setValue("COMMANDCENTER_OPEN_DESIGN",131151);
			shortcuts.setValue("HELPITEM",112);
			shortcuts.setValue("FILE_NEW_PART",196692);
			shortcuts.setValue("FILE_NEW_SHEET_METAL_PART",196684);
			shortcuts.setValue("FILE_NEW_ASSEMBLY",196674);
			shortcuts.setValue("FILE_NEW_DRAWING",196676);
			shortcuts.setValue("FILE_NEW_BOM",196685);
			shortcuts.setValue("COMMANDCENTER_OPTIONS",196687);
			shortcuts.setValue("COMMUNITY_HOME",262180);
			return shortcuts;
		}
	}
}
