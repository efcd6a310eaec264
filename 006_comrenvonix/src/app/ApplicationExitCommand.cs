/*
 * Menu command that exits the application: it ends the process with status 1 when the
 * ClientContext class is not yet initialized, otherwise asks the browser's ClientShell to close
 * that browser. It does nothing when no browser was given.
 */
using com.renvonix.ui;
using com.renvonix.client;

namespace com.renvonix.app
{
	public sealed class ApplicationExitCommand : MenuCommand
	{
		private StandardBrowser browser = null;

		public ApplicationExitCommand(StandardBrowser browser)
		{
			this.browser = browser;
		}

		public ApplicationExitCommand()
		{			
		}

		public override void  execute()
		{
			if (!ClientContext.isClassInitialized())
			{
				java.lang.System.exit(1);
			}
			else if (browser != null)
			{
				((ClientShell) browser.getCommandShell()).closeBrowser(browser, true, true);
			}
		}

		public override bool  isAvailable()
		{
			return true;
		}
	}
}
