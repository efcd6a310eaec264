/*
 * Registers the assembly exploded-view editor with the application: getEditorPlugin first makes
 * sure the user profile carries the exploded-view prototype, then builds a new plugin from that
 * profile.
 */
using com.renvonix.engineering.ui;
using com.renvonix.utils;
using com.renvonix.ui;

namespace com.renvonix.design.app
{
public class AssemblyExplodedViewModule : IApplicationModule
{
    //----------------------------------------------------------------------
    public virtual EditorPlugin getEditorPlugin(Profile userProfile)
    {
        addProfilePrototype(userProfile);
        return new AssemblyExplodedViewPlugin(userProfile);
    }
    //----------------------------------------------------------------------
    public virtual MenuCommandAdapter getFileNewMenuAdapter() 
    {
        return null;
    }
    //----------------------------------------------------------------------
    public virtual ToolbarCommandAdapter getNewToolbarAdapter() 
    {
        return null;
    }

    //----------------------------------------------------------------------
    public virtual void addProfilePrototype(Profile userProfile)
    {
        // The presence key is the check, so the singleton prototype is added only to a profile
        // that does not yet report it.
        if(userProfile.getValue(IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PROTOTYPE_PRESENT) == null)
        {
            userProfile.addPrototype(
                AssemblyExplodedViewProfilePrototype.getSingleton());
        }
    }
    //----------------------------------------------------------------------
    public virtual int getOrdinal()
    {
        return -1;
    }
} // AssemblyExplodedViewModule
} // module package
