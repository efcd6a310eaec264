/*
 * Registers the BOM editor with the engineering UI. getEditorPlugin first calls
 * addProfilePrototype on the user's profile and then builds a BOMPlugin over that same profile.
 * The plugin's constructor reads its menu, shortcut and popup entries from that profile, so the
 * prototype check has to run before the plugin is created. The module offers no File New menu
 * adapter and no New toolbar adapter; both getters return null.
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
  [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/ui/IApplicationModule;")]
public class BOMModule : com.renvonix.engineering.ui.IApplicationModule
{
  public virtual com.renvonix.engineering.ui.EditorPlugin getEditorPlugin(com.renvonix.utils.Profile userProfile)
  {
    // This must run before BOMPlugin is constructed, because that constructor reads its values
    // from this same profile object.
    this.addProfilePrototype(userProfile);
    com.renvonix.engineering.ui.EditorPlugin plugin;
    plugin = new com.renvonix.BOM.app.BOMPlugin(userProfile);
    return plugin;
  }

  public virtual com.renvonix.ui.MenuCommandAdapter getFileNewMenuAdapter()
  {
    com.renvonix.ui.MenuCommandAdapter adapter;
    adapter = null;
    return adapter;
  }

  public virtual com.renvonix.ui.ToolbarCommandAdapter getNewToolbarAdapter()
  {
    com.renvonix.ui.ToolbarCommandAdapter adapter;
    adapter = null;
    return adapter;
  }

  public virtual void addProfilePrototype(com.renvonix.utils.Profile userProfile)
  {
    // The prototype is added only when the BOM_PROTOTYPE_PRESENT key has no value. Any non-null
    // value skips the add, so later calls for a profile that already answers that key add nothing.
    if (userProfile.getValue(com.renvonix.BOM.app.IBOMProfileKeys.BOM_PROTOTYPE_PRESENT) == null)
    {
      userProfile.addPrototype(com.renvonix.BOM.app.BOMProfilePrototype.getSingleton());
    }
  }

  public virtual int getOrdinal()
  {
    int ordinal;
    ordinal = 4;
    return ordinal;
  }

  public BOMModule() : base()
  {
  }

  [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[com.ms.vjsharp.cor.JavaFlags(4227077)]
  public virtual object MemberwiseClone()
  {
    com.ms.vjsharp.lang.ObjectImpl.clone(this);
    object clone;
    clone = base.MemberwiseClone();
    return clone;
  }

  [com.ms.vjsharp.cor.JavaFlags(4227073)]
  public override System.String ToString()
  {
    System.String text;
    text = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    return text;
  }
}
#pragma warning restore 1591
} // end of root namespace
