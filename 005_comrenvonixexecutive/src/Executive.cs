using System;
using System.Runtime.CompilerServices;
using com.ms.wfc.app;
using com.renvonix.executive.license;

namespace com.renvonix.executive
{
	/// <summary>
	/// The start of the program ("Renvonix Design.exe" calls main): shows the splash form, checks
	/// the licence, finds the discovery properties (or goes offline), then loads the setup from
	/// renvonix-setup.dll, which updates the installation and launches the client.
	/// </summary>
	public class Executive
	{
		/// <summary>The version the setup's ExecutiveSwapper compares with the one it needs.</summary>
		public const int EXECUTIVE_VERSION = 0xE;

		/// <summary>The registry root under which the product's key is installed.</summary>
		public static readonly RegistryKey RENVONIX_REGISTRY_ROOT_KEY = Registry.LOCAL_MACHINE;

		private const string PRODUCT_KEY = "Software\\Renvonix, Inc.\\Renvonix Design";
		private const string SETUP_DLL = "renvonix-setup.dll";
		private const string SETUP_CLASS = "com.renvonix.executive.setup.Setup2";
		private const string PROPERTY_SETUP_SCRIPT_URL = "SetupScriptUrl";
		private static readonly string[] DISCOVERY_PROPERTIES = new string[] { "ServerName", PROPERTY_SETUP_SCRIPT_URL, "SetupScriptVersion" };

		private static Executive singleton;
		private static string[] applicationArguments = new string[0];
		private static readonly string instanceID = Guid.NewGuid().ToString();

		public readonly java.io.File homeDir;
		public readonly java.io.File programDir;
		public readonly java.io.File tempDir;
		public readonly Downloader downloader;

		private readonly java.util.Hashtable properties = new java.util.Hashtable();
		private bool wantingOffline;
		private bool runningOffline;

