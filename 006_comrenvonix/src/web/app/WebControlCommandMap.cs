/*
 * Builds the table from lower-case link keys to command instances that a page control queries when
 * it registers handlers. Each key is bound once, in the constructor, to a single instance that
 * every lookup returns.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.executive.locale.resources;
using com.ms.vjsharp.lang;
using com.renvonix.web.ui;
using com.renvonix.ui;
using com.renvonix.app;
namespace com.renvonix.web.app
{
	[JavaInterfaces("1;com/renvonix/executive/locale/resources/IStrings;")]
	public class WebControlCommandMap : IStrings
	{
		private HashMap commandMap;

		public WebControlCommandMap()
		{
			commandMap = new HashMap();
			// These keys match constants in WebControlEvent. The other keys declared there have no
			// entry, and looking them up gives null.
			commandMap.put("help_file", WebCommandFactory.newLaunchHelpBrowser());
			commandMap.put("step_file", WebCommandFactory.newImportFile());
			commandMap.put("activate_home_tab", WebCommandFactory.newActivateHomeTab());
			commandMap.put("open_repository", WebCommandFactory.newShowRepository());
		}

		public virtual WebCommand getCommand(String commandID)
		{
			// Lowercasing the ID lets "Help_File" find "help_file". A key with no entry gives
			// null, which WebPageControl.addEventHandler then ignores.
			return (WebCommand)commandMap.get(StringImpl.toLowerCase(commandID));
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
	}
}
