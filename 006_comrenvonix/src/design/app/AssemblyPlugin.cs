/*
 * Supplies the assembly editor's menus, shortcuts, popups and command maps, all read from the user
 * profile under the assembly key prefix. The constructor copies the raw profile entries, and the
 * builder-based getters turn them into UI objects on their first call and cache them. Edit
 * commands fall back to the view map when the client may not use assemblies. The plugin claims
 * only a design context that shows an assembly outside exploded view and boolean mode.
 */
namespace com.renvonix.design.app
{
    public class AssemblyPlugin : com.renvonix.engineering.ui.EditorPlugin
    {
        private com.renvonix.utils.Profile menuShortcuts;
        private com.renvonix.ui.MenuCommandAdapter[] menus;
        private object[] menuNameValuePairs;
        private object[] canvasPopupMenuItems;
        private com.renvonix.ui.PopupMenu canvasPopupMenu;
        private com.renvonix.utils.NameValuePair[] popupMenuPairs;
        private com.renvonix.ui.PopupMenu.Connector[] popupMenuConnectors;
        private com.renvonix.ui.CommandMap editCommandMap;
        private com.renvonix.ui.CommandMap viewCommandMap;

        public AssemblyPlugin(com.renvonix.utils.Profile userProfile)
        {
            // Each cast throws InvalidCastException if the profile holds a value of another type
            // under the key, while a null value passes through into the field.
            menuNameValuePairs = (object[])userProfile.getValue(IAssemblyProfileKeys.ASSEMBLY_PREFIX + "MAIN_MENU");
            menuShortcuts = (com.renvonix.utils.Profile)userProfile.getValue(IAssemblyProfileKeys.ASSEMBLY_PREFIX + "DEFAULT_SHORTCUTS");
            canvasPopupMenuItems = (object[])userProfile.getValue(IAssemblyProfileKeys.ASSEMBLY_PREFIX + "CANVAS_POPUP_MENUS");
            popupMenuPairs = (com.renvonix.utils.NameValuePair[])userProfile.getValue(IAssemblyProfileKeys.ASSEMBLY_PREFIX + "POPUP_MENUS");
        }

        public override com.renvonix.ui.PopupMenu getCanvasPopupMenu(com.renvonix.ui.IMenuBuilder builder)
        {
            // The menu is built once, so the builder passed on any later call is ignored and the
            // first result is returned again.
            if (canvasPopupMenu == null)
            {
                canvasPopupMenu = builder.buildCanvasPopupMenu(canvasPopupMenuItems);
            }
            return canvasPopupMenu;
        }

        public override com.renvonix.ui.CommandMap getEditCommandMap()
        {
            com.renvonix.ui.CommandMap result;
            // The permission is checked on every call and is not cached, so the returned map can
            // switch between edit and view if the client's rights change. Both maps are kept once
            // created.
            if (com.renvonix.client.ClientContext.getSingleton().mayUseAssemblies())
            {
                if (editCommandMap == null)
                {
                    editCommandMap = new EditCommandMap();
                }
                result = editCommandMap;
            }
            else
            {
                result = getViewCommandMap();
            }
            return result;
        }

        public override com.ms.wfc.ui.Icon getIcon()
        {
            // Casting through object turns this into a runtime check that throws if the localized
            // image is not an Icon.
            return (com.ms.wfc.ui.Icon)(object)(com.renvonix.executive.locale.LImage.getLocalizedImage("ASSEMBLYDOC"));
        }

        public override com.renvonix.ui.MenuCommandAdapter[] getMenus(com.renvonix.ui.IMenuBuilder builder)
        {
            if (menus == null)
            {
                menus = builder.buildMenus(menuNameValuePairs);
            }
            return menus;
        }

        public override com.renvonix.utils.Profile getMenuShortcuts()
        {
            return menuShortcuts;
        }

        public override com.renvonix.ui.PopupMenu.Connector[] getPopupConnectors(com.renvonix.ui.IMenuBuilder builder)
        {
            if (popupMenuConnectors == null)
            {
                popupMenuConnectors = builder.buildConnectors(popupMenuPairs);
            }
            return popupMenuConnectors;
        }

        public override com.renvonix.utils.NameValuePair[] getPopupNameValuePairs()
        {
            return popupMenuPairs;
        }

        public override string getProfileKeyPrefix()
        {
            return IAssemblyProfileKeys.ASSEMBLY_PREFIX;
        }

        public override com.renvonix.utils.ProfilePrototype getProfilePrototype()
        {
            return AssemblyProfilePrototype.getSingleton();
        }

        public override int getType()
        {
            return 2;
        }

        public override com.renvonix.ui.CommandMap getViewCommandMap()
        {
            if (viewCommandMap == null)
            {
                viewCommandMap = new ViewCommandMap();
            }
            return viewCommandMap;
        }

        public override bool hasExplorerPopups()
        {
            return true;
        }

        public override bool isAssociatedPlugin(com.renvonix.engineering.client.EngineeringContext context)
        {
            bool result;
            // A context of any other type is never claimed by this plugin, and the type test also
            // rejects null.
            if (!(context is com.renvonix.design.client.DesignContext))
            {
                result = false;
            }
            else
            {
                com.renvonix.design.client.DesignContext designContext = (com.renvonix.design.client.DesignContext)(object)context;
                // All three conditions must hold: the current design is an assembly, no
                // exploded-view session is open, and the context is not in boolean mode.
                result = (designContext.getCurrentDesign().isAssembly() && (designContext.getAssemblyExplodedViewSession() == null) && (!designContext.getIsDesignBooleanContext()));
            }
            return result;
        }

        public override bool isEditCommandMap(com.renvonix.ui.CommandMap map)
        {
            // Maps are matched by type, so any EditCommandMap instance counts, not just the cached
            // one. The view map that getEditCommandMap returns as a fallback reports false.
            return map is EditCommandMap;
        }

        public override string getAdDiscoveryResource()
        {
            return "WorkspaceBannerURLAssembly";
        }
    }
}
