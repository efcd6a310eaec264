/*
 * Plugs the sheet metal module into the application. When its editor plugin is requested, it first
 * makes sure the user profile holds the sheet metal settings prototype, then builds a
 * SheetMetalPlugin over that profile. It returns null for both its File-New menu adapter and its
 * toolbar adapter.
 */
using com.renvonix.ui;
using com.renvonix.engineering.ui;

namespace com.renvonix.design.app
{
    public class SheetMetalModule : IApplicationModule
    {
        public SheetMetalModule()
        {
        }

        public virtual com.renvonix.engineering.ui.EditorPlugin getEditorPlugin(com.renvonix.utils.Profile userProfile)
        {
            // This runs before the plugin is constructed, so the prototype is already in the
            // profile when SheetMetalPlugin receives it.
            addProfilePrototype(userProfile);
            return new SheetMetalPlugin(userProfile);
        }

        public virtual com.renvonix.ui.MenuCommandAdapter getFileNewMenuAdapter()
        {
            return null;
        }

        public virtual com.renvonix.ui.ToolbarCommandAdapter getNewToolbarAdapter()
        {
            return null;
        }

        /**
         *	Create prototype for SheetMetal settings
         */
        public virtual void addProfilePrototype(com.renvonix.utils.Profile userProfile)
        {
            // check for existing prototype
            if (null == userProfile.getValue(ISheetMetalProfileKeys.SHEET_METAL_PROTOTYPE_PRESENT))
            {
                // add the SheetMetal prototype
                userProfile.addPrototype(SheetMetalProfilePrototype.getSingleton());
            }
        }

        public virtual int getOrdinal()
        {
            return 1;
        }
    }
}
