/*
 * Supplies the key strings used to store toolbar, menu, popup and shortcut settings, along with
 * default menu definitions. Subclasses override the menu methods; these defaults give one go menu
 * and empty standard menus and popups.
 */
namespace com.renvonix.utils
{
	using System;
	
	
	public abstract class ProfilePrototype : Profile, com.renvonix.executive.locale.resources.IStrings
	{
		public const System.String TOOLBAR_BANDBREAK_KEY = "bandbreak";
		public const System.String TOOLBAR_BANDINDEX_KEY = "band index";
		public const System.String TOOLBAR_VISIBLE_KEY = "visible";
		public const System.String TOOLBAR_WIDTH_KEY = "width";
		public const System.String TOOLBAR_DOCK_KEY = "dock";
		/// <summary>
		/// This key and TOOLBAR_BUTTONS_KEY have the same value, so both name the same stored
		/// entry.
		/// </summary>
		public const System.String TOOLBAR_ITEMS_KEY = "buttons";
		
		public const System.String TOOLBAR_BUTTONS_KEY = "buttons";
		public const System.String TOOLBUTTON_BUDDY_KEY = "buttonBuddy";
		
		public const System.String MAIN_MENU_KEY = "MAIN_MENU";
		public const System.String TOOLBARS_KEY = "TOOLBARS";
		public const System.String CUSTOM_TOOLBAR_DEFINITIONS_KEY = "Custom Toolbar Definitions";
		public const System.String TOOLBAR_IDS = "Toolbar IDS";
		public const System.String POPUP_MENUS_KEY = "POPUP_MENUS";
		public const System.String DEFAULT_SHORTCUTS_KEY = "DEFAULT_SHORTCUTS";
		public const System.String CANVAS_POPUP_MENUS_KEY = "CANVAS_POPUP_MENUS";
		public const System.String FEATURESMAP = "FEATURES";
		public const System.String TOOLBAR_CUSTOM_KEY = "Custom";
		public const System.String TOOLBAR_NAME_KEY = "Toolbar Name";
		public const System.String TOOLBAR_ID_KEY = "Toolbar ID";

		/// <summary>
		/// Defines the 'go' menu
		/// </summary>
		/// <returns>
		/// </returns>
		public virtual System.Object[] getGoMenu()
		{
			// A single pair named "GO" whose value is an array holding one item, "OPEN_WORKAREA".
			return new System.Object[] { new com.renvonix.utils.NameValuePair("GO", new System.Object[] { "OPEN_WORKAREA" }) };
		}
		/// <summary>
		/// Defines the items in the "standard", main menus
		/// </summary>
		/// <returns>
		/// </returns>
		public virtual System.Object[] getStandardMenu()
		{
			// Empty by default, so unless a subclass overrides it there are no standard menu
			// items.
			return new System.Object[] { };
		}
		/// <summary>
		/// Defines the context menus of renvonix's various page items
		/// </summary>
		/// <returns>
		/// </returns>
		public virtual NameValuePair[] getStandardPopups()
		{
			// Empty by default; subclasses supply the page item context menus as name-value pairs.
			return new NameValuePair[] { };
		}
	}
}
