/*
 * Reads and updates per-toolbar settings kept in the user profile under one key prefix. The entry
 * at prefix\toolbars lists the toolbar names. Each toolbar is a nested Profile at prefix\name,
 * holding "visible", "dock", "band index" and "bandbreak". Getters filter toolbars by dock
 * position. Setters change one entry, reset band placement, write the profile back, and then call
 * noteChanges.
 */
using com.renvonix.client;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;


namespace com.renvonix.ui
{
    public class CustomToolbarsMediator : Mediator
    {
        private string key;
        private Profile userProfile;
        public CustomToolbarsMediator(string key)
            : base(null)
        {
            this.key = key;
            // The profile is fetched once here and shared by every later call.
            userProfile = ClientContext.getSingleton().getUserProfile();
        }

        public virtual Sequence getTopToolbars()
        {
            return getToolbars(ControlDock.TOP);
        }

        public virtual Sequence getRightToolbars()
        {
            return getToolbars(ControlDock.RIGHT);
        }

        public virtual void setToolbarVisibility(string toolbarID, bool show)
        {
            string key = this.key + '\\' + toolbarID;
            Profile toolbar = (Profile)userProfile.getValue(key);
            toolbar.setValue("visible", new java.lang.Boolean(show));
            // Changing visibility clears the stored band index and sets a band break.
            // setToolbarDockPosition does the same for a new dock.
            toolbar.setValue("band index", new java.lang.Integer(StandardBrowser.TOOLBAR_INDEX_UNDEFINED));
            toolbar.setValue("bandbreak", true);
            userProfile.setValue(key, toolbar);
            // The prefix entry is stored back onto itself after the child toolbar entry has been
            // written.
            userProfile.setValue(this.key, userProfile.getValue(this.key));
            noteChanges();
        }

        public virtual void setToolbarDockPosition(string toolbarID, int dockPosition)
        {
            string key = this.key + '\\' + toolbarID;
            Profile toolbar = (Profile)userProfile.getValue(key);
            toolbar.setValue("dock", new java.lang.Integer(dockPosition));
            toolbar.setValue("band index", new java.lang.Integer(StandardBrowser.TOOLBAR_INDEX_UNDEFINED));
            toolbar.setValue("bandbreak", true);
            userProfile.setValue(key, toolbar);
            userProfile.setValue(this.key, userProfile.getValue(this.key));
            noteChanges();
        }

        private Sequence getToolbars(int dockPosition)
        {
            string allToolbarsKey = key + '\\' + "toolbars";
            string[] names = (string[])userProfile.getValue(allToolbarsKey);

            Array sequence = new Array();
            for (int i = 0; i < names.Length; i++)
            {
                string toolbarKey = key + '\\' + names[i];
                Profile toolbar = (Profile)userProfile.getValue(toolbarKey);
                // Each listed name needs a Profile with an Integer "dock". The result keeps list
                // order and pairs each matching name with its visibility.
                int dock = ((java.lang.Integer)toolbar.getValue("dock")).intValue();

                if (dock == dockPosition)
                {
                    // Comparing through TRUE.Equals treats a missing or non-Boolean "visible"
                    // value as hidden.
                    bool isVisible = java.lang.Boolean.TRUE.Equals(toolbar.getValue("visible"));
                    sequence.add(new Pair(names[i], new java.lang.Boolean(isVisible)));
                }
            }

            return sequence;
        }
    }
}
