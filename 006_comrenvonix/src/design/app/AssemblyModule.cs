/*
 * Registers the assembly editor: asking for its editor plugin first gives the user's profile the
 * assembly prototype, then builds an AssemblyPlugin over that profile. No File New menu or toolbar
 * entry is offered.
 */
namespace com.renvonix.design.app
{
    public class AssemblyModule : com.renvonix.engineering.ui.IApplicationModule
    {
        public virtual com.renvonix.engineering.ui.EditorPlugin getEditorPlugin(com.renvonix.utils.Profile userProfile)
        {
            addProfilePrototype(userProfile);
            return new AssemblyPlugin(userProfile);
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
            // The prototype is added only while the presence key reads null, so later calls skip
            // it once the profile yields a value for that key.
            if (userProfile.getValue(IAssemblyProfileKeys.ASSEMBLY_PROTOTYPE_PRESENT) == null)
            {
                userProfile.addPrototype(AssemblyProfilePrototype.getSingleton());
            }
        }

        public virtual int getOrdinal()
        {
            return 2;
        }
    }
}
