/*
 * Command for a toolbar button that owns sub-adapters. execute places the PopupToolbarHolder next
 * to a button location and shows it. isAvailable reports whether any sub-command can run.
 */
using com.ms.wfc.ui;


namespace com.renvonix.ui {
	/**
	 * A popup toolbar command
	 */
	public class PopupToolbarCommand : MenuCommand {

		private ToolbarCommandAdapter adapter;
 

		public PopupToolbarCommand(ToolbarCommandAdapter adapter) : base() { 
			this.adapter = adapter;
		} 
	
		public override void execute() {
			this.execute(new Point(0, 0));
		}
	
		public virtual void execute(Point buttonLocation) {
			ToolButtonBuddy toolButtonBuddy = (ToolButtonBuddy)(adapter.getButton());
			ToolButton currentToolButton  = toolButtonBuddy.getBuddyButton();
			PopupToolbarHolder holder           = toolButtonBuddy.getPopupToolbarHolder();
			int height = currentToolButton.getHeight();
			int width = currentToolButton.getWidth();
			Point loc;
			// Dock RIGHT places the popup below the button, shifted left by the button's width.
			// Example: location (100,50) and a 24x22 button give (76,73). Otherwise the popup goes
			// left by the popup toolbar's width plus 8 and up by the button height.
			bool isHorizontalLayout = (holder.getPopupToolbar().getDock() == ControlDock.RIGHT);
			if (isHorizontalLayout) { 
				loc = new Point(buttonLocation.x - width, buttonLocation.y + height + 1);
			} else { 
				loc = new Point(buttonLocation.x -  holder.getPopupToolbar().getWidth() - 8, buttonLocation.y - height);
			}
			// Before the window exists, the point is only stored;
			// PopupToolbarHolder.onCreateHandle applies it once the handle is created.
			if (holder.getHandleCreated()) { 
				holder.setLocation(loc);
			} else { 
				holder.setDisplayLocation(loc);
			}
			holder.show();
		} 

		/// <summary>
		/// Skips null entries. The first sub-adapter with a null command makes the result false,
		/// and the first available command makes it true. An empty or all-null list gives false.
		/// </summary>
		public override bool isAvailable() { 
			ToolbarCommandAdapter[] subAdapters = adapter.getSubAdapters();
			for (int loop1 = 0; loop1 < subAdapters.Length; loop1++) {
				if (subAdapters[loop1] == null) continue;
				if (subAdapters[loop1].getCommand() == null) return false;
				if (subAdapters[loop1].getCommand().isAvailable()) return true;
			}
			return false;
		}

		public virtual ToolbarCommandAdapter getAdapter() { 
			return adapter;
		} 

	 }
	
}  // com.renvonix.ui
