/*
 * Plans, confirms, downloads and applies product updates as sets of bundles, and also lists,
 * verifies, uninstalls and prepares the bundles recorded as installed. checkForProductUpdates
 * builds two plans: one complete step, and a version-ordered chain of patch steps. It keeps the
 * plan with fewer cab bytes, asks the user, checks disk space and passes the chosen steps to
 * executeUpdate, which downloads through downloadBundles and applies each step in fixed passes
 * using extractBundles. Element handlers, macros and download conditions live in shared tables
 * that newBundleElement, expandMacros and isBundleRequired read, so they must be registered before
 * bundles are parsed or paths expanded. The installed-bundle array and installed version are kept
 * in the setup database and are rewritten only after a successful update.
 */
using System;
namespace com.renvonix.executive.setup
{
	
	public class BundleManager
	{
		public const string MACRO_WINDOWS = "$Windows$";
		public const string MACRO_SYSTEM = "$System$";
		
		
		private const string BUNDLE_EXTENSION = ".bun";
		
		/// <summary>
		/// Setup database keys read by every method here: the installed product version string and
		/// the array of installed Bundle records.
		/// </summary>
		private const string DBID_INSTALLED_VERSION = "InstalledVersion";
		private const string DBID_INSTALLED_BUNDLES = "InstalledBundles";
		
		/// <summary>
		/// Separator between language codes in the pending-language property.
		/// </summary>
		private const string PROPERTY_DELIMITER = "|";
		
		/// <summary>
		/// Button flags for setup.displayMessage. They are combined with |, so 8|16|64 gives 88 for
		/// a yes/no/cancel prompt, and the chosen flag comes back as the result.
		/// </summary>
		private const int MESSAGE_YES = 8;
		private const int MESSAGE_NO = 16;
		private const int MESSAGE_CANCEL = 64;
		
		public readonly ISetupInternal setup;
		
		/// <summary>
		/// Maps an XML tag name to the BundleElement class that newBundleElement constructs for it.
		/// It is filled by registerBundleElement, and a later registration for the same tag
		/// replaces the earlier one.
		/// </summary>
		private readonly java.util.Hashtable bundleElementMap;
		/// <summary>
		/// Named IDownloadCondition objects; registering an existing name replaces the earlier
		/// condition.
		/// </summary>
		private readonly java.util.Hashtable downloadConditions;
		/// <summary>
		/// Macro objects in registration order. expandMacros applies them in this order, and
		/// registerMacro keeps their identifiers unique.
		/// </summary>
		private readonly java.util.Vector macros;
		
		private bool haveValidCanWriteToRegistryLocalMachineKey;
		private bool canWriteToRegistryLocalMachineKey;
		
		
		
		public BundleManager(ISetupInternal setup)
		{
			bundleElementMap = new java.util.Hashtable();
			downloadConditions = new java.util.Hashtable();
			macros = new java.util.Vector();
			this.setup = setup;
		}
		
		/// <summary>
		/// Check to see if we have any pending language packs not listed in install
		/// </summary>
		public virtual bool checkForLanguageUpdates(string languagePackInfo)
		{
			// Always reports no pending language packs; the argument is not read.
			return false;
		}
		
		/// <summary>
		/// Returns true if any updates were successfully downloaded and installed.
		/// </summary>
		public virtual bool checkForProductUpdates(SetupScript setupScript)
		{
			BundleManager manager = this;
			// A missing record gives null, which the rest of the method treats as a fresh
			// installation: no patch chain is planned and the user is not asked.
			string installedVersion = setup.getDatabase().getObject(DBID_INSTALLED_VERSION, null)?.ToString();
			
			if (installedVersion != null)
			{
				// Versions are compared as comma-separated integers, so underscores in the stored
				// value are turned into commas first.
				installedVersion = com.ms.vjsharp.lang.StringImpl.replace(installedVersion, '_', ',');
			}
			
			// Abort if the executive is up-to-date.
			if (installedVersion != null && manager.compareVersions(installedVersion, setupScript.currentVersion) >= 0)
			{
				// An installed version equal to or newer than the script's current version ends
				// here with no update.
				return false;
			}
			
			// Extract list of installed bundles.
			ArrayObject installedBundlesObj = (ArrayObject) setup.getDatabase().getObject(DBID_INSTALLED_BUNDLES, null);
			Array installedBundlesArray = installedBundlesObj.get();
			
			// Create first versionStep as complete update.
			System.Collections.ArrayList completeUpdateVersionSteps = new System.Collections.ArrayList(1);
			// The complete step first marks every installed bundle for removal. It then crosses
			// off those that are already good enough and adds full bundles that are missing or too
			// old.
			VersionStep completeUpdateStep = new VersionStep(this, setupScript.currentVersion);
			completeUpdateVersionSteps.Add(completeUpdateStep);
			for (int i = 0; i < ((System.Collections.ICollection) installedBundlesArray).Count; i++)
			{
				completeUpdateStep.bundlesToBeUninstalled.Add(((System.Collections.IList) installedBundlesArray)[i]);
			}
			
			// Add required bundles according to what is currently installed.
			for (int i = 0; i < setupScript.fullBundles.Length; i++)
			{
				Bundle fullBundle = setupScript.fullBundles[i];
				// Index in the uninstall list of an installed bundle that already satisfies this
				// full bundle, or -1 when there is none.
				int amongUninstalls = - 1;
				for (int j = 0; j < completeUpdateStep.bundlesToBeUninstalled.Count; j++)
				{
					Bundle installedBundle = (Bundle) completeUpdateStep.bundlesToBeUninstalled[j];
					if (com.ms.vjsharp.lang.StringImpl.equals(installedBundle.name, fullBundle.name))
					{
						// A match needs the same name and the same locale ignoring case, or both
						// locales empty. The installed version must also be at least the full one;
						// for example, installed 3,0 against full 2,5 counts, so that bundle
						// stays.
						if ((!string.IsNullOrEmpty(fullBundle.locale) ? com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fullBundle.locale, installedBundle.locale) : string.IsNullOrEmpty(installedBundle.locale)) && manager.compareVersions(installedBundle.version, fullBundle.version) >= 0)
							{
								amongUninstalls = j;
								break;
							}
					}
				}
				if (amongUninstalls != - 1)
				{
					// The satisfying bundle stays installed, so it leaves the uninstall list.
					completeUpdateStep.bundlesToBeUninstalled.RemoveAt(amongUninstalls);
				}
				else if (!fullBundle.isOptional)
				{
					// Optional full bundles are never added here, only required ones.
					completeUpdateStep.bundlesToBeInstalled.Add(fullBundle);
				}
			}
			
			// Create array list to contain sequence of versions.
			System.Collections.ArrayList versionSequence = new System.Collections.ArrayList();
			
