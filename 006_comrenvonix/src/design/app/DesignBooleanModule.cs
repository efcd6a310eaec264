/*
 * Plugs the boolean design editor into the engineering UI. When asked for its editor plugin, it
 * first ensures the user profile carries the module's prototype, then builds a DesignBooleanPlugin
 * from that profile. It offers no File New menu or New toolbar entry, returning null for both.
 */
using System;

// Referenced classes of package com.renvonix.design.app:
//            DesignBooleanProfilePrototype, IDesignBooleanProfileKeys

namespace com.renvonix.design.app
{

public class DesignBooleanModule : com.renvonix.engineering.ui.IApplicationModule
{

    public virtual com.renvonix.engineering.ui.EditorPlugin getEditorPlugin(com.renvonix.utils.Profile userProfile)
    {
        // Runs before the plugin is built, because the plugin constructor reads prefixed keys from
        // this same profile.
        addProfilePrototype(userProfile);
        return new DesignBooleanPlugin(userProfile);
    }

    public virtual com.renvonix.ui.MenuCommandAdapter getFileNewMenuAdapter()
    {
        return null;
    }

    public virtual com.renvonix.ui.ToolbarCommandAdapter getNewToolbarAdapter()
    {
        return null;
    }

    public virtual void addProfilePrototype(com.renvonix.utils.Profile userProfile)
    {
        // The prototype is added only while the presence key reads null; once that key has a
        // value, later calls leave the profile unchanged.
        if (userProfile.getValue(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PROTOTYPE_PRESENT) == null)
            userProfile.addPrototype(DesignBooleanProfilePrototype.getSingleton());
    }

    public virtual int getOrdinal()
    {
        return 2;
    }


    public DesignBooleanModule()
    {
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    public virtual Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override String ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // End of Class DesignBooleanModule

}
