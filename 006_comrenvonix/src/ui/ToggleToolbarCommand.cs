/*
 * Menu command that shows or hides the browser toolbar named by toolbarID, passing the inverse of
 * the visibility that isActive reports.
 */
namespace com.renvonix.ui {
	public class ToggleToolbarCommand : MenuCommand {
		private StandardBrowser browser;
		private string toolbarID;

		public ToggleToolbarCommand(string toolbarID, StandardBrowser browser) {
			this.toolbarID = toolbarID;
			this.browser = browser;
		}

		public override void execute() {
			bool toggle = true;
			browser.showToolbar(toolbarID, isActive() ^ toggle);
		}

		public override bool isActive() {
			return browser.isToolbarShowing(toolbarID);
		}
	}
}