			// Create version step for patch backup versions and get update version.
			VersionStep patchBackupVersionSequence = new VersionStep(this, completeUpdateStep);
			// Collects full bundles that are pulled out of the patch plan below. It is passed to
			// executeUpdate as the source of full bundles when a patch cannot be applied.
			VersionStep addedVersionStep = new VersionStep(this, setupScript.currentVersion);
			// The patch plan starts as a copy of the complete step at the current version. Its
			// lists are new ArrayLists, but the Bundle objects in them are shared.
			versionSequence.Add(patchBackupVersionSequence);
			
			// Add update steps if not new installation.
			if (installedVersion != null)
			{
				// Check to see if we have existing patch versions for any installed bundles.
				System.Collections.IEnumerator bundlesToInstall = completeUpdateStep.bundlesToBeInstalled.GetEnumerator();
				// Each bundle the complete step would install is checked for a patch chain
				// starting from what is installed now.
				while (bundlesToInstall.MoveNext())
				{
					Bundle installedBundle = (Bundle) bundlesToInstall.Current;
					java.util.Vector bundlePatches = new java.util.Vector();
					
					// Get installed bundle version.
					string installedBundleVersion = installedVersion;
					
					ArrayObject installedBundlesObject = (ArrayObject) setup.getDatabase().getObject(DBID_INSTALLED_BUNDLES, new ArrayObject());
					Array installedBundles = installedBundlesObject.get();
					System.Collections.IEnumerator bundleList = installedBundles.GetEnumerator();
					while (bundleList.MoveNext())
					{
						Bundle existingVersion = (Bundle) bundleList.Current;
						if (existingVersion.Equals(installedBundle))
						{
							installedBundleVersion = existingVersion.version;
							break;
						}
					}
					
					// Check delta bundle version for bundle, add to patch list if exists.
					bool notDone;
					// Follows the patch chain. Each pass takes the first patch for this bundle
					// whose patchesVersion equals the version reached so far and moves on to that
					// patch's version. For example, installed 1,0 with patches 1,0 to 1,1 and 1,1
					// to 1,2 and current 1,2 collects both patches, in that order. The loop stops
					// when no patch applies or the current version is reached.
					do 
					{
						notDone = false;
						for (int bundle = 0; !notDone && (bundle < setupScript.patchBundles.Length); bundle++)
						{
							Bundle patchBundle = setupScript.patchBundles[bundle];
							if (patchBundle.Equals(installedBundle))
							{
								if (patchBundle.patchesVersion.Equals(installedBundleVersion))
								{
									installedBundleVersion = patchBundle.version;
									bundlePatches.addElement(patchBundle);
									notDone = true;
								}
							}
						}
					}
					while (notDone && !com.ms.vjsharp.lang.StringImpl.equals(installedBundleVersion, setupScript.currentVersion));
					
					// Check to see if there were any deltas.
					if (com.ms.vjsharp.lang.StringImpl.equals(installedBundleVersion, installedBundle.version))
					{
						
						// Pull cab from full bundle, and add to earlier version in version sequence.
						for (int bundle = 0; bundle < patchBackupVersionSequence.bundlesToBeInstalled.Count; bundle++)
						{
							// Runs only when the chain ends at the full bundle's version. The full
							// bundle then moves from the patch plan into addedVersionStep, and its
							// patches take its place.
							Bundle fullBundle = (Bundle) patchBackupVersionSequence.bundlesToBeInstalled[bundle];
							if (fullBundle.Equals(installedBundle))
							{
								patchBackupVersionSequence.bundlesToBeInstalled.RemoveAt(bundle);
								addedVersionStep.bundlesToBeInstalled.Add(fullBundle);
								break;
							}
						}
						
						// Replace cab from patch back bundle.
						for (int bundle = 0; bundle < patchBackupVersionSequence.bundlesToBeUninstalled.Count; bundle++)
						{
							Bundle fullBundle = (Bundle) patchBackupVersionSequence.bundlesToBeUninstalled[bundle];
							// The installed copy also leaves the patch plan's uninstall list,
							// unless the version reached equals the plan's own version.
							if (fullBundle.Equals(installedBundle) && !com.ms.vjsharp.lang.StringImpl.equals(installedBundleVersion, patchBackupVersionSequence.version))
							{
								patchBackupVersionSequence.bundlesToBeUninstalled.RemoveAt(bundle);
								break;
							}
						}
						
						// Add update bundle cabs to version sequence.
						java.util.Enumeration patchEnum = bundlePatches.elements();
						// Each collected patch goes into the version-ordered sequence. It joins a
						// step with an equal version, or it becomes a new step placed before the
						// first later one.
						while (patchEnum.hasMoreElements())
						{
							Bundle patchBundle = (Bundle) patchEnum.nextElement();
							bool addedBundle = false;
							for (int bundle = 0; !addedBundle && (bundle < versionSequence.Count); bundle++)
							{
								VersionStep versionStep = (VersionStep) versionSequence[bundle];
								// With steps at 1,1 and 1,3, a patch at 1,2 compares as 1 against
								// 1,1 and as -1 against 1,3, so it is inserted between them.
								int order = manager.compareVersions(patchBundle.version, versionStep.version);
								if (order == 0)
								{
									versionStep.bundlesToBeInstalled.Add(patchBundle);
									addedBundle = true;
								}
								else if (order < 0)
								{
									VersionStep intermediateVersionStep = new VersionStep(this, patchBundle.version);
									intermediateVersionStep.bundlesToBeInstalled.Add(patchBundle);
									versionSequence.Insert(bundle, intermediateVersionStep);
									addedBundle = true;
								}
							}
							if (!addedBundle)
							{
								// The patch is newer than every step, so its new step is appended
								// last.
								VersionStep intermediateVersionStep = new VersionStep(this, patchBundle.version);
								intermediateVersionStep.bundlesToBeInstalled.Add(patchBundle);
								versionSequence.Insert(versionSequence.Count, intermediateVersionStep);
							}
						}
					}
				}
			}
			
			// Both totals count only bundles to be installed. The chain wins only when its cab
			// total is strictly smaller, so a tie keeps the complete update.
			InstallSize completeInstallSize = manager.getInstallSize(completeUpdateVersionSteps);
			InstallSize versionInstallSize = manager.getInstallSize(versionSequence);
			
			System.Collections.ArrayList desiredUpdateSteps = null;
			InstallSize desiredInstallSize = null;
			if (versionInstallSize.totalCabSize < completeInstallSize.totalCabSize)
			{
				desiredUpdateSteps = versionSequence;
				desiredInstallSize = versionInstallSize;
			}
			else
			{
				desiredUpdateSteps = completeUpdateVersionSteps;
				desiredInstallSize = completeInstallSize;
			}
			
