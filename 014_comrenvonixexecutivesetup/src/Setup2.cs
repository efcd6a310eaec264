/*
 * Drives the install, update, launch and removal of the product for a host Executive, keeping
 * installed state in an ExecutiveDatabase file in the program directory. At construction a Setup2
 * registers XML element classes, path-token expanders and download conditions with its
 * BundleManager. Later bundle parsing, destination expansion and update checks use those
 * registrations. execute compares the server's setup-script version with the stored one and, when
 * policy and licence permit, downloads the new script and passes it to the bundle manager. launch
 * then loads the client assembly by reflection and calls its main. Message boxes go through a
 * two-way translation between setup-side and splash-side button bits, and flags set during an
 * update steer later reboot and language decisions.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

namespace com.renvonix.executive.setup
{
	using com.ms.dll;
	using com.ms.wfc.app;
	using com.ms.wfc.ui;
	using com.ms.win32;

	/// <summary>
	/// Implements both setup interfaces over one shared database, bundle manager and user
	/// interface. The single-argument constructor serves a running install. The two-argument
	/// constructor builds a lightweight helper whose bundle manager is only used to parse bundle
	/// XML or expand destinations.
	/// </summary>
	[System.Security.SuppressUnmanagedCodeSecurity]
	public class Setup2 : ISetup2, ISetupInternal
	{
		
		public const int    CSIDL_APPDATA                       = 26;
		public const int    CSIDL_COMMON_APPDATA                = 35;
		 
		/// <summary>
		/// Names passed to registerDownloadCondition; only the first three get a condition object
		/// in registerDownloadConditions.
		/// </summary>
		public const string DOWNLOAD_CONDITION_MODELPRESSDLL    = "ModelPressDll";
		public const string DOWNLOAD_CONDITION_RESOURCES        = "Resources";
		public const string DOWNLOAD_CONDITION_USER_TUTORIALS   = "UserTutorials";
		public const string DOWNLOAD_CONDITION_GDIPLUS_DLL      = "GDIPlusPatch";
		
		/// <summary>
		/// Tokens paired with expander objects in registerMacros, except $DownloadUrl$, which
		/// execute registers once the download URL property is known.
		/// </summary>
		public const string MACRO_WINDOWS                       = "$Windows$";
		public const string MACRO_SYSTEM                        = "$System$";
		public const string MACRO_PROGRAM                       = "$Program$";
		public const string MACRO_HOME                          = "$Home$";
		public const string MACRO_DOWNLOAD_URL                  = "$DownloadUrl$";
		public const string MACRO_LOCALE                        = "$Locale$";
		public const string MACRO_APPDATA                       = "$APPDATA$";
		public const string MACRO_COMMON_APPDATA                = "$CommonAppdata$";
		public const string MACRO_SYSTEM_FILES                  = "$SystemFiles$";
		public const string MACRO_PLUGINS                       = "$Plugins$";
		
		/// <summary>
		/// Keys for executive.getProperty; the values requested by loadPropertiesFromWeb are absent
		/// until that call succeeds, and execute throws when the required ones are still missing.
		/// </summary>
		public const string PROPERTY_SERVER_AVAILABLE           = "ServerAvailable";
		public const string PROPERTY_SETUP_SCRIPT_URL           = "SetupScriptUrl";
		public const string PROPERTY_SETUP_SCRIPT_VERSION       = "SetupScriptVersion";
		public const string PROPERTY_DOWNLOAD_URL               = "DownloadUrl";
		public const string PROPERTY_SERVER_ADDRESS             = "ServerName";
		public const string PROPERTY_SETUP_NOTICE               = "SetupNotice";
		public const string PROPERTY_SETUP_ALLOW_UPDATE         = "SetupAllowUpdate";
		public const string PROPERTY_CLIENT_SERVER_COMPATIBLE   = "ClientServerCompatible";
		public const string PROPERTY_LOCALE                     = "locale";
		public const string PROPERTY_USER_NAME                  = "UserName";
		public const string PROPERTY_PASSWD                     = "Password";
		
		/// <summary>
		/// Serves both as a database key for the installed version object and as the discovery
		/// context item name set in loadDiscoveryContext.
		/// </summary>
		public const string CONTEXT_INSTALLED_VERSION           = "InstalledVersion";
		public const string SETUP_XML_FILE                      = "Setup.xml";
		public const string LICENSE_KEY_FILE                    = "background.bmp";
		public const string BUNDLE_EXTENSION                    = ".bun";
		public const string RENVONIX_DLL_PATH                     = "renvonix.dll";
		
		/// <summary>
		/// Handed to executive.loadPropertiesFromWeb on every attempt of the retry loop in the
		/// private loadPropertiesFromWeb.
		/// </summary>
		private static readonly string[] REQUIRED_PROPERTIES    = new string[]
		{
			PROPERTY_SERVER_ADDRESS,
			PROPERTY_SETUP_SCRIPT_URL,
			PROPERTY_SETUP_SCRIPT_VERSION
		};
		
		private const string DBID_INSTALLED_VERSION             = "InstalledVersion";
		/// <summary>
		/// Database keys: SetupScript holds the current SetupScript, InstalledBundles an
		/// ArrayObject of Bundle, and SetupVersion a VersionObject written whenever the database is
		/// rebuilt.
		/// </summary>
		private const string DBID_INSTALLED_BUNDLES             = "InstalledBundles";
		private const string DBID_SETUP_SCRIPT                  = "SetupScript";
		private const string DBID_SETUP_VERSION                 = "SetupVersion";
		
		private const string PREFERRED_LOCALE                   = "PreferredLocale";
		private const string SOFTWARE_KEY                       = "Software";
		private const string RENVONIX_INC_KEY                     = "Renvonix, Inc.";
		/// <summary>
		/// Registry value names under the per-user product key, each holding the hash of a notice
		/// the user chose not to see again: one for server notices, one for update-denied notices.
		/// </summary>
		private const string SERVER_NOTICE_DONT_SHOW_VALUE      = "ServerNoticeDontShow";
		private const string DENIED_NOTICE_DONT_SHOW_VALUE      = "DeniedNoticeDontShow";
		private const string SERVER_ADDRESS_VALUE               = "ServerAddress";
		private const string SERVER_PREFERRED_VALUE             = "ServerPreferred";
		private const string SERVER_SECURE_VALUE                = "ServerSecure";
		private const string PRODUCT_VERSION_VALUE              = "ProductVersion";
		/// <summary>
		/// Opened under HKEY_LOCAL_MACHINE in rebootIfNecessary; RunOnce is created beneath it and
		/// RUN_ONCE_VALUE is pointed at RUN_ONCE_EXE in the home directory.
		/// </summary>
		private const string CURRENT_VERSION_KEY                = "SOFTWARE\\MICROSOFT\\WINDOWS\\CURRENTVERSION";
		private const string RUN_ONCE_KEY                       = "RunOnce";
		private const string RUN_ONCE_VALUE                     = "RenvonixExecutive";
		private const string RUN_ONCE_EXE                       = "RunOnceExe.exe";
		/// <summary>
		/// addToRunOnce appends name=value lines to this file in the home directory.
		/// </summary>
		private const string RUN_ONCE_DATA_FILE_NAME            = "Renvonix.ini";
		
		private const string PDFCREATOR_KEY                     = "SOFTWARE\\PDFCREATOR";
		
		private const string LOCALE_DIR_NAME                    = "Lang";
		private const string SYSTEM_FILES_DIR_NAME              = "System Files";
		private const string TUTORIALS_DIR_NAME                 = "Tutorials";
		private const string ADDON_DIR_NAME                     = "AddOns";
		private const string HTML_DIR_NAME                      = "html";
		/// <summary>
		/// Used only when the common application data path comes back null, and then it replaces
		/// the whole product folder, not just its parent.
		/// </summary>
		private const string DEFAULT_HOME_DIRECTORY_PATH        = "C:\\Renvonix";
		private const string PRODUCT_NAME                     	= "Renvonix Design";
		private const string PLUGIN_DIR_NAME                    = "PLUGINS";
		private const string EXECUTIVE_DLL_FILE                 = "executive.dll";
		
		/// <summary>
		/// System Files entries deleted by uninstall.
		/// </summary>
		private const string RENVONIX_LINE_FILE                   = "renvonix.lin";
		private const string RENVONIX_PATTERN_FILE                = "renvonix.pat";
		private const string RENVONIX_THREAD_FILE                 = "renvonix.thd";
		private const string GDIPLUS_DLL_FILE                   = "GdiPlus.dll";
		private const string MODEL_PRESS_DLL_FILE               = "ModelPress.dll";
		private const string RESOURCES_EXTENSION                = ".resources";
		private const string STRING_RESOURCES_BASE_NAME         = "ObnoFen";
		private const string RESOURCE_BUNDLE_PREFIX             = "resourcefiles_";
		
		/// <summary>
		/// Compared with a bundle's data field parsed as an integer in the download conditions. The
		/// value 64, like the value 32 below, is also used as a setup-side button bit, which
		/// setupToSplashButtonIDs maps to 512.
		/// </summary>
		private const int OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE     = 64;
		private const int OPT_BUNDLE_ID_USER_TUTORIALS          = 65;
		private const string RESOURCE_FILE_EXTENSION            = ".resources";
		
		private const string RESOURCES_V7_ZIP_NAME              = "ResourcesV7.zip";
		
		private const string UTILS_DLL_NAME                     = "RenvonixUtils.dll";
		/// <summary>
		/// extractCabComponents fetches the setup cab whenever the utility DLL is missing or its
		/// version quad differs from this one in any direction, newer or older.
		/// </summary>
		private const string UTILS_DLL_VERSION                  = "8,2,0,9042";
		private const string UTILS_DX_VERSION_FUNCTION          = "GetDirectXVersion";
		
		private const string PATH_ENV                           = "PATH";
		
		private const string PROPERTY_DELIMITER                 = "|";

		/// <summary>
		/// Its value 32 is also used as a setup-side button bit, which maps to splash bit 1.
		/// </summary>
		private const int TOKEN_ADJUST_PRIVILEGES               = 32;
		private const int TOKEN_QUERY                         	= 8;
		private const int SE_PRIVILEGE_ENABLED_BY_DEFAULT       = 1;
		/// <summary>
		/// Only the top bit is set; is9x uses it as a mask on the GetVersion result.
		/// </summary>
		private const int SE_PRIVILEGE_USED_FOR_ACCESS          = unchecked((int)0x80000000);
		
		private const int TOKEN_EXECUTE                         = 131072;
		
		private const int EWX_FORCE                             = 4;
		private const int EWX_LOGOFF                            = 0x00000000;
		private const int EWX_POWEROFF                          = 8;
		private const int EWX_REBOOT                            = 2;
		private const int EWX_SHUTDOWN                          = 1;
		
		private static readonly string[] MANIFEST                =
		{
			SETUP_XML_FILE,
			EXECUTIVE_DLL_FILE,
		};

		public const string DATABASE_NAME      = "Executive.db";

		/// <summary>
		/// Lang folder inside the program directory; null in the helper constructor, which is why
		/// uninstall checks it before deleting.
		/// </summary>
		public readonly java.io.File           localeDir;
        /// <summary>
        /// Created in both constructors before any register call, because each registration writes
        /// into it.
        /// </summary>
        public readonly BundleManager bundleManager;
		public readonly Executive     executive;

		/// <summary>
		/// True when the product key opens under the root registry key. It selects the
		/// download-error wording in execute and lets checkForLanguageUpdates proceed for a newer
		/// setup cab; the helper constructor always sets it true.
		/// </summary>
		public readonly bool isAdministrator;

		private readonly IUserInterface    userInterface;
		/// <summary>
		/// Null in the helper constructor, so execute and isSwappingExecutive need an instance from
		/// the single-argument constructor.
		/// </summary>
		private readonly ExecutiveSwapper  executiveSwapper;
		/// <summary>
		/// Null in the helper constructor; every method that reads the stored script dereferences
		/// it.
		/// </summary>
		public readonly ExecutiveDatabase  database;

		/// <summary>
		/// Null in the helper constructor; addToRunOnce then fails inside its try and writes
		/// nothing.
		/// </summary>
		private readonly java.io.File      runOnceDataFile;

		/// <summary>
		/// Filled on first use by getResourceDir and reused for the rest of the instance's life.
		/// </summary>
		private java.io.File               resourceDir;
		
		/// <summary>
		/// Set by noteUserDeclinedUpdate; it suppresses language updates and feeds the online
		/// decision in launch.
		/// </summary>
		private bool   didUserDeclineUpdate;
		/// <summary>
		/// Set by postProductUpdate so that a later checkForLanguageUpdates refetches
		/// LanguagePackInfo before using it.
		/// </summary>
		private bool   didUserUpdate;
		/// <summary>
		/// Set by noteRebootNeeded and read together in rebootIfNecessary.
		/// </summary>
		private bool   isRebootRequiredForAll;
		private bool   isRebootRequiredFor9x;
		
		[DllImport("advapi32.dll")]
		public static extern bool OpenProcessToken(int processHandle, int desiredAccess, int[] pToken);
		
		[DllImport("advapi32.dll")]
		public static extern bool AdjustTokenPrivileges( int TokenHandle, bool DisableAllPrivileges, TOKEN_PRIVILEGES NewState, int BufferLength, TOKEN_PRIVILEGES PreviousState, int ReturnLength);
		
		[DllImport("advapi32.dll")]
		public static extern bool LookupPrivilegeValue(String lpSystemName, String lpName, LUID lpLuid);
		
		/// <summary>
		/// Returns the native string pointer typed as int; prepareToLaunch wraps it in an IntPtr to
		/// read the text.
		/// </summary>
		[DllImport("MSVCRT.dll", EntryPoint="_wgetenv", CharSet=CharSet.Unicode)]
		private static extern int _wgetenv(String variableName);
		
		/// <summary>
		/// Takes one whole NAME=value string, which is the form prepareToLaunch builds.
		/// </summary>
		[DllImport("MSVCRT.dll", EntryPoint="_wputenv", CharSet=CharSet.Unicode)]
		private static extern int _wputenv(String environmentString);
		
		/// <summary>
		/// Wires a full instance. The locale folder and Executive.db both sit in the program
		/// directory. The bundle manager exists before the three register calls because each of
		/// them adds entries to it.
		/// </summary>
		public Setup2(Executive executive)
		{
			this.executive   = executive;
			userInterface    = executive.getUserInterface();
			executiveSwapper = new ExecutiveSwapper(this, 0xE);
			
			localeDir        = new java.io.File(executive.programDir.getAbsolutePath() + java.io.File.separator + LOCALE_DIR_NAME);
			string databaseFilePath = executive.programDir.getAbsolutePath() + java.io.File.separator + DATABASE_NAME;
			System.IO.FileInfo databaseFile = new System.IO.FileInfo(databaseFilePath);
			database         = new ExecutiveDatabase(this.executive, databaseFile);
			bundleManager    = new BundleManager(this);
			
			registerBundleElements();
			registerMacros();
			registerDownloadConditions();
			
			runOnceDataFile  = new java.io.File(executive.homeDir, RUN_ONCE_DATA_FILE_NAME);
			
			// Any failure reading the key leaves the flag false, so a missing or unreadable
			// product key is treated as no administrative rights.
			bool hasProductKey = false;
			try
			{
				hasProductKey = Executive.RENVONIX_REGISTRY_ROOT_KEY.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", false) != null;
			}
			catch (Exception)
			{
			}
			isAdministrator = hasProductKey;
		}
		
		/// <summary>
		/// Builds a helper with no database, swapper, locale folder or run-once file. With
		/// toCreateDB true, only element classes are registered, which is enough to parse bundle
		/// XML. With false, path macros are added so destinations can be expanded. Download
		/// conditions are never registered on this path.
		/// </summary>
		public Setup2(bool toCreateDB, Executive executive)
		{
			this.executive   = executive;
			userInterface    = executive.getUserInterface();
			executiveSwapper = null;
			database         = null;
			localeDir        = null;
			bundleManager    = new BundleManager(this);
			
			registerBundleElements();
			if (!toCreateDB)
			{
				registerMacros();
			}
			
			runOnceDataFile  = null;
			isAdministrator  = true;
		}
		
		/// <summary>
		/// Rebuilds the stored script and installed bundles from a release folder. Each bundle
		/// listed in its Setup.xml needs a cab named after it beside Setup.xml, holding a .bun file
		/// of the same name. That file is extracted into the release folder and parsed. For a
		/// bundle named core, core.cab yields core.bun at releaseLocation\core.bun.
		/// </summary>
		public virtual void createExecutiveDatabase(string releaseLocation)
		{
			// This one hashtable is passed to every newBundleElement call, so whatever it collects
			// is shared across all bundles of the release.
			java.util.Hashtable hashtable         = new java.util.Hashtable();
			string              setupXmlPath      = releaseLocation + java.io.File.separator + SETUP_XML_FILE;
			SetupScript         setupScript       = new SetupScript(setupXmlPath, null, null);
			// The helper knows the element classes but has no macros, so parsed elements keep
			// their path tokens unexpanded.
			Setup2              setup2            = new Setup2(true, this.executive);
			ExecutiveDatabase   executiveDatabase = this.database;
			
			Bundle[] bundles  = new Bundle[setupScript.fullBundles.Length];
			
			for (int i = 0; i < setupScript.fullBundles.Length; i++)
			{
				Bundle  bundle          = setupScript.fullBundles[i];
				
				bundle.setBundleCabFile(new java.io.File(releaseLocation + java.io.File.separator + bundle.name + ".cab"));
				
				CabExtractor.extractFile(bundle.getBundleCabFile().getAbsolutePath(), releaseLocation + "\\", bundle.name + BUNDLE_EXTENSION, bundle.name + BUNDLE_EXTENSION, userInterface);
				
				XmlDocument xmlDocument         = new XmlDocument();
				string bundleFile               = releaseLocation + "\\" + bundle.name + BUNDLE_EXTENSION;
				xmlDocument.Load(bundleFile);
				
				XmlElement documentElement      = xmlDocument.DocumentElement;
				
				BundleElement rootBundleElement = setup2.bundleManager.newBundleElement(documentElement, null, hashtable, true);
				
				bundle.setRootBundleElement(rootBundleElement);
				
				bundles[i]                      = bundle;
			}
			
			// Old entries are removed before the new ones are stored, so earlier contents are
			// replaced, never merged.
			executiveDatabase.removeObject(DBID_SETUP_SCRIPT);
			executiveDatabase.removeObject(DBID_INSTALLED_BUNDLES);
			executiveDatabase.storeObject(DBID_SETUP_SCRIPT, setupScript);
			executiveDatabase.storeObject(DBID_INSTALLED_BUNDLES, new ArrayObject(bundles));
			
			setupMisc();
		}

		/// <summary>
		/// Startup update check. The order matters: the utility DLL refresh and executive swap run
		/// first, then the stored version and resources load, then server properties unless
		/// patching from CD. Running offline ends the check before any property is required. When
		/// the server's script version is not newer than the stored one, the method falls through
		/// and changes nothing.
		/// </summary>
		public virtual void execute()
		{
			extractCabComponents();
			executiveSwapper.execute();
			loadDiscoveryContext();
			loadResources();
			if (!this.executive.isPatchingFromCD())
            {
                // When patching from CD, web properties are not loaded, so the three properties
                // read below must already be set some other way.
                if (this.executive.isRunningOffline())
                {
                    return;
                }
                loadPropertiesFromWeb();
            }
			userInterface.displayMessage(SetupStrings.getLocalizedString("EXECUTIVE_CHECKING_FOR_UPDATES"), 0, 0, 0, 0);
			
			string downloadUrl = this.executive.getProperty(PROPERTY_DOWNLOAD_URL);
			
			if (downloadUrl == null)
			{
				throw new java.lang.Exception("Property " + PROPERTY_DOWNLOAD_URL + " not provided.");
			}
			
			// Registered here rather than in the constructor because the URL is only known once
			// properties are loaded; the expander keeps the value as it is at this moment.
			bundleManager.registerMacro(MACRO_DOWNLOAD_URL, new DownloadUrlMacroExpander(this, downloadUrl));

			string scriptVersion = this.executive.getProperty(PROPERTY_SETUP_SCRIPT_VERSION);
			if (scriptVersion == null)
			{
				throw new java.lang.Exception("Property " + PROPERTY_SETUP_SCRIPT_VERSION + " not provided.");
			}
			
			string scriptUrl = this.executive.getProperty(PROPERTY_SETUP_SCRIPT_URL);
			if (scriptUrl == null)
			{
				throw new java.lang.Exception("Property " + PROPERTY_SETUP_SCRIPT_URL + " not provided.");
			}
			
			SetupScript setupScript           = (SetupScript)database.getObject(DBID_SETUP_SCRIPT, null);
			string      compatible            = Executive.getSingleton().getProperty(PROPERTY_CLIENT_SERVER_COMPATIBLE);
			
			// Patching from CD counts as compatible and update-allowed. Otherwise compatibility
			// needs an explicit yes (any case), while a missing allow-update property counts as
			// allowed.
			bool isCompatible = this.executive.isPatchingFromCD() || (compatible != null && String.Compare(compatible, "yes", true) == 0);
			
			string allowUpdate   = Executive.getSingleton().getProperty(PROPERTY_SETUP_ALLOW_UPDATE);
			bool isUpdateAllowed = this.executive.isPatchingFromCD() || allowUpdate == null || String.Compare(allowUpdate, "yes", true) == 0;
			
			// Display forms use dots, for example a stored "8,2,0,9042" shows as 8.2.0.9042;
			// "(none)" stands in when no script is stored.
			string installedVersion = (setupScript != null) ? setupScript.currentVersion.Replace( ','.ToString(), '.'.ToString() ) : "(none)";
			string availableVersion = scriptVersion.Replace(','.ToString(), '.'.ToString());
			
			string setupCurrentVersion = null;
			
			if ( setupScript != null ) 
			{
				setupCurrentVersion = setupScript.currentVersion;
				// Before comparison, underscores become commas, so "8_2_0_9042" and "8,2,0,9042"
				// compare equal; compareVersions only splits on commas.
				setupCurrentVersion = setupCurrentVersion.Replace( '_'.ToString(), ','.ToString() );
			}
			
			// compareVersions returns 1 when its first argument is larger, so this branch runs
			// with no stored script or a newer server version. For example, "8,2,1,0" against
			// "8,2,0,9042" first differs in the third part, where 1 > 0.
			if (setupCurrentVersion == null || compareVersions(scriptVersion, setupCurrentVersion) > 0)
			{
				if (!isUpdateAllowed)
				{
					string notice      = SetupStrings.getLocalizedString("SETUP_UPDATE_DENIED_SERVER_PREFIX", installedVersion, availableVersion);
					// allowUpdate cannot be null here, since a null value makes isUpdateAllowed
					// true; its own text is appended to the notice.
					if (allowUpdate.Length > 0)
					{
						notice = notice + allowUpdate + "\n\n";
					}
					
					if (!isCompatible)
					{
						notice = notice + SetupStrings.getLocalizedString("SETUP_CLIENT_SERVER_INCOMPATIBLE");
					}
					
					notice = notice + SetupStrings.getLocalizedString("SETUP_UPDATE_DENIED_SUFFIX");
					
					// The hash of the exact notice text is compared, so a notice whose versions or
					// wording change is shown again even after the user ticked don't-show.
					if (!(getDontShowNotice(DENIED_NOTICE_DONT_SHOW_VALUE, notice)))
					{
						NoticeSplashPage noticeSplashPage = new NoticeSplashPage(notice);
						int              pageResult       = SplashForm.getSingleton().showPage(noticeSplashPage);
						// The don't-show choice is saved before the page result is checked, so it
						// persists even if the user then cancels.
						if (noticeSplashPage.getDontShowAgain())
						{
							setDontShowNotice(DENIED_NOTICE_DONT_SHOW_VALUE, notice);
						}
						
						// A page result of 512 aborts the whole setup through
						// SetupCancelledException; any other result returns without updating.
						if (pageResult == 512)
						{
							throw new SetupCancelledException();
						}
					}
					return;
				}
				
				// isLicenseMissingOrExpired returns the key's isLicenseValidNow result, or true
				// when reading the key throws. So this denial runs only when a key was read and
				// reports it is not valid now.
				if (!isLicenseMissingOrExpired())
				{
					string notice = SetupStrings.getLocalizedString("SETUP_UPDATE_DENIED_LICENSE_MISSING_OR_EXPIRED", installedVersion, availableVersion);
					if (!(isCompatible))
					{
						notice = notice + SetupStrings.getLocalizedString("SETUP_CLIENT_SERVER_INCOMPATIBLE");
					}
					
					notice = notice + SetupStrings.getLocalizedString("SETUP_UPDATE_DENIED_SUFFIX");

					if ( !(getDontShowNotice(DENIED_NOTICE_DONT_SHOW_VALUE, notice)) )
					{
						NoticeSplashPage noticeSplashPage = new NoticeSplashPage( notice );
						int              pageResult       = SplashForm.getSingleton().showPage( noticeSplashPage );
						if (noticeSplashPage.getDontShowAgain())
						{
							setDontShowNotice(DENIED_NOTICE_DONT_SHOW_VALUE, notice);
						}
						
						if (pageResult == 512)
						{
							throw new SetupCancelledException();
						}
					}
					return;
				}
				
				// Stops an update to a major.minor beyond what a version-restricted key covers;
				// see doesLicenseAllowUpdate for the comparison.
				if (!(doesLicenseAllowUpdate(scriptVersion)))
				{
					string licensedVersion = com.renvonix.executive.license.LicenseAgent.getLicenseKey().getAppVersionString();
					string notice = SetupStrings.getLocalizedString("SETUP_UPDATE_DENIED_LICENSE_RESTRICTION", installedVersion, availableVersion, licensedVersion);
					if (!(isCompatible))
					{
						notice = notice + SetupStrings.getLocalizedString("SETUP_CLIENT_SERVER_INCOMPATIBLE");
					}
					
					notice = notice + SetupStrings.getLocalizedString("SETUP_UPDATE_DENIED_SUFFIX");
					
					if (!(getDontShowNotice(DENIED_NOTICE_DONT_SHOW_VALUE, notice)))
					{
						NoticeSplashPage noticeSplashPage   = new NoticeSplashPage(notice);
						int              pageResult         = SplashForm.getSingleton().showPage(noticeSplashPage);
						if (noticeSplashPage.getDontShowAgain())
						{
							setDontShowNotice(DENIED_NOTICE_DONT_SHOW_VALUE, notice);
						}
						
						if (pageResult == 512)
						{
							throw new SetupCancelledException();
						}
					}
					return;
				}
				
				// Retries until a script downloads and parses, clearing earlier downloads each
				// time. Reply 512 cancels setup, 128 returns without updating, and any other reply
				// tries again.
				while (true)
				{
					try
					{
						executive.downloader.deleteAllDownloadedFiles();
						java.io.File file = executive.downloader.downloadFile(scriptUrl, -1L, 0L, userInterface);
						// Unlike the helper-built scripts, this one receives the live bundle
						// manager and the locale property.
						setupScript = new SetupScript(file.getAbsolutePath(), bundleManager, executive.getProperty(PROPERTY_LOCALE));
						break;
					}
					catch (Exception ex)
					{
						java.lang.Throwable   e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);

						string message          = SetupStrings.getLocalizedString(isAdministrator ? "SETUP_ERROR_DOWNLOAD_IS_ADMIN" : "SETUP_ERROR_DOWNLOAD_NOT_ADMIN", e.getMessage());
						// Passed straight to the splash interface, so these are splash-side bits.
						// 656 is 512|128|16, the same mask setupToSplashButtonIDs produces from
						// setup-side 69.
						int    choice           = userInterface.displayMessage(message, 656, 16, 128, 512);

						if (choice == 512)
						{
							throw new SetupCancelledException();
						}
						if (choice == 128)
						{
							return;
						}
					}
				}

				setupMisc();
				// Because of short-circuit evaluation, the bundle manager is not asked about
				// product updates when checkUpdateRequirements returns false.
				if (checkUpdateRequirements( setupScript ) && bundleManager.checkForProductUpdates(setupScript))
				{
					postProductUpdate(setupScript);
				}
				return;
			}
		}
		
		/// <summary>
		/// Needs an instance from the single-argument constructor; the helper has no swapper.
		/// </summary>
		public virtual bool isSwappingExecutive()
		{
			return executiveSwapper.isSwapping();
		}
		
		/// <summary>
		/// Starts the client. It refreshes context and server properties, shows any server notice,
		/// offers a pending reboot and the server-availability message. It then normalises the
		/// command line and passes it to the client's main, loaded from the assembly under the
		/// installed program folder.
		/// </summary>
		public virtual void launch()
		{
			loadDiscoveryContext();
			loadPropertiesFromWeb();
			SplashForm.getSingleton().displayMessage(SetupStrings.getLocalizedString("EXECUTIVE_STARTING"), 0, 0, 0, 0);
			checkForNotice();
			SplashForm.getSingleton().displayMessage(SetupStrings.getLocalizedString("EXECUTIVE_STARTING"), 0, 0, 0, 0);
			RegistryKey subKey = Registry.CURRENT_USER.createSubKey("Software\\Renvonix, Inc.\\Renvonix Design");
			
			if (subKey == null)
			{
                throw new java.lang.Exception("Could not create registry key " + "Software\\Renvonix, Inc.\\Renvonix Design");
            }
			
			string serverAddress = this.executive.getProperty(PROPERTY_SERVER_ADDRESS);

            // Runs before the client starts, so cancelling the reboot prompt aborts the launch.
            rebootIfNecessary();

			SplashForm.getSingleton().displayMessage(SetupStrings.getLocalizedString("EXECUTIVE_STARTING"), 0, 0, 0, 0);
			string       compatible     = Executive.getSingleton().getProperty(PROPERTY_CLIENT_SERVER_COMPATIBLE);
			// Unlike execute, a missing compatibility property counts as compatible here.
			bool         isCompatible   = compatible == null || String.Compare(compatible, "yes", true) == 0;
			bool         goOnline       = (!didUserDeclineUpdate || isCompatible) && !(this.executive.isWantingOffline());
			
			if (goOnline)
			{
				string        serverAvailable = this.executive.getProperty(PROPERTY_SERVER_AVAILABLE);
				
				// Any value other than yes (any case) is shown as message text. Reply 512 cancels
				// launch; anything else continues.
				if (serverAvailable != null && String.Compare(serverAvailable, "yes", true) != 0)
				{
					int choice = userInterface.displayMessage(serverAvailable, 513, 1, 1, 512);
					
					if (choice == 512)
					{
						throw new SetupCancelledException();
					}
					
					goOnline = false;
				}
			}
			
			java.util.Vector vector = new java.util.Vector();
			string[] applicationArguments = Executive.getSingleton().getApplicationArguments();
			
			// For example, the arguments "-f online" are dropped entirely, leaving none.
			if (applicationArguments.Length == 2 && String.Compare(applicationArguments[0], "-f", true) == 0 && String.Compare(applicationArguments[1], "online", true) == 0)
			{
				applicationArguments = new string[0];
			}
			
			// A lone argument that is not a two-character switch beginning with '-' is treated as
			// a file. So "plan.dat" becomes "-f plan.dat", while "-x" stays as it is.
			if (applicationArguments.Length == 1 && (applicationArguments[0].Length != 2 || applicationArguments[0][0] != '-'))
			{
				applicationArguments    = new string[]
				{
					"-f", applicationArguments[0]
				};
			}
			
			// The vector is never filled, so after appendArrays clientArguments holds the same
			// entries as applicationArguments.
			string[] clientArguments = new string[vector.size()];
			
			vector.copyInto(clientArguments);
			clientArguments = (string[])com.ms.wfc.util.Utils.appendArrays(java.lang.Class.FromType(typeof(string)), clientArguments, applicationArguments);

			RegistryKey registryKey    = Executive.RENVONIX_REGISTRY_ROOT_KEY.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", true);
			// "Program" is appended with no separator, so the stored HomeDirectory value must end
			// with a backslash for these paths to resolve.
			string homeDirectory       = (string)registryKey.getValue( "HomeDirectory" );

			string programPath = homeDirectory + "Program";
			
			System.Reflection.Assembly assembly             = System.Reflection.Assembly.LoadFrom(programPath + "\\" + RENVONIX_DLL_PATH);
			System.Type                clientType           = assembly.GetType("com.renvonix.app.Client");
			// The client type must expose a public static main taking a single string array.
			// Invoke passes null as the target and the whole array as that one argument.
			System.Reflection.MethodInfo method             = clientType.GetMethod("main");
			
			object[]                     parameters         = new object[1];
			
			parameters[0]                                   = clientArguments;
			
			method.Invoke(null, parameters);
		}
		
		/// <summary>
		/// Requires a stored script and lists its full bundle set into the caller's vector through
		/// the bundle manager.
		/// </summary>
		public virtual void listInstallation(java.util.Vector list)
		{
			userInterface.displayMessage("Verifying Renvonix Design on your system...", 0, 0, 0, 0);
			SetupScript setupScript  = (SetupScript)database.getObject(DBID_SETUP_SCRIPT, null);
			if (setupScript == null)
			{
				throw new java.lang.Exception("ERROR: Setup script not found.");
			}
			
			bundleManager.listBundles(setupScript.fullBundles, list);
		}
		
		public virtual void postInstallNoLaunch()
		{
			rebootIfNecessary();
		}
		
		/// <summary>
		/// Checks for language packs first, then prepends the program directory to this process's
		/// PATH so its entries are searched before the existing ones. The bundle manager prepares
		/// last.
		/// </summary>
		public virtual void prepareToLaunch()
		{
			checkForLanguageUpdates();
			int    pathPointer = _wgetenv(PATH_ENV);
			string path = Marshal.PtrToStringUni( new IntPtr( pathPointer ) );
			// PtrToStringUni returns null for a zero pointer, so an unset PATH is left untouched
			// rather than created.
			if (!(String.ReferenceEquals(path, null)))
			{
				path = PATH_ENV + '=' + executive.programDir.getAbsolutePath() + ';' + path;
				_wputenv(path);
			}
			bundleManager.prepareToLaunch();
		}
		
		/// <summary>
		/// Copies the stored script and installed bundles into a fresh Executive.db under
		/// HomeDirectory plus Program. Each root element is first given an expanded destination and
		/// marked as installed by the installer. Both version keys are set to the script's current
		/// version.
		/// </summary>
		public virtual void updateExecutiveDatabase()
		{
            RegistryKey subKey         = Executive.RENVONIX_REGISTRY_ROOT_KEY.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", true);
			string homeDirectory       = (string)subKey.getValue("HomeDirectory");
			string programPath         = homeDirectory + "Program";
			System.IO.FileInfo file    = new System.IO.FileInfo(programPath + java.io.File.separator + DATABASE_NAME);
			ExecutiveDatabase newDatabase = new ExecutiveDatabase(executive, file);
			
			// The script must be stored, because the second loop dereferences it.
			SetupScript setupScript     = (SetupScript)database.getObject( DBID_SETUP_SCRIPT, null );
			// A missing entry yields an empty ArrayObject, so the first loop then does nothing.
			ArrayObject arrayObject     = (ArrayObject)database.getObject( DBID_INSTALLED_BUNDLES, new ArrayObject() );
			Array       installedBundles           = arrayObject.get();
			
			// Built with toCreateDB false so that its bundle manager can expand path tokens such
			// as $Program$.
			Setup2 setup                = new Setup2( false, executive );
			int    index                = 0;
			
			while (index < installedBundles.Length)
			{
				Bundle bundle                                   = (Bundle)installedBundles.GetValue(index);
				BundleElement bundleElement                     = bundle.getRootBundleElement();
				bundleElement.expandDestination(setup.bundleManager);
				bundleElement.setInstalledByInstallerValue(true);
				index++;
			}
			
			index = 0;
			
			while (index < setupScript.fullBundles.Length)
			{
				Bundle bundle               = setupScript.fullBundles[index];
				BundleElement rootBundleElement = bundle.getRootBundleElement();
				rootBundleElement.expandDestination(setup.bundleManager);
				rootBundleElement.setInstalledByInstallerValue(true);
				index++;
			}
			
			newDatabase.removeObject(DBID_SETUP_SCRIPT);
			newDatabase.removeObject(DBID_INSTALLED_BUNDLES);
			newDatabase.storeObject(DBID_SETUP_SCRIPT, setupScript);
			newDatabase.storeObject(DBID_INSTALLED_BUNDLES, new ArrayObject(installedBundles));
			newDatabase.storeObject(DBID_SETUP_VERSION, new VersionObject(setupScript.currentVersion));
			newDatabase.storeObject(CONTEXT_INSTALLED_VERSION, new VersionObject(setupScript.currentVersion));

			setupMisc();
		}
		
		/// <summary>
		/// After a patch, reloads Setup.xml from the program directory. For each script bundle, it
		/// copies the version onto the installed bundle with the same name, ignoring case. Script
		/// bundles with no installed match are ignored, and installed bundles absent from the
		/// script keep their versions. The script, bundles and both version keys are then
		/// rewritten.
		/// </summary>
		public virtual void updateVersionsAfterPatch()
		{
			string  path        = this.executive.programDir.getAbsolutePath() + java.io.File.separator + SETUP_XML_FILE;
			SetupScript setupScript     = new SetupScript(path, null, null);
			Setup2  setup2      = new Setup2(true, this.executive);
			ExecutiveDatabase database  = this.database;
			ArrayObject arrayObject     = (ArrayObject)database.getObject(DBID_INSTALLED_BUNDLES, new ArrayObject());
			Array       installedBundles           = arrayObject.get();
			for (int i = 0; i < setupScript.fullBundles.Length; i++)
			{
				Bundle bundle  = setupScript.fullBundles[i];
				for (int j = 0; j < installedBundles.Length; j++)
				{
					Bundle installedBundle = (Bundle)installedBundles.GetValue(j);
					if (String.Compare(bundle.name, installedBundle.name, true) == 0)
					{
						installedBundle.version = bundle.version;
						// The first name match wins; a later duplicate in the installed list keeps
						// its old version.
						break;
					}
				}
			}
			
			database.removeObject(DBID_SETUP_SCRIPT);
			database.removeObject(DBID_INSTALLED_BUNDLES);
			database.storeObject(DBID_SETUP_SCRIPT, setupScript);
			database.storeObject(DBID_INSTALLED_BUNDLES, new ArrayObject(installedBundles));
			database.storeObject(DBID_SETUP_VERSION, new VersionObject(setupScript.currentVersion));
			database.storeObject(CONTEXT_INSTALLED_VERSION, new VersionObject(setupScript.currentVersion));

			setupMisc();
		}
		
		/// <summary>
		/// Removes bundles first, then registry settings and leftover files. Everything after
		/// uninstallAllBundles sits in one try, so the first failure skips all later deletions,
		/// including the database file, and shows its message.
		/// </summary>
		public virtual void uninstall()
		{
			userInterface.displayMessage(SetupStrings.getLocalizedString("SETUP_REMOVING"), 0, 0, 0, 0);
			bundleManager.uninstallAllBundles();

			try
			{
				// Deletes the whole company key under HKEY_CURRENT_USER\Software, not only the
				// product subkey.
				Registry.CURRENT_USER.getSubKey(SOFTWARE_KEY, false).deleteSubKeyTree(RENVONIX_INC_KEY);

				if (localeDir != null && localeDir.exists())
				{
					localeDir.delete();
				}
				java.io.File licenseFile = new java.io.File(this.executive.programDir, LICENSE_KEY_FILE);
				if (licenseFile.exists())
				{
					licenseFile.delete();
				}
				java.io.File executiveDll = new java.io.File(this.executive.programDir, EXECUTIVE_DLL_FILE);

				if (executiveDll.exists())
				{
					// The licence DLL is unloaded and its attributes cleared to 0 before deletion;
					// clearing attributes lets a read-only file be deleted.
					com.renvonix.executive.license.LicenseDll.getSingleton().doUnload();
					com.ms.wfc.io.File.setAttributes(executiveDll.getAbsolutePath(), 0);
					executiveDll.delete();
				}
				
				java.io.File resourceDirectory = this.getResourceDir();
				// Only .resources files are removed; the folder itself goes only if that leaves it
				// empty, so other files in it survive.
				if (resourceDirectory.exists())
				{
					string[] resourceFiles = resourceDirectory.list(new ResourceFileFilter(this));
					for (int i = 0; resourceFiles != null && i < resourceFiles.Length; i++)
					{
						java.io.File resourceFile = new java.io.File(resourceDirectory, resourceFiles[i]);
						resourceFile.delete();
					}
					
					if (resourceDirectory.list().Length == 0)
					{
						resourceDirectory.delete();
					}
				}
				
				java.io.File tutorialsDir = this.getTutorialsDir();
				if (tutorialsDir.exists())
				{
					string[] tutorialFiles = tutorialsDir.list(new TutorialFileFilter(this));
					for (int j = 0; tutorialFiles != null && j < tutorialFiles.Length; j++)
					{
						java.io.File tutorialFile = new java.io.File(tutorialsDir, tutorialFiles[j]);
						tutorialFile.delete();
					}
					if (tutorialsDir.list().Length == 0)
					{
						tutorialsDir.delete();
					}
				}
				
				// Removed only when already empty at this point; nothing inside it is deleted
				// here.
				java.io.File commonApplicationProductDir = this.getCommonApplicationProductDir();
				if (commonApplicationProductDir.exists() && commonApplicationProductDir.list().Length == 0)
				{
					commonApplicationProductDir.delete();
				}
				
				java.io.File systemFilesDir = this.getSystemFilesDir();
				// These three are deleted unconditionally; delete just returns false for an absent
				// file.
				new java.io.File(systemFilesDir, RENVONIX_LINE_FILE).delete();
				new java.io.File(systemFilesDir, RENVONIX_PATTERN_FILE).delete();
				new java.io.File(systemFilesDir, RENVONIX_THREAD_FILE).delete();
				if (systemFilesDir.exists() && systemFilesDir.list().Length == 0)
				{
					systemFilesDir.delete();
				}
				java.io.File runOnceExe = new java.io.File(this.executive.programDir, RUN_ONCE_EXE);
				runOnceExe.delete();
				java.io.File gdiPlusDll = new java.io.File(this.executive.programDir, GDIPLUS_DLL_FILE);
				if (gdiPlusDll.exists())
				{
					com.ms.wfc.io.File.setAttributes(gdiPlusDll.getAbsolutePath(), 0);
					gdiPlusDll.delete();
				}
				
				// Done last, so the database survives any earlier failure in this block.
				database.databaseFile.Delete();
			}
			catch (Exception ex)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				MessageBox.show(t.Message);
			}
		}
		
		/// <summary>
		/// Requires a stored script and returns the bundle manager's verdict, adding problems to
		/// the caller's vector.
		/// </summary>
		public virtual bool verifyInstallation(java.util.Vector problemLog)
		{
			SetupScript setupScript = (SetupScript)this.database.getObject(DBID_SETUP_SCRIPT, null);
			if (setupScript == null)
			{
				throw new java.lang.Exception("Setup script not found.");
			}
			
			return bundleManager.verifyBundles(setupScript.fullBundles, problemLog);
		}
		
		/// <summary>
		/// Appends one name=value line; append mode keeps earlier entries. Errors are swallowed.
		/// closeWriter tolerates the null writers left by a failed open, because the resulting
		/// exception is caught there.
		/// </summary>
		public virtual void addToRunOnce(string name, string value)
		{
			java.io.FileWriter fileWriter    = null;
			java.io.PrintWriter printWriter  = null;
			
			try
			{
				fileWriter = new java.io.FileWriter(runOnceDataFile.getAbsolutePath(), true);
				printWriter = new java.io.PrintWriter(fileWriter);
				printWriter.println(name + '=' + value);
			}
			catch (Exception)
			{
			}
			finally
			{
				this.closeWriter(printWriter);
				this.closeWriter(fileWriter);
			}
		}
		
		public virtual void displayFullProgress(string message, IOnCancel onCancel)
		{
			userInterface.displayFullProgress(message, onCancel);
		}

		/// <summary>
		/// Callers pass setup-side bits; each argument is translated to splash bits and the reply
		/// translated back. For example, mask 68 becomes 640, and a splash reply of 128 comes back
		/// as 4.
		/// </summary>
		public virtual int displayMessage(string message, int buttonIDs, int acceptButtonID, int cancelButtonID, int closeResultID)
		{
			buttonIDs       = setupToSplashButtonIDs(buttonIDs);
			acceptButtonID  = setupToSplashButtonIDs(acceptButtonID);
			cancelButtonID  = setupToSplashButtonIDs(cancelButtonID);
			closeResultID   = setupToSplashButtonIDs(closeResultID);
			int splashResult = userInterface.displayMessage(message, buttonIDs, acceptButtonID, cancelButtonID, closeResultID);
			return splashToSetupButtonIDs(splashResult);
		}
		
		/// <summary>
		/// The same translation as displayMessage, with a list shown in the message.
		/// </summary>
		public virtual int displayMessageWithList(string message, java.util.Vector list, int buttonIDs, int acceptButtonID, int cancelButtonID, int closeResultID)
		{
			buttonIDs       = setupToSplashButtonIDs(buttonIDs);
			acceptButtonID  = setupToSplashButtonIDs(acceptButtonID);
			cancelButtonID  = setupToSplashButtonIDs(cancelButtonID);
			closeResultID   = setupToSplashButtonIDs(closeResultID);
			int splashResult = userInterface.displayMessageWithList(message, list, buttonIDs, acceptButtonID, cancelButtonID, closeResultID);
			return splashToSetupButtonIDs(splashResult);
		}
		
		public virtual void displaySimpleProgress(string message, IOnCancel onCancel)
		{
			userInterface.displaySimpleProgress(message, onCancel);
		}
		
		public virtual void enableCancel(bool enable)
		{
			userInterface.enableCancel(enable);
		}
		
		public virtual Executive getExecutive()
		{
			return this.executive;
		}
		
		public virtual ExecutiveDatabase getDatabase()
		{
			return this.database;
		}
		
		public virtual string getResourceDirPath()
		{
			return getResourceDir().getAbsolutePath();
		}
		
		public virtual bool haveAdministrativePrivileges()
		{
			return this.isAdministrator;
		}
		
		/// <summary>
		/// GetVersion sets its top bit on the 9x platform family, and the mask constant is exactly
		/// that bit.
		/// </summary>
		public virtual bool is9x()
		{
			int version = Kernel32.GetVersion();
			return (version & SE_PRIVILEGE_USED_FOR_ACCESS) != 0;
		}
		
		public virtual bool isPatchingFromCD()
		{
			return executive.isPatchingFromCD();
		}
		
		/// <summary>
		/// A 9x-specific request sets only the 9x flag; a general one sets both, so
		/// rebootIfNecessary then asks on every platform.
		/// </summary>
		public virtual void noteRebootNeeded(bool is9xSpecific)
		{
			isRebootRequiredFor9x = true;
			if (!is9xSpecific)
			{
				isRebootRequiredForAll = true;
			}
		}
		
		public virtual void noteUserDeclinedUpdate()
		{
			didUserDeclineUpdate = true;
		}
		
		public virtual void updateOverallProgress(string message, int percent)
		{
			userInterface.updateOverallProgress(message, percent);
		}
		
		/// <summary>
		/// Looks for language packs only when online, when no update was declined, and when the
		/// preferred locale is not enu.
		/// </summary>
		private void checkForLanguageUpdates()
		{
			if (didUserDeclineUpdate || this.executive.isRunningOffline())
			{
				return;
			}
			
			bool    nonEnglishUI      = false;
			string  localeString      = null;
			try
			{
				localeString = getPreferredLocale();
				// If getPreferredLocale returned null after a registry failure, Compare is still
				// non-zero, so the UI counts as non-English.
				nonEnglishUI = String.Compare("enu", localeString, true) != 0;
			}
			catch (Exception)
			{
			}
			
			if (!nonEnglishUI)
			{
				return;
			}
			
			string setupCabVersion;
			string setupVersion;
			try
			{
				setupCabVersion = executive.getProperty("SetupCabVersion");
				
				// A missing SetupVersion makes ToString throw; the catch lets the check go on.
				setupVersion    = database.getObject( DBID_SETUP_VERSION, null ).ToString();
				if (setupVersion != null && setupCabVersion != null)
				{
					// A non-administrator is skipped when the server's setup cab is newer than the
					// installed setup. For example, SetupCabVersion "8,3,0,0" against "8,2,0,9042"
					// gives 1.
					if (compareVersions(setupCabVersion, setupVersion) > 0 && !haveAdministrativePrivileges())
					{
						return;
					}
				}
			} 
			catch (Exception)
			{
			}
			
			// After an update in this session, LanguagePackInfo is fetched again before it is
			// read.
			if (didUserUpdate)
			{
				this.executive.loadPropertiesFromWeb(new string[]
				{
					"LanguagePackInfo"
				});
			}
			
			string property = this.executive.getProperty("LanguagePackInfo");
			// Resources are reloaded only when the bundle manager reports a change.
			if (bundleManager.checkForLanguageUpdates(property))
			{
				this.loadResources();
			}
		}

		/// <summary>
		/// Shows the server notice unless it is at most one character long or its hash matches the
		/// saved one. Here the cancel result is checked before saving, so a cancelled notice does
		/// not record don't-show.
		/// </summary>
		private void checkForNotice()
		{
			string notice = this.executive.getProperty(PROPERTY_SETUP_NOTICE);
			if (notice != null && notice.Length > 1 && !getDontShowNotice(SERVER_NOTICE_DONT_SHOW_VALUE, notice))
			{
				NoticeSplashPage noticeSplashPage = new NoticeSplashPage(notice);
				int pageResult = SplashForm.getSingleton().showPage(noticeSplashPage);
				if (pageResult == 512)
				{
					throw new SetupCancelledException();
				}
				if (noticeSplashPage.getDontShowAgain())
				{
					setDontShowNotice(SERVER_NOTICE_DONT_SHOW_VALUE, notice);
				}
			}
		}

		/// <summary>
		/// Reads the per-user preferred locale and writes enu as the default on first use; it
		/// returns null only when the registry access throws.
		/// </summary>
		public static  string getPreferredLocale()
		{
			string locale = null;
			try
			{
				RegistryKey subKey = Registry.CURRENT_USER.createSubKey("Software\\Renvonix, Inc.\\Renvonix Design");
				locale = (string)subKey.getValue(PREFERRED_LOCALE);
				if (locale == null)
				{
					locale = "enu";
					subKey.setValue(PREFERRED_LOCALE, locale);
				}
			}
            catch ( Exception )
			{
			}
			return locale;
		}
		
		/// <summary>
		/// Compares comma-separated integer parts left to right, returning 1 if curVersion is
		/// larger and -1 if smaller. Extra parts only in newVersion are ignored. A part missing
		/// from newVersion, or a non-numeric part, is caught and reported as equal. For example,
		/// "8,2,10" against "8,2,9" returns 1, and "8,2" against "8,2,1" returns 0.
		/// </summary>
		private int compareVersions(string curVersion, string newVersion)
		{
			try
			{
				java.util.StringTokenizer newTokenizer = new java.util.StringTokenizer(newVersion, ",");
				java.util.StringTokenizer curTokenizer = new java.util.StringTokenizer(curVersion, ",");
				while (curTokenizer.hasMoreTokens())
				{
					int curPart = java.lang.Integer.parseInt(curTokenizer.nextToken());
					int newPart = java.lang.Integer.parseInt(newTokenizer.nextToken());
					
					if (curPart < newPart)
					{
						return -1;
					}
					
					if (curPart > newPart)
					{
						return 1;
					}
				}
			}
			catch (Exception ex)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				t.printStackTrace();
			}
			return 0;
		}
		
		/// <summary>
		/// Downloads the setup cab when the utility DLL is missing or not exactly
		/// UTILS_DLL_VERSION, and extracts the DLL into the program directory. Every failure,
		/// including a missing SetupCabUrl, is swallowed so startup continues.
		/// </summary>
		private void extractCabComponents()
		{
			string cabUrl   = this.executive.getProperty("SetupCabUrl");
			java.io.File    cabFile         = null;
			
			try
			{
				java.io.File  file            = new java.io.File(this.executive.programDir.getAbsolutePath(), UTILS_DLL_NAME);
				bool needsUpdate = true;
				if (file.exists())
				{
					int[] fileVersionQuad = Registrar.getFileVersionQuad(file.getAbsolutePath());
					int[] versionQuadFromString = Registrar.getVersionQuadFromString(UTILS_DLL_VERSION);
					needsUpdate = (Registrar.compareVersionQuads(fileVersionQuad, versionQuadFromString) != 0);
				}
				
				if (needsUpdate)
				{
					cabFile = this.executive.downloader.downloadFile( cabUrl, -1L, 0L, 
						                                                   this.executive.getUserInterface() );
					
					if (file.exists())
					{
						// Attributes are cleared so the existing file can be deleted; if deletion
						// still fails, the thrown exception ends the refresh through the outer
						// catch.
						com.ms.wfc.io.File.setAttributes(file.getAbsolutePath(), 0);
						if (!file.delete())
						{
							throw new java.lang.Exception("Could not delete file " + file);
						}
					}
					
					java.io.FileOutputStream fileOutputStream   = new java.io.FileOutputStream(file);
					
					CabExtractor.extractFile(cabFile.getAbsolutePath(), executive.programDir.getAbsolutePath() + "\\", file.getName(), UTILS_DLL_NAME, this.executive.getUserInterface());

					fileOutputStream.close();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns false when the user declines on an unsupported system. Throws
		/// SetupCancelledException when patching from CD on these systems or when the user cancels.
		/// Returns true otherwise.
		/// </summary>
		private bool checkUpdateRequirements(SetupScript setupScript)
		{
			object installedVersionObject = database.getObject(CONTEXT_INSTALLED_VERSION, null);
			string installedVersion    = installedVersionObject != null ? installedVersionObject.ToString() : null;
			if (installedVersion != null)
			{
				installedVersion = installedVersion.Replace(','.ToString(),'.'.ToString());
			}
			string newVersion        = setupScript.currentVersion.Replace(','.ToString(),'.'.ToString());
			
			if (isWin98())
			{
				if (isPatchingFromCD())
				{
					// Every argument is 64, which setupToSplashButtonIDs turns into 512; setup is
					// cancelled whatever the reply.
					displayMessage(SetupStrings.getLocalizedString("SETUP_INVALID_OS_WIN98_CD", installedVersion, newVersion), OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE);
					throw new SetupCancelledException();
				}
				
				// Mask 68 is 64|4. A reply of 4 records the decline and skips the update, 64
				// cancels, and any other reply continues with the checks below.
				int choice = displayMessage(SetupStrings.getLocalizedString("SETUP_INVALID_OS_WIN98", installedVersion, newVersion), 68, 4, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE);

				switch (choice)
				{
					case 4:
						noteUserDeclinedUpdate();
						return false;
					case 64:
						throw new SetupCancelledException();
				}
			}

			if (isWinME())
			{
				if (isPatchingFromCD())
				{
					displayMessage(SetupStrings.getLocalizedString("SETUP_INVALID_OS_WINME_CD", installedVersion, newVersion), OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE);
					throw new SetupCancelledException();
				}
				
				int choice = displayMessage(SetupStrings.getLocalizedString("SETUP_INVALID_OS_WINME", installedVersion, newVersion), 68, 4, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE);
				
				switch (choice)
				{
					case 4:
						noteUserDeclinedUpdate();
						return false;
					case 64:
						throw new SetupCancelledException();
				}
			}
			else
			{
				while (!isValidDirectXInstalled())
				{
					if (isPatchingFromCD())
					{
						int choice = displayMessage(SetupStrings.getLocalizedString("SETUP_INVALID_DIRECTX_CD", installedVersion, newVersion), OPT_BUNDLE_ID_USER_TUTORIALS, 1, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE);

						if (choice == OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE)
						{
							throw new SetupCancelledException();
						}
					}
					else
					{
						string directXDownloadDetails = SetupStrings.getLocalizedString("SETUP_TO_GET_DIRECTX_MSG");
						int    choice                 = displayMessage(SetupStrings.getLocalizedString("SETUP_INVALID_DIRECTX", installedVersion, newVersion, directXDownloadDetails), 69, 1, 4, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE);

						if (choice == OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE)
						{
							throw new SetupCancelledException();
						}
						if (choice == 4)
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Closes quietly: a null writer or a failing close raises an exception that is caught and
		/// ignored.
		/// </summary>
		private void closeWriter(java.io.Writer writer)
		{
			try
			{
				writer.close();
			}
			catch (Exception)
			{
			}
		}
		
		private bool doesCabContainFile(java.io.File cabFile, string fileName)
		{
			return true;
		}
		
		/// <summary>
		/// For a version-restricted key, compares the first two comma parts of the available
		/// version with the licensed major and minor. With a 9.0 licence, "9,1,..." is refused,
		/// while "8,5,..." or "9,0,..." passes. A missing or unrestricted key, or any parse
		/// failure, allows the update.
		/// </summary>
		private bool doesLicenseAllowUpdate(string availableVersion)
		{
			try
			{
				com.renvonix.executive.license.LicenseKey licenseKey = com.renvonix.executive.license.LicenseAgent.getLicenseKey();
				if (licenseKey != null && licenseKey.isRestrictedToVersion())
				{
					java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(availableVersion, ",");
					int availableMajor = java.lang.Integer.parseInt(stringTokenizer.nextToken());
					int availableMinor = java.lang.Integer.parseInt(stringTokenizer.nextToken());
					int licensedMajor  = licenseKey.getAppMajorVersion();
					int licensedMinor  = licenseKey.getAppMinorVersion();
					if (availableMajor > licensedMajor || (availableMajor == licensedMajor && availableMinor > licensedMinor))
					{
						return false;
					}
				}
			}
			catch (Exception)
			{
			}
			return true;
		}
		
		private java.io.File getAddonDir()
		{
			java.io.File file     = null;
			
			try
			{
				file = new java.io.File(com.renvonix.executive.Executive.getSingleton().programDir, ADDON_DIR_NAME);
			}
			catch (Exception)
			{
			}
			
			return file;
		}
		
		/// <summary>
		/// If the folder lookup throws, the path is built from an empty string, giving a
		/// separator-rooted PRODUCT_NAME path with no drive.
		/// </summary>
		private java.io.File getCommonApplicationProductDir()
		{
			string  commonAppDataPath = "";
			
			try
			{
				commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			}
			catch (Exception)
			{
			}
			
			return new java.io.File(commonAppDataPath + java.io.File.separator + PRODUCT_NAME);
		}
		
		/// <summary>
		/// Compares a stored integer with the hash of the notice text. A missing value, a value of
		/// another type, or any registry failure means the notice should be shown.
		/// </summary>
		private bool getDontShowNotice(string registryValue, string notice)
		{
			try
			{
				RegistryKey subKey  = Registry.CURRENT_USER.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", true);
				object storedValue  = subKey.getValue(registryValue);
				int    hashCode     = com.ms.vjsharp.lang.StringImpl.hashCode(notice);
				if (storedValue is java.lang.Integer)
				{
					int   value     = ((java.lang.Integer)storedValue).intValue();
					if (value == hashCode)
					{
						return true;
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}
		
		private java.io.File getHTMLDir()
		{
			java.io.File file     = null;
			
			try
			{
				file = new java.io.File(com.renvonix.executive.Executive.getSingleton().homeDir, HTML_DIR_NAME);
			}
			catch (Exception)
			{
			}
			
			return file;
		}
		
		private int getMajorOrMinorVersion(string productVersion, bool isMajor)
		{
			java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(productVersion, ",");
			int result;
			
			if (stringTokenizer.hasMoreTokens())
			{
				if (isMajor)
				{
					result = java.lang.Integer.parseInt(stringTokenizer.nextToken());
					return result;
				}

				stringTokenizer.nextToken();
				if (stringTokenizer.hasMoreTokens())
				{
					result = java.lang.Integer.parseInt(stringTokenizer.nextToken());
					return result;
				}
			}
			result = 0;
			return result;
		}
		
		/// <summary>
		/// Resolves once to the Lang folder under the common application data product folder. For
		/// example, a common data path X gives X, then PRODUCT_NAME, then Lang. A null lookup
		/// result gives C:\Renvonix\Lang instead. Failures while building the path become a
		/// RuntimeException.
		/// </summary>
		private java.io.File getResourceDir()
		{
			string localePath;
			string parent;
			if (resourceDir == null)
			{
				try
				{
					parent = null;
					try
					{
						parent = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
					}
					catch (Exception)
					{
					}
                    
					parent = parent == null ? DEFAULT_HOME_DIRECTORY_PATH : parent + java.io.File.separator + PRODUCT_NAME;
					
					localePath      = parent + java.io.File.separator + LOCALE_DIR_NAME;
					resourceDir     = new java.io.File(localePath);
				}
				catch (Exception ex)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					throw new java.lang.RuntimeException(t.getMessage());
				}
			}
			// mkdir creates only the last folder, so nothing is created when its parent is
			// missing; callers check exists before listing.
			if (resourceDir != null && !resourceDir.exists())
			{
				resourceDir.mkdir();
			}
			return resourceDir;
		}
		
		/// <summary>
		/// The homeDir fallback runs only if building the first path throws, because
		/// getCommonApplicationProductDir itself never returns null.
		/// </summary>
		private java.io.File getSystemFilesDir()
		{
			java.io.File file     = null;
			
			try
			{
				file = new java.io.File(this.getCommonApplicationProductDir(), SYSTEM_FILES_DIR_NAME );
			}
			catch (Exception)
			{
			}
			
			if (file == null)
			{
				try
				{
					file = new java.io.File(com.renvonix.executive.Executive.getSingleton().homeDir, SYSTEM_FILES_DIR_NAME );
				}
				catch (Exception)
				{
				}
			}
			
			return file;
		}
		
		/// <summary>
		/// As with getSystemFilesDir, the homeDir fallback is reached only when the first
		/// construction throws.
		/// </summary>
		private java.io.File getTutorialsDir()
		{
			java.io.File file     = null;
			
			try
			{
				file = new java.io.File(this.getCommonApplicationProductDir(), TUTORIALS_DIR_NAME);
			}
			catch (Exception)
			{
			}
			
			if (file == null)
			{
				file = new java.io.File(com.renvonix.executive.Executive.getSingleton().homeDir, TUTORIALS_DIR_NAME);
			}
			
			return file;
		}
		
		/// <summary>
		/// Returns the key's isLicenseValidNow result, or true when getting or querying the key
		/// throws, including when the key is null.
		/// </summary>
		private bool isLicenseMissingOrExpired()
		{
			bool result;
			
			try
			{
				com.renvonix.executive.license.LicenseKey licenseKey = com.renvonix.executive.license.LicenseAgent.getLicenseKey();
				result = licenseKey.isLicenseValidNow();
			}
			catch (Exception)
			{
				result = true;
			}
			
			return result;
		}
		
		private bool isNT()
		{
			OSVERSIONINFO oSVERSIONINFO    = new OSVERSIONINFO();
			
			oSVERSIONINFO.dwOSVersionInfoSize = DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO)));

			Kernel32.GetVersionEx(oSVERSIONINFO);
			
			return (oSVERSIONINFO.dwPlatformId == 2 && oSVERSIONINFO.dwMajorVersion <= 4);
		}
		
		private bool isWin98()
		{
			OSVERSIONINFO   oSVERSIONINFO   = new OSVERSIONINFO();
			oSVERSIONINFO.dwOSVersionInfoSize = DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO)));
			Kernel32.GetVersionEx(oSVERSIONINFO);
			// Platform id 1 with a major version of at most 4 and minor version 10.
			return (oSVERSIONINFO.dwPlatformId == 1 && oSVERSIONINFO.dwMajorVersion <= 4 && oSVERSIONINFO.dwMinorVersion == 10);
		}
		
		private bool isWinME()
		{
			OSVERSIONINFO oSVERSIONINFO = new OSVERSIONINFO();
			oSVERSIONINFO.dwOSVersionInfoSize = DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO)));
			Kernel32.GetVersionEx(oSVERSIONINFO);
			// Same platform test as isWin98 but with minor version 90.
			return (oSVERSIONINFO.dwPlatformId == 1 && oSVERSIONINFO.dwMajorVersion <= 4 && oSVERSIONINFO.dwMinorVersion == 90);
		}
		
		/// <summary>
		/// Matches the lowercased name by the .stp, .manifest, .cfg or .chm extension, or the exact
		/// name QuickStartVideo.exe ignoring case.
		/// </summary>
		private bool isTutorialFile(string name)
		{
			string lowerName = name.ToLower();
			bool result;
			
			if (lowerName.EndsWith(".stp"))
			{
				result = true;
			}
			else if (lowerName.EndsWith(".manifest"))
			{
				result = true;
			}
			else if (lowerName.EndsWith(".cfg"))
			{
				result = true;
			}
			else if (lowerName.EndsWith(".chm"))
			{
				result = true;
			}
			else if (String.Compare(name, "QuickStartVideo.exe", true) == 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			
			return result;
		}
		
		/// <summary>
		/// The mere presence of the PDFCREATOR_KEY subkey under HKEY_CURRENT_USER counts as
		/// installed; any registry error counts as not installed.
		/// </summary>
		private bool isPDFCreatorInstalled()
		{
			bool result     = false;
			
			try
			{
				RegistryKey subKey = Registry.CURRENT_USER.getSubKey(PDFCREATOR_KEY, false);
				if ( subKey == null )
				{
					result = false;
				}      
				else
					result = true;
			}
			catch (Exception)
			{
			}
			
			return result;
		}

		private bool isValidDirectXInstalled()
		{
			return true;
		}

		/// <summary>
		/// Works by side effect: FileListingFilter adds every file path under parentDir to
		/// fileVector, recursing into subfolders, and list's own return value is ignored.
		/// </summary>
		private static void listFiles(java.io.File parentDir, java.util.Vector fileVector)
		{
			parentDir.list(new FileListingFilter(fileVector));
		}
		
		/// <summary>
		/// Publishes the stored installed version to the discovery context. With nothing stored,
		/// ToString on null throws and the item is set to an empty string.
		/// </summary>
		private void loadDiscoveryContext()
		{
			string installedVersion = "";
			try
			{
				installedVersion = database.getObject(CONTEXT_INSTALLED_VERSION, null).ToString();
			}
			catch (Exception)
			{
			}
			Disco.getSingleton().setStandardContextItem(CONTEXT_INSTALLED_VERSION, installedVersion);
		}
		
		/// <summary>
		/// Failures loading localized resources are ignored, so setup continues with whatever
		/// strings are already loaded.
		/// </summary>
		private void loadResources()
		{
			try
			{
				com.renvonix.executive.locale.Localizer.loadResources();
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Repeats until the required properties load or the executive goes offline. Splash reply
		/// 512 cancels setup, 128 gives up with the properties unloaded, and any other reply
		/// retries.
		/// </summary>
		private void loadPropertiesFromWeb()
		{
			while (!this.executive.isRunningOffline())
            {
				userInterface.displayMessage(SetupStrings.getLocalizedString("EXECUTIVE_CHECKING_FOR_UPDATES"), 0, 0, 0, 0);
				
				try
				{
					this.executive.loadPropertiesFromWeb(Setup2.REQUIRED_PROPERTIES);
					break;
				}
				catch (Exception)
				{
					string localizedString  = SetupStrings.getLocalizedString("SETUP_ERROR_CONNECTING");
					
					int     choice          = this.userInterface.displayMessage(localizedString, 656, 16, 128, 512);
					
					if (choice == 512)
					{
						throw new SetupCancelledException();
					}
					if (choice == 128)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Records the update for later language checks and stores the new script. It refreshes
		/// context and resources and writes ProductVersion with dots, so "8,2,0,9042" becomes
		/// 8.2.0.9042. The program directory's GdiPlus.dll is copied over the home directory's copy
		/// only when both exist. Finally a message is shown when the PDFCREATOR_KEY subkey is
		/// absent.
		/// </summary>
		private void postProductUpdate(SetupScript setupScript)
		{
			didUserUpdate = true;

			database.storeObject(DBID_SETUP_SCRIPT, setupScript);

			loadDiscoveryContext();
			loadResources();
			
			try
			{
                RegistryKey subKey = Executive.RENVONIX_REGISTRY_ROOT_KEY.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", false);
				subKey.setValue(PRODUCT_VERSION_VALUE, setupScript.currentVersion.Replace(','.ToString(), '.'.ToString()));
			}
			catch (Exception)
			{
			}
            
            com.renvonix.executive.license.LicenseAgent.getLicenseKey();
            
            try
            {
				java.io.File destGdiPlusDll = new java.io.File(this.executive.homeDir, GDIPLUS_DLL_FILE);
				java.io.File srcGdiPlusDll  = new java.io.File(this.executive.programDir, GDIPLUS_DLL_FILE);
				if (destGdiPlusDll.exists() && srcGdiPlusDll.exists())
				{
					com.ms.wfc.io.File.setAttributes(destGdiPlusDll.getAbsolutePath(), 0);
					com.ms.wfc.io.File.copyOver(srcGdiPlusDll.getAbsolutePath(), destGdiPlusDll.getAbsolutePath());
				}
            }
            catch (Exception)
            {                  
            }

			if ( !isPDFCreatorInstalled() )
			{
				// Setup-side values 32, 1, 64 and 64 translate to splash 1, 16, 512 and 512; the
				// reply is not used.
				displayMessage(SetupStrings.getLocalizedString("SETUP_PDFCREATOR_NOTEXISTS"), TOKEN_ADJUST_PRIVILEGES, 1, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE, OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE);
			}
		}
		
		/// <summary>
		/// Acts when a general reboot was noted, or a 9x-only one on a 9x system. RUN_ONCE_EXE in
		/// the home directory is registered under the HKEY_LOCAL_MACHINE RunOnce key before the
		/// user is asked; reply 512 cancels.
		/// </summary>
		private void rebootIfNecessary()
		{
			if (isRebootRequiredForAll || (isRebootRequiredFor9x && is9x()))
			{
				java.io.File runOnceExe = new java.io.File(this.executive.homeDir, RUN_ONCE_EXE);
				RegistryKey registryKey = Registry.LOCAL_MACHINE.getSubKey(CURRENT_VERSION_KEY, false);
				
				if (registryKey == null)
				{
					throw new java.lang.Exception("Could not write to registry key " + CURRENT_VERSION_KEY);
				}
				
				RegistryKey runOnceKey = registryKey.createSubKey(RUN_ONCE_KEY);
				
				if (runOnceKey == null)
				{
					throw new java.lang.Exception("Could not write to registry key " + CURRENT_VERSION_KEY);
				}
				
				runOnceKey.setValue(RUN_ONCE_VALUE, runOnceExe.getAbsolutePath());
				
				// These are raw splash bits: 516 is 512|4.
				int choice = userInterface.displayMessage(SetupStrings.getLocalizedString("SETUP_NEED_TO_REBOOT"), 516, 4, 0, 512);
				
				if (choice == 512)
				{
					throw new SetupCancelledException();
				}
			}
		}

		/// <summary>
		/// Associates bundle XML tag names with the element classes the bundle manager uses for
		/// them; several tags share the plain BundleElement class.
		/// </summary>
		private void registerBundleElements()
		{
            bundleManager.registerBundleElement("bundle", java.lang.Class.FromType(typeof(BundleElement)));
            bundleManager.registerBundleElement("components", java.lang.Class.FromType(typeof(BundleElement)));
            bundleManager.registerBundleElement("actions", java.lang.Class.FromType(typeof(BundleElement)));
            bundleManager.registerBundleElement("dll", java.lang.Class.FromType(typeof(DllElement)));
            bundleManager.registerBundleElement("dllosversion", java.lang.Class.FromType(typeof(DllElementOsVersion)));
            bundleManager.registerBundleElement("file", java.lang.Class.FromType(typeof(FileElement)));
            bundleManager.registerBundleElement("font", java.lang.Class.FromType(typeof(FontElement)));
            bundleManager.registerBundleElement("folder", java.lang.Class.FromType(typeof(FolderElement)));
            bundleManager.registerBundleElement("application", java.lang.Class.FromType(typeof(ApplicationElement)));
            bundleManager.registerBundleElement("applicationappversion", java.lang.Class.FromType(typeof(ApplicationElementAppVersion)));
            bundleManager.registerBundleElement("folderFile", java.lang.Class.FromType(typeof(FolderFileElement)));
            bundleManager.registerBundleElement("createRegistryKey", java.lang.Class.FromType(typeof(CreateRegistryKeyElement)));
            bundleManager.registerBundleElement("setRegistryKeyValue", java.lang.Class.FromType(typeof(SetRegistryKeyValueElement)));
            bundleManager.registerBundleElement("UpdateRegistryKeyValue", java.lang.Class.FromType(typeof(UpdateRegistryKeyValueElement)));
            bundleManager.registerBundleElement("exceladdin", java.lang.Class.FromType(typeof(ExcelAddinElement)));
            bundleManager.registerBundleElement("resources", java.lang.Class.FromType(typeof(ResourceFileElement)));
		}
		
		/// <summary>
		/// Each condition object holds this Setup2 so it can inspect directories and the patch mode
		/// when called.
		/// </summary>
		private void registerDownloadConditions()
		{
			bundleManager.registerDownloadCondition(DOWNLOAD_CONDITION_RESOURCES, new ResourcesDownloadCondition(this));
			bundleManager.registerDownloadCondition(DOWNLOAD_CONDITION_MODELPRESSDLL, new ModelPressDownloadCondition(this));
			bundleManager.registerDownloadCondition(DOWNLOAD_CONDITION_USER_TUTORIALS, new UserTutorialsDownloadCondition(this));
		}
		
		/// <summary>
		/// $DownloadUrl$ is not among these because its value only arrives with the server
		/// properties in execute.
		/// </summary>
		private void registerMacros()
		{
			bundleManager.registerMacro(MACRO_PROGRAM, new ProgramMacroExpander(this));
			bundleManager.registerMacro(MACRO_PLUGINS, new PluginsMacroExpander(this));
			bundleManager.registerMacro(MACRO_LOCALE, new LocaleMacroExpander(this));
			bundleManager.registerMacro(MACRO_HOME, new HomeMacroExpander(this));
			bundleManager.registerMacro(MACRO_WINDOWS, new WindowsMacroExpander(this));
			bundleManager.registerMacro(MACRO_SYSTEM, new SystemMacroExpander(this));
			bundleManager.registerMacro(MACRO_APPDATA, new AppDataMacroExpander(this));
			bundleManager.registerMacro(MACRO_COMMON_APPDATA, new CommonAppDataMacroExpander(this));
			bundleManager.registerMacro(MACRO_SYSTEM_FILES, new SystemFilesMacroExpander(this));
		}
		
		/// <summary>
		/// Saves the hash of the notice text as an Integer, so getDontShowNotice matches only that
		/// exact text later.
		/// </summary>
		private void setDontShowNotice(string registryValue, string notice)
		{
			try
			{
				RegistryKey subKey = Registry.CURRENT_USER.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", false);
				subKey.setValue(registryValue, new java.lang.Integer(com.ms.vjsharp.lang.StringImpl.hashCode(notice)));
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Licence file access failures are ignored; this runs after every database rebuild and
		/// after each update.
		/// </summary>
		private void setupMisc()
		{
			try
			{
				com.renvonix.executive.license.LicenseAgent.setLicenseFileAccess();
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Translates setup-side bits to splash bits: 1→16, 2→2, 4→128, 8→4, 16→8, 32→1, 64→512,
		/// and all other bits are dropped. For example, 69 = 64|4|1 becomes 512|128|16 = 656.
		/// </summary>
		private int setupToSplashButtonIDs(int setupButtonIDs)
		{
			int splashButtonIDs = 0;
			
			if ((setupButtonIDs & 2) != 0)
			{
				splashButtonIDs |= 2;
			}
			if ((setupButtonIDs & 4) != 0)
			{
				splashButtonIDs |= 128;
			}
			if ((setupButtonIDs & 16) != 0)
			{
				splashButtonIDs |= 8;
			}
			
			if ((setupButtonIDs & 1) != 0)
			{
				splashButtonIDs |= 16;
			}
			
			if ((setupButtonIDs & 8) != 0)
			{
				splashButtonIDs |= 4;
			}
			
			if ((setupButtonIDs & TOKEN_ADJUST_PRIVILEGES) != 0)
			{
				splashButtonIDs |= 1;
			}
			
			if ((setupButtonIDs & OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE) != 0)
			{
				splashButtonIDs |= 512;
			}
			
			int result  = splashButtonIDs;
			
			return result;
		}
		
		/// <summary>
		/// Exact inverse of setupToSplashButtonIDs for the seven known bits; for example, splash
		/// 512 returns 64 and splash 16 returns 1.
		/// </summary>
		private int splashToSetupButtonIDs(int setupButtonIDs)
		{
			int result = 0;
			
			if ((setupButtonIDs & 2) != 0)
			{
				result |= 2;
			}
			if ((setupButtonIDs & 128) != 0)
			{
				result |= 4;
			}
			if ((setupButtonIDs & 8) != 0)
			{
				result |= 16;
			}
			if ((setupButtonIDs & 16) != 0)
			{
				result |= 1;
			}
			if ((setupButtonIDs & 4) != 0)
			{
				result |= 8;
			}
			if ((setupButtonIDs & 1) != 0)
			{
				result |= TOKEN_ADJUST_PRIVILEGES;
			}
			if ((setupButtonIDs & 512) != 0)
			{
				result |= OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE;
			}
			
			return result;
		}
		
		private bool stringArrayContains(string[] array, string element)
		{
			for (int i = 0; i < array.Length; i++)
			{
				if (String.Compare(array[i], element, true) == 0)
				{
					return true;
				}
			}
			
			return false;
		}
		
		private void uninstallLocalizedComponents()
		{
			java.io.File resourceDir = this.getResourceDir();
			if (resourceDir.exists())
			{
				string[]          resourceFiles = resourceDir.list(new LocalizedResourceFileFilter(this));
				java.util.Vector  localeSuffixes = new java.util.Vector();
				
				for (int i = 0; i < resourceFiles.Length; i++)
				{
					string fileName         = resourceFiles[i].ToLower();
					int    underscoreIndex  = fileName.LastIndexOf("_");
					if (underscoreIndex != -1)
					{
						int    extensionIndex = fileName.IndexOf(RESOURCES_EXTENSION);
						string value          = fileName.Substring(underscoreIndex, extensionIndex - underscoreIndex);
						if (String.Compare(value, "_enu", true) != 0)
						{
							localeSuffixes.addElement(value);
						}
					}
				}
				
				java.util.Vector          componentFiles = new java.util.Vector();
				setup.Setup2.listFiles(this.getAddonDir(), componentFiles);
				setup.Setup2.listFiles(this.getHTMLDir(), componentFiles);
				
				java.util.Enumeration     suffixEnumeration = localeSuffixes.elements();
				
				while (suffixEnumeration.hasMoreElements())
				{
					string        suffix                = ((string) suffixEnumeration.nextElement()) + ".";
					java.util.Enumeration fileEnumeration = componentFiles.elements();
					
					while (fileEnumeration.hasMoreElements())
					{
						string filePath     = (string) fileEnumeration.nextElement();
						if (filePath.IndexOf(suffix) != -1)
						{
							java.io.File   file         = new java.io.File(filePath);
							file.delete();
						}
					}
				}
			}
		}
		
		private static string checkDirectory(string directoryPath)
		{
			if (directoryPath != null)
			{
				if (directoryPath.EndsWith("\\"))
				{
					directoryPath = directoryPath.Substring(0, directoryPath.Length - 1);
				}
				java.io.File file = new java.io.File(directoryPath);
				if (!file.exists())
				{
					file.mkdirs();
				}
			}
			return directoryPath;
		}

		[StructLayout(LayoutKind.Sequential, Pack=4)]
		public class TOKEN_PRIVILEGES
		{
			public  int                 privilegeCount;
			public  LUID_AND_ATTRIBUTES privileges;
		}
		
        [StructLayout( LayoutKind.Sequential, Pack = 8 )]
        public class LUID
        {
            public int LowPart;
            public int HighPart;
		}
		
        [StructLayout( LayoutKind.Sequential, Pack = 4 )]
        public class LUID_AND_ATTRIBUTES
        {
            public long Luid;
            public int  Attributes;
		}
		
		/// <summary>
		/// Returns the URL captured when execute registered it; later property changes are not
		/// seen.
		/// </summary>
		private class DownloadUrlMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;
			public readonly string downloadUrl;

			public virtual string expand()
			{
			    return this.downloadUrl;
			}
			
			public DownloadUrlMacroExpander( Setup2 setup2, string downloadUrl )
			{
                this.setup2 = setup2;
				this.downloadUrl = downloadUrl;
            }
		}
		
		/// <summary>
		/// Case-insensitive match on the .resources suffix, used when uninstall clears the resource
		/// folder.
		/// </summary>
		private class ResourceFileFilter : java.io.FilenameFilter
		{
			private readonly Setup2 setup2;

			public virtual bool accept(java.io.File dir, string name)
			{
				return name.ToLower().EndsWith(RESOURCES_EXTENSION.ToLower());
			}
			
			public ResourceFileFilter( Setup2 setup2 )
			{
                this.setup2 = setup2;
            }
		}
		
		/// <summary>
		/// Defers to isTutorialFile so that uninstall removes only tutorial-type files.
		/// </summary>
		private class TutorialFileFilter : java.io.FilenameFilter
		{
			private readonly Setup2 setup2;

			public virtual bool accept(java.io.File dir, string name)
			{
				return this.setup2.isTutorialFile(name);
			}
			
			public TutorialFileFilter( Setup2 setup2 )
			{
                this.setup2 = setup2;
            }
		}

        /// <summary>
        /// Collects paths as a side effect of list(). Folders recurse, files are added as lowercase
        /// absolute paths, and accept always returns false, so list itself returns an empty array.
        /// </summary>
        private class FileListingFilter : java.io.FilenameFilter
        {
            public readonly java.util.Vector fileVector;

            public virtual bool accept(java.io.File dir, string name)
            {
                java.io.File file   = new java.io.File(dir, name);

                if (file.isDirectory())
                {
                    Setup2.listFiles(file, this.fileVector);
                }
                else
                {
                    this.fileVector.addElement(file.getAbsolutePath().ToLower());
                }

                return false;
            }

            public FileListingFilter( java.util.Vector fileVector )
            {
                this.fileVector = fileVector;
            }
        }

        /// <summary>
        /// Applies only to bundles whose lowercased name starts with RESOURCE_BUNDLE_PREFIX; the
        /// text after the prefix is taken as the locale.
        /// </summary>
        private class ResourcesDownloadCondition : IDownloadCondition
		{
			private readonly Setup2 setup2;

			public virtual bool execute(Bundle bundle)
			{
				try
				{
					string bundleName = bundle.name;
					if (!bundleName.ToLower().StartsWith(RESOURCE_BUNDLE_PREFIX))
					{
						return false;
					}
					string locale       = bundleName.Substring(RESOURCE_BUNDLE_PREFIX.Length);
					// For example, a bundle named resourcefiles_deu yields ObnoFen_deu.resources;
					// the locale keeps the case used in the bundle name.
					string resourceName = new java.lang.StringBuffer().append(STRING_RESOURCES_BASE_NAME).append("_").append(locale).append(".resources").ToString();
					java.io.File     file     = new java.io.File(this.setup2.getResourceDir(), resourceName);

					// True only when that resource file already exists in the resource folder; any
					// error gives false.
					return file.exists();
				}
				catch (Exception)
				{
					return false;
				}
			}

			public ResourcesDownloadCondition( Setup2 setup2 )
			{
				this.setup2 = setup2;
            }
		}
		
		private class ModelPressDownloadCondition : IDownloadCondition
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// True only for a bundle whose data parses to 64 while ModelPress.dll exists in
			/// Addons\ModelPress under the program directory; non-numeric data gives false.
			/// </summary>
			public virtual bool execute(Bundle bundle)
			{
				try
				{
					int bundleId = java.lang.Integer.parseInt(bundle.data);
					if (bundleId != OPT_BUNDLE_ID_MODEL_PRESS_UPGRADE)
					{
						return false;
					}
					
					string dllPath = this.setup2.executive.programDir.getAbsolutePath() + "\\Addons\\ModelPress\\" + MODEL_PRESS_DLL_FILE;
					return new java.io.File(dllPath).exists();
				}
				catch (Exception)
				{
					return false;
				}
			}

			public ModelPressDownloadCondition( Setup2 setup2 )
			{
				this.setup2 = setup2;
            }
		}
		
		private class UserTutorialsDownloadCondition : IDownloadCondition
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// True only for data 65 while patching from CD; non-numeric data gives false.
			/// </summary>
			public virtual bool execute(Bundle bundle)
			{
				try
				{
					int bundleId = java.lang.Integer.parseInt(bundle.data);
					
					bool result   = bundleId == OPT_BUNDLE_ID_USER_TUTORIALS && this.setup2.isPatchingFromCD();
					
					return result;
				}
				catch (Exception)
				{
					return false;
				}
			}

			public UserTutorialsDownloadCondition( Setup2 setup2 )
			{
				this.setup2 = setup2;
			}
		}
		
		private class ProgramMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// Expands to the program directory's absolute path.
			/// </summary>
			public virtual string expand()
			{
				return this.setup2.executive.programDir.getAbsolutePath();
			}

			public ProgramMacroExpander( Setup2 setup2 )
			{
				this.setup2 = setup2;
            }
		}
		
		private class PluginsMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// Expands to PLUGINS inside the program directory.
			/// </summary>
			public virtual string expand()
			{
				return this.setup2.executive.programDir.getAbsolutePath() + java.io.File.separator + PLUGIN_DIR_NAME;
			}
			
			public PluginsMacroExpander( Setup2 setup2 )
			{
                this.setup2 = setup2;
			}
		}
		
		private class LocaleMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// Expands to the Lang folder inside the program directory, which is not the folder
			/// getResourceDir returns.
			/// </summary>
			public virtual string expand()
			{
				return this.setup2.executive.programDir.getAbsolutePath() + java.io.File.separator + LOCALE_DIR_NAME;
			}

			public LocaleMacroExpander( Setup2 setup2 )
			{
                this.setup2 = setup2;
            }
		}

		private class HomeMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// Expands to the home directory's absolute path.
			/// </summary>
			public virtual string expand()
			{
				return this.setup2.executive.homeDir.getAbsolutePath();
			}
			
			public HomeMacroExpander( Setup2 setup2 )
			{
                this.setup2 = setup2;
			}
		}
		
		private class WindowsMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// Fills a 260-character buffer through GetWindowsDirectory, passing the buffer length
			/// as the size.
			/// </summary>
			public virtual string expand()
			{
				java.lang.StringBuffer stringBuffer  = new java.lang.StringBuffer();
				stringBuffer.setLength( 260 );

                Kernel32.GetWindowsDirectory(stringBuffer, stringBuffer.length());

				return stringBuffer.ToString();
			}
			
			public WindowsMacroExpander( Setup2 setup2 )
			{
                this.setup2 = setup2;
			}
		}
		
		private class SystemMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// Same buffer approach as WindowsMacroExpander, using GetSystemDirectory.
			/// </summary>
			public virtual string expand()
			{
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
				stringBuffer.setLength(260);
				
                Kernel32.GetSystemDirectory(stringBuffer, stringBuffer.length());

				return stringBuffer.ToString();
			}
			
			public SystemMacroExpander( Setup2 setup2 )
			{
                this.setup2 = setup2;
			}
		}
		
		private class AppDataMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// Expands to the per-user application data folder, or an empty string when the lookup
			/// throws.
			/// </summary>
			public virtual string expand()
			{
				string result     = "";
				
				try
				{
					result = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				}
				catch (System.Exception)
				{
				}
				
				return result;
			}
			
			public AppDataMacroExpander( Setup2 setup2 )
			{
                this.setup2 = setup2;
			}
		}
		
		private class CommonAppDataMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// Expands to the PRODUCT_NAME folder under common application data.
			/// </summary>
			public virtual string expand()
			{
				return this.setup2.getCommonApplicationProductDir().getAbsolutePath();
			}
			
			public CommonAppDataMacroExpander( Setup2 setup2 )
			{
                this.setup2 = setup2;
			}
		}
		
		private class SystemFilesMacroExpander : IMacroExpander
		{
			private readonly Setup2 setup2;

			/// <summary>
			/// Expands to the System Files folder that uninstall later empties.
			/// </summary>
			public virtual string expand()
			{
				return this.setup2.getSystemFilesDir().getAbsolutePath();
			}
			
			public SystemFilesMacroExpander( Setup2 setup2 )
			{
                this.setup2 = setup2;
			}
		}
		
		private class LocalizedResourceFileFilter : java.io.FilenameFilter
		{
			private readonly Setup2 setup2;

			public virtual bool accept(java.io.File dir, string name)
			{
				bool result = name.ToLower().EndsWith(RESOURCES_EXTENSION.ToLower());

				return result;
			}
			
			public LocalizedResourceFileFilter( Setup2 setup2 )
			{
                this.setup2 = setup2;
            }
		}

	}
}