		private Executive()
		{
			RegistryKey key = RENVONIX_REGISTRY_ROOT_KEY.getSubKey(PRODUCT_KEY, true);
			object home = (key != null) ? key.getValue("HomeDirectory") : null;
			if (home == null)
			{
				throw new RegistryEntriesNotFoundException();
			}
			homeDir = new java.io.File(home.ToString());
			programDir = new java.io.File(homeDir, "Program");
			// Downloader's folder lookup falls back to homeDir through getSingleton, so the
			// singleton is known before the download folders are made.
			singleton = this;
			tempDir = new java.io.File(homeDir, "Temp");
			downloader = new Downloader(new java.io.File(tempDir, "Downloads"));
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static Executive getSingleton()
		{
			if (singleton == null)
			{
				new Executive();
			}
			return singleton;
		}

		/// <summary>
		/// Starts the program with the arguments that are handed on to the application. Nothing
		/// past the licence check runs without a valid licence.
		/// </summary>
		public static void main(string[] args)
		{
			// "-y" (a start, or the client's restart) and "-z" (a restart forced online) are the
			// executive's own switches; the rest goes on to the application.
			applicationArguments = Array.FindAll((args != null) ? args : new string[0], arg => String.Compare(arg, "-y", true) != 0 && String.Compare(arg, "-z", true) != 0);
			ApplicationTerminateHandlerRegistrar.getSingleton().registerHandler(ExecutiveTerminateHandler.getSingleton());
			try
			{
				Executive executive = getSingleton();
				SplashForm.getSingleton().setEnableVisible(true);
				executive.getUserInterface().displayMessage(ExecutiveStrings.getLocalizedString("EXECUTIVE_STARTING"), 0, 0, 0, 0);
				if (!executive.checkLicense())
				{
					return;
				}
				executive.connect();
				ISetup2 setup = executive.loadSetup();
				setup.execute();
				setup.launch();
			}
			catch (Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				if (!(t is IUserCancelled))
				{
					SplashForm.getSingleton().displayMessage(ExecutiveStrings.getLocalizedString("EXECUTIVE_EXCEPTION", t.getMessage()), SplashForm.BUTTON_EXIT, SplashForm.BUTTON_EXIT, SplashForm.BUTTON_EXIT, SplashForm.BUTTON_EXIT);
				}
			}
			finally
			{
				ExecutiveTerminateHandler.getSingleton().cleanUp();
			}
		}

		/// <summary>
		/// Asks for a licence key until a valid one is stored or the user exits; returns whether
		/// the program may go on.
		/// </summary>
		private bool checkLicense()
		{
			LicenseKey key = LicenseAgent.getLicenseKey();
			if (key != null && key.isLicenseValidNow())
			{
				return true;
			}
			// The page kinds of LicenseKeySplashPage: a key is needed (1), the entered key is
			// invalid (2), the licence has expired (3).
			int queryType = (key == null) ? 1 : 3;
			string previousKey = null;
			while (true)
			{
				LicenseKeySplashPage page = new LicenseKeySplashPage(previousKey, queryType, null, null);
				int result = SplashForm.getSingleton().showPage(page);
				if (result != ILicenseCheck.RESULT_OK || page.getLicenseKey() == null)
				{
					return false;
				}
				previousKey = page.getLicenseKey();
				try
				{
					LicenseAgent.storeLicenseKey(LicenseKey.fromKeyString(previousKey));
					key = LicenseAgent.getLicenseKey();
					if (key != null && key.isLicenseValidNow())
					{
						return true;
					}
					queryType = (key == null) ? 2 : 3;
				}
				catch (Exception)
				{
					queryType = 2;
				}
			}
		}

		/// <summary>
		/// Loads the discovery properties; when that fails the user retries, works offline (as
		/// far as the licence allows) or exits.
		/// </summary>
		private void connect()
		{
			while (!runningOffline)
			{
				try
				{
					loadPropertiesFromWeb(DISCOVERY_PROPERTIES);
					return;
				}
				catch (Exception)
				{
					int buttons = SplashForm.BUTTON_RETRY | SplashForm.BUTTON_EXIT | (mayWorkOffline() ? SplashForm.BUTTON_OFFLINE : 0);
					int choice = getUserInterface().displayMessage(ExecutiveStrings.getLocalizedString("EXECUTIVE_ERROR_CONNECTING"), buttons, SplashForm.BUTTON_RETRY, SplashForm.BUTTON_EXIT, SplashForm.BUTTON_EXIT);
					if (choice == SplashForm.BUTTON_EXIT)
					{
						throw new UserCancelledException();
					}
					if (choice == SplashForm.BUTTON_OFFLINE)
					{
						wantingOffline = true;
						runningOffline = true;
					}
				}
			}
		}

		/// <summary>The setup of renvonix-setup.dll in the program folder, loaded by name.</summary>
		private ISetup2 loadSetup()
		{
			System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(new java.io.File(programDir, SETUP_DLL).getAbsolutePath());
			return (ISetup2)Activator.CreateInstance(assembly.GetType(SETUP_CLASS, true), new object[] { this });
		}

		/// <summary>A discovery property loaded by loadPropertiesFromWeb, or null.</summary>
		public virtual string getProperty(string name)
		{
			return (string)properties.get(name);
		}

		/// <summary>
		/// Looks the named properties up on the discovery server and keeps their values; throws
		/// the first failure when any of them could not be found.
		/// </summary>
		public virtual void loadPropertiesFromWeb(string[] names)
		{
			java.lang.Throwable[] failures = new java.lang.Throwable[names.Length];
			string[] values = Disco.getSingleton().lookupResources(names, null, failures);
			for (int i = 0; i < names.Length; i++)
			{
				if (values[i] != null)
				{
					properties.put(names[i], values[i]);
				}
				else if (failures[i] != null)
				{
					throw failures[i];
				}
			}
		}

		public virtual IUserInterface getUserInterface()
		{
			return SplashForm.getSingleton();
		}

		public virtual bool isRunningOffline()
		{
			return runningOffline;
		}

		public virtual bool isWantingOffline()
		{
			return wantingOffline;
		}

		/// <summary>Offline work needs a licence that is valid now and needs no licence server.</summary>
		public virtual bool mayWorkOffline()
		{
			LicenseKey key = LicenseAgent.getLicenseKey();
			return key != null && key.isLicenseValidNow() && !key.isNetworkKey();
		}

		/// <summary>A patch from CD takes its setup script from a file rather than from the web.</summary>
		public virtual bool isPatchingFromCD()
		{
			string scriptUrl = getProperty(PROPERTY_SETUP_SCRIPT_URL);
			return scriptUrl != null && scriptUrl.StartsWith(Downloader.FILE_PROTOCOL, StringComparison.OrdinalIgnoreCase);
		}

		public virtual string[] getApplicationArguments()
		{
			return applicationArguments;
		}

		/// <summary>The ID of this run of the program.</summary>
		public static string getInstanceID()
		{
			return instanceID;
		}

		/// <summary>Closes the splash form and lets go of the licensing library.</summary>
		public virtual void cleanUp()
		{
			SplashForm.terminate();
			LicenseDll.getSingleton().doUnload();
		}
	}
}