			// Ask the user only when updating an existing installation online.
			if ((!setup.isPatchingFromCD()) && ( installedVersion != null))
			{
				
				//We are online, so ask the user to download the update and possibly language pack updates
				
				long desiredCabSize = desiredInstallSize.totalCabSize / 1000;
				long megabytes = desiredCabSize / 1000;
				string cabSize;
				// Uses decimal units. For example, 750,000 cab bytes give 750 kilobytes and 0
				// megabytes, so the kilobyte text is used; 3,200,000 bytes give 3 megabytes.
				if (megabytes <= 0)
				{
					cabSize = SetupStrings.getLocalizedString("SETUP_KILABYTES", new java.lang.Long(desiredCabSize));
				}
				else
				{
					cabSize = SetupStrings.getLocalizedString("SETUP_MEGABYTES", new java.lang.Long(megabytes));
				}
				
				// Commas in both version strings are shown as dots.
				string newVersionMessage = SetupStrings.getLocalizedString("SETUP_NEW_VERSION_AVAILABLE_PREFIX", com.ms.vjsharp.lang.StringImpl.replace(installedVersion, ',', '.'), com.ms.vjsharp.lang.StringImpl.replace(setupScript.currentVersion, ',', '.'), cabSize);
				
				string updateNotes = setup.getExecutive().getProperty("SetupUpdateNotes");
				if (updateNotes != null && com.ms.vjsharp.lang.StringImpl.length(updateNotes) > 0)
				{
					// Update notes, when set, follow the main text and end with a blank line.
					newVersionMessage = newVersionMessage + updateNotes + "\n\n";
				}
				
				string languagePackList = null;
				
				// The pending-language property holds codes separated by "|". A language is listed
				// only if its ObnoFen_<code>.resources file exists in the resource
				// directory. The names are joined with the user's locale list separator.
				string installedLanguages = setup.getExecutive().getProperty("LanguagePendingList");
				if (installedLanguages != null && com.ms.vjsharp.lang.StringImpl.length(installedLanguages) > 0)
				{
					// Codes are split on the delimiter, and StringTokenizer returns no empty
					// tokens.
					java.util.StringTokenizer languagePackTokenizer = new java.util.StringTokenizer(installedLanguages, PROPERTY_DELIMITER);
					
					string listSeparator = com.ms.wfc.app.Locale.getUserDefaultLocale().getListSeparator();
					
					string resourceDirPath = setup.getResourceDirPath();
					
					bool firstLanguage = true;
					
					while (languagePackTokenizer.hasMoreTokens())
					{
						string nextLanguage = languagePackTokenizer.nextToken();
						// The display name is looked up from the lowercased code before the
						// resource file is checked.
						string languageName = SetupStrings.getLocalizedString("lang_name_" + com.ms.vjsharp.lang.StringImpl.toLowerCase(nextLanguage));
						
						java.io.File nextLanguageResourceFile = new java.io.File(resourceDirPath, "ObnoFen" + '_' + nextLanguage + ".resources");
						
						if (!nextLanguageResourceFile.exists())
						{
							continue ;
						}
						
						if (firstLanguage)
						{
							languagePackList = languageName;
							firstLanguage = false;
						}
						else
						{
							// Names after the first are joined with the locale separator; for
							// example, names A and B give A, then the separator, then B.
							languagePackList = languagePackList + listSeparator + languageName;
						}
					}
				}
				
				// Still null when no listed language had a resource file, so no language paragraph
				// is added.
				if (languagePackList != null)
				{
					newVersionMessage = newVersionMessage + SetupStrings.getLocalizedString("SETUP_PENDING_LANGUAGES", com.ms.vjsharp.lang.StringImpl.replace(setupScript.currentVersion, ',', '.'), languagePackList) + "\n\n";
				}
				
				newVersionMessage = newVersionMessage + SetupStrings.getLocalizedString("SETUP_NEW_VERSION_AVAILABLE_SUFFIX");
				
				// Yes, or any result other than No or Cancel, falls through to the update. No
				// records the refusal and returns false, and Cancel throws.
				int messageResult = setup.displayMessage(newVersionMessage, MESSAGE_YES | MESSAGE_NO | MESSAGE_CANCEL, MESSAGE_YES, MESSAGE_NO, MESSAGE_CANCEL);
				
				switch (messageResult)
				{
					
					case MESSAGE_NO: 
						setup.noteUserDeclinedUpdate();
						return false;
					
					case MESSAGE_CANCEL: 
						
						throw new SetupCancelledException();
					
				}
			}
			
			// Progress is shown before the disk check.
			setup.displayFullProgress(SetupStrings.getLocalizedString("SETUP_SETUP"), IOnCancel.NULL_ON_CANCEL);
			
			long requiredSpace = (desiredInstallSize.totalCabSize + desiredInstallSize.totalInstallSize);
			// A tenth is added as headroom. For example, 40,000,000 cab bytes plus 60,000,000
			// install bytes give 110,000,000, shown as 110 megabytes.
			requiredSpace = requiredSpace + (requiredSpace / 10);
			
			long kilobytesRequired = requiredSpace / 1000;
			long megabytesRequired = kilobytesRequired / 1000;
			
			string sRequired;
			if (megabytesRequired <= 0)
			{
				sRequired = SetupStrings.getLocalizedString("SETUP_KILABYTES", new java.lang.Long(kilobytesRequired));
			}
			else
			{
				sRequired = SetupStrings.getLocalizedString("SETUP_MEGABYTES", new java.lang.Long(megabytesRequired));
			}
			
			// Only the free space available to the caller on the home directory's volume is
			// checked.
			if (requiredSpace > DiskSpaceChecker.getDiskSpace(setup.getExecutive().homeDir).freeBytesAvailableToCaller)
			{
				// Low space is only a warning: Yes carries on with the update anyway.
				int okResult = setup.displayMessage(SetupStrings.getLocalizedString("SETUP_LOW_SPACE", sRequired), MESSAGE_YES | MESSAGE_NO | MESSAGE_CANCEL, MESSAGE_YES, MESSAGE_NO, MESSAGE_CANCEL);
				
				switch (okResult)
				{
					
					case MESSAGE_NO: 
						setup.noteUserDeclinedUpdate();
						return false;
					
					case MESSAGE_CANCEL: 
						
						throw new SetupCancelledException();
					
				}
				
				// Prepare for processing.
				setup.displayFullProgress(SetupStrings.getLocalizedString("SETUP_SETUP"), IOnCancel.NULL_ON_CANCEL);
				
			}
			
