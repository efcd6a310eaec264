/*
 * Keeps the set of loaded add-ons for the client and routes file import and export requests to the
 * right add-on. getAvailableAddOns gathers candidates from the add-ons already loaded, from the
 * registry and from .adc files under the product's AddOns folder, and rebuilds the import and
 * export lookup lists that the file routing methods search. initialize sorts those candidates by
 * menu text, drops the ones recorded as rejected in a selections file, and passes the rest to
 * setAddOns, which loads and unloads add-ons to match, rewrites the selections file and notifies
 * observers. hasImportFileAddOns and hasExportFileAddOns run initialize on first use. Persistent
 * add-on data is saved and loaded per session identifier, and unloadAll empties the loaded list at
 * shutdown.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.IO;
using Microsoft.Win32;
using com.renvonix.engineering;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.addon.client
{
	public partial class AddOnContext : java.util.Observable
	{
        /// <summary>
        /// Keyed by add-on identifier, holding a java.lang.Long that isAddOnLicensed passes to
        /// ClientContext.mayUseAddOn. An identifier with no entry counts as unlicensed and as not a
        /// Renvonix add-on.
        /// </summary>
        private static readonly HashMap idToMaskMap = new HashMap();

        /// <summary>
        /// Name of the selections file that records which add-ons were left unloaded. getConfigFile
        /// places it in the local profile product data folder. saveAddOnConfiguration writes it and
        /// loadRejectedAddOns reads it.
        /// </summary>
        private static string ADDON_SETUP_FILENAME = "AddOnSelections.xml";

        private const string PHOTORENDER_ID = "{2CCFC993-B0E5-4F02-9592-F9FF29FB821B}";

        /// <summary>
        /// Add-ons with this identifier are dropped from both the registry and the distributed
        /// candidates in getAvailableAddOns. They therefore never reach the returned list.
        /// </summary>
        private const string OLD_CDG_PART_LIBRARY_ID = "{96FEE5F9-2F78-4F9D-8714-3865D0637A86}";

        private const string NEW_CDG_PART_LIBRARY_ID = "{15FDF9D0-EA19-4D90-A1EA-FCF0F3387957}";

        private const string PARTSOLUTIONS_LIBRARY_ID = "{F0FBF869-170C-4C8D-90A7-6A190AF9606B}";

        private const string DESIGN_CHECK_ID = "{DA8722C2-CE32-450C-8E43-5CF77C52D4B4}";

        /// <summary>
        /// FREE_MILL_ID, MODELPRESS_ID, SPRUT_CAM_ID and VNMOTION_ID are the identifiers that need
        /// a licence when they are found only as distributed .adc files and not through the
        /// registry.
        /// </summary>
        private const string FREE_MILL_ID = "{6E37EC1A-73B7-4E55-A549-C875224B58D9}";

        private const string MODELPRESS_ID = "{108DEC10-7142-4cf7-97D1-DD8EFCA6BEE4}";

        private const string SPRUT_CAM_ID = "{E310F753-638C-4FD4-B4C1-E6E290F95FA8}";

        private const string VNMOTION_ID = "{C7A7C85C-2799-4D21-B30F-9112639A48F9}";

        private const string RENVONIX_MOTION_ID = "{47432D34-8FB3-4564-ACB7-C845DFBD620A}";

        private const string RENVONIX_DATAKIT_ID = "{13DBF12A-C4F6-4ae7-B2C7-68CCFCEA8D19}";

        private const string RENVONIX_CAM_ID = "{226F186C-B595-43bc-B792-FF07334ABD9A}";

        private const string RENVONIX_FEA_ID = "{809BA730-DBB2-4660-AE1F-BEB8E8D0F310}";

        //----------------------------------------
        //          Instance variables
        //----------------------------------------

        private Array loadedAddOns;
        /// <summary>
        /// Pairs of (file type map, DllAddOn) for add-ons that can import. In each map, a
        /// lowercased extension leads to description strings. getAvailableAddOns rebuilds this
        /// list.
        /// </summary>
        private Array importFileAddOns;
        /// <summary>
        /// Pairs of (file type map, DllAddOn) for add-ons that can export. Here a lowercased
        /// extension leads to inner Pairs of file type and description.
        /// </summary>
        private Array exportFileAddOns;
        /// <summary>
        /// Set at the start of initialize, so hasImportFileAddOns and hasExportFileAddOns trigger
        /// it only once.
        /// </summary>
        private bool isAlreadyInitialized;

        //
        // constructor
        //
        public AddOnContext()
		{
			// All three lists start empty. The import and export lists fill only when
			// getAvailableAddOns runs.
			this.loadedAddOns = new Array();
            this.importFileAddOns = new Array();
            this.exportFileAddOns = new Array();
		}


        public virtual void addOnExportFile(String szFilePath, String szFileType, String szFileDescription, IEngineeringSession session)
		{
            // This function calls the proper add-on if file type is one that an add-on can export to
            System.String szFileExtension = FileHelper.getFileExtension(szFilePath);
            // A path for which FileHelper finds no extension is not exported, and no error is
            // raised.
            if (szFileExtension != null)
            {
                // The extension is matched lowercased, and the type and description ignoring case.
                // When nothing matches, the call does nothing, so callers can check
                // fileExportAddOnExists first.
                DllAddOn addOn = this.getExportFileAddOnFromExtension(szFileExtension, szFileType, szFileDescription);
                if (addOn != null)
                {
                    // call add-on DLL's method to perform the file export
                    addOn.doFileExport(szFilePath, szFileDescription, session);
                }
            }
        }


        public virtual bool addOnImportFile(String szFilePath, String szFileDescription, IEngineeringSession session)
        {
            // This function calls the proper add-on if file type is one that an add-on can import, it does this only if the
            // add-on is loaded and has the ability to import a file of the give extension fortmat and description string
            DllAddOn addOn = null;
            System.String szFileExtension = FileHelper.getFileExtension(szFilePath);
            if (szFileExtension != null)
            {
                // nException stays -1 unless the extension parses as an integer. For example,
                // "part.001" parses to 1, so that file is looked up by its description alone and
                // the numeric suffix is not treated as a format.
                int nException = -1;
                try
                {
                    nException = java.lang.Integer.parseInt(szFileExtension);
                }
                catch (System.Exception)
                {
                }
                if (nException == -1)
                {   // normal case
                    addOn = this.getImportFileAddOnFromExtension(szFileExtension, szFileDescription);
                }
                else
                {   // no extension to look at - have to find add-on for given file type
                    addOn = this.getImportFileAddOnFromDescription(szFileDescription);
                }
                if (addOn != null)
                {
                    // call add-on DLL's method to perform the file import
                    addOn.doFileImport(szFilePath, szFileDescription, session);
                    // true only when an add-on took the import. false tells the caller that no
                    // add-on handled the path.
                    return true;
                }
            }
            return false;
        }


        public virtual bool fileExportAddOnExists(String strFileExtension, String strFileType, String strFileDescription)
        {
            // Uses the same lookup as addOnExportFile, so true means that call would reach an
            // add-on for the same extension, type and description.
            DllAddOn addOn = this.getExportFileAddOnFromExtension(strFileExtension, strFileType, strFileDescription);
            if (addOn != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public virtual bool fileImportAddOnExists(String strFileExtension, String strFileDescription)
        {
            // Uses the extension lookup that addOnImportFile uses for non-numeric extensions.
            DllAddOn addOn = this.getImportFileAddOnFromExtension(strFileExtension, strFileDescription);
            if (addOn != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the full candidate list in three stages: add-ons already loaded, registry
        /// entries, then distributed .adc files. Each new DllAddOn found along the way is also
        /// entered in the import and export lookup lists. The callback is invoked once per add-on
        /// that enters the result. If it returns Boolean false, the scan stops and the method
        /// returns null, leaving the lookup lists partly built. A null or true answer keeps the
        /// scan going.
        /// </summary>
        public virtual AddOn[] getAvailableAddOns(UnaryFunction callback)
		{
            // Keyed by uppercased config file path, so the same file reached through several
            // sources or letter cases yields one add-on. Its values become the returned array.
            HashMap loadedAddOnFileNames = new HashMap();
            // Maps each registry identifier to its canonical config path, and each add-on created
            // from the registry to itself. A distributed add-on whose identifier is already here
            // is treated as covered by its registry entry.
            HashMap availableAddOnPaths = new HashMap();
			// Both lookup lists are rebuilt from scratch on every call, from each add-on this scan
			// sees.
			importFileAddOns.clear();
			exportFileAddOns.clear();

            // get the available add-ons that have already been loaded
            System.Collections.IEnumerator iter = this.getLoadedAddOns().GetEnumerator();
            while (iter.MoveNext())
            {
                AddOn addOn = (AddOn)iter.Current;
                if (((DllAddOn)addOn).isImportFileAddOn())
                {
                    object extensions = ((DllAddOn)addOn).getImportFileTypes();
                    Pair pair = new Pair(extensions, (DllAddOn)addOn);
                    importFileAddOns.add(pair);
                }
                if (((DllAddOn)addOn).isExportFileAddOn())
                {
                    object extensions = ((DllAddOn)addOn).getExportFileTypes();
                    Pair pair = new Pair(extensions, (DllAddOn)addOn);
                    exportFileAddOns.add(pair);
                }					
				// The loaded add-on is registered under its uppercased config path. This stops the
				// registry and folder scans below from creating a second instance for that file.
				String filePath = StringImpl.toUpperCase(addOn.getConfigurationFile());
				loadedAddOnFileNames.put(filePath, addOn);
				if (callback != null)
				{
					java.lang.Boolean shouldContinue = (java.lang.Boolean)callback.execute(addOn);
                    if ((shouldContinue != null) && (!shouldContinue.booleanValue()))
						return null;
				}
            }

            // get the add-ons available from the registry
			AddOnRegistry registry = new AddOnRegistry();
            foreach (NameValuePair pair in registry.getConfigurationFiles())
			{
				String name = pair.getName();
				if (StringImpl.equals(OLD_CDG_PART_LIBRARY_ID, name))
					continue;
				String configFile = null;
				try
				{
                    // The canonical form gives one spelling per file before the uppercased key
                    // lookup. A path that cannot be resolved is reported and skipped.
                    configFile = new java.io.File((String)pair.getValue()).getCanonicalPath();
				}
				catch (Exception exception)
				{
					ApplicationContext.report(ThrowableWrapper.wrapThrowable(exception));
					continue;
				}
                availableAddOnPaths.put(name, configFile);
				// Only config files that are not already represented by a loaded add-on are turned
				// into new AddOn objects.
				if (loadedAddOnFileNames.get(StringImpl.toUpperCase(configFile)) == null)
				{
					try
					{
						AddOn addOn = AddOn.newAddOn(name, configFile);
						// AddOn.newAddOn can return null for a registry entry. Such entries are
						// skipped without logging.
						if (addOn == null) continue;
                        if (((DllAddOn)addOn).isImportFileAddOn())
                        {
                            object extensions = ((DllAddOn)addOn).getImportFileTypes();
                            Pair pair2 = new Pair(extensions, (DllAddOn)addOn);
                            importFileAddOns.add(pair2);
                        }
                        if (((DllAddOn)addOn).isExportFileAddOn())
                        {
                            object extensions = ((DllAddOn)addOn).getExportFileTypes();
                            Pair pair2 = new Pair(extensions, (DllAddOn)addOn);
                            exportFileAddOns.add(pair2);
                        }
						if (callback != null)
						{
							java.lang.Boolean shouldContinue = (java.lang.Boolean)callback.execute(addOn);
                            if ((shouldContinue != null) && (!shouldContinue.booleanValue()))
								return null;
						}
						loadedAddOnFileNames.put(StringImpl.toUpperCase(configFile), addOn);
						availableAddOnPaths.put(addOn.getIdentifier(), addOn);
					}
					catch (AddOnConfigException exception)
					{
						// A broken config file is logged and skipped, so one bad add-on does not
						// stop the rest of the scan.
						ApplicationContext.log(exception.getMessage());
					}
					catch (Exception exception)
					{
						ApplicationContext.logException(ThrowableWrapper.wrapThrowable(exception));
					}
				}					
			}

            // Distributed config files come back uppercased, which matches the keys of
            // loadedAddOnFileNames directly.
            System.String[] distributedConfigFiles = this.findDistributedConfigFiles();
            foreach (String distributedConfigFile in distributedConfigFiles)
			{
				if (loadedAddOnFileNames.get(StringImpl.toUpperCase(distributedConfigFile)) == null) 
				{
					try
					{
						AddOn addOn = AddOn.newAddOn(distributedConfigFile);
                        // The import and export entries are added before the identifier and
                        // licence checks below. An add-on skipped by those checks can therefore
                        // still be found by the file import and export lookups.
                        if (((DllAddOn)addOn).isImportFileAddOn())
                        {
                            object extensions = ((DllAddOn)addOn).getImportFileTypes();
                            Pair pair2 = new Pair(extensions, (DllAddOn)addOn);
                            importFileAddOns.add(pair2);
                        }
                        if (((DllAddOn)addOn).isExportFileAddOn())
                        {
                            object extensions = ((DllAddOn)addOn).getExportFileTypes();
                            Pair pair2 = new Pair(extensions, (DllAddOn)addOn);
                            exportFileAddOns.add(pair2);
                        }
						bool checkLicense = StringImpl.equals(OLD_CDG_PART_LIBRARY_ID, addOn.getIdentifier());
                        if (addOn == null || checkLicense) continue;
						// Only add-ons not already seen through the registry go further. The
						// others are covered by their registry entry.
						if (availableAddOnPaths.get(addOn.getIdentifier()) == null) 
						{	
							// check licensing for add-ons that are not part of the official download
                            System.Boolean isAddOnLicensed = ClientContext.getSingleton().getAddOnContext().isAddOnLicensed(addOn.configuration.identifier);

                            if(StringImpl.equals(addOn.getIdentifier(), MODELPRESS_ID) && !isAddOnLicensed)
                                continue;

							if (StringImpl.equals(addOn.getIdentifier(), VNMOTION_ID) && !isAddOnLicensed)
                                continue;

							if (StringImpl.equals(addOn.getIdentifier(), SPRUT_CAM_ID) && !isAddOnLicensed)
                                continue;

							if (StringImpl.equals(addOn.getIdentifier(), FREE_MILL_ID) && !isAddOnLicensed)
                                continue;

							//	this is a licensed add-on - stick it in the list and invoke the callback
							loadedAddOnFileNames.put(StringImpl.toUpperCase(distributedConfigFile),addOn);
							if (callback != null)
							{
								java.lang.Boolean shouldContinue = (java.lang.Boolean)callback.execute(addOn);
								if ((shouldContinue!=null) && (!shouldContinue.booleanValue()))
									return null;
							}
						}
					}
					catch (AddOnConfigException exception)
					{
						ApplicationContext.log(exception.getMessage());
					}
					catch (Exception exception)
					{
						ApplicationContext.logException(ThrowableWrapper.wrapThrowable(exception));
					}
				}
			}

            // The order follows the HashMap's enumeration, not discovery order, which is why
            // initialize sorts the result by menu text.
            int addOnCount = loadedAddOnFileNames.size();
            AddOn[] addOnList = new AddOn[addOnCount];
            java.util.Enumeration enumeration = loadedAddOnFileNames.elements();
            int index = 0;
            while (enumeration.hasMoreElements())
            {
                AddOn addOn = (AddOn)enumeration.nextElement();
                addOnList[index] = addOn;
                index++;
            }
            return addOnList;
		}

		/// <summary>
		/// Walks exportFileAddOns for an add-on whose map lists the lowercased extension with a
		/// matching file type and description, both compared ignoring case. A type match alone is
		/// held as the answer, and the search ends only on a full match. If no description matches,
		/// the last type match seen is returned, or null if none. Example: for "STL" with type
		/// "Binary" and description "X", an add-on offering ("Binary","Y") is held. A later one
		/// offering ("Binary","X") replaces it and stops the search.
		/// </summary>
		private DllAddOn getExportFileAddOnFromExtension(String strFileExtension, String strFileType, String strFileDescription)
        {
            DllAddOn theAddOnReturned = null;
            bool found = false;
            if (strFileExtension != null)
            {
                ForwardIterator iter = exportFileAddOns.start();
                while ((!iter.atEnd()) && !found)
                {
                    if (iter.hasMoreElements())
                    {
                        Pair pair = (Pair)iter.nextElement();
                        if (pair != null)
                        {
                            HashMap transformHash = (HashMap)pair.first;
                            java.util.Enumeration transformEnum = transformHash.values(StringImpl.toLowerCase(strFileExtension));
                            while (transformEnum.hasMoreElements() && !found)
                            {
                                Pair innerPair = (Pair)transformEnum.nextElement();
                                if (innerPair != null)
                                {
                                    String innerPairStr = (String)innerPair.first;
                                    if (StringImpl.equalsIgnoreCase(strFileType, innerPairStr))
                                    {
                                        theAddOnReturned = (DllAddOn)pair.second;
                                        String description = (String)innerPair.second;
                                        if (StringImpl.equalsIgnoreCase(strFileDescription, description))
                                        {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return theAddOnReturned;
        }

        /// <summary>
        /// Used when the path has no usable extension. Returns the first import add-on that has any
        /// description equal, ignoring case, to the given one, whatever extension that description
        /// belongs to. Returns null when none has one.
        /// </summary>
        private DllAddOn getImportFileAddOnFromDescription(String strFileDescription)
        {
            ForwardIterator addOnIter = this.importFileAddOns.start();
            while (!addOnIter.atEnd())
            {
                if (addOnIter.hasMoreElements())
                {
                    Pair pair = (Pair)addOnIter.nextElement();
                    if (pair != null)
                    {
                        HashMap descriptionHash = (HashMap)pair.first;
                        java.util.Enumeration descriptionEnum = descriptionHash.elements();
                        while (descriptionEnum.hasMoreElements())
                        {
                            String description = (String)descriptionEnum.nextElement();
                            if (description != null)
                            {
                                if (StringImpl.equalsIgnoreCase(strFileDescription, description))
                                {
                                    return (DllAddOn)pair.second;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Like the export lookup but without a file type. The first add-on listing the description
        /// for the lowercased extension wins. Failing that, the last add-on with any description
        /// for that extension is returned, or null when no add-on lists the extension.
        /// </summary>
        private DllAddOn getImportFileAddOnFromExtension(String strFileExtension, String strFileDescription)
        {
            DllAddOn theAddOnReturned = null;
            bool found = false;
            if (strFileExtension != null)
            {
                ForwardIterator addOnIter = this.importFileAddOns.start();
                while ((!addOnIter.atEnd()) && !found)
                {
                    if (addOnIter.hasMoreElements())
                    {
                        Pair pair = (Pair)addOnIter.nextElement();
                        if (pair != null)
                        {
                            HashMap transformHash = (HashMap)pair.first;
                            java.util.Enumeration transformEnum = transformHash.values(StringImpl.toLowerCase(strFileExtension));
                            while (transformEnum.hasMoreElements() && !found)
                            {
                                String description = (String)transformEnum.nextElement();
                                if (description != null)
                                {
                                    theAddOnReturned = (DllAddOn)pair.second;
                                    if (StringImpl.equalsIgnoreCase(strFileDescription, description))
                                    {
                                        found = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return theAddOnReturned;
        }


        /// <summary>
        /// Concatenates the export filter strings of loaded add-ons for the given type, in load
        /// order, and returns an empty string when none qualify. The size check reads the list
        /// built by getAvailableAddOns. Before that has run, the result is empty even when add-ons
        /// are loaded.
        /// </summary>
        public virtual System.String getExportFileExtnsAsFilterString(String type)
		{
			String extnsStr = StringImpl.createString();
			if (this.exportFileAddOns.size() > 0)
			{
                for (int i = 0; i < this.loadedAddOns.size(); i++)
				{
                    DllAddOn addOn = (DllAddOn)this.loadedAddOns.at(i);
                    if (addOn.isExportFileAddOn())
                    {
                        String fileExtnStr = addOn.getExportFileFilterString(type);
                        if (StringImpl.length(fileExtnStr) > 0)
                        {
                            extnsStr = extnsStr + fileExtnStr;
                        }
                    }
				}
			}
			return extnsStr;
		}


		/// <summary>
		/// Import counterpart of getExportFileExtnsAsFilterString, with the same dependence on
		/// getAvailableAddOns having filled the import list.
		/// </summary>
		public virtual System.String getImportFileExtnsAsFilterString()
		{
			String extnsStr = StringImpl.createString();
			if (this.importFileAddOns.size() > 0)
			{
				for (int i = 0; i < this.loadedAddOns.size(); i++)
				{
					DllAddOn addOn = (DllAddOn) this.loadedAddOns.at(i);
                    if (addOn.isImportFileAddOn())
                    {
                        String fileExtnStr = addOn.getImportFileFilterString();
                        if (StringImpl.length(fileExtnStr) > 0)
                        {
                            extnsStr = extnsStr + fileExtnStr;
                        }
                    }
				}
			}
			return extnsStr;
		}


		/// <summary>
		/// Returns a copy in a new array. Callers can iterate it while setAddOns or unloadAll
		/// change loadedAddOns.
		/// </summary>
		public virtual AddOn[] getLoadedAddOns()
		{
			int size = loadedAddOns.size();
		    AddOn[] arrayOfAddOn = new AddOn[size];
			loadedAddOns.copyTo(arrayOfAddOn);
			return arrayOfAddOn;
		}


		public virtual bool isDirty(IEngineeringSession session)
		{
			AddOn[] addOnList = getLoadedAddOns();
            if (session != null)
            {
                // Add-ons key their persistent data by the string form of the session identifier.
                // The save and load methods below use the same key.
                System.String sessionId = session.getIdentifier().ToString();
                for (int i = 0; i < addOnList.Length; i++)
                {
                    AddOn addOn = addOnList[i];
                    // An add-on counts only when it has an interface, declares a persistent stream
                    // and reports unsaved data for this session. The first such add-on settles the
                    // answer. A null session always yields false.
                    if ((addOn.GetAddOnInterface() != null) && (addOn.hasPersistentStream() && addOn.GetAddOnInterface().HasPersistentDataToSave(sessionId)))
                    {
                        return true;
                    }                    
                }
            }
			return false;
		}


		public virtual bool hasExportFileAddOns()
        {
            // Runs initialize on first use, so the export list reflects the available add-ons
            // before its size is read.
            if (!this.isAlreadyInitialized)
            {
                this.initialize();
            }
            return (this.exportFileAddOns.size() > 0);
        }


        public virtual bool hasImportFileAddOns()
        {
            // Same lazy initialize as hasExportFileAddOns, checked here against the import list.
            if (!this.isAlreadyInitialized)
            {
                this.initialize();
            }
            return (this.importFileAddOns.size() > 0);
        }


        public virtual void SaveAddOnsData(IEngineeringSession session, IThreadBroker threadbroker, int meshProviderHandle)
        {
            if (threadbroker != null)
            {
                // With a thread broker, the save is handed to it through
                // BinaryFunctionAnonymousInnerClassHelper. The broker receives the session, and
                // the helper gets it as its first argument and calls localSaveAddOnsData with the
                // captured mesh provider handle. Without a broker, the save runs directly in this
                // call.
                threadbroker.execute(null, new BinaryFunctionAnonymousInnerClassHelper(this, meshProviderHandle), session, null);
            }
            else
            {
                this.localSaveAddOnsData(session, meshProviderHandle);
            }
        }


        /// <summary>
        /// Each loaded add-on with a persistent stream that holds unsaved data for the session
        /// writes it, as isDirty finds them.
        /// </summary>
        private void localSaveAddOnsData(IEngineeringSession session, int meshProviderHandle)
        {
            System.String sessionId = session.getIdentifier().ToString();
            AddOn[] addOnList = getLoadedAddOns();
            for (int i = 0; i < addOnList.Length; i++)
            {
                AddOn addOn = addOnList[i];
                // Same three conditions as isDirty, so add-ons with nothing to save for this
                // session are not asked to write.
                if ((addOn.GetAddOnInterface() != null) && addOn.hasPersistentStream() && addOn.GetAddOnInterface().HasPersistentDataToSave(sessionId))
                {
                    addOn.GetAddOnInterface().SavePersistentData(sessionId, meshProviderHandle);
                }
            }
        }

        /// <summary>
        /// The load counterpart of localSaveAddOnsData: each of the given add-ons (null: every
        /// loaded one) with a persistent stream reads its data for the session; documentOpened
        /// tells it whether the session's workspace has just been loaded.
        /// </summary>
        public virtual void LoadAddOnsData(Array addOns, bool documentOpened, IEngineeringSession session)
        {
            System.String sessionId = session.getIdentifier().ToString();
            AddOn[] addOnList = getLoadedAddOns();
            // A given list replaces the loaded list entirely. For example, passing only newly
            // loaded add-ons makes just those read their data.
            if (addOns != null)
            {
                addOnList = new AddOn[addOns.size()];
                addOns.copyTo(addOnList);
            }
            for (int i = 0; i < addOnList.Length; i++)
            {
                AddOn addOn = addOnList[i];
                // There is no unsaved-data check on this side: every listed add-on with an
                // interface and a persistent stream is asked to load.
                if ((addOn.GetAddOnInterface() != null) && addOn.hasPersistentStream())
                {
                    addOn.GetAddOnInterface().LoadPersistentData(sessionId, documentOpened);
                }
            }
        }

        public virtual System.Int32 getSize()
		{
			// Counts loaded add-ons only, not the available ones found by getAvailableAddOns.
			return loadedAddOns.size();
		}


		public virtual void initialize()
		{
			// Set before the scan, so the has*FileAddOns checks never call initialize again, even
			// when loading fails below.
			isAlreadyInitialized = true;
			// With a null callback the scan cannot abort, so this result is never null.
			AddOn[] availableAddOns = getAvailableAddOns(null);
			availableAddOns = sortAddOns(availableAddOns);
			System.String[] rejected = loadRejectedAddOns();
			Array qualifiedAddOns = new Array();
			for (int i = 0; i < availableAddOns.Length; i++)
			{
				AddOn addOn = availableAddOns[i];
				if (addOn == null) continue;
				// A candidate is rejected when its config file path equals, ignoring case, a path
				// recorded in the selections file. For example, a stored "A.ADC" path rejects the
				// same path written "a.adc".
				System.String configFile = addOn.configuration.filePath;
				bool isRejected = false;
				for (int j = 0; j < rejected.Length; j++)
				{
					System.String candidate = rejected[j];
					if (StringImpl.equalsIgnoreCase(configFile, candidate))
					{
						isRejected = true;
						break;
					}
				}
				if (!isRejected)
					qualifiedAddOns.add(addOn);
			}			
			AddOn[] persistentList = new AddOn[qualifiedAddOns.size()];
   			qualifiedAddOns.copyTo(persistentList);
			try
			{
				// With a null parent and a null new list, every qualifying add-on is loaded and
				// any loaded add-on that does not qualify is unloaded. Load failures are only
				// logged here.
				this.setAddOns(null, availableAddOns, persistentList, null);
			}
			catch (AddOnLoadFailedException exception)
			{
				ApplicationContext.logException(exception);
			}
		}


		public virtual System.Boolean isAddOnLicensed(System.String identifier)
		{
			// Needs an identifier with a mask entry in idToMaskMap. An unknown identifier is
			// reported unlicensed without asking ClientContext.
			if (identifier == null)
				return false;
			java.lang.Long encodedLong = (java.lang.Long) idToMaskMap.get(identifier);
			if (encodedLong == null)
				return false;
			return ClientContext.getSingleton().mayUseAddOn(encodedLong.longValue());
		}


		public virtual System.Boolean isRenvonixAddon(System.String identifier)
		{
			// True exactly when the identifier has an entry in idToMaskMap. Its licence is not
			// checked.
			if (identifier == null)
				return false;
			java.lang.Long encodedLong = (java.lang.Long) idToMaskMap.get(identifier);
			if (encodedLong == null)
				return false;
			return true;
		}


        public virtual bool mayTerminate()
		{
            // Tries a non-forced unload of every loaded add-on. false means one declined, and the
            // add-ons before it stay unloaded.
            bool unloadAll = this.unloadAll(false);
			return unloadAll;
		}


        /// <summary>
        /// Makes the loaded set match selectedAddOns. Selected add-ons not yet loaded are loaded,
        /// and loaded ones not selected are unloaded. The selections file is rewritten from
        /// allAddOns whenever anything changed. newAddOns, when given, receives the add-ons that
        /// had to be loaded. The return value tells the caller whether any add-on with menu info
        /// was loaded or asked to unload, meaning the add-on menu needs rebuilding.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/addon/client/AddOnLoadFailedException;")]
        public virtual bool setAddOns(com.ms.wfc.ui.Control parent, AddOn[] allAddOns, AddOn[] selectedAddOns, Array newAddOns)
        {
            // determines if the menu needs to be refreshed
            bool addOnMenuInfoChanged = false;			
			if (newAddOns == null)
				newAddOns = new Array();
			// This working copy of the loaded list loses every selected add-on found in it, so
			// what remains is what must be unloaded. Example: loaded {A,B} with selected {B,C}
			// leaves {A} to unload and adds C to newAddOns.
			Array unloadingSeq = new Array(this.loadedAddOns);
			Array failed = new Array();			
			for (int i = 0; i < selectedAddOns.Length; i++)
			{
				AddOn addOn = selectedAddOns[i];
				bool alreadyLoaded = false;
				for (int j = 0; j < unloadingSeq.size(); j++)
				{
					AddOn loadedAddOn = (AddOn) unloadingSeq.at(j);
					// Matching uses Equals, so an equal but distinct AddOn instance counts as
					// already loaded.
					if (loadedAddOn.Equals(addOn))
					{
						unloadingSeq.remove(loadedAddOn);
						alreadyLoaded = true;
						break;
					}
				}
				if (!alreadyLoaded)
					newAddOns.add(addOn);
			}
            for (int k = 0; k < unloadingSeq.size(); k++)
			{
				AddOn addOn = (AddOn) unloadingSeq.at(k);
				// The menu flag is set before the unload attempt, so it is true even if the add-on
				// then declines to unload.
				if (((DllAddOn)addOn).getMenuInfo() != null)
					addOnMenuInfoChanged = true;
				// An add-on that refuses to unload stays in loadedAddOns. saveAddOnConfiguration
				// then records it as loaded.
				bool unloaded = addOn.unload(parent, false);
				if (unloaded)
				{
					this.setChanged();
					loadedAddOns.remove(addOn);
				}
			}
            for (int l = 0; l < newAddOns.size(); l++)
			{
				AddOn addOn = (AddOn) newAddOns.at(l);
				// Each load is tried on its own. A failure is logged and recorded with the
				// add-on's friendly name and message, and the loop carries on with the remaining
				// add-ons.
				try
				{					
					addOn.load(parent);
					loadedAddOns.add(addOn);
					if (((DllAddOn)addOn).getMenuInfo() != null)
						addOnMenuInfoChanged = true;
					this.setChanged();
				}
				catch (System.Exception exception)
				{
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
					ApplicationContext.logException(throwable);
                    failed.add(new NameValuePair(addOn.getFriendlyName(), throwable.getMessage()));					
				}
			}
			// The configuration is saved and observers are notified before any failure is thrown.
			// The loads and unloads that succeeded are kept and announced either way.
			if (this.hasChanged())
			{
				saveAddOnConfiguration(allAddOns);
				notifyObservers();
			}
			if (failed.size() > 0)
			{
				// Thrown only after every load was tried, carrying one name and message pair per
				// failed add-on.
				throw new AddOnLoadFailedException(failed);
			}
            return addOnMenuInfoChanged;
        }


		public virtual void terminate()
		{
            // A forced unload. The result is ignored, since this path cannot be declined.
            this.unloadAll(true);
		}


		/// <summary>
		/// True if any loaded add-on declares a persistent stream, whether or not it currently has
		/// data to save.
		/// </summary>
		private bool anyAddOnHasPersistData()
		{
			for (int i = 0; i < loadedAddOns.size(); i++)
			{
				AddOn addOn = (AddOn) loadedAddOns.at(i);
				if (addOn.hasPersistentStream()) return true;
			}
			return false;
		}


        private bool unloadAll(bool forceUnload)
        {
            while (!loadedAddOns.isEmpty())
			{
				// Always takes the first entry, because each successful unload removes it and the
				// list shrinks until empty.
				AddOn addOn = (AddOn) loadedAddOns.at(0);
				bool unloaded = addOn.unload(null, forceUnload);
				// A non-forced unload can return false. The method then stops at once, leaving
				// this add-on and those after it loaded.
				if (!unloaded)
					return false;		// user wants to think about it
				loadedAddOns.remove(addOn);
			}
            return true;
        }


		private java.io.File getConfigFile()
		{
			// The file sits in the product data folder of the local profile, as returned by
			// ApplicationContext.
			System.String path = ApplicationContext.getLocalProfileProductDataPath() + java.io.File.separator + ADDON_SETUP_FILENAME;
			return new java.io.File(path);
		}


		/// <summary>
		/// Records every non-null add-on in allAddOns that is not in loadedAddOns as rejected.
		/// Example: with all {A,B,C} and A and C loaded, only B is stored, and the next initialize
		/// skips it. Any error is logged and not rethrown.
		/// </summary>
		private void saveAddOnConfiguration(AddOn[] allAddOns)
		{
			Array notLoaded = new Array();
			for (int i = 0; i < allAddOns.Length; i++)
			{
				AddOn candidate = allAddOns[i];
				if (candidate == null) continue;
				bool isLoaded = false;
				for (int j = 0; j < loadedAddOns.size(); j++)
				{
					AddOn loaded = (AddOn) loadedAddOns.at(j);
					if (candidate.Equals(loaded))
					{
						isLoaded = true;
						break;
					}
				}
				if (!isLoaded)
					notLoaded.add(candidate);
			}
			AddOn[] failed = new AddOn[notLoaded.size()];
			notLoaded.copyTo(failed);
			try
			{
				AddOnSelections configuration = new AddOnSelections(null, failed);
				java.io.File configFile = this.getConfigFile();
				// The old file is deleted before writing. If the write then fails, no file remains
				// and the next initialize rejects nothing.
				if (configFile.exists())
				{
					configFile.delete();
				}
				configuration.saveToFile(configFile);
			}
			catch (System.Exception exception)
			{
                ApplicationContext.log("Error saving add-on configuration file.");
                ApplicationContext.logException(ThrowableWrapper.wrapThrowable(exception));
			}
		}


        /// <summary>
        /// Looks only one level inside each subfolder of the product's AddOns folder. .adc files
        /// lying directly in AddOns or nested deeper are not found.
        /// </summary>
        private System.String[] findDistributedConfigFiles()
		{
            Array configFilePaths = new Array();
            java.io.File addonsRoot = new java.io.File(com.renvonix.utils.ApplicationContext.getProductDirectory(), "AddOns");

            // then for each entry in the AddOns folder...
			System.String[] entries = addonsRoot.list(new AddOnContext.FilenameFilterAnonymousInnerClassHelper(this, addonsRoot));
			// java.io.File.list returns null when the AddOns folder is missing or cannot be read,
			// and the result is then an empty array.
			if (entries != null)
			{
				for (int i = 0; i < entries.Length; i++)
				{
					findConfigFilesInDirectory(new java.io.File(addonsRoot, entries[i]), configFilePaths);
				}
			}
			System.String[] cfgFileArray = new System.String[configFilePaths.size()];
			configFilePaths.copyTo(cfgFileArray);
			return cfgFileArray;
		}


		private void findConfigFilesInDirectory(java.io.File directory, Sequence configFilePaths)
		{
            bool locale = true;
			if (directory.isDirectory())
			{
                // XOR with true negates the comparison, so localized is true when the preferred
                // locale is not "enu". For example, "ENU" gives false and "deu" gives true.
                bool localized = StringImpl.equalsIgnoreCase("enu", Localizer.getPreferredLocale()) ^ locale;
				System.String[] directoryEntries = directory.list();
				for (int i = 0; i < directoryEntries.Length; i++)
				{
                    System.String directoryEntry = directoryEntries[i];
				    System.String fileExtension = com.ms.wfc.io.File.getExtension(directoryEntry);
					if (StringImpl.equalsIgnoreCase(".adc", fileExtension))
					{
						// When localized, each .adc entry is wrapped as a LocalizableFile. Its
						// absolute path becomes the candidate.
						java.io.File theFile = !localized ? new java.io.File(directory, directoryEntry) : new LocalizableFile(directory, directoryEntry);
						System.String candidate = StringImpl.toUpperCase(theFile.getAbsolutePath());
						// contains checks the uppercased path, so a file reached twice is added
						// once.
						if (!configFilePaths.contains(candidate))
						{
							// Without localization, entries that LocalizableFile.isLocalizableFile
							// recognises are skipped, leaving only the plain config files.
							if (!localized)
								if (LocalizableFile.isLocalizableFile(candidate))
									continue;
							configFilePaths.add(candidate);
						}					
					}
				}
			}
		}


		/// <summary>
		/// Returns an empty array when the selections file is missing or cannot be read. An
		/// unreadable file is deleted, so later runs no longer try to parse it.
		/// </summary>
		private System.String[] loadRejectedAddOns()
		{
			java.io.File theConfigFile = this.getConfigFile();		
			System.String[] theRejects = new System.String[0];
			if (theConfigFile.exists())
			{
				try
				{
					AddOnSelections theSelections = new AddOnSelections();
					theSelections.loadFromFile(theConfigFile);
					theRejects = theSelections.getRejectedConfigFiles();
				}
				catch (System.Exception)
				{
					theConfigFile.delete();
				}
			}
			return theRejects;
		}


		/// <summary>
		/// Selection sort by menu text using StringUtil.compare. Each pass finds the smallest
		/// remaining entry and swaps it into position i. Example: C, A, B becomes A, C, B after the
		/// first pass and A, B, C after the second.
		/// </summary>
		private AddOn[] sortAddOns(AddOn[] addOnList)
		{
			Array sortable = new Array(addOnList);
			int size = sortable.size();
			for (int i = 0; i < size - 1; i++)
			{
				int index = i;
				AddOn current = (AddOn) sortable.at(index);
				for (int j = i + 1; j < size; j++)
				{
					AddOn candidate = (AddOn) sortable.at(j);
					if (StringUtil.compare(current.getMenuText(), candidate.getMenuText()) > 0)
					{
						index = j;
						current = (AddOn) sortable.at(index);
					}
				}
				if (i != index)
				{
					sortable.put(index, sortable.at(i));
					sortable.put(i, current);
				}
			}

            // The sorted jgl Array is copied back into a plain AddOn array in index order.
            int addOnCount = sortable.size();
            AddOn[] addOnList_ = new AddOn[addOnCount];
            java.util.Enumeration enumeration = sortable.elements();
            int index_ = 0;
            while (enumeration.hasMoreElements())
            {
                AddOn addOn = (AddOn)enumeration.nextElement();
                addOnList_[index_] = addOn;
                index_++;
            }
            return addOnList_;
		}


        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }


        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
		

		/// <summary>
		/// Lets a thread broker run localSaveAddOnsData. execute takes the session as its first
		/// argument, ignores the second, and passes on the mesh provider handle captured at
		/// construction.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [InnerAttribute()]
        [JavaFlags(32)]
        public class BinaryFunctionAnonymousInnerClassHelper : BinaryFunction
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AddOnContext _enclosing;

            [JavaFlags(16)]
            public readonly int meshProviderHandle;

            public virtual System.Object execute(System.Object first, System.Object dummy)
            {
                _enclosing.localSaveAddOnsData((IEngineeringSession)first, meshProviderHandle);                
                return null;
            }

            public BinaryFunctionAnonymousInnerClassHelper(AddOnContext _enclosing, int meshProviderHandle)
            {
                this._enclosing = _enclosing;
                if (_enclosing == null) ObjectImpl.getClass(_enclosing);

                this.meshProviderHandle = meshProviderHandle;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        } // end class BinaryFunctionAnonymousInnerClassHelper


		
		/// <summary>
		/// Directory filter for findDistributedConfigFiles. It accepts an entry only when the
		/// listing folder equals the root it was built with and the entry is itself a directory.
		/// </summary>
		[JavaInterfaces("1;java/io/FilenameFilter;")]
        [InnerAttribute()]
        [JavaFlags(32)]
        public class FilenameFilterAnonymousInnerClassHelper : java.io.FilenameFilter
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private AddOnContext _enclosing;

            [JavaFlags(16)]
            public readonly java.io.File rootDirectory;

            public virtual bool accept(java.io.File dir, String name)
			{
				java.io.File dirEntry = new java.io.File(dir, name);
                return (dir.Equals(rootDirectory)) && dirEntry.isDirectory();				
			}

            public FilenameFilterAnonymousInnerClassHelper(AddOnContext _enclosing, java.io.File rootDirectory)
            {
                this._enclosing = _enclosing;
                if (_enclosing == null) ObjectImpl.getClass(_enclosing);

                this.rootDirectory = rootDirectory;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        } // end class FilenameFilterAnonymousInnerClassHelper
	}
}
