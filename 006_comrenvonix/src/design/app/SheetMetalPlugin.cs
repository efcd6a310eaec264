/*
 * Integrates sheet-metal part editing into the Design client. The constructor reads menu, shortcut
 * and popup definitions from the user profile under the sheet-metal key prefix. The menu and popup
 * getters turn those definitions into UI objects through the supplied IMenuBuilder on first
 * request and cache the results. Command maps are also created lazily, and edit requests fall back
 * to the view map when the client context does not allow sheet metal. isAssociatedPlugin claims a
 * context only when it is a design context editing a sheet-metal part.
 */
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.server;
using com.renvonix.ui;
using com.renvonix.utils;

using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
    /// <summary>
    /// Provides support for customization of the Design client.
    /// </summary>
    public class SheetMetalPlugin : EditorPlugin
    {
        private Profile menuShortcuts = null;
        private MenuCommandAdapter[] menus = null;
        private object[] menuNameValuePairs = null;

        private object[] canvasPopupMenuItems = null;
        private com.renvonix.ui.PopupMenu canvasPopupMenu = null;
        private NameValuePair[] popupMenuPairs = null;
        private com.renvonix.ui.PopupMenu.Connector[] popupMenuConnectors = null;

        private CommandMap editCommandMap = null;
        private CommandMap viewCommandMap = null;

        public SheetMetalPlugin(Profile userProfile)
        {
            // Each profile entry is cast directly, so an entry stored under a different type
            // throws InvalidCastException when the plugin is constructed.
            menuNameValuePairs = (object[])userProfile.getValue(ISheetMetalProfileKeys.SHEET_METAL_PREFIX + "MAIN_MENU");
            menuShortcuts = (Profile)userProfile.getValue(ISheetMetalProfileKeys.SHEET_METAL_PREFIX + "DEFAULT_SHORTCUTS");
            canvasPopupMenuItems = (object[])userProfile.getValue(ISheetMetalProfileKeys.SHEET_METAL_PREFIX + "CANVAS_POPUP_MENUS");
            popupMenuPairs = (NameValuePair[])userProfile.getValue(ISheetMetalProfileKeys.SHEET_METAL_PREFIX + "POPUP_MENUS");
        }

        public override com.renvonix.ui.PopupMenu getCanvasPopupMenu(IMenuBuilder builder)
        {
            // The menu is built on the first call only, so later calls ignore their builder
            // argument and return the cached menu.
            if (null == canvasPopupMenu) canvasPopupMenu = builder.buildCanvasPopupMenu(canvasPopupMenuItems);
            return canvasPopupMenu;
        }


        public override CommandMap getEditCommandMap ()
        {
        	// Without sheet-metal permission, callers get the view map instead, and
        	// isEditCommandMap then reports false for it.
        	if (ClientContext.getSingleton().mayUseSheetMetal())
        	{
	            if (editCommandMap == null) editCommandMap = new SheetMetalEditCommandMap();
    	        return editCommandMap;
    	    } else {
    	    	return getViewCommandMap();
    	    }
        }

        public override Icon getIcon()
        {
            return (Icon)LImage.getLocalizedImage("SHEETMETALDOC");
        }

        public override MenuCommandAdapter[] getMenus(IMenuBuilder builder)
        {
            if (null == menus) menus = builder.buildMenus(menuNameValuePairs);
            return menus;
        }

        public override Profile getMenuShortcuts()
        {
            return menuShortcuts;
        }

        public override com.renvonix.ui.PopupMenu.Connector[] getPopupConnectors(IMenuBuilder builder)
        {
            // Connectors are built from the same pairs that getPopupNameValuePairs returns raw,
            // and they are cached after the first build.
            if (null == popupMenuConnectors) popupMenuConnectors = builder.buildConnectors(popupMenuPairs);
            return popupMenuConnectors;
        }

        public override NameValuePair[] getPopupNameValuePairs()
        {
            return popupMenuPairs;
        }

        public override string getProfileKeyPrefix()
        {
            return ISheetMetalProfileKeys.SHEET_METAL_PREFIX;
        }

        public override ProfilePrototype getProfilePrototype()
        {
            return SheetMetalProfilePrototype.getSingleton();
        }

        public override int getType()
        {
            return 4;
        }

        public override CommandMap getViewCommandMap()
        {
            // This one instance is shared with the fallback path in getEditCommandMap.
            if (viewCommandMap == null) viewCommandMap = new SheetMetalViewCommandMap();
            return viewCommandMap;
        }

        public override bool hasExplorerPopups()
        {
            return true;
        }

        public override bool isAssociatedPlugin(EngineeringContext context)
        {
            // The casts run only after the is test passes, because && short-circuits, so any other
            // context type returns false.
            return context is DesignContext && ((DesignContext) context).getIsEditingPart() && ((DesignContext) context).isSheetMetal();
        }

        public override bool isEditCommandMap(CommandMap map)
        {
            // The test is by type, so any SheetMetalEditCommandMap instance counts, not just the
            // cached one.
            return map is SheetMetalEditCommandMap;
        }
        
        public override string getAdDiscoveryResource ()
        {
        	return "WorkspaceBannerURLPart";
        }
    }
}
