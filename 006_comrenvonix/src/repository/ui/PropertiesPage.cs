/*
 * A resizable page holds a single localized group box that stretches with it, and both take their
 * colors from the shared style sheet. The constructor builds the layout and subscribes to
 * application setting changes, which reapply the color scheme. Dispose removes that subscription.
 * The minimum track size also sets the lowest height the group box can shrink to during a resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.fenvovio.jgl;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.ui;
using com.renvonix.executive.locale;

namespace com.renvonix.repository.ui
{
	public class PropertiesPage : ResourceControl
	{
         private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
         public com.renvonix.ui.FlatGroupBox propertiesGroupBox = new com.renvonix.ui.FlatGroupBox();

		public PropertiesPage()
		{
            this.setLocalizationMode(1);
            this.initForm();

            com.ms.wfc.app.Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
		}


        /// <summary>
        /// The page takes the toolbar color and the group box takes the dialog background color, so
        /// the box stands out from its surroundings.
        /// </summary>
        public virtual void setColorScheme()
        {
            com.renvonix.ui.StyleSheet styleSheet = com.renvonix.ui.StyleSheet.getSingleton();
            com.ms.wfc.ui.Color color = styleSheet.getToolbarColor();

            this.setBackColor(color);
            this.propertiesGroupBox.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());
        }

		public override com.ms.wfc.ui.Point getMinTrackSize()
		{
			com.ms.wfc.ui.Point minSize = new com.ms.wfc.ui.Point(860, 170);

			return minSize;
		}

        public override void onResize(com.ms.wfc.core.Event event_Renamed)
        {
            if (this.propertiesGroupBox != null)
            {
                // The width leaves a 24-pixel margin around the box, which sits at x=4. The height
                // is the page height minus 10, but never less than 160 (170 minus 10). For
                // example, a 120-pixel-high page still gets a 160-pixel box, and the auto-scroll
                // set in initForm lets the user reach the rest.
                this.propertiesGroupBox.setSize(this.getWidth() - 24,
                    getMinTrackSize().y <= this.getHeight() ?
                    this.getHeight() - 10 : getMinTrackSize().y - 10);
            }

            base.onResize(event_Renamed);
        }

         public override void dispose()
        {
            base.dispose();
            components.dispose();
            // This removes the handler added in the constructor so a disposed page stops reacting
            // to setting changes.
            com.ms.wfc.app.Application.removeOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
        }


        private void refreshStyleSheetSettings(System.Object source, com.ms.wfc.core.Event event_Renamed)
        {
            setColorScheme();
        }


        private void initForm()
        {
            this.setSize(new com.ms.wfc.ui.Point(860, 160));
            this.setText("");
            this.setAutoScroll(true);

            this.propertiesGroupBox.setControlID("propertiesGroupBox");
            this.propertiesGroupBox.setLocation(new com.ms.wfc.ui.Point(4, 4));
            this.propertiesGroupBox.setSize(new com.ms.wfc.ui.Point(840, 160));
            this.propertiesGroupBox.setTabIndex(0);
            this.propertiesGroupBox.setTabStop(false);
            this.propertiesGroupBox.setText(LString.getLocalizedString("RENVONIX_ITEM_PROPERTIES"));
            this.propertiesGroupBox.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());

            // Only the group box is registered as a child control here.
            setNewControls(new com.ms.wfc.ui.Control[] { this.propertiesGroupBox });
        }
	}
}
