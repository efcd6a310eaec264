using System;

// Referenced classes of package com.renvonix.design.app:
//            DesignBooleanProfilePrototype, IDesignBooleanProfileKeys, DesignBooleanEditCommandMap, DesignBooleanViewCommandMap

namespace com.renvonix.design.app
{

/// <summary>
/// Editor plugin for assembly designs in Boolean-editing mode. Menus, popup menus and command maps
/// are built lazily on first request and then reused.
/// </summary>
public class DesignBooleanPlugin : com.renvonix.engineering.ui.EditorPlugin
{
    public DesignBooleanPlugin(com.renvonix.utils.Profile userProfile)
    {
        // Every profile key is DESIGNBOOLEAN_PREFIX plus a suffix. The prototype must already be
        // on the profile, or these lookups may return null and the later builds would receive
        // null.
        menuNameValuePairs = (Object[])userProfile.getValue((new System.Text.StringBuilder()).Append(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX).Append("MAIN_MENU").ToString());
        menuShortcuts = (com.renvonix.utils.Profile)userProfile.getValue((new System.Text.StringBuilder()).Append(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX).Append("DEFAULT_SHORTCUTS").ToString());
        canvasPopupMenuItems = (Object[])userProfile.getValue((new System.Text.StringBuilder()).Append(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX).Append("CANVAS_POPUP_MENUS").ToString());
        // This array is kept as read: it is returned unchanged by getPopupNameValuePairs and also
        // used to build the popup connectors.
        popupMenuPairs = (com.renvonix.utils.NameValuePair[])userProfile.getValue((new System.Text.StringBuilder()).Append(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX).Append("POPUP_MENUS").ToString());
    }

    public override com.renvonix.ui.PopupMenu getCanvasPopupMenu(com.renvonix.ui.IMenuBuilder builder)
    {
        // The builder is used only on the first call; a different builder passed later is ignored
        // and the cached menu is returned.
        if (canvasPopupMenu == null)
            canvasPopupMenu = builder.buildCanvasPopupMenu(canvasPopupMenuItems);
        com.renvonix.ui.PopupMenu popupMenu = canvasPopupMenu;
        return popupMenu;
    }

    public override com.renvonix.ui.CommandMap getEditCommandMap()
    {
        // One command map is created per plugin and shared, so isEditCommandMap can recognise it
        // by its type.
        if (editCommandMap == null)
            editCommandMap = new DesignBooleanEditCommandMap();
        com.renvonix.ui.CommandMap commandMap = editCommandMap;
        return commandMap;
    }

    public override com.ms.wfc.ui.Icon getIcon()
    {
        com.ms.wfc.ui.Icon icon = (com.ms.wfc.ui.Icon)com.renvonix.executive.locale.LImage.getLocalizedImage("DESIGNBOOLEANDOC");
        return icon;
    }

    public override com.renvonix.ui.MenuCommandAdapter[] getMenus(com.renvonix.ui.IMenuBuilder builder)
    {
        // Caches the result on first build; if the builder returns null, the menus are rebuilt on
        // the next call.
        if (menus == null)
            menus = builder.buildMenus(menuNameValuePairs);
        com.renvonix.ui.MenuCommandAdapter[] amenucommandadapter = menus;
        return amenucommandadapter;
    }

    public override com.renvonix.utils.Profile getMenuShortcuts()
    {
        com.renvonix.utils.Profile profile = menuShortcuts;
        return profile;
    }

    public override com.renvonix.ui.PopupMenu.Connector[] getPopupConnectors(com.renvonix.ui.IMenuBuilder builder)
    {
        if (popupMenuConnectors == null)
            popupMenuConnectors = builder.buildConnectors(popupMenuPairs);
        com.renvonix.ui.PopupMenu.Connector[] aconnector = popupMenuConnectors;
        return aconnector;
    }

    public override com.renvonix.utils.NameValuePair[] getPopupNameValuePairs()
    {
        com.renvonix.utils.NameValuePair[] anamevaluepair = popupMenuPairs;
        return anamevaluepair;
    }

    public override String getProfileKeyPrefix()
    {
        String s = IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX;
        return s;
    }

    public override com.renvonix.utils.ProfilePrototype getProfilePrototype()
    {
        com.renvonix.utils.ProfilePrototype profileprototype = DesignBooleanProfilePrototype.getSingleton();
        return profileprototype;
    }

    public override int getType()
    {
        int i = 6;
        return i;
    }

    public override com.renvonix.ui.CommandMap getViewCommandMap()
    {
        if (viewCommandMap == null)
            viewCommandMap = new DesignBooleanViewCommandMap();
        com.renvonix.ui.CommandMap commandMap = viewCommandMap;
        return commandMap;
    }

    public override bool hasExplorerPopups()
    {
        bool flag = true;
        return flag;
    }

    public override bool isAssociatedPlugin(com.renvonix.engineering.client.EngineeringContext context)
    {
        bool flag;
        // Any context that is not a DesignContext never activates this plugin.
        if (!(context is com.renvonix.design.client.DesignContext))
        {
            flag = false;
        }
        else
        {
            com.renvonix.design.client.DesignContext designcontext = (com.renvonix.design.client.DesignContext)context;
            // Both conditions are required: the design must be an assembly and the context must be
            // in Boolean-editing mode. getCurrentDesign is assumed to be non-null here.
            flag = designcontext.getCurrentDesign().isAssembly() && designcontext.getIsDesignBooleanContext();
        }
        return flag;
    }

    public override bool isEditCommandMap(com.renvonix.ui.CommandMap map)
    {
        // The test is by type, so any DesignBooleanEditCommandMap counts, not only the instance
        // cached by this plugin.
        bool flag = map is DesignBooleanEditCommandMap;
        return flag;
    }

    public override String getAdDiscoveryResource()
    {
        String s = "WorkspaceBannerURLBoolean";
        return s;
    }

    private com.renvonix.utils.Profile menuShortcuts;
    private com.renvonix.ui.MenuCommandAdapter[] menus;
    private Object[] menuNameValuePairs;
    private Object[] canvasPopupMenuItems;
    private com.renvonix.ui.PopupMenu canvasPopupMenu;
    private com.renvonix.utils.NameValuePair[] popupMenuPairs;
    private com.renvonix.ui.PopupMenu.Connector[] popupMenuConnectors;
    private com.renvonix.ui.CommandMap editCommandMap;
    private com.renvonix.ui.CommandMap viewCommandMap;
} // End of Class DesignBooleanPlugin

}
