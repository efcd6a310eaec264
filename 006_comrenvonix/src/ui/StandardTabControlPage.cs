using System;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.renvonix.utils;
using Math = java.lang.Math;

namespace com.renvonix.ui {
	
	/** Generic StandardRenvonixUIComponent for tabbed panels. */
	
	abstract public class StandardTabControlPage : StandardPage {
		private readonly FlatTabControl tabControl;
		
		protected StandardTabControlPage() : base() {
			tabControl = new FlatTabControl();
			
			// must localize this page
			setLocalizationMode(2);
			
			tabControl.setDock(DockStyle.FILL);
			tabControl.setTabIndex(0);
			tabControl.setText("");
			setNewControls(new Control[] { tabControl });
		}
		
		/** Add a tab. */
		public virtual void addTab(StandardTabPage tabPage) {
			tabPage.setDock(DockStyle.FILL);
			tabControl.add(tabPage);
			
			// make sure the static texts are all aligned
			if (tabPage.getControlCount() > 0) {
				Control control = tabPage.getControl(0);
				control.addOnResize(new com.ms.wfc.core.EventHandler(this.onPageResize));
			}
			// Running it once at once sizes the container to the new page without waiting for a
			// resize.
			onPageResize(null, null);
		}
		
		
		/** Get tab control. */
		public virtual FlatTabControl getTabControl() {
			return tabControl;
		}
		
		/* Handle resize events for one of the subpages.  Make sure the
		 * controls in the page are all aligned. */
		private void onPageResize(Object sender, Event e) {
			Point newSize = new Point();
			foreach (Control subControl in tabControl.getControls()) {
				if ((subControl is StandardTabPage) && (subControl.getControlCount() > 0)) {
					// grab the inner panel
					Control innerControl = subControl.getControl(0);
					newSize.x = Math.max(newSize.x, innerControl.getWidth());
					newSize.y = Math.max(newSize.y, innerControl.getHeight());
				}
			}
			
			setSize(newSize.x, newSize.y);
		}
	}
}