			// Process update.
			System.Collections.ArrayList bundlesInstalledAfterUpdate = new System.Collections.ArrayList(installedBundlesArray);
			// bundlesInstalledAfterUpdate starts as a copy of the installed array and is edited in
			// place by executeUpdate. The database is written only when executeUpdate returns
			// true.
			if (manager.executeUpdate(System.Collections.ArrayList.Adapter(installedBundlesArray), desiredUpdateSteps, desiredInstallSize, bundlesInstalledAfterUpdate, addedVersionStep, true))
			{
				// Set database updates.
				setup.getDatabase().storeObject(DBID_INSTALLED_BUNDLES, new ArrayObject(bundlesInstalledAfterUpdate.ToArray(typeof(Bundle))));
				// The version is stored only after the bundle list, and only on success.
				setup.getDatabase().storeObject(DBID_INSTALLED_VERSION, new VersionObject(setupScript.currentVersion));
				return true;
			}
			else
			{
				// executeUpdate returns false when the download is cancelled and that cancellation
				// is not rethrown.
				return false;
			}
		}
		
		/// <summary>
		/// Expands recognized macros within a string.
		/// </summary>
		public virtual string expandMacros(string @string)
		{
			// Each macro, in registration order, replaces every occurrence of its identifier from
			// left to right. A macro's value is computed once and cached, so every occurrence gets
			// the same text. For example, with $Windows$ registered, "$Windows$\x" becomes that
			// expansion followed by "\x".
			java.util.Enumeration macroEnum = macros.elements();
			while (macroEnum.hasMoreElements())
			{
				Macro macro = (Macro) macroEnum.nextElement();
				for (; ; )
				{
					int length = com.ms.vjsharp.lang.StringImpl.indexOf(@string, macro.identifier);
					if (length == - 1)
						break;
					
					string subString = com.ms.vjsharp.lang.StringImpl.substring(@string, 0, length);
					string rightString = com.ms.vjsharp.lang.StringImpl.substring(@string, length + com.ms.vjsharp.lang.StringImpl.length(macro.identifier));
					
					@string = subString + macro.expand() + rightString;
				}
			}
			return @string;
		}
		
		/// <summary>
		/// Lists the logical content of all installed bundles including
		/// context information such as registry keys and other arrangements of data.
		/// </summary>
		public virtual void listBundles(Bundle[] requiredBundles, java.util.Vector list)
		{
			// An empty request list does nothing, not even the progress display.
			if (requiredBundles.Length > 0)
			{
				
				setup.displaySimpleProgress("Renvonix List", null);
				setup.updateOverallProgress("Listing components...", 0);
				
				// Each requested bundle advances progress by an equal share; 4 bundles give 25
				// each.
				float installProgressStepPerBundle = 100f / requiredBundles.Length;
				float overallProgressPercent = 0f;
				
				ArrayObject installedBundlesObject = (ArrayObject) setup.getDatabase().getObject(DBID_INSTALLED_BUNDLES, null);
				Array installedBundlesArray = installedBundlesObject.get();
				
				for (int i = 0; i < requiredBundles.Length; i++)
				{
					
					// A result of -1 is reported as not installed.
					int index = ((System.Collections.IList) installedBundlesArray).IndexOf(requiredBundles[i]);
					if (index == - 1)
					{
						list.addElement("ERROR: Bundle " + requiredBundles[i] + " is not installed.");
					}
					else
					{
						Bundle installedBundle = (Bundle) ((System.Collections.IList) installedBundlesArray)[index];
						// The root element appends its own listing lines to the same vector that
						// holds the error lines.
						installedBundle.getRootBundleElement().listInstall(this, list);
					}
					
					overallProgressPercent = overallProgressPercent + installProgressStepPerBundle;
					setup.updateOverallProgress("Listing components...", com.ms.vjsharp.util.Utilities.floatToInt(overallProgressPercent));
					
				}
				
			}
		}
		
		/// <summary>
		/// Builds the handler registered for the element's tag by reflection. The handler class
		/// must declare a constructor taking, in order, the runtime class of this manager,
		/// XmlElement, BundleElement, Hashtable and boolean. An unknown tag throws. An exception
		/// inside the constructor is rethrown as a new exception carrying only its message.
		/// </summary>
		public virtual BundleElement newBundleElement(System.Xml.XmlElement element, BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller)
		{
			string tagName = element.Name;
			
			java.lang.Class handlerClass = (java.lang.Class) bundleElementMap.get(tagName);
			if (handlerClass == null)
			{
				throw new java.lang.Exception("Element handler class not found");
			}
			
			try
			{
				
				// getDeclaredConstructor matches parameter types exactly, so a subclass of this
				// manager needs handlers whose constructor takes that subclass.
				java.lang.Class[] parameterTypes = new java.lang.Class[]{com.ms.vjsharp.lang.ObjectImpl.getClass(this), java.lang.Class.FromType(typeof(System.Xml.XmlElement)), java.lang.Class.FromType(typeof(BundleElement)), java.lang.Class.FromType(typeof(java.util.Hashtable)), java.lang.Boolean.TYPE};
				
				java.lang.reflect.Constructor constructor = handlerClass.getDeclaredConstructor(parameterTypes);
				
				object[] parameters = new object[]{this, element, parent, componentDeliveryMap, new java.lang.Boolean(installedByInstaller)};
				
				return (BundleElement) constructor.newInstance(parameters);
				
			}
			catch (java.lang.reflect.InvocationTargetException e)
			{
				throw new java.lang.Exception(e.getTargetException().getMessage());
			}
		}
		
		/// <summary>
		/// Calls prepareToLaunch on every installed bundle's root element, in stored order.
		/// </summary>
		public virtual void  prepareToLaunch()
		{
			
			// Extract list of installed bundles.
			ArrayObject installedBundlesObj = (ArrayObject) setup.getDatabase().getObject(DBID_INSTALLED_BUNDLES, null);
			Array installedBundlesArray = installedBundlesObj.get();
			
			System.Collections.IEnumerator installedBundles = installedBundlesArray.GetEnumerator();
			while (installedBundles.MoveNext())
			{
				
				Bundle installedBundle = (Bundle) installedBundles.Current;
				
				// Get the root element
				BundleElement rootElement = installedBundle.getRootBundleElement();
				
				// Do update
				rootElement.prepareToLaunch(this);
				
			}
		}
		
		public virtual void  registerBundleElement(string tagName, java.lang.Class handlerClass)
		{
			bundleElementMap.put(tagName, handlerClass);
		}
		
