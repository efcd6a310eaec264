/*
 * Supplies the part editor plugin and first makes sure the user's profile carries the part
 * prototype. getEditorPlugin adds the prototype before it builds PartPlugin, and that constructor
 * reads its menu definitions from the same profile. No File New menu or toolbar adapter is
 * supplied.
 */
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
namespace com.renvonix.design.app {
public class PartModule : IApplicationModule {
/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public virtual EditorPlugin getEditorPlugin(Profile userProfile)
{
    this.addProfilePrototype(userProfile);
    return new PartPlugin(userProfile);
} //getEditorPlugin

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
    public virtual MenuCommandAdapter getFileNewMenuAdapter()
{
    return null;
}//getFileNewMenuAdapter

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public virtual ToolbarCommandAdapter getNewToolbarAdapter()
{
    return null;
}

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public virtual void addProfilePrototype(Profile userProfile)
{
    // The prototype is added only while the presence key reads null, which keeps repeated calls
    // from adding it again whenever that key is set.
    if (userProfile.getValue(IPartProfileKeys.PART_PROTOTYPE_PRESENT) == null)
    {
        userProfile.addPrototype(PartProfilePrototype.getSingleton());
    }
} //addProfilePrototype

/// <summary>
/// {inheritDoc}
/// 
/// </summary>
public virtual int getOrdinal()
{
    return 0;
}

}//end of class PartModule
}
