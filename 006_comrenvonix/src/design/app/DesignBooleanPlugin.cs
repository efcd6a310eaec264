/*
 * Supplies the menus, shortcuts, popups, command maps and icon for the boolean design editor. The
 * constructor reads four settings from the user profile under keys made of DESIGNBOOLEAN_PREFIX
 * plus a suffix. The menu, popup and command-map getters build their objects on first call, cache
 * them in fields and return that same instance afterwards, so a builder passed on later calls is
 * ignored. The plugin claims a context only when it is a DesignContext whose current design is an
 * assembly and which is flagged as a boolean context.
 */
using System;

// Referenced classes of package com.renvonix.design.app:
//            DesignBooleanProfilePrototype, IDesignBooleanProfileKeys, DesignBooleanEditCommandMap, DesignBooleanViewCommandMap

namespace com.renvonix.design.app
{

public class DesignBooleanPlugin : com.renvonix.engineering.ui.EditorPlugin
{
    public DesignBooleanPlugin(com.renvonix.utils.Profile userProfile)
    {
        // Each profile value is cast to the field's type, so a value of another type throws
        // InvalidCastException here, while a null value simply leaves the field null.
        menuNameValuePairs = (Object[])userProfile.getValue((new System.Text.StringBuilder()).Append(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX).Append("MAIN_MENU").ToString());
        menuShortcuts = (com.renvonix.utils.Profile)userProfile.getValue((new System.Text.StringBuilder()).Append(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX).Append("DEFAULT_SHORTCUTS").ToString());
        canvasPopupMenuItems = (Object[])userProfile.getValue((new System.Text.StringBuilder()).Append(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX).Append("CANVAS_POPUP_MENUS").ToString());
        popupMenuPairs = (com.renvonix.utils.NameValuePair[])userProfile.getValue((new System.Text.StringBuilder()).Append(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX).Append("POPUP_MENUS").ToString());
    }

    public override com.renvonix.ui.PopupMenu getCanvasPopupMenu(com.renvonix.ui.IMenuBuilder builder)
    {
        // Built once from canvasPopupMenuItems; if the builder returns null, the next call tries
        // again.
        if (canvasPopupMenu == null)
            canvasPopupMenu = builder.buildCanvasPopupMenu(canvasPopupMenuItems);
        return canvasPopupMenu;
    }

    public override com.renvonix.ui.CommandMap getEditCommandMap()
    {
        // One edit map per plugin, so the four command registrations in
        // DesignBooleanEditCommandMap's constructor run once per plugin.
        if (editCommandMap == null)
            editCommandMap = new DesignBooleanEditCommandMap();
        return editCommandMap;
    }

    public override com.ms.wfc.ui.Icon getIcon()
    {
        return (com.ms.wfc.ui.Icon)com.renvonix.executive.locale.LImage.getLocalizedImage("DESIGNBOOLEANDOC");
    }

    public override com.renvonix.ui.MenuCommandAdapter[] getMenus(com.renvonix.ui.IMenuBuilder builder)
    {
        // Menus are built from the MAIN_MENU profile value on first request only.
        if (menus == null)
            menus = builder.buildMenus(menuNameValuePairs);
        return menus;
    }

    public override com.renvonix.utils.Profile getMenuShortcuts()
    {
        return menuShortcuts;
    }

    public override com.renvonix.ui.PopupMenu.Connector[] getPopupConnectors(com.renvonix.ui.IMenuBuilder builder)
    {
        // Connectors are built from the same popupMenuPairs that getPopupNameValuePairs returns
        // raw.
        if (popupMenuConnectors == null)
            popupMenuConnectors = builder.buildConnectors(popupMenuPairs);
        return popupMenuConnectors;
    }

    public override com.renvonix.utils.NameValuePair[] getPopupNameValuePairs()
    {
        return popupMenuPairs;
    }

    public override String getProfileKeyPrefix()
    {
        return IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX;
    }

    public override com.renvonix.utils.ProfilePrototype getProfilePrototype()
    {
        return DesignBooleanProfilePrototype.getSingleton();
    }

    public override int getType()
    {
        return 6;
    }

    public override com.renvonix.ui.CommandMap getViewCommandMap()
    {
        if (viewCommandMap == null)
            viewCommandMap = new DesignBooleanViewCommandMap();
        return viewCommandMap;
    }

    public override bool hasExplorerPopups()
    {
        return true;
    }

    public override bool isAssociatedPlugin(com.renvonix.engineering.client.EngineeringContext context)
    {
        bool associated;
        // Non-DesignContext values are rejected here, so the cast below cannot fail.
        if (!(context is com.renvonix.design.client.DesignContext))
        {
            associated = false;
        }
        else
        {
            com.renvonix.design.client.DesignContext designcontext = (com.renvonix.design.client.DesignContext)context;
            // Both tests must pass; because of &&, getIsDesignBooleanContext is not called when
            // the current design is not an assembly.
            associated = designcontext.getCurrentDesign().isAssembly() && designcontext.getIsDesignBooleanContext();
        }
        return associated;
    }

    public override bool isEditCommandMap(com.renvonix.ui.CommandMap map)
    {
        // Checks by type, so any DesignBooleanEditCommandMap counts, not only the instance cached
        // by getEditCommandMap.
        return map is DesignBooleanEditCommandMap;
    }

    public override String getAdDiscoveryResource()
    {
        return "WorkspaceBannerURLBoolean";
    }

    /// <summary>
    /// The first group of fields holds profile values set once in the constructor; the rest are
    /// lazy caches where null means not yet built.
    /// </summary>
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
