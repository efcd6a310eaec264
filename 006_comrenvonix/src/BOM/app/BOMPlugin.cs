/*
 * Supplies the BOM editor's menus, shortcuts, canvas popup menu and command maps to the
 * engineering UI. The constructor reads the menu, shortcut and popup entries from the user profile
 * under keys that start with BOM_PREFIX. The builders are called only on the first getMenus or
 * getCanvasPopupMenu call, and their results are cached in fields. Command maps are also created
 * lazily. getEditCommandMap hands out the edit map only while the client context allows drawings
 * and otherwise falls back to the view map. isAssociatedPlugin and isEditCommandMap recognise BOM
 * contexts and edit maps by type.
 */
#pragma warning disable 108
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 642
#pragma warning disable 1591
using System;
namespace com.renvonix.BOM.app
{
#pragma warning disable 1591
  public class BOMPlugin : com.renvonix.engineering.ui.EditorPlugin
{
  private com.renvonix.utils.Profile menuShortcuts;
  private com.renvonix.ui.MenuCommandAdapter[] menus;
  private System.Object[] menuNameValuePairs;
  private System.Object[] canvasPopupMenuItems;
  private com.renvonix.ui.PopupMenu canvasPopupMenu;
  private com.renvonix.utils.NameValuePair[] popupMenuPairs;
  private com.renvonix.ui.PopupMenu.Connector[] popupMenuConnectors;
  private com.renvonix.ui.CommandMap editCommandMap;
  private com.renvonix.ui.CommandMap viewCommandMap;
  
  public BOMPlugin(com.renvonix.utils.Profile userProfile) : base()
  {
    // A null value passes through these casts and is stored as null. A value of any other type
    // throws InvalidCastException while the plugin is being constructed.
    this.menuNameValuePairs = (System.Object[])(userProfile.getValue(com.renvonix.BOM.app.IBOMProfileKeys.BOM_PREFIX + "BOM.Menu"));
    this.menuShortcuts = (com.renvonix.utils.Profile)(userProfile.getValue(com.renvonix.BOM.app.IBOMProfileKeys.BOM_PREFIX + "DEFAULT_SHORTCUTS"));
    this.canvasPopupMenuItems = (System.Object[])(userProfile.getValue(com.renvonix.BOM.app.IBOMProfileKeys.BOM_PREFIX + "BOM.PopupMenu"));
  }

  public override com.renvonix.ui.PopupMenu getCanvasPopupMenu(com.renvonix.ui.IMenuBuilder builder)
  {
    // The menu is built once, with the first builder passed in. Later calls return the cached menu
    // even if they pass a different builder.
    if ((this.canvasPopupMenu == null))
    {
      this.canvasPopupMenu = builder.buildCanvasPopupMenu(this.canvasPopupMenuItems);
    }
    com.renvonix.ui.PopupMenu result;
    result = this.canvasPopupMenu;
    return result;
  }

  public override com.renvonix.ui.CommandMap getEditCommandMap()
  {
    com.renvonix.ui.CommandMap result;
    // The permission is checked on every call rather than cached, so the same plugin can return
    // the edit map on one call and the view map on the next. Each map is cached separately once it
    // has been created.
    if (com.renvonix.client.ClientContext.getSingleton().mayUseDrawings())
    {
      if ((this.editCommandMap == null))
      {
        this.editCommandMap = new com.renvonix.BOM.app.EditBOMCommandMap();
      }
      result = this.editCommandMap;
    }
    else
    {
      // Without drawing permission the caller gets the view map, and isEditCommandMap returns
      // false for it.
      result = this.getViewCommandMap();
    }
    return result;
  }

  public override com.ms.wfc.ui.Icon getIcon()
  {
    com.ms.wfc.ui.Icon result;
    result = ((com.ms.wfc.ui.Icon)(com.renvonix.executive.locale.LImage.getLocalizedImage("BOMDOC")));
    return result;
  }

  public override com.renvonix.ui.MenuCommandAdapter[] getMenus(com.renvonix.ui.IMenuBuilder builder)
  {
    // As with the popup menu, the first builder passed in decides the cached menus for all later
    // calls.
    if ((this.menus == null))
    {
      this.menus = builder.buildMenus(this.menuNameValuePairs);
    }
    com.renvonix.ui.MenuCommandAdapter[] result;
    result = this.menus;
    return result;
  }

  public override com.renvonix.utils.Profile getMenuShortcuts()
  {
    com.renvonix.utils.Profile result;
    result = this.menuShortcuts;
    return result;
  }

  public override com.renvonix.ui.PopupMenu.Connector[] getPopupConnectors(com.renvonix.ui.IMenuBuilder builder)
  {
    com.renvonix.ui.PopupMenu.Connector[] result;
    // No popup connectors are supplied; the builder is ignored and null is returned every time.
    result = null;
    return result;
  }

  public override com.renvonix.utils.NameValuePair[] getPopupNameValuePairs()
  {
    com.renvonix.utils.NameValuePair[] result;
    result = this.popupMenuPairs;
    return result;
  }

  public override System.String getProfileKeyPrefix()
  {
    System.String result;
    result = com.renvonix.BOM.app.IBOMProfileKeys.BOM_PREFIX;
    return result;
  }

  public override com.renvonix.utils.ProfilePrototype getProfilePrototype()
  {
    com.renvonix.utils.ProfilePrototype result;
    result = com.renvonix.BOM.app.BOMProfilePrototype.getSingleton();
    return result;
  }

  public override int getType()
  {
    int result;
    result = 6;
    return result;
  }

  public override com.renvonix.ui.CommandMap getViewCommandMap()
  {
    if ((this.viewCommandMap == null))
    {
      this.viewCommandMap = new com.renvonix.BOM.app.ViewBOMCommandMap();
    }
    com.renvonix.ui.CommandMap result;
    result = this.viewCommandMap;
    return result;
  }

  public override bool hasExplorerPopups()
  {
    bool result;
    result = false;
    return result;
  }

  public override bool isAssociatedPlugin(com.renvonix.engineering.client.EngineeringContext context)
  {
    bool result;
    // This is a type test, so subclasses of BOMContext also match and a null context gives false.
    result = (context is com.renvonix.BOM.client.BOMContext);
    return result;
  }

  public override bool isEditCommandMap(com.renvonix.ui.CommandMap map)
  {
    bool result;
    // Only EditBOMCommandMap instances, including subclasses, count as edit maps; a
    // ViewBOMCommandMap or null gives false.
    result = (map is com.renvonix.BOM.app.EditBOMCommandMap);
    return result;
  }

  public override System.String getAdDiscoveryResource()
  {
    System.String result;
    result = "WorkspaceBannerURLBOM";
    return result;
  }
}
#pragma warning restore 1591
} // end of root namespace