		/// <summary>
		/// Compares comma-separated integer fields from left to right and returns -1 or 1 at the
		/// first difference, otherwise 0. For example, 2,1,0 against 2,3 gives -1 at the second
		/// field. Only the first argument's fields are walked, so 2,1 against 2,1,5 gives 0. A
		/// parse error, or a second argument with fewer fields, ends in the catch, which prints the
		/// trace and also returns 0.
		/// </summary>
		private int compareVersions(string curVersion, string newVersion)
		{
			try
			{
				java.util.StringTokenizer newVersionToks = new java.util.StringTokenizer(newVersion, ",");
				java.util.StringTokenizer curVersionToks = new java.util.StringTokenizer(curVersion, ",");
				while (curVersionToks.hasMoreTokens())
				{
					int curValue = java.lang.Integer.parseInt(curVersionToks.nextToken());
					int newValue = java.lang.Integer.parseInt(newVersionToks.nextToken());
					if (curValue < newValue)
					{
						return - 1;
					}
					if (curValue > newValue)
					{
						return 1;
					}
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				t.printStackTrace();
			}
			return 0;
		}
		
		/// <summary>
		/// For an index within range, shifts the later items down one place and drops the last one,
		/// which removes the item at that index.
		/// </summary>
		private void  removeObjectFromList(System.Collections.ArrayList sourceArrayList, int index)
		{
			for (int i = index; i < sourceArrayList.Count - 1; i++)
			{
				sourceArrayList[i] = sourceArrayList[i + 1];
			}
			if (index >= 0 && index < sourceArrayList.Count)
			{
				sourceArrayList.RemoveAt(sourceArrayList.Count - 1);
			}
		}
		
		public virtual void  registerDownloadCondition(string name, IDownloadCondition condition)
		{
			downloadConditions.put(name, condition);
		}
		
		/// <summary>
		/// Macros are equal by identifier, so a second registration with the same identifier is
		/// ignored and the first expander stays.
		/// </summary>
		public virtual void  registerMacro(string identifier, IMacroExpander expander)
		{
			Macro macro = new Macro(identifier, expander);
			if (!macros.contains(macro))
			{
				macros.addElement(macro);
			}
		}
		
		/// <summary>
		/// Uninstalls all currently installed bundles.
		/// </summary>
		public virtual void  uninstallAllBundles()
		{
			// Obtain installed bundles from executive, exit if none installed
			ArrayObject installedBundlesObj = (ArrayObject) setup.getDatabase().getObject(DBID_INSTALLED_BUNDLES, null);
			// When nothing is installed, there is no progress display and nothing is done.
			Array installedBundlesArray = installedBundlesObj.get();
			int bundleCount = ((System.Collections.ICollection) installedBundlesArray).Count;
			if (bundleCount > 0)
			{
				// Display uninstall prompt
				setup.displaySimpleProgress(SetupStrings.getLocalizedString("SETUP_UNINSTALL"), null);
				setup.updateOverallProgress(SetupStrings.getLocalizedString("SETUP_UNINSTALLING"), 0);
				
				// The three passes over every bundle share one progress bar. For example, 4
				// bundles give 12 steps of about 8.33 each.
				float installProgressStepPerBundle = 100f / (bundleCount * 3);
				float overallProgressPercent = 0f;
				
				// Pass 1 - Vect PreUninstall
				System.Collections.IEnumerator installedBundles = installedBundlesArray.GetEnumerator();
				while (installedBundles.MoveNext())
				{
					Bundle installedBundle = (Bundle) installedBundles.Current;
					try
					{
						// Each call gets a fresh empty list. A failure in one bundle is swallowed
						// so the rest of the pass still runs, and every bundle finishes a pass
						// before any bundle starts the next one.
						installedBundle.getRootBundleElement().preUninstall(this, new System.Collections.ArrayList(50));
					}
					catch (System.Exception t)
					{
						com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
					}
					
					overallProgressPercent = overallProgressPercent + installProgressStepPerBundle;
					setup.updateOverallProgress(SetupStrings.getLocalizedString("SETUP_UNINSTALLING"), com.ms.vjsharp.util.Utilities.floatToInt(overallProgressPercent));
				}
				
				// Pass 2 - Do Uninstall
				installedBundles = installedBundlesArray.GetEnumerator();
				while (installedBundles.MoveNext())
				{
					Bundle installedBundle = (Bundle) installedBundles.Current;
					try
					{
						installedBundle.getRootBundleElement().uninstall(this, new System.Collections.ArrayList(50));
					}
					catch (System.Exception t)
					{
						com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
					}
					
					overallProgressPercent = overallProgressPercent + installProgressStepPerBundle;
					setup.updateOverallProgress(SetupStrings.getLocalizedString("SETUP_UNINSTALLING"), com.ms.vjsharp.util.Utilities.floatToInt(overallProgressPercent));
				}
				
				// Pass 3 - PostUninstall
				installedBundles = installedBundlesArray.GetEnumerator();
				while (installedBundles.MoveNext())
				{
					Bundle installedBundle = (Bundle) installedBundles.Current;
					try
					{
						installedBundle.getRootBundleElement().postUninstall(this, new System.Collections.ArrayList(50));
					}
					catch (System.Exception t)
					{
						com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
					}
					
					overallProgressPercent = overallProgressPercent + installProgressStepPerBundle;
					setup.updateOverallProgress(SetupStrings.getLocalizedString("SETUP_UNINSTALLING"), com.ms.vjsharp.util.Utilities.floatToInt(overallProgressPercent));
				}
			}
		}

		/// <summary>
		/// Verifies the content of all installed bundles. Displays any problems.
		/// </summary>
		public virtual bool verifyBundles(Bundle[] requiredBundles, java.util.Vector problemLog)
		{
			// Returns true when nothing is installed, without checking the requested bundles.
			bool isVerified = true;
			
			// Obtain installed bundles from executive, exit if none installed
			ArrayObject installedBundlesObj = (ArrayObject) setup.getDatabase().getObject(DBID_INSTALLED_BUNDLES, null);
			Array installedBundlesArray = installedBundlesObj.get();
			int bundleCount = ((System.Collections.ICollection) installedBundlesArray).Count;
			
			if (bundleCount > 0)
			{
				
				setup.displaySimpleProgress("Renvonix Verify", null);
				setup.updateOverallProgress("Verifying components...", 0);
				
				float verifyProgressStepPerBundle = 100f / bundleCount;
				float overallProgressPercent = 0f;
				
				for (int i = 0; i < requiredBundles.Length; i++)
				{
					// Every requested bundle is checked even after an earlier failure, so the log
					// collects all problems.
					int index = ((System.Collections.IList) installedBundlesArray).IndexOf(requiredBundles[i]);
					if (index == - 1)
					{
						problemLog.addElement("Bundle " + requiredBundles[i] + " is not installed.");
						isVerified = false;
					}
					else
					{
						Bundle bundle = (Bundle) ((System.Collections.IList) installedBundlesArray)[index];
						if (!bundle.getRootBundleElement().verifyInstall(this, problemLog))
						{
							isVerified = false;
						}
					}
					
					overallProgressPercent = overallProgressPercent + verifyProgressStepPerBundle;
					setup.updateOverallProgress("Verifying components...", com.ms.vjsharp.util.Utilities.floatToInt(overallProgressPercent));
				}
			}
			return isVerified;
		}
		
		/// <summary>
		/// Downloads each step's install bundles in order, then parses the bundle description from
		/// each cab and attaches the resulting element tree to the bundle. Progress moves from 10
		/// towards 80.
		/// </summary>
		private void  downloadBundles(System.Collections.ArrayList versionSteps, long totalCabSize)
		{
			// Prepare to download bundle cabs.
			setup.updateOverallProgress(SetupStrings.getLocalizedString("SETUP_DOWNLOADING"), 10);
			
			long cabSizeSoFar = 0;
			// Progress is 10 plus bytes done times 70 divided by the total. For example, with a
			// total of 2,000,000 and 500,000 done, the value before conversion is 10 + 17.5.
			float cabProgressAmountPercent = 70.0f / totalCabSize;
			
			// Extract bundles from cab files into the bundles directory.
			System.Collections.IEnumerator versions = versionSteps.GetEnumerator();
			while (versions.MoveNext())
			{
				VersionStep step = (VersionStep) versions.Current;
				System.Collections.IEnumerator newbundles = step.bundlesToBeInstalled.GetEnumerator();
				while (newbundles.MoveNext())
				{
					Bundle bundle = (Bundle) newbundles.Current;
					
					// Download cab file.
					int downloadProgress = 10 + com.ms.vjsharp.util.Utilities.floatToInt(cabSizeSoFar * cabProgressAmountPercent);
					setup.updateOverallProgress(SetupStrings.getLocalizedString("SETUP_DOWNLOADING"), downloadProgress);
					// The downloader is given the expected size and checksum of the cab.
					java.io.File cabFile = setup.getExecutive().downloader.downloadFile(bundle.url, bundle.cabSizeInBytes, bundle.cabChecksum, setup.getExecutive().getUserInterface());
					bundle.setBundleCabFile(cabFile);
					
					// Extract bundle description and parse XML.
					CabExtractor.extractFile(bundle.getBundleCabFile().getAbsolutePath(), setup.getExecutive().homeDir.getAbsolutePath(), bundle.name + BUNDLE_EXTENSION, bundle.name + BUNDLE_EXTENSION, setup.getExecutive().getUserInterface());
					// Only the description file named after the bundle is taken from the cab here;
					// extractBundles extracts the rest later.
					System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
					// With a null resolver, the parser fetches no external entities or DTDs.
					xmlDocument.XmlResolver = null;
					xmlDocument.Load(setup.getExecutive().homeDir.getAbsolutePath() + bundle.name + BUNDLE_EXTENSION);
					System.Xml.XmlElement rootNode = xmlDocument.DocumentElement;
					// Elements are built with this step's componentDeliveryMap and with
					// installedByInstaller false.
					BundleElement rootBundleElement = newBundleElement(rootNode, null, step.componentDeliveryMap, false);
					bundle.setRootBundleElement(rootBundleElement);
					// The temporary description file is deleted once it has been parsed; the
					// element tree stays on the bundle.
					System.IO.File.Delete(setup.getExecutive().homeDir.getAbsolutePath() + bundle.name + BUNDLE_EXTENSION);
					
					cabSizeSoFar += bundle.cabSizeInBytes;
				}
			}
		}
		
		/// <summary>
		/// Applies the planned steps. It downloads everything first, then runs the passes below for
		/// each step, carries flags over, and builds the resulting installed list. It returns false
		/// only on a download cancellation that is not rethrown; other failures propagate.
		/// </summary>
		private bool executeUpdate(System.Collections.ArrayList bundlesCurrentlyInstalled, System.Collections.ArrayList installVersionSteps, InstallSize installSize, System.Collections.ArrayList bundlesInstalledAfterUpdate, VersionStep patchBackupBundle, bool isProductUpgrade)
		{
			BundleManager manager = this;
			try
			{
				manager.downloadBundles(installVersionSteps, installSize.totalCabSize);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				// A cancelled download during a product upgrade is recorded as a declined update.
				// The method then returns false when online, but rethrows when patching from CD.
				if (throwable is IUserCancelled)
				{
					if (isProductUpgrade)
					{
						setup.noteUserDeclinedUpdate();
						if (!setup.isPatchingFromCD())
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				com.ms.vjsharp.util.Utilities.cacheStackTrace(throwable);
				throw throwable;
			}
			
			// Extract bundles from cab files into the bundles directory.
			setup.enableCancel(false);
			
			// Cancel is switched off just above, so once these passes start they run to the end
			// unless an exception escapes.
			System.Collections.IEnumerator installVersionStep = installVersionSteps.GetEnumerator();
			while (installVersionStep.MoveNext())
			{
				VersionStep versionStep = (VersionStep) installVersionStep.Current;
				
				// Pass 0 - Check install states
				System.Collections.ArrayList tempList = (System.Collections.ArrayList) versionStep.bundlesToBeUninstalled.Clone();
				System.Collections.IEnumerator uninstallBundles = tempList.GetEnumerator();
				while (uninstallBundles.MoveNext())
				{
					Bundle bundle = (Bundle) uninstallBundles.Current;
					if (!bundle.getRootBundleElement().checkCanUninstall(this))
					{
						if (!versionStep.bundlesToBeUninstalled.IsFixedSize)
							versionStep.bundlesToBeUninstalled.Remove(bundle);
					}
				}
				
				System.Collections.ArrayList tempInstallList = (System.Collections.ArrayList) versionStep.bundlesToBeInstalled.Clone();
				// Elements gathered in pass 0.5 are passed to all three uninstall passes.
				System.Collections.ArrayList additionalInstallList = new System.Collections.ArrayList(50);
				System.Collections.IEnumerator installBundles = tempInstallList.GetEnumerator();
				while (installBundles.MoveNext())
				{
					Bundle bundle = (Bundle) installBundles.Current;
					if (!bundle.getRootBundleElement().checkCanInstall(this))
					{
						if (!versionStep.bundlesToBeInstalled.IsFixedSize)
							versionStep.bundlesToBeInstalled.Remove(bundle);
					}
				}
				
				//   Pass 0.5 - Check for Required Bundles
				installBundles = versionStep.bundlesToBeInstalled.GetEnumerator();
				while (installBundles.MoveNext())
				{
					Bundle bundle = (Bundle) installBundles.Current;
					bundle.getRootBundleElement().collectRequiredInstallElements(this, additionalInstallList);
				}
				
				// Pass 1 - Vect PreUninstall
				uninstallBundles = versionStep.bundlesToBeUninstalled.GetEnumerator();
				// Every bundle finishes each uninstall pass before the next pass begins.
				while (uninstallBundles.MoveNext())
				{
					Bundle bundle = (Bundle) uninstallBundles.Current;
					bundle.getRootBundleElement().preUninstall(this, additionalInstallList);
				}
				
				// Pass 2 - Do Uninstall
				uninstallBundles = versionStep.bundlesToBeUninstalled.GetEnumerator();
				while (uninstallBundles.MoveNext())
				{
					Bundle bundle = (Bundle) uninstallBundles.Current;
					bundle.getRootBundleElement().uninstall(this, additionalInstallList);
				}
				
				// Pass 3 - PostUninstall
				uninstallBundles = versionStep.bundlesToBeUninstalled.GetEnumerator();
				while (uninstallBundles.MoveNext())
				{
					Bundle bundle = (Bundle) uninstallBundles.Current;
					bundle.getRootBundleElement().postUninstall(this, additionalInstallList);
				}
				
				//  Pass 4 - Pre-Install
				installBundles = versionStep.bundlesToBeInstalled.GetEnumerator();
				while (installBundles.MoveNext())
				{
					Bundle bundle = (Bundle) installBundles.Current;
					bundle.getRootBundleElement().preInstall(this);
				}
				
				// Extract bundles from cab files into the bundles directory.
				System.Collections.ArrayList removeList = new System.Collections.ArrayList(50);
				
				// extractBundles returns the patch bundles whose DLL patching failed. Each is
				// swapped for the equal full bundle from patchBackupBundle, which is downloaded,
				// parsed and fully extracted here, then added back so that it gets postInstall.
				removeList = manager.extractBundles(versionStep.bundlesToBeInstalled, versionStep.componentDeliveryMap, patchBackupBundle);
				if (removeList.Count > 0)
				{
					for (int i = 0; i < removeList.Count; i++)
					{
						for (int j = 0; j < patchBackupBundle.bundlesToBeInstalled.Count; j++)
						{
							Bundle patchBackupBundleToTest = (Bundle) patchBackupBundle.bundlesToBeInstalled[j];
							if (patchBackupBundleToTest.Equals((Bundle) removeList[i]))
							{
								long cabSizeSoFar = 0;
								versionStep.bundlesToBeInstalled.Remove((Bundle) removeList[i]);
								java.io.File cabFile = setup.getExecutive().downloader.downloadFile(patchBackupBundleToTest.url, patchBackupBundleToTest.cabSizeInBytes, patchBackupBundleToTest.cabChecksum, setup.getExecutive().getUserInterface());
								patchBackupBundleToTest.setBundleCabFile(cabFile);
								
								// Extract bundle description and parse XML.
								CabExtractor.extractFile(patchBackupBundleToTest.getBundleCabFile().getAbsolutePath(), setup.getExecutive().homeDir.getAbsolutePath(), patchBackupBundleToTest.name + BUNDLE_EXTENSION, patchBackupBundleToTest.name + BUNDLE_EXTENSION, setup.getExecutive().getUserInterface());
								System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
								xmlDocument.XmlResolver = null;
								xmlDocument.Load(setup.getExecutive().homeDir.getAbsolutePath() + patchBackupBundleToTest.name + BUNDLE_EXTENSION);
								System.Xml.XmlElement rootNode = xmlDocument.DocumentElement;
								BundleElement rootBundleElement = newBundleElement(rootNode, null, versionStep.componentDeliveryMap, false);
								patchBackupBundleToTest.setRootBundleElement(rootBundleElement);
								System.IO.File.Delete(setup.getExecutive().homeDir.getAbsolutePath() + patchBackupBundleToTest.name + BUNDLE_EXTENSION);
								
								cabSizeSoFar += patchBackupBundleToTest.cabSizeInBytes;
								
								CabExtractor.extractAll(patchBackupBundleToTest.getBundleCabFile().getAbsolutePath(), expandMacros(patchBackupBundleToTest.dest) + "\\", setup.getExecutive().getUserInterface());
								
								versionStep.bundlesToBeInstalled.Add(patchBackupBundleToTest);
							}
						}
					}
				}

				// Registration runs at 95 percent, after extraction.
				setup.displaySimpleProgress(SetupStrings.getLocalizedString("SETUP_SETUP"), null);
				setup.updateOverallProgress(SetupStrings.getLocalizedString("SETUP_REGISTERING"), 95);
				
				installBundles = versionStep.bundlesToBeInstalled.GetEnumerator();
				while (installBundles.MoveNext())
				{
					Bundle bundle = (Bundle) installBundles.Current;
					bundle.getRootBundleElement().postInstall(this);
				}
			}
			
			// A new bundle whose name matches, ignoring case, inherits installedByInstaller from
			// the bundle it replaces in the same step.
			installVersionStep = installVersionSteps.GetEnumerator();
			while (installVersionStep.MoveNext())
			{
				VersionStep versionStep = (VersionStep) installVersionStep.Current;
				System.Collections.IEnumerator uninstalledBundles = versionStep.bundlesToBeUninstalled.GetEnumerator();
				while (uninstalledBundles.MoveNext())
				{
					Bundle bundle = (Bundle) uninstalledBundles.Current;
					System.Collections.IEnumerator installedBundles = versionStep.bundlesToBeInstalled.GetEnumerator();
					while (installedBundles.MoveNext())
					{
						Bundle newBundle = (Bundle) installedBundles.Current;
						if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(newBundle.name, bundle.name))
						{
							newBundle.getRootBundleElement().setInstalledByInstallerValue(bundle.getRootBundleElement().installedByInstaller);
							break;
						}
					}
				}
			}
			
			// Prepare for registry updates.
			installVersionStep = installVersionSteps.GetEnumerator();
			// Steps are folded in order: installs are appended, then uninstalls are removed by
			// equality. A later step can therefore remove what an earlier step added.
			while (installVersionStep.MoveNext())
			{
				VersionStep versionStep = (VersionStep) installVersionStep.Current;
				
				System.Collections.ArrayList updatedBundles = new System.Collections.ArrayList();
				updatedBundles.AddRange(bundlesInstalledAfterUpdate);
				System.Collections.IEnumerator installedBundles = versionStep.bundlesToBeInstalled.GetEnumerator();
				while (installedBundles.MoveNext())
				{
					Bundle bundle = (Bundle) installedBundles.Current;
					if (!updatedBundles.IsFixedSize)
						updatedBundles.Add(bundle);
				}
				
				// Record updated bundle set in the caller's list.
				bundlesInstalledAfterUpdate.Clear();
				bundlesInstalledAfterUpdate.AddRange(updatedBundles);
				System.Collections.IEnumerator uninstalledBundles = versionStep.bundlesToBeUninstalled.GetEnumerator();
				while (uninstalledBundles.MoveNext())
				{
					Bundle bundle = (Bundle) uninstalledBundles.Current;
					// IndexOf uses Bundle equality, and only the first equal entry is removed.
					int bundleToRemove = bundlesInstalledAfterUpdate.IndexOf(bundle);
					if (bundleToRemove != - 1)
						if (!bundlesInstalledAfterUpdate.IsFixedSize)
							bundlesInstalledAfterUpdate.RemoveAt(bundleToRemove);
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Extracts every cab fully into its macro-expanded destination. For a patch bundle,
		/// DllElement children are tried in order until one patches, and a patch bundle with no
		/// successful DllElement is returned. Non-patch bundles are never returned.
		/// </summary>
		private System.Collections.ArrayList extractBundles(System.Collections.ArrayList bundles, java.util.Hashtable componentDeliveryMap, VersionStep patchBackupBundle)
		{
			setup.updateOverallProgress(SetupStrings.getLocalizedString("SETUP_EXTRACTING"), 80);
			
			System.Collections.ArrayList extractedBundles = new System.Collections.ArrayList(50);
			
			System.Collections.IEnumerator bundleList = bundles.GetEnumerator();
			while (bundleList.MoveNext())
			{
				Bundle bundle = (Bundle) bundleList.Current;
				CabExtractor.extractAll(bundle.getBundleCabFile().getAbsolutePath(), expandMacros(bundle.dest) + "\\", setup.getExecutive().getUserInterface());
				
				// Pass 5 - PatchDLLs
				bool validPatchDLL = false;
				if (bundle.isPatchBundle())
				{
					BundleElement rootElement = bundle.getRootBundleElement();
					System.Collections.ArrayList elementList = new System.Collections.ArrayList(50);
					rootElement.getChildElements(this, elementList);
					System.Collections.IEnumerator elements = elementList.GetEnumerator();
					while (elements.MoveNext())
					{
						BundleElement e = (BundleElement) elements.Current;
						if (e is DllElement)
						{
							validPatchDLL = e.patchDll(this, bundle.version);
							if (validPatchDLL)
							{
								break;
							}
						}
					}
					if (!validPatchDLL)
					{
						extractedBundles.Add(bundle);
					}
				}
			}
			return extractedBundles;
		}
		
		/// <summary>
		/// Sums cab and install bytes over the bundles to be installed in all steps. Uninstalls add
		/// nothing, and an empty list gives 0 and 0.
		/// </summary>
		private InstallSize getInstallSize(System.Collections.ArrayList versionSteps)
		{
			long totalCabSize = 0;
			long totalInstallSize = 0;
			
			// Bundles to be installed from the downloaded list only
			System.Collections.IEnumerator installVersionStep = versionSteps.GetEnumerator();
			while (installVersionStep.MoveNext())
			{
				VersionStep versionStep = (VersionStep) installVersionStep.Current;
				System.Collections.IEnumerator installedBundles = versionStep.bundlesToBeInstalled.GetEnumerator();
				while (installedBundles.MoveNext())
				{
					Bundle bundle = (Bundle) installedBundles.Current;
					totalCabSize += bundle.cabSizeInBytes;
					totalInstallSize += bundle.installSizeInBytes;
				}
			}
			InstallSize installSize = new InstallSize(this, totalCabSize, totalInstallSize);
			
			return installSize;
		}
		
		/// <summary>
		/// True as soon as any registered condition accepts the bundle; false when none do or none
		/// are registered.
		/// </summary>
		private bool isBundleRequired(Bundle bundle)
		{
			java.util.Enumeration conditions = downloadConditions.elements();
			while (conditions.hasMoreElements())
			{
				IDownloadCondition condition = (IDownloadCondition) conditions.nextElement();
				if (condition.execute(bundle))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Returns 0 for null or unparsable text instead of throwing.
		/// </summary>
		private int parseInt(string parameter)
		{
			int retInt = 0;
			try
			{
				if (parameter != null)
				{
					retInt = java.lang.Integer.parseInt(parameter);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			}
			return retInt;
		}
		
		#region Nested Classes
		
		/// <summary>
		/// Manages the one time production and retrieval of a macro that it represents.
		/// </summary>
		private class Macro
		{
			public readonly string identifier;
			private readonly IMacroExpander expander;
			
			/// <summary>
			/// Cached expansion. It is null until the first expand call, and it stays null if the
			/// expander returns null, so the next call asks the expander again.
			/// </summary>
			private string expanded;
			
			internal Macro(string identifier, IMacroExpander expander)
			{
				this.identifier = identifier;
				this.expander = expander;
			}
			
			/// <summary>
			/// Equality and the hash code use only the identifier, which is what lets registerMacro
			/// reject duplicates.
			/// </summary>
			public  override bool Equals(object that)
			{
				Macro thatMacro;
				bool result;
				if (!(that is Macro))
				{
					result = false;
				}
				else
				{
					thatMacro = (Macro) that;
					result = com.ms.vjsharp.lang.StringImpl.equals(thatMacro.identifier, identifier);
				}
				
				return result;
			}
			
			public  override int GetHashCode()
			{
				return com.ms.vjsharp.lang.StringImpl.hashCode(identifier);
			}
			
			public virtual string expand()
			{
				if (expanded == null)
				{
					expanded = expander.expand();
				}
				
				return expanded;
			}

		}
		
		/// <summary>
		/// One stage of an update at a given version: bundles to remove, bundles to add, and the
		/// delivery map passed to element constructors for the bundles parsed in this stage.
		/// </summary>
		private class VersionStep
		{
			private void  InitBlock(BundleManager enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private BundleManager enclosingInstance;
			internal string version;
			internal System.Collections.ArrayList bundlesToBeUninstalled;
			internal System.Collections.ArrayList bundlesToBeInstalled;
			internal java.util.Hashtable componentDeliveryMap;
			
			internal VersionStep(BundleManager enclosingInstance, string version)
			{
				InitBlock(enclosingInstance);
				this.version = version;
				bundlesToBeUninstalled = new System.Collections.ArrayList(50);
				bundlesToBeInstalled = new System.Collections.ArrayList(50);
				componentDeliveryMap = new java.util.Hashtable();
			}
			
			/// <summary>
			/// The copied lists are new ArrayLists holding the same Bundle objects, so removing an
			/// entry from one step's list leaves the other step untouched.
			/// </summary>
			internal VersionStep(BundleManager enclosingInstance, VersionStep step)
			{
				InitBlock(enclosingInstance);
				version = step.version;
				bundlesToBeUninstalled = (System.Collections.ArrayList) step.bundlesToBeUninstalled.Clone();
				bundlesToBeInstalled = (System.Collections.ArrayList) step.bundlesToBeInstalled.Clone();
				componentDeliveryMap = (java.util.Hashtable) step.componentDeliveryMap.MemberwiseClone();
			}
		}
		
		/// <summary>
		/// Byte totals from getInstallSize: cab bytes to download and bytes to install, both used
		/// for plan choice, the size message and the disk check.
		/// </summary>
		private class InstallSize
		{
			private void  InitBlock(BundleManager enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private BundleManager enclosingInstance;
			public readonly long totalCabSize;
			public readonly long totalInstallSize;
			
			internal InstallSize(BundleManager enclosingInstance, long totalCabSize, long totalInstallSize)
			{
				InitBlock(enclosingInstance);
				this.totalCabSize = totalCabSize;
				this.totalInstallSize = totalInstallSize;
			}
		}
		#endregion
	}
}
