/*
 * Supplies the menus, shortcuts, popups, command maps and icon for the assembly exploded-view
 * editor. The constructor reads four settings from the user profile, each found under the
 * exploded-view prefix plus a fixed suffix, and keeps them in fields. The main menus, canvas popup
 * and popup connectors are built from those settings by the IMenuBuilder passed to the first call.
 * They are then cached, so later calls return the same objects and ignore their builder. The edit
 * and view command maps are likewise created on first request. isAssociatedPlugin ties the plugin
 * to design contexts whose current design is an assembly with an exploded-view session.
 */
using System;
using com.renvonix.engineering.client;
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
public class AssemblyExplodedViewPlugin : EditorPlugin
{
    private Profile menuShortcuts;
    private MenuCommandAdapter[] menus;

    private Object[]         menuNameValuePairs;

    private Object[]				canvasPopupMenuItems;
    private PopupMenu				canvasPopupMenu;

    private NameValuePair[]  popupMenuPairs;
    private PopupMenu.Connector[]	popupMenuConnectors;
    private CommandMap editCommandMap;
    private CommandMap viewCommandMap;

    //--------------------------------------------------------------------------
    public AssemblyExplodedViewPlugin(Profile userProfile)
    {
        // Each value is cast to the type its consumer needs; a value of another type fails here
        // with a cast exception, while a null value leaves the field null.
        menuNameValuePairs = (Object[])userProfile.getValue(
            IAssemblyExplodedViewProfileKeys.
            ASSEMBLYEXPLODEDVIEW_PREFIX + "MAIN_MENU");
        menuShortcuts = (Profile) userProfile.getValue(
            IAssemblyExplodedViewProfileKeys.
            ASSEMBLYEXPLODEDVIEW_PREFIX + "DEFAULT_SHORTCUTS");

        canvasPopupMenuItems = (Object[])userProfile.getValue(
            IAssemblyExplodedViewProfileKeys.
            ASSEMBLYEXPLODEDVIEW_PREFIX + "CANVAS_POPUP_MENUS");

        popupMenuPairs = (NameValuePair[])userProfile.getValue(
            IAssemblyExplodedViewProfileKeys.
            ASSEMBLYEXPLODEDVIEW_PREFIX + "POPUP_MENUS");
     }


	//--------------------------------------------------------------------------
	public override PopupMenu getCanvasPopupMenu(IMenuBuilder builder)
	{
		// Built once from the profile items; later calls return the cached menu whatever builder
		// they pass.
		if (canvasPopupMenu == null)
		{
			canvasPopupMenu = builder.buildCanvasPopupMenu(canvasPopupMenuItems);
		}
		
		return canvasPopupMenu;
	}
    //----------------------------------------------------------------------
    public override CommandMap getEditCommandMap()
    {
        if (editCommandMap == null)
        {
            // Created on first request and reused; isEditCommandMap recognises maps of this type.
            editCommandMap = new AssemblyExplodeCommandMap();
        }

        return editCommandMap;
    }


    //--------------------------------------------------------------------------
    public override Icon getIcon() 
    {
        return (Icon)LImage.getLocalizedImage("ASSEMBLYDOC");
    }    
    //--------------------------------------------------------------------------
    public override MenuCommandAdapter[] getMenus(IMenuBuilder builder)
    {
        if (menus == null)
        {
            // Menus are built from the main-menu pairs on the first call only.
            menus = builder.buildMenus(menuNameValuePairs);
        }

        return menus;
    }
    //--------------------------------------------------------------------------
    public override Profile getMenuShortcuts()
    {
        return menuShortcuts;
    }
    //--------------------------------------------------------------------------
    public override PopupMenu.Connector[] getPopupConnectors(IMenuBuilder builder)
    {
        if (popupMenuConnectors == null)
        {
            // Connectors are built once from the same pairs getPopupNameValuePairs returns.
            popupMenuConnectors = builder.buildConnectors(popupMenuPairs);
        }

        return popupMenuConnectors;
    }
    //--------------------------------------------------------------------------
    public override NameValuePair[] getPopupNameValuePairs()
    {
        return popupMenuPairs;
    }
    //--------------------------------------------------------------------------
    public override String getProfileKeyPrefix()
    {
        // The same prefix the constructor joins with suffixes to find its settings.
        return IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PREFIX;
    }
    //--------------------------------------------------------------------------
    public override ProfilePrototype getProfilePrototype()
    {
        // The same singleton the module adds to profiles that lack it.
        return AssemblyExplodedViewProfilePrototype.getSingleton();
    }
    //--------------------------------------------------------------------------
    public override int getType()
    {
        return 3;
    }
    //--------------------------------------------------------------------------
    public override CommandMap getViewCommandMap()
    {
        if (viewCommandMap == null)
        {
            viewCommandMap = new ViewCommandMap();
        }

        return viewCommandMap;
    }
    //--------------------------------------------------------------------------
    public override bool hasExplorerPopups()
    {
        return true;
    }
    //--------------------------------------------------------------------------
    public override bool isAssociatedPlugin(EngineeringContext context)
    {
        // Only design contexts qualify, and only when the current design is an assembly and an
        // exploded-view session exists; any other context gives false.
        if (context is DesignContext)
        {
            DesignContext designContext = (DesignContext) context;
            return ((designContext.getCurrentDesign().isAssembly()) && 
                    (designContext.getAssemblyExplodedViewSession() != null));
        }
        return false;
    }

	//--------------------------------------------------------------------------
	public override bool isEditCommandMap(CommandMap map)
	{
		// A type test, so any instance of the exploded-view edit map matches, not only the one
		// this plugin created.
		return map is AssemblyExplodeCommandMap;
	}

    //--------------------------------------------------------------------------
    public override String getAdDiscoveryResource()
    {
        // Returns a resource key name rather than the resource content.
        return "WorkspaceBannerURLAssembly";
    }
}
}
