/*
 * Editor plugin for part designs that supplies menus, shortcuts, popup menus and command maps. The
 * constructor reads the raw menu definitions from the user profile under keys made of the part
 * prefix plus a fixed suffix. The menus, canvas popup and connectors are built from those
 * definitions by the caller's builder on first request and then cached. The edit and view command
 * maps are likewise created once. isAssociatedPlugin picks this plugin only for design contexts
 * whose current design is a part and which are not sheet metal.
 */
using System;
using System.Drawing;
using com.renvonix.utils;
using com.renvonix.ui;
using com.ms.wfc.ui;

using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;

using Icon = com.ms.wfc.ui.Icon;
using DesignContext = com.renvonix.design.client.DesignContext;
namespace com.renvonix.design.app {
public class PartPlugin : EditorPlugin {
public PartPlugin(Profile userProfile)
{
    // Each cast assumes the profile stores that type under the key. A value of another type throws
    // InvalidCastException here, while a null value leaves the field null.
    this.menuNameValuePairs = (Object[])userProfile.getValue(IPartProfileKeys.PART_PREFIX + "MAIN_MENU");
    this.menuShortcuts = (Profile)userProfile.getValue(IPartProfileKeys.PART_PREFIX + "DEFAULT_SHORTCUTS");
    this.canvasPopupMenuItems = (Object[])userProfile.getValue(IPartProfileKeys.PART_PREFIX + "CANVAS_POPUP_MENUS");
    this.popupMenuPairs= (NameValuePair[])userProfile.getValue(IPartProfileKeys.PART_PREFIX + "POPUP_MENUS");
}//PartPlugin

/// <summary>
/// The shortcut profile is read once in the constructor and returned unchanged by getMenuShortcuts.
/// </summary>
private Profile menuShortcuts;
/// <summary>
/// The first getMenus call builds this from menuNameValuePairs, and later calls return the cached
/// array and ignore the builder argument.
/// </summary>
private MenuCommandAdapter[] menus;
private Object[] menuNameValuePairs;
private Object[] canvasPopupMenuItems;
private PopupMenu canvasPopupMenu;
private NameValuePair[] popupMenuPairs;
/// <summary>
/// The first getPopupConnectors call builds this from popupMenuPairs, and later calls reuse it.
/// </summary>
private PopupMenu.Connector[] popupMenuConnectors;
private CommandMap editCommandMap;
private CommandMap viewCommandMap;

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override PopupMenu getCanvasPopupMenu(IMenuBuilder builder)
{
    // Only the builder from the first successful call is used. If the builder returns null, the
    // null check runs again and the next call builds again.
    if (this.canvasPopupMenu == null)
    {
        this.canvasPopupMenu = builder.buildCanvasPopupMenu(canvasPopupMenuItems);
    }
    return this.canvasPopupMenu;
}//getCanvasPopupMenu

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override CommandMap getEditCommandMap()
{
    // One instance is created and reused, so every caller shares the same edit command map.
    if (this.editCommandMap == null)
    {
        this.editCommandMap = new EditCommandMap();
    }
    return this.editCommandMap;
}//getEditCommandMap

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override Icon getIcon()
{
    return (Icon)LImage.getLocalizedImage ("PARTDOC");
}//getIcon

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override MenuCommandAdapter[] getMenus(IMenuBuilder builder)
{
    if (this.menus == null)
    {
        this.menus = builder.buildMenus(menuNameValuePairs);
    }
    return this.menus;
}//getMenus

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override Profile getMenuShortcuts()
{
    return this.menuShortcuts;
}//getMenuShortcuts

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override PopupMenu.Connector[] getPopupConnectors(IMenuBuilder builder)
{
    if (this.popupMenuConnectors == null)
    {
        this.popupMenuConnectors = builder.buildConnectors(popupMenuPairs);
    }
    return this.popupMenuConnectors;
}//getPopupConnectors

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override NameValuePair[] getPopupNameValuePairs()
{
    return this.popupMenuPairs;
}//getPopupNameValuePairs

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override String getProfileKeyPrefix()
{
    return IPartProfileKeys.PART_PREFIX;
}//getProfileKeyPrefix

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override ProfilePrototype getProfilePrototype()
{
    return PartProfilePrototype.getSingleton();
}//getProfilePrototype

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override int getType()
{
    return 1;
}//getType

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override CommandMap getViewCommandMap()
{
    if (this.viewCommandMap == null)
    {
        this.viewCommandMap = new ViewCommandMap();
    }
    return this.viewCommandMap;
}//getViewCommandMap

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override bool hasExplorerPopups()
{
    return true;
}//hasExplorerPopups

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override bool isAssociatedPlugin(EngineeringContext context)
{
    // Contexts that are not DesignContext are rejected before the cast, so the cast on the next
    // line cannot fail.
    if (!(context is DesignContext))
        return false;

    DesignContext dContext = (DesignContext)context;
    // Example: a part design in a sheet metal context gives false, and a part design outside sheet
    // metal gives true.
    return (dContext.getCurrentDesign().isPart() && !dContext.isSheetMetal());
}

public override String getAdDiscoveryResource()
{
    return "WorkspaceBannerURLPart";
}

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public override bool isEditCommandMap(CommandMap map)
{
    // This is a type test, so any EditCommandMap instance matches, including ones other than the
    // map cached by this plugin.
    return map is EditCommandMap;
}//isEditCommandMap

}//end of class PartPlugin
}
