/*
 * Toolbar shown inside a popup and tied to a ToolButtonBuddy. Clicking one of its buttons looks up
 * the buddy's actual button for that adapter's resource ID. That button replaces the buddy button
 * on the parent toolbar, the popup is dismissed, and the button's command runs.
 */
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.win32;

namespace com.renvonix.ui {
	/**
	 * A popup toolbar
	 */
	public class PopupToolbar : Toolbar, INonLocalizable {
	
		private ToolButtonBuddy buddy;

		public PopupToolbar(StandardBrowser browser, ToolButtonBuddy buddy, ToolbarCommandAdapter[] subAdapters) : base(browser, subAdapters) { 
			this.buddy = buddy;
		} // end of constructor PopupToolbar.PopupToolbar(StandardBrowser, ToolButtonBuddy, ToolbarCommandAdapter[])
	
		public virtual ToolButtonBuddy getButtonBuddy() { 
			return this.buddy;
		} // end of method PopupToolbar.getButtonBuddy()
	
		/// <summary>
		/// Acts only if the parent toolbar, pressed button, its adapter and the buddy button all
		/// exist and the looked-up command is available. The steps run in order: move the button to
		/// the old buddy's spot, swap it into the parent's buttons, record the new buddy adapter,
		/// and re-lay out. onLostFocus then fires, which PopupToolbarHolder answers by hiding, and
		/// the command runs last.
		/// </summary>
		public override void onClick(Event @event) {
			ToolButton tempToolButton    = this.getMouseDownButton();
			ToolButton newBuddyToolButton = buddy.getBuddyButton();
			Toolbar parent                    = buddy.getToolbar();
			if ((parent != null) && (tempToolButton != null) && (tempToolButton.getAdapter() != null) && (newBuddyToolButton != null)) {
				ToolbarCommandAdapter    newBuddyAdapter = tempToolButton.getAdapter();
				ToolButton             actualToolButton    = buddy.lookupButton(newBuddyAdapter.getResourceID());
				ToolbarCommandAdapter    actualAdapter   = actualToolButton.getAdapter();
				MenuCommand        actualCommand   = actualAdapter.getCommand();
				if (actualCommand != null && actualCommand.isAvailable()) {
					actualToolButton.setToolbar(parent);
					actualToolButton.setLocation(newBuddyToolButton.getLocation());
					parent.getButtons().replace(newBuddyToolButton, actualToolButton);
					buddy.setBuddyAdapter(actualToolButton.getAdapter());
					parent.layoutControl();
					this.onLostFocus(Event.EMPTY);
					actualCommand.execute();
				}
			}
		} // end of method PopupToolbar.onClick(Event)

	}  // PopupToolbar

}  // com.renvonix.ui
