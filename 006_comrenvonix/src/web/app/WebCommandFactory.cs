/*
 * Creates the WebCommand implementations that WebControlCommandMap registers under link keys. Each
 * is a nested class whose execute reads the event object as a string argument. ImportFileCommand
 * downloads an http location to the temporary directory and then opens the local path through
 * CommandCenter. The help and repository commands take the browser from the event's info provider,
 * and the home-tab command does nothing.
 */
using System;
using com.ms.vjsharp.cor;
using System.Diagnostics.CodeAnalysis;
using com.renvonix.utils;
using com.renvonix.web.ui;
using com.ms.vjsharp.lang;
using com.renvonix.app;
using com.renvonix.ui;
namespace com.renvonix.web.app
{
	public class WebCommandFactory
	{
		/// <summary>
		/// The match is on the substring anywhere in the text, so a local path containing "http"
		/// counts as web data too.
		/// </summary>
		private const String HTTP_STRING = "http";

		public static WebCommand newActivateHomeTab()
		{
			return new ActivateHomeTabCommand();
		}

		public static WebCommand newImportFile()
		{
			return new ImportFileCommand();
		}

		public static WebCommand newLaunchHelpBrowser()
		{
			return new LaunchHelpBrowserCommand();
		}

		public static WebCommand newShowRepository()
		{
			return new ShowRepositoryCommand();
		}

		private static Boolean isWebData(String fileLocation)
		{
			int isWeb;
			if (fileLocation != null && StringImpl.indexOf(fileLocation,HTTP_STRING) != -1)
			{
				isWeb = 1;
			}
			else
			{
				isWeb = 0;
			}
			return isWeb != 0;
		}

		public WebCommandFactory()
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class ActivateHomeTabCommand : WebCommand
		{
			/// <summary>
			/// The body is empty, so a link with this key is only consumed, and nothing runs.
			/// </summary>
			public override void execute(WebControlEvent @event)
			{
			}
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public partial class ImportFileCommand : WebCommand
		{
			/// <summary>
			/// Opens the file that the link names ("step_file=..."); a file on the web is first
			/// downloaded to the temporary directory.
			/// </summary>
			public override void execute(WebControlEvent @event)
			{
				// The event object must be a string, or the cast throws.
				String fileLocation = (String)@event.getEventObject();
				if (isWebData(fileLocation))
				{
					String localPath = ApplicationContext.getTempDirectoryPath() + java.io.File.separator + System.IO.Path.GetFileName(new System.Uri(fileLocation).LocalPath);
					// DownloadFile is synchronous, so the caller waits until the whole file is
					// written before it is opened.
					new System.Net.WebClient().DownloadFile(fileLocation, localPath);
					fileLocation = localPath;
				}
				CommandCenter.getSingleton().openFiles(new String[] { fileLocation }, true);
			}
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class LaunchHelpBrowserCommand : WebCommand
		{
			public override void execute(WebControlEvent @event)
			{
				// This needs an event built with an info provider. The one-argument
				// WebControlEvent constructor leaves it null.
				StandardBrowser browser = @event.getInfoProvider().getBrowser();
				CommandCenter.getSingleton().activateHelpBrowser(browser.getBusyBodyContextObject(), (String)@event.getEventObject(), true);
			}
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class ShowRepositoryCommand : WebCommand
		{
			public override void execute(WebControlEvent @event)
			{
				BrowserCommandFactory.newOpenRepositoryBrowser(@event.getInfoProvider().getBrowser()).execute();
			}
		}
	}
}
