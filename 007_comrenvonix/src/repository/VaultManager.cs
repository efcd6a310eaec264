/*
 * Connects the application to the M-Files client and its vaults, and translates between the
 * application's property profiles and M-Files property collections. A single static instance is
 * built by initializeClass, or lazily by getSingleton with a parent window handle of 0. That build
 * reads the client's drive letter and vault connections and fills the static map that pairs design
 * property names with vault property IDs and data types. Most public methods resolve a vault name
 * through checkMFilesVault, which binds and caches one MVault wrapper and then hands the work to
 * it. The static copy and set helpers walk the same name map in both directions, and multi-select
 * values are resolved against value lists through the singleton.
 */
using System;
using com.renvonix.admin;
using com.renvonix.utils;
using com.fenvovio.jgl;
using MFilesAPI;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.repository
{
	public class VaultManager:IAutoSingleton
	{
		private static VaultManager singleton;
		/// <summary>
		/// Shared M-Files client object. It stays null when the client cannot be created, and that
		/// keeps isMFilesAvailable false and every vault lookup returning null.
		/// </summary>
		private static MFilesClientApplication mfilesApp = null;
		/// <summary>
		/// Maps a vault connection name to its VaultConnection. initializeMfilesVaults fills it
		/// with every connection the client reports, and checkMFilesVault adds a connection the
		/// first time a name that was not listed binds successfully.
		/// </summary>
		private HashMap mfilesVaultsMap;
		/// <summary>
		/// Key is a design property name and value is a Pair of (java.lang.Integer vault property
		/// ID, MFDataType). It is built once in createPropertyNamesMap and read by toADProperyName,
		/// toVaultBuiltInPropertyID and both profile copy methods, so all of them need a client to
		/// have been found at initialization.
		/// </summary>
		private static HashMap ADToMVaultPropertyNameMap;
		/// <summary>
		/// Set from the client during initializeMfilesVaults and reset to null if reading the
		/// connections fails. A null value makes isMFilesAvailable false even when mfilesApp
		/// exists.
		/// </summary>
		private string mfilesDriveLetter = null;
		/// <summary>
		/// Separates several entries in one multi-select text value, so "A;B" becomes two
		/// value-list lookups in setMVaultProperty.
		/// </summary>
		public static char LIST_DELIMITER = ';';


		// control some performance
		private MVault cachedMVault = null;

		// parent hw
		private int parentHWnd = 0;

		// constructor
		public VaultManager(int parentHWnd)
		{
			// Starts empty here. initializeMfilesVaults fills it only after the constructor has
			// returned, because the singleton field must already be set.
			mfilesVaultsMap = new HashMap();
			this.parentHWnd = parentHWnd;
			// Registers with the application context so that selfDestruct can tear the static
			// state down later.
			ApplicationContext.getSingleton().registerAutoSingleton(this);
		}

		// copy metacards properties
		public virtual object copyProperties(object sourceProps, string nameProp, string vaultName)
		{
			// Delegates to the static copy helper. The returned object is a new PropertyValues
			// collection whose name property is replaced by nameProp, or null if the copy fails.
			return copyMVaultPropertiesObject(sourceProps, nameProp, vaultName);
		}

		// copy common profile properties
		public virtual bool copyCommonPropertiesFromProfile(Profile profile, object properties, string vaultName)
		{
			return copyToMVaultPropertiesObject(profile, properties, vaultName);
		}

		public virtual bool doesMfilesPropertiesExists(object properties)
		{
			try
			{
		
				// M-Files collections are 1-based, so the loop runs from 1 to Count inclusive. The
				// same pattern appears in every loop over vault collections below.
				PropertyValues vProps = (PropertyValues) properties;
				for(int i=1; i<= vProps.Count ; i++)
				{
					PropertyValue vProp = vProps[i];
					int vautBuiltInId = vProp.PropertyDef;
					// ADToMVaultPropertyNameMap is null until initializeClass has found an M-Files
					// client. Calling this earlier throws, and the method returns false.
					// check if D Server property
					bool dsrvProp = toADProperyName(vautBuiltInId) != null;
					// A property counts only when it is not mapped to a design property, its ID is
					// not in the fixed exclusion list, and its display text is non-empty. One such
					// property is enough to return true; a collection holding only mapped,
					// excluded or blank properties returns false.
					if(dsrvProp == false && vautBuiltInId != 100 && vautBuiltInId != 0 && vautBuiltInId != 22 && vautBuiltInId != 20 && vautBuiltInId != 25 && vautBuiltInId != 21 && vautBuiltInId != 49 && vautBuiltInId != 51 && 
						vautBuiltInId != 52 && !(vProp.TypedValue.DisplayValue==null || vProp.TypedValue.DisplayValue==""))
						return true;
				
				}
				return false;		

			}
			catch(System.Exception e)
			{
				ApplicationContext.log(e.Message);
			}	
			return false;
		}

		// copy metacard properties to profile
		public virtual bool copyCommonPropertiesToProfile(object properties, Profile profile)
		{
			return copyFromMVaultPropertiesObject(properties, profile);
		}

		// create new document metacard properties
		public virtual object createNewPropertiesWithInitialValues(int hWnd, object initialProperties, string vaultName, string title)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.createNewPropertiesObjectWithInitialValues(hWnd, initialProperties, title);
			return null;
		}

		public virtual object createNewPropertiesSilent(Profile profile, string vaultName)
		{
			object newProps = null;
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				newProps = mVault.createNewPropertiesObjectSilent(profile, vaultName);
			return newProps;
		}

		// get metacard properties
		public virtual object getDocumentPropertiesInEditMode(int hWnd, string fileName, string vaultName)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.getPropertiesObject(hWnd, fileName, vaultName);
			return null;
		}

		// get name property
		public virtual string getNameProperty(object properties)
		{
			return getStringPropertyInMVaultPropertiesObject((PropertyValues) properties, 0);
		}

		// set name property
		public virtual bool setNameProperty(object properties, string name, string vaultName)
		{
			return setMVaultProperty((PropertyValues) properties, 0, name, MFDataType.MFDatatypeText, vaultName);
		}


		public virtual HashMap getPropertyNames(object properties, string vaultName)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.getPropertyNamesFromProperties(properties);
			return null;
		}

		public virtual bool copySelectedProperties(object objSrcProperties, object objDestProperties, System.Collections.ArrayList propList, string vaultName, bool overwrite)
		{
			try
			{
				// The source supplies the values and the destination is changed in place. Both
				// arguments must be PropertyValues or the cast throws and the method returns
				// false.
				PropertyValues junctionProps = (PropertyValues) objSrcProperties;
				PropertyValues mainProps = (PropertyValues) objDestProperties;
				// Each propList entry must be a boxed java.lang.Integer property ID. An ID that is
				// absent from the source collection is skipped silently.
				for(int i=0; i<propList.Count; i++)
				{
					PropertyValue junctionProp = junctionProps.SearchForProperty(((java.lang.Integer)propList[i]).intValue());
					if(junctionProp != null)
					{
						int propDef = junctionProp.PropertyDef;
						// find the prop in source props
						int count = mainProps.Count;
						string mainPropValue = "";
						// Scans the whole destination collection, so if the same property ID
						// appeared twice, the display value of the last occurrence decides.
						for(int j=1; j<= count ; j++)
						{
							PropertyValue mainProp = mainProps[j];
							int mainProp_PropertyDef = mainProp.PropertyDef;
							if(propDef == mainProp_PropertyDef)
								mainPropValue = mainProp.TypedValue.DisplayValue;
						}
						// Reduces to "overwrite is true or the destination value is empty". For
						// example, with overwrite false and a destination value "Rev A", nothing
						// is copied; with an empty value the property is copied whatever overwrite
						// is.
						if((!(mainPropValue == null || mainPropValue == "") && overwrite != false) || (mainPropValue == null || mainPropValue == ""))
						{
							// Replaces the matching destination entry or appends a new one, and
							// the source PropertyValue object itself is placed into the
							// destination collection.
							setMVaultProperty(mainProps, propDef, junctionProp);
						}
					}
				}
				return true;
			}
			catch(System.Exception e)
			{
				ApplicationContext.log(e.Message);
			}	
			return false;

		}



		// this is what we receive from inventor
		public virtual object setProjectProperty(object fileProperties, string name, string vaultName)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
			{
				// merlin metacard stuff
				bool retVal = mVault.setProjectProperty(name);
				if(retVal == true)
					setMVaultProperty((PropertyValues) fileProperties, 1078, name, MFDataType.MFDatatypeMultiSelectLookup, vaultName);
				return fileProperties;
			}
			return null;
		}

		// search for document
		public virtual Array searchForObjects(string name, string vaultName)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
			{
				// The cast relies on MVault.searchForObject returning the result's ObjectVersions
				// collection.
				ObjectVersions objVersions = (ObjectVersions) mVault.searchForObject(name);
				Array fileNames = new Array();
				for(int i=1; i<=objVersions.Count; i++)
				{
					// Each hit is resolved inside its own try, so an object whose file path cannot
					// be read is skipped and the remaining hits are still returned.
					try
					{
						ObjectVersion objVer = objVersions[i];
						ObjVer objVersion = objVer.ObjVer;
						// got an error accessing crossproject objects
						string filePath = mVault.getFilePath(objVersion);
						if(filePath != null)
							fileNames.add(filePath);
					} 
					catch(System.Exception)
					{
					}
				}
				return fileNames;
			}
			return null;
		}

		// checkin file
		public virtual bool checkin(string vaultName, string filePath)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.checkinDocument(filePath);
			return false;
		}

		// check on file
		public virtual bool isCheckedIn(string vaultName, string filePath)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.isFileCheckedIn(filePath);
			return false;
		}
		

		// checkout file
		public virtual bool checkout(string vaultName, string filePath)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.checkoutDocument(filePath);
			return false;
		}

		// create new single file document, returns file path
		public virtual string createNewDocument(string vaultName, string filename, string extension, object properties)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.createNewDocumentObject(filename, extension, properties);
			return null;
		}


		// get document metacard properties
		public virtual object getDocumentProperties(string vaultName, string filePath)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.getDocumentPropertiesObject(filePath);
			return null;
		}


		// set document metacard properties
		public virtual object setDocumentProperties(string vaultName, string filePath, object properties)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.setDocumentPropertiesObject(filePath, properties);
			return null;
		}



		// Gets the file paths for the constituents for the passed in RVR
		// returns a Sequence containing the constituent file paths (filepaths are Strings)
		public virtual Sequence getConstituentPaths(RepositoryVersionReference rvr)
		{
			try
			{
				// I don't think this will work cause it uses item reference
				int itemType = rvr.getItemType();
				// Item type 0 has no file extension mapping, so the method stops before building a
				// path. getLatestReference and setConstituentsProperty make the same check.
				if (itemType == 0)
				{
					return null;
				}
				string vaultName = getVaultNameFromReference(rvr);
				if(vaultName != null)
				{
					ReferenceParser refParser = new ReferenceParser(rvr.getItemReference());
					string fileExt = RepositoryReference.getFileExtensionFromItemType(itemType);
					// Rebuilds the vault file path as display folder, then item name, then the
					// extension for the item type. The MVault methods later read the object ID
					// from the "(ID n)" part of this name.
					string filePath = refParser.getFolderReferenceForDisplay()+refParser.getItemName() + 
						fileExt;							   
					// now get repository from this....							
					MVault mVault = checkMFilesVault(vaultName);
					if(mVault != null)
						return mVault.getConstituents(filePath);
				}
			}
			catch(System.Exception e)
			{
				ApplicationContext.log(e.StackTrace);
			}
			return null;
		}


		// get latest version
		public virtual string getLatestVersionFilepath(string inputFilepath)
		{
			try
			{
				// formaring DSRV flavor file path
				string filepath = inputFilepath.Replace('/', '\\');

				// get vault
				int pos = filepath.IndexOf(@"\");
				// For "M:/Vault/Docs/a.dwg", the replace gives "M:\Vault\Docs\a.dwg"; the first
				// backslash is at index 2, the rest is "Vault\Docs\a.dwg", and cutting at the next
				// backslash gives "Vault". A path with fewer than two backslashes makes Substring
				// throw, and the method logs and returns null.
				string vaultname = filepath.Substring(pos+1);
				pos = vaultname.IndexOf(@"\");
				vaultname = vaultname.Substring(0, pos);

				if(vaultname != null)
				{				
					// now get repository from this....							
					MVault mVault = checkMFilesVault(vaultname);
					if(mVault != null)
						return mVault.getLatestDocumentVersionFilepath(filepath);
				}
			}
			catch(System.Exception e)
			{
				ApplicationContext.log(e.StackTrace);
			}
			return null;
		}


		// get latest reference
		public virtual RepositoryReference getLatestReference(RepositoryReference reference)
		{
			try
			{
				// I don't think this will work cause it uses item reference
				int itemType = reference.getItemType();
				if (itemType == 0)
				{
					return null;
				}
				string vaultName = getVaultNameFromReference(reference);
				if(vaultName != null)
				{
					ReferenceParser refParser = new ReferenceParser(reference.getItemReference());
					string fileExt = RepositoryReference.getFileExtensionFromItemType(itemType);
					string filePath = refParser.getFolderReferenceForDisplay()+refParser.getItemName() + 
						fileExt;							   
					// now get repository from this....							
					MVault mVault = checkMFilesVault(vaultName);
					if(mVault != null)
					{
						// Resolves the newest version through the object ID in the name and
						// returns the path in the default view, or null if no object can be bound.
						string latestFilepath = mVault.getLatestDocumentVersionFilepath(filePath);
						if(latestFilepath != null)
						{
							// A plain RepositoryReference has no version number, so 1 is used when
							// building the new version reference.
							int newVersionNum = (reference is RepositoryVersionReference) ? ((RepositoryVersionReference)reference).getVersionNumber() : 1;
							return RepositoryVersionReference.getRvrFromFilePath(latestFilepath, reference.getGuid(),newVersionNum, reference.getItemType());
						}
					}
				}
			}
			catch(System.Exception e)
			{
				ApplicationContext.log(e.StackTrace);
			}
			return null;
		}




		// Sets the constituents property on the current MetaCard
		// takes in the owner RVR and a Vector containing constituent file paths
		public virtual bool setConstituentsProperty(RepositoryVersionReference ownerRvr, Sequence constituentPaths)
		{
			try
			{
				// I don't think this will work cause it uses item reference
				int itemType = ownerRvr.getItemType();
				if (itemType == 0)
				{
					return false;
				}
				// The vault name is the first folder of the item reference's folder path, as
				// computed by getVaultNameFromReference.
				string vaultName = getVaultNameFromReference(ownerRvr);
				if(vaultName != null)
				{
					ReferenceParser refParser = new ReferenceParser(ownerRvr.getItemReference());
					string fileExt = RepositoryReference.getFileExtensionFromItemType(itemType);
					string filePath = refParser.getFolderReferenceForDisplay()+refParser.getItemName() + 
						fileExt;							   
					// now get repository from this....							
					MVault mVault = checkMFilesVault(vaultName);
					if(mVault != null)
						return mVault.setConstituents(filePath, constituentPaths);
				}
			}
			catch(System.Exception t)
			{
				ApplicationContext.log(t.StackTrace);
			}
			return false;
		}




		///////////////////////////////

		// get me all the vaults in a list
		public virtual Sequence getAllVaults()
		{
			// Returns an empty list rather than null when M-Files is unavailable, so callers can
			// iterate the result without a check.
			Array multiSelectItems = new Array();
			if(isMFilesAvailable())
			{
				// Lists the keys of the connection map, which holds names from initialization plus
				// any names added later by checkMFilesVault.
				java.util.Enumeration keys = mfilesVaultsMap.keys();
				while(keys.hasMoreElements())
					multiSelectItems.add(keys.nextElement());
			}
			return multiSelectItems;
		}
		
		// check to see if pmdm doc is not null
		public virtual bool isEmptydocument(string vaultName, string filePath)
		{
			MVault mVault = checkMFilesVault(vaultName);
			if(mVault != null)
				return mVault.isEmptyDoc(filePath);
			return false;
		}
			

		// get parent's hWnd
		public virtual int getAppHomeWindowHandle()
		{
			return parentHWnd;
		}

		// get repository to get to fvr
		public virtual IRepository getFileVaultRepository(UserContext userContext)
		{
			IRepository repository = null;
			try
			{
				if(isMFilesAvailable())
				{
					// The file repository is looked up by the client's current drive letter. A
					// repository of any other kind is dropped and null is returned.
					IRepository repos = RepositoryProviderManager.getSingleton().getRepository(userContext, RepositoryIdentifier.newFileRepositoryIdentifier(mfilesApp.GetDriveLetter()));
					if(repos is IFileVaultRepository)
						repository = repos;	
				}
			}
			catch(System.Exception e)
			{
				ApplicationContext.log(e.StackTrace);
			}
			return repository;
		}


		// get vault name from reference - for fvrs only
		public virtual string getVaultNameFromReference(RepositoryReference reference)
		{
			string vaultName = null;
			try
			{
				// I don't think this will work cause it uses item reference
				ReferenceParser refParser = new ReferenceParser(reference.getItemReference());
				string folderPath = refParser.getFolderPath();
				// Drops the first character, then keeps the text up to the next "/". For a folder
				// path "/Vault/Docs" this gives "Vault/Docs" and then "Vault"; with no further "/"
				// the whole remainder is the vault name. An empty folder path makes Substring
				// throw, and the method returns null.
				folderPath = folderPath.Substring(1);
				int si = com.ms.vjsharp.lang.StringImpl.indexOf(folderPath, "/");
				if(si != -1)
					folderPath = folderPath.Substring(0, si);					
				vaultName = folderPath;
			}
			catch(System.Exception e)
			{
				ApplicationContext.log(e.Message);
			}
			return vaultName;
		}

		// check to see if fvr
		public virtual bool isFileVault(IRepository repository)
		{
			return repository is IFileVaultRepository;
		}


		// check to see if a vault is available
		public virtual bool isVaultAvailable(string vaultName)
		{
			try
			{
				// Availability means the client is present and the named vault can actually be
				// bound. A vault that is listed but cannot be bound reports false.
				if(isMFilesAvailable())
					if(checkMFilesVault(vaultName) != null)
						return true;
			}
			catch(System.Exception e)
			{
				ApplicationContext.log(e.Message);
			}
			return false;
		}

		// get MFiles drive letter
		public virtual string getMFilesDriveLetter()
		{
			return mfilesDriveLetter;
		}

		// check to see if MFiles is installed
		public virtual bool isMFilesAvailable()
		{
			// Both values are set only by a successful initializeClass, so this is false before
			// initialization and after selfDestruct.
			return  mfilesApp != null && mfilesDriveLetter != null;
		}
	

		// get single instance
		public static VaultManager getSingleton()
		{
			// Lazy creation uses a parent window of 0. A caller that needs a real parent window
			// must call initializeClass(hWnd) first. initializeClass takes the same lock again,
			// which a Monitor lock allows on the same thread.
			lock(typeof(VaultManager)) 
			{
    			if(singleton == null)
					initializeClass(0);
				ErrorHandling.assert(singleton != null);
				return singleton;
			}
		}

		// initialize class - this is better for those global classes that is constructored
		// outside WFC -this kinda allows us to use non-zero argument constructors 
		public static void initializeClass(int parentHWnd)
		{
			lock(typeof(VaultManager)) 
			{
				// The assert records that initializeClass is meant to run once. A second call
				// still returns without changing the existing instance.
				ErrorHandling.assert(singleton == null);
				if(singleton != null)
					return;
				// The singleton is created before the M-Files client is probed, so getSingleton
				// returns an instance even when M-Files is absent; isMFilesAvailable then reports
				// false.
				singleton = new VaultManager(parentHWnd);

				// get mfiles application
				try
				{
					mfilesApp = null;
					// COM creation fails when the client is not installed. The exception is
					// swallowed and mfilesApp stays null, so the vault map and property-name map
					// are not built.
					mfilesApp = new MFilesClientApplicationClass();
				}
				catch(System.Exception)
				{
				}

				// make sure we have mfiles
				if(mfilesApp != null)
				{
					// Reads the drive letter and connections first and then builds the
					// property-name map. Both need a client object.
					singleton.initializeMfilesVaults();		

					// map prop to Renvonix server equivalent prop
					createPropertyNamesMap();
				}
			}
		}

		// create mapping between spaces and no-spaces built-in properties
		private static void createPropertyNamesMap()
		{
			// Replaced with a new map on each initialization that finds a client, so entries never
			// build up across re-initializations.
			ADToMVaultPropertyNameMap = new HashMap();
			ADToMVaultPropertyNameMap.add("ID_703E63AD_2069_4CFC_B884_E876EFCBBA62", new Pair(new java.lang.Integer(50), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_E310F753_638C_4FD4_B4C1_E6E290F95FA8", new Pair(new java.lang.Integer(53), MFDataType.MFDatatypeMultiSelectLookup));
			ADToMVaultPropertyNameMap.add("ID_3C5166E4_AD01_4766_A78E_6C797A0FC039", new Pair(new java.lang.Integer(54), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_B879C5D5_23A7_40ab_9B39_DC47E96AA659", new Pair(new java.lang.Integer(56), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_4CB7AABE_C9E9_4faa_8082_F9C3934B1D72", new Pair(new java.lang.Integer(55), MFDataType.MFDatatypeDate));
			ADToMVaultPropertyNameMap.add("ID_21D13FF4_60F5_4dca_8178_67E25A0865C0", new Pair(new java.lang.Integer(57), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_5140E82D_BD86_4688_8FEA_B95AE66C105C", new Pair(new java.lang.Integer(58), MFDataType.MFDatatypeDate));
			ADToMVaultPropertyNameMap.add("ID_C7A7C85C_2799_4d21_B30F_9112639A48F9", new Pair(new java.lang.Integer(59), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_48BEDB45_76D6_486a_85C6_35DC4EF14B53", new Pair(new java.lang.Integer(60), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_321C9A1F_1AB2_45b1_8A32_849027F0D4D3", new Pair(new java.lang.Integer(26), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_D6332117_4AD2_49c5_AB02_46CD4300145E", new Pair(new java.lang.Integer(61), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_242BA30D_CE86_4acf_B1E4_62D713F51E90", new Pair(new java.lang.Integer(62), MFDataType.MFDatatypeDate));
			ADToMVaultPropertyNameMap.add("ID_1BBAA1AE_4252_4788_8DB0_11B0452E9AE6", new Pair(new java.lang.Integer(63), MFDataType.MFDatatypeMultiSelectLookup));
			ADToMVaultPropertyNameMap.add("ID_75B0C521_4D1B_417c_89E6_4728FD9E4947", new Pair(new java.lang.Integer(64), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_F40BEF92_8A2E_41c5_9CF1_AEE44C34F7E3", new Pair(new java.lang.Integer(65), MFDataType.MFDatatypeDate));
			ADToMVaultPropertyNameMap.add("ID_9E3BE6A3_4B14_4a85_AB53_902F81C9EA87", new Pair(new java.lang.Integer(66), MFDataType.MFDatatypeDate));
			ADToMVaultPropertyNameMap.add("ID_4B076A93_C9BF_4269_96AF_C29594B76B4C", new Pair(new java.lang.Integer(67), MFDataType.MFDatatypeMultiSelectLookup));
			ADToMVaultPropertyNameMap.add("ID_75C0FA48_F849_468c_821F_7DCA927CD4D7", new Pair(new java.lang.Integer(68), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_15A5CE98_780F_455C_9268_6E60571591E1", new Pair(new java.lang.Integer(69), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_E063E6DB_F5FB_405D_8809_814412957B9D", new Pair(new java.lang.Integer(70), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_B10871FD_4858_4E25_9615_6A368AE53A8F", new Pair(new java.lang.Integer(71), MFDataType.MFDatatypeMultiSelectLookup));
			ADToMVaultPropertyNameMap.add("ID_050FB185_45EB_4fda_9DFA_2C70E6A49063", new Pair(new java.lang.Integer(73), MFDataType.MFDatatypeText));
			ADToMVaultPropertyNameMap.add("ID_A048931E_476A_4AFB_B148_563BD18CDB64", new Pair(new java.lang.Integer(72), MFDataType.MFDatatypeMultiSelectLookup));
			ADToMVaultPropertyNameMap.add("ID_D2DD516E_B836_49d3_9979_23D317918408", new Pair(new java.lang.Integer(74), MFDataType.MFDatatypeText));
		}


		// get ad property name from built-in vault value			
		public static string toADProperyName(int vaultBuiltInPropertyID)
		{
			// Boxed so that equals can compare it with the java.lang.Integer stored as the first
			// element of each value Pair.
			java.lang.Integer builtInId = new java.lang.Integer(vaultBuiltInPropertyID);
			// Reverse lookup by linear scan over all entries. It returns the first matching design
			// property name in iteration order, or null when the ID is not mapped, which callers
			// use to tell mapped properties from unmapped ones.
			HashMapIterator iter = ADToMVaultPropertyNameMap.begin();
			while(!iter.atEnd())
			{
				Pair pair = (Pair) iter.nextElement();
				Pair builtInPropId = (Pair) pair.second;
				if(builtInId.equals(builtInPropId.first))
					return (string) pair.first;
			}
			return null;
		}
		// get vault builtin id from ad name
		public static int toVaultBuiltInPropertyID(string adPropertyName)
		{
			int ret = -1;
			// Direct lookup by design property name. The result is the vault property ID, or -1
			// only when the stored ID is null.
			Pair pair = (Pair) ADToMVaultPropertyNameMap.get(adPropertyName);
			java.lang.Integer builtInId = (java.lang.Integer) pair.first;
			if(builtInId != null)
				ret = builtInId.intValue();
			return ret;
		}

        public virtual void selfDestruct()
        {

            // Clearing the connection map and dropping the client makes isMFilesAvailable false
            // right away, so vault lookups return null until the class is initialized again.
            if (mfilesApp != null)
            {
                mfilesVaultsMap.clear();
                mfilesApp = null;
            }
            cachedMVault = null;
            // Resetting the singleton lets the next getSingleton or initializeClass build a fresh
            // instance and probe M-Files again.
            singleton = null;
        }

		// get vault wrapper by name, bind to vault if needed
		private MVault checkMFilesVault(string vaultName)
		{
			if(isMFilesAvailable())
			{
				// The cache is checked case-insensitively, while the map lookup below uses the
				// name exactly as given.
				if(cachedMVault != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(cachedMVault.getName(), vaultName))
					return cachedMVault;
				VaultConnection connection = (VaultConnection) mfilesVaultsMap.get(vaultName);
				if(connection != null)
				{
					try
					{
						// Binds with the stored parent window handle. A failed or null bind is
						// swallowed and the method falls through to return null.
						Vault boundVault = connection.BindToVault((uint) parentHWnd, true, true);
						if(boundVault != null)
						{
							cachedMVault = new MVault(this, boundVault, vaultName);
							return cachedMVault;
						}
					}
					catch(System.Exception)
					{
					}
				}
				else
				{
					// A name that was not among the connections read at initialization is
					// requested from the client directly. Exceptions from this branch are not
					// caught here and reach the caller, and the connection is stored only after a
					// successful bind.
					connection = mfilesApp.GetVaultConnection(vaultName);
					Vault newVault = connection.BindToVault((uint) parentHWnd, true, true);
					if(newVault != null)
					{
						mfilesVaultsMap.add(vaultName, connection);
						cachedMVault = new MVault(this, newVault, vaultName);
						return cachedMVault;
					}
				}
			}
			return null;
		}

		// read drive letter and all vault connections
		private void initializeMfilesVaults()
		{
			// Cleared first so that a re-read does not keep connections the client no longer
			// reports.
			mfilesVaultsMap.clear();
			try
			{
				if(mfilesApp != null)
				{
					mfilesDriveLetter = mfilesApp.GetDriveLetter();
					VaultConnections connections = mfilesApp.GetVaultConnections();
					int count = connections.Count;
					for(int i=1; i<=count; i++)
					{
						VaultConnection connection = connections[i];
						string connectionName = connection.Name;
						// Connection names become the vault names that every public method and
						// getAllVaults use.
						mfilesVaultsMap.add(connectionName, connection);
					}
				}
			}
			catch(System.Exception)
			{
				// A failure part-way leaves any connections already added in the map, but the null
				// drive letter makes M-Files count as unavailable.
				mfilesDriveLetter = null;
			}
		}

		//
		// helper class to wrap up mfiles vault
		//
		public class MVault
		{
			/// <summary>
			/// The bound M-Files vault that every operation of this wrapper works on.
			/// </summary>
			private Vault vault = null;
			/// <summary>
			/// The vault name the wrapper was bound for. checkMFilesVault compares it to decide
			/// whether the cache can be reused.
			/// </summary>
			private string name;

			// constructor
			public MVault(VaultManager vaultManager, Vault vault, string name)
			{
				this.vault = vault;
				this.name = name;
			}
	
			// search list
			public virtual ValueListItemSearchResults getValueList(int property, string adValue)
			{
				try
				{
					// get valuelist
					PropertyDef propDef = vault.PropertyDefOperations.GetPropertyDef(property);
					int valueListID = propDef.ValueList;

					// create search conditions
					SearchConditions conditions = new SearchConditionsClass();

					TypedValue ConditionTypedValue = new TypedValueClass();
					ConditionTypedValue.SetValue(MFDataType.MFDatatypeText, adValue);

					// create condition
					Expression ConditionExpression = new ExpressionClass();
					ConditionExpression.DataPropertyValuePropertyDef = 2; // name of the value list item

					SearchCondition Condition1 = new SearchConditionClass();
					Condition1.ConditionType = MFConditionType.MFConditionTypeEqual;
					Condition1.TypedValue = ConditionTypedValue;
					Condition1.Expression = ConditionExpression;

					// Only one condition is added, so the search returns the items of that list
					// whose name equals adValue.
					conditions.Add(0, Condition1);
		
					// search
					return vault.ValueListItemOperations.SearchForValueListItems(valueListID, conditions, true, MFilesAPI.MFExternalDBRefreshType.MFExternalDBRefreshTypeNone);
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.StackTrace);
				}
				return null;
			}
			

			// add item
			public virtual int addListItem(int property, string value)
			{
				try
				{
					PropertyDef propDef = vault.PropertyDefOperations.GetPropertyDef(property);
					int valueListID = propDef.ValueList;
					ValueListItem listItem = new ValueListItemClass();
					listItem.Name = value;
					listItem.ValueListID = valueListID;
					// Creates the item in the property's value list. The returned ID is what
					// multi-select values store.
					ValueListItem newlistItem = vault.ValueListItemOperations.AddValueListItem(valueListID, listItem, false);
					return newlistItem.ID;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.StackTrace);
				}
				// 0 marks failure here, which is also the value setMVaultProperty uses for "not
				// found".
				return 0;
			}
			

			// checkin new corresponding document
			public virtual bool checkinDocument(string filePath)
			{
				try
				{
					// get objver
					ObjectVersionAndProperties objVersionProps = getObjectVersionPropsFromFilePath(filePath);

					// checkin			
					vault.ObjectOperations.CheckIn(objVersionProps.ObjVer);

					// signal success
					return true;
				}
				catch(System.Exception)
				{	
				}
				// signal failure
				return false;
			}

			// is file checkedin
			public virtual bool isFileCheckedIn(string filePath)
			{	
				try
				{
					// get objver
					ObjectVersionAndProperties objVersionProps = getObjectVersionPropsFromFilePath(filePath);

					// get additional object version and props
					ObjVer objVer = objVersionProps.ObjVer;
					// Reads the latest version, so the answer reflects the object's current state
					// rather than the version the path points to.
					ObjectVersionAndProperties objVersionProps1 = vault.ObjectOperations.GetLatestObjectVersionAndProperties(objVer.ObjID, true, true);	
					ObjectVersion objVersion = objVersionProps1.VersionData;

					// checkin
					if(objVersion.ThisVersionCheckedOut == true)
						return false;
					else
						return true;
				}
				catch(System.Exception)
				{	
				}
				// signal failure
				return false;
			}

			// checkout document
			public virtual bool checkoutDocument(string filePath)
			{	
				try
				{
					// get objver
					ObjectVersionAndProperties objVersionProps = getObjectVersionPropsFromFilePath(filePath);

					// get additional object version and props
					ObjVer objVer = objVersionProps.ObjVer;
					ObjectVersionAndProperties objVersionProps1 = vault.ObjectOperations.GetLatestObjectVersionAndProperties(objVer.ObjID, true, true);	
					ObjectVersion objVersion = objVersionProps1.VersionData;

					// checkin
					if(objVersion.ThisVersionCheckedOut == true)
						return true;
					else
						vault.ObjectOperations.CheckOut(objVersionProps1.ObjVer.ObjID);
					// signal success
					return true;
				}
				catch(System.Exception)
				{
				}
				// signal failure
				return false;
			}

			// create new document returns file path
			public virtual string createNewDocumentObject(string filename, string extension, object propertiesObject)
			{
				try
				{
					PropertyValues properties = (PropertyValues) propertiesObject;
					// Creates an empty single-file document carrying the given properties. The
					// properties argument must be a PropertyValues collection.
					ObjectVersionAndProperties objVersionProps = vault.ObjectOperations.CreateNewEmptySingleFileDocument(properties, filename, extension, null);
					// corner case - file extention must be changed
					ObjVer objVer = objVersionProps.ObjVer;
					// Takes the first file of the new object, since file collections are 1-based.
					ObjectFile objFile = ((IObjectFiles) vault.ObjectFileOperations.GetFiles(objVer))[1];
					FileVer fileVer = objFile.FileVer;
					// The returned path points into the default view with the latest version,
					// which is the path form the other methods parse for "(ID n)".
					return vault.ObjectFileOperations.GetPathInDefaultView(objVer.ObjID, -1, fileVer.ID, -1, MFLatestSpecificBehavior.MFLatestSpecificBehaviorAllowModified,true);
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);
				}
				return null;
			}

			// set project property
			public virtual bool setProjectProperty(string name)
			{
				try
				{
					// A null properties object, from a failed build, skips everything and returns
					// false.
					PropertyValues properties = (PropertyValues) createNewProjectPropertiesObject(name);
                    ObjectVersionAndProperties objVer = null;
                    if (properties != null)
					{
						SourceObjectFiles sourceObjectFiles = new SourceObjectFilesClass();
						// Looks for an existing object with this name first, so repeated calls
						// create at most one project object per name.
						ObjectVersions objVersions = (ObjectVersions) searchForObject(name);
						if(objVersions.Count == 0)
						{
							// Creates the object with the built properties and an empty file set,
							// then checks it in straight away.
							objVer = vault.ObjectOperations.CreateNewObject(101, properties, sourceObjectFiles, null);
                            if (objVer != null)
                            {
                                vault.ObjectOperations.CheckIn(objVer.ObjVer);
                            }
                        }
                        // True both when the object was just created and when one or more objects
                        // of this name already existed.
                        if (objVer != null || objVersions.Count > 0)
						{
							return true;
						}
					}
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);
				}	
				return false;
			}

			// search for object
			public virtual object searchForObject(string objName)
			{
				try
				{
					bool yesNoValue = false;
					// create search conditions
					SearchConditions conditions = new SearchConditionsClass();
			
					// create typed value
					TypedValue valueType = new TypedValueClass();
					valueType.SetValue(MFDataType.MFDatatypeText, objName);

					// create expression
					Expression expressionType = new ExpressionClass();
					// The first condition matches objects whose name property equals objName
					// exactly.
					expressionType.DataPropertyValuePropertyDef = (int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName;

					SearchCondition condition = new SearchConditionClass();
					condition.ConditionType = MFConditionType.MFConditionTypeEqual;
					condition.TypedValue = valueType;
					condition.Expression = expressionType;

					conditions.Add(0, condition);

					// now deleted condition
					valueType.SetValue(MFDataType.MFDatatypeBoolean, yesNoValue);

					expressionType.DataStatusValueType = MFStatusType.MFStatusTypeDeleted;

					condition.ConditionType = MFConditionType.MFConditionTypeEqual;
					condition.TypedValue = valueType;
					condition.Expression = expressionType;

					conditions.Add(1, condition);

					// 
					ObjectSearchResults objectTypeSearchResults = vault.ObjectSearchOperations.SearchForObjectsByConditions(conditions, MFSearchFlags.MFSearchFlagNone, true);
					return objectTypeSearchResults.ObjectVersions;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);
				}
				// Null on failure. Callers that read Count from the result then throw into their
				// own catch blocks.
				return null;
			}

			// create new project metacard properties
			public virtual object createNewProjectPropertiesObject(string value)
			{
				try
				{
					// properties object
					PropertyValues properties = new PropertyValuesClass();
			
					// object type
					PropertyValue objType = new PropertyValueClass();
					// The class property is set to the fixed lookup value 80.
					objType.PropertyDef = (int)MFBuiltInPropertyDefs.MFBuiltInPropertyDefClass; //avPropDefClass
					// value
					TypedValue objTypeValue = new TypedValueClass();
					objTypeValue.SetValue(MFilesAPI.MFDataType.MFDatatypeLookup, new java.lang.Integer(80));
					objType.TypedValue = objTypeValue;
					properties.Add(-1, objType);
					
					// title
					PropertyValue objTitle = new PropertyValueClass();
					objTitle.PropertyDef = (int)MFBuiltInPropertyDefs.MFBuiltInPropertyDefName; // Name
					// value
					TypedValue objTitleValue = new TypedValueClass();
					objTitleValue.SetValue(MFDataType.MFDatatypeText, value);
					objTitle.TypedValue = objTitleValue;
					// The name property carries the project name passed in, which is what
					// searchForObject matches on.
					properties.Add(-1, objTitle);

					// assign class
					PropertyValue objClass = new PropertyValueClass();
					objClass.PropertyDef = 1095; // class value
					// value
					TypedValue objClassValue = new TypedValueClass();
					objClassValue.SetValue(MFDataType.MFDatatypeBoolean, new java.lang.Boolean(true));
					objClass.TypedValue = objClassValue;
					// Adds property 1095 with the boolean true.
					properties.Add(-1, objClass);

					return properties;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);
				}
				return null;
			}

            // return me properties name
            public virtual HashMap getPropertyNamesFromProperties(object properties)
            {
                // Returned map is keyed by the vault's display name for each property definition,
                // with the boxed property ID as value.
                HashMap Props = new HashMap();
                try
                {
                    PropertyValues vProps = (PropertyValues)properties;
                    for (int i = 1; i <= vProps.Count; i++)
                    {
                        PropertyValue vProp = vProps[i];
                        int vautBuiltInId = vProp.PropertyDef;
                        // dump crapy metacard stuff away
                        if (vautBuiltInId != 100 && vautBuiltInId != 0 && vautBuiltInId != 22 && vautBuiltInId != 20 && vautBuiltInId != 25 && vautBuiltInId != 21 &&
                            !(vProp.TypedValue.DisplayValue == null || vProp.TypedValue.DisplayValue == ""))
                            Props.add(vault.PropertyDefOperations.GetPropertyDef(vautBuiltInId).Name, new java.lang.Integer(vautBuiltInId));
                    }
                    return Props;

                }
                catch (System.Exception)
                {
                    // Any failure, such as a wrong argument type or an unknown property
                    // definition, yields null rather than a partial map.
                    return null;
                }
            }
			
			// create new metadata properties and show ui
			public virtual object createNewPropertiesObject(int hWnd)
			{
				try
				{
					// create creation info
					ObjectCreationInfo creationInfo = new ObjectCreationInfoClass();
					// Restricts the dialog to a single-file document of object type 0, and
					// disables creation so that the dialog only collects metadata.
					creationInfo.SetObjectType(0, false);	
					creationInfo.SetSingleFileDocument(true, false);		
					creationInfo.SetDisableObjectCreation(true);		

					// set it up
					ObjectWindowResult result = vault.ObjectOperations.ShowNewObjectWindow((uint) hWnd, MFObjectWindowMode.MFObjectWindowModeModal, creationInfo);
					// Properties are returned only when the user confirms the modal dialog.
					// Cancelling gives null.
					if(result.Result == MFObjectWindowResultCode.MFObjectWindowResultCodeSelected)
						return result.Properties;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);
				}
				return null;
			}

			// create new metadata properties and show ui
			public virtual object createNewPropertiesObjectWithInitialValues(int hWnd, object initialProperties, string metaCardTitle)
			{
				try
				{
					// create creation info
					ObjectCreationInfo creationInfo = new ObjectCreationInfoClass();
					creationInfo.SetObjectType(0, false);	
					creationInfo.SetSingleFileDocument(true, false);		
                    creationInfo.SetDisableObjectCreation(true);
                    creationInfo.SetMetadataCardTitle(metaCardTitle);
                    // The suggested title is taken from property 0 of the initial values. If that
                    // property is absent the title text is null.
                    string title = getStringPropertyInMVaultPropertiesObject((PropertyValues)initialProperties, 0);
                    TypedValue sugTitle = new TypedValueClass();
                    sugTitle.SetValue(MFDataType.MFDatatypeText, title);
                    creationInfo.SetTitle(sugTitle, false);
								
					// set it up
					ObjectWindowResult result = vault.ObjectOperations.ShowPrefilledNewObjectWindow((uint) hWnd, MFObjectWindowMode.MFObjectWindowModeModal, creationInfo, (PropertyValues) initialProperties, null);
					if(result.Result == MFObjectWindowResultCode.MFObjectWindowResultCodeSelected)
						return result.Properties;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);
				}
				return null;
			}

			// create new metadata properties using profile
			public virtual object createNewPropertiesObjectSilent(Profile profile, string vaultName)
			{
				try
				{
					// get type
					int[] vaultTypes = new int[]{0, 87, 89, 90, 92, 0, 91, 88, 93, 93};
	

					// create properties
					PropertyValues properties = new PropertyValuesClass();
			
					// value
					int vaultType = RepositoryReference.determineItemType(profile);
					int aliType = vaultTypes[vaultType];

					// object type
					PropertyValue objType = new PropertyValueClass();
					// The looked-up entry for the profile's item type is written as a lookup value
					// into the class property.
					objType.PropertyDef = (int)MFBuiltInPropertyDefs.MFBuiltInPropertyDefClass; // avPropDefClass
					TypedValue objTypeValue = new TypedValueClass();
					objTypeValue.SetValue(MFDataType.MFDatatypeLookup,new java.lang.Integer(aliType));
					objType.TypedValue = objTypeValue;
					properties.Add(-1, objType);
					
					// assign class
					PropertyValue objClass = new PropertyValueClass();
					// Property 22 is set to the boolean true.
					objClass.PropertyDef = 22; // class value
					// value
					TypedValue objClassValue = new TypedValueClass();
					objClassValue.SetValue(MFDataType.MFDatatypeBoolean, new java.lang.Boolean(true));
					objClass.TypedValue = objClassValue;
					properties.Add(-1, objClass);

					// copy profile to metadata properties
					copyToMVaultPropertiesObject(profile, properties, vaultName);

					return properties;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);
				}
				return null;
			}

			// get metadate properties and show ui
			public virtual object getPropertiesObject(int hWnd, string fileName, string vaultName)
			{
				try
				{
					// The file name must contain "(ID n)" for the object to be found.
					ObjectVersionAndProperties objVersionProps = getObjectVersionPropsFromFilePath(fileName);
					
					// get objver
					ObjVer objVer = objVersionProps.ObjVer;

					// edit 
					ObjectWindowResult result	= vault.ObjectOperations.ShowBasicEditObjectWindow((uint) hWnd, objVer);
					if(result.Result == MFObjectWindowResultCode.MFObjectWindowResultCodeSelected)
						return result.Properties;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);
				}
				return null;
			}

			
			// get constituens from the metacards
			public virtual Sequence getConstituents(string ownerFilePath)
			{
				Sequence currSeq = new Array();
				try
				{
					ObjectVersionAndProperties currObjVersionProps = getObjectVersionPropsFromFilePath(ownerFilePath);
					ObjVer currObjVer = currObjVersionProps.ObjVer;
					// Property 48 holds the constituent lookups of the owner document.
					PropertyValue constituentPV = vault.ObjectPropertyOperations.GetProperty(currObjVer, 48);
					// For a multi-select lookup the value reads as a two-dimensional array with
					// one row per referenced item and the item ID in column 0.
					object [,] tv = (object [,])constituentPV.TypedValue.Value;
					
					// Length counts every cell, so dividing by 4 gives the row count when each row
					// has four columns.
					for (int i = 0; i < tv.Length/4; i++)
					{
						ObjVer newObjVer = new ObjVerClass();
						newObjVer.Type = 0;
						int id = (int)tv[i,0];
						newObjVer.ID = id;
						// Version -1 with type 0 addresses the latest version of each constituent
						// document.
						newObjVer.Version = -1;
						// Only the first file of each constituent is returned as its path.
						ObjectFile propFile = ((IObjectFiles)vault.ObjectFileOperations.GetFiles(newObjVer))[1];
						currSeq.add(vault.ObjectFileOperations.GetPathInDefaultView(newObjVer.ObjID, -1, propFile.FileVer.ID, -1, MFilesAPI.MFLatestSpecificBehavior.MFLatestSpecificBehaviorAllowModified, true));
					}
					// A failure part-way returns the paths collected so far, and a failure at the
					// start returns an empty sequence, never null.
					return currSeq;
				}
				catch(System.Exception)
				{	
				}
				return currSeq;
			}


			
			// get latest filepath
			public virtual string getLatestDocumentVersionFilepath(string filePath)
			{
				try
				{
					// get id
					int iD = getDocumentIdFromFilePath(filePath);
					ObjIDClass objID = new ObjIDClass();
					objID.SetIDs(0, iD);
					// Gets the newest version of object type 0 with the parsed ID, then the path
					// of its first file.
					ObjVer objVer =  vault.ObjectOperations.GetLatestObjVer(objID, true, false);
					ObjectFile propFile = ((IObjectFiles)vault.ObjectFileOperations.GetFiles(objVer))[1];
					return vault.ObjectFileOperations.GetPathInDefaultView(objID, -1, propFile.FileVer.ID, -1, MFilesAPI.MFLatestSpecificBehavior.MFLatestSpecificBehaviorAllowModified, true);
				}
				catch(System.Exception)
				{	
					// The message is the same for every failure: an unparseable name, an unknown
					// ID, or an object without files.
					ApplicationContext.log("VaultManager::getLatestDocumentVersionFilepath - could not bind filepath to object");
				}
				return null;
			}

			
			// get file path from objver
			public virtual string getFilePath(ObjVer objVer)
			{
				try
				{
					// Uses the first file of the given version, and any failure gives null so
					// searchForObjects can skip it.
					ObjectFile propFile = ((IObjectFiles)vault.ObjectFileOperations.GetFiles(objVer))[1];
					return vault.ObjectFileOperations.GetPathInDefaultView(objVer.ObjID, -1, propFile.FileVer.ID, -1, MFilesAPI.MFLatestSpecificBehavior.MFLatestSpecificBehaviorAllowModified, true);
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);
				}
				return null;
			}

			
			// get metadata properties
			public virtual object getDocumentPropertiesObject(string filePath)
			{
				try
				{
					// get objver
					ObjectVersionAndProperties objVersionProps = getObjectVersionPropsFromFilePath(filePath);
					// Returns the properties of the latest version, not necessarily of the version
					// the path names.
					return objVersionProps.Properties;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);		
				}
				return null;
			}

			// return me name
			public virtual string getName()
			{
				return name;
			}

			// check to see if we can open it
			public virtual bool isEmptyDoc(string filePath)
			{
				try
				{
					// get objver
					ObjectVersionAndProperties objVersionProps = getObjectVersionPropsFromFilePath(filePath);
					ObjVer objVer = objVersionProps.ObjVer;
					ObjectFile objFile = ((IObjectFiles)vault.ObjectFileOperations.GetFiles(objVer))[1];
					// A first file with logical size 0 counts as empty. Files of any size above 0,
					// and failures, report false.
					if(objFile.LogicalSize == 0)
						return true;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.StackTrace);
				}
				return false;
			}

			// set constituents
			public virtual bool setConstituents(string ownerFilePath, Sequence constituentFilePaths)
			{
				try
				{
					ObjectVersionAndProperties currObjVersionProps = getObjectVersionPropsFromFilePath(ownerFilePath);
					ObjVer currObjVer = currObjVersionProps.ObjVer;
					PropertyValue constituentPV = new PropertyValueClass();
					constituentPV.PropertyDef = 48;
				
					// get constituent paths
					object[] constituentIDs = new object[constituentFilePaths.size()];
					int cnt = 0;
					ForwardIterator iter = constituentFilePaths.start();
					while(!iter.atEnd())
					{
						string adFilePath = (string) iter.nextElement();
						// Each constituent path must also carry "(ID n)" in its file name. One bad
						// path makes the whole method return false without writing anything.
						int constituentID = getDocumentIdFromFilePath(adFilePath);
						constituentIDs[cnt] = new java.lang.Integer(constituentID);
						cnt++;
					}

					// set constituents
					TypedValue constituentTypedValue = new TypedValueClass();				
					// IDs are written as a multi-select lookup into property 48, the same property
					// getConstituents reads.
					constituentTypedValue.SetValue(MFDataType.MFDatatypeMultiSelectLookup, constituentIDs);
					constituentPV.TypedValue = constituentTypedValue;
					// Writes the single property straight to the owner's latest version rather
					// than to a caller-supplied collection.
					vault.ObjectPropertyOperations.SetProperty(currObjVer, constituentPV);
					return true;
				}
				catch(System.Exception)
				{
				}
				return false;
			}


			// set document metacard properties
			public virtual object setDocumentPropertiesObject(string filePath, object propertyValues)
			{
				try
				{
					// get objver
					ObjectVersionAndProperties objVersionProps = getObjectVersionPropsFromFilePath(filePath);
					// Replaces all properties of the latest version in one call. The argument must
					// be the concrete PropertyValuesClass or the cast throws and null is returned.
					objVersionProps = vault.ObjectPropertyOperations.SetAllProperties(objVersionProps.ObjVer, false, (PropertyValuesClass)propertyValues);
					return objVersionProps.Properties;
				}
				catch(System.Exception e)
				{
					ApplicationContext.log(e.Message);		
				}
				return null;
			}


			/// <summary>
			/// Shared resolver for the checkin, checkout, property and constituent methods. Any
			/// parse or lookup failure is thrown to them.
			/// </summary>
			private ObjectVersionAndProperties getObjectVersionPropsFromFilePath(string filePath)
			{
				// get id
				int iD = getDocumentIdFromFilePath(filePath);
				ObjIDClass objID = new ObjIDClass();
				// Object type 0 is used for every lookup, so only objects of that type resolve
				// from a path.
				objID.SetIDs(0, iD);
				return vault.ObjectOperations.GetLatestObjectVersionAndProperties(objID, true, false);
			}

			private int getDocumentIdFromFilePath(string filePath)
			{
				// bind to file
				string tProjectPath = filePath.Replace('\\', '/');
				tProjectPath = com.ms.vjsharp.lang.StringImpl.substring(tProjectPath, com.ms.vjsharp.lang.StringImpl.lastIndexOf(tProjectPath, "/") + 1);
				int extStartPos = com.ms.vjsharp.lang.StringImpl.lastIndexOf(tProjectPath, ".");
				if(extStartPos != -1)
					tProjectPath = com.ms.vjsharp.lang.StringImpl.substring(tProjectPath, 0, extStartPos);
				tProjectPath = com.ms.vjsharp.lang.StringImpl.substring(tProjectPath,com.ms.vjsharp.lang.StringImpl.lastIndexOf(tProjectPath, "(ID ") + 4);
				tProjectPath = com.ms.vjsharp.lang.StringImpl.substring(tProjectPath, 0 , com.ms.vjsharp.lang.StringImpl.lastIndexOf(tProjectPath, ")"));
				// A name without a numeric "(ID n)" part fails here or in the substring calls and
				// throws to the caller.
				return java.lang.Integer.valueOf(tProjectPath).intValue();
			}
		}
		// copy metacard properties to profile
		public static bool copyFromMVaultPropertiesObject(object objProperties, Profile profile)
		{
			try
			{
				PropertyValues vProps = (PropertyValues) objProperties; 
				// name
				string value = getStringPropertyInMVaultPropertiesObject(vProps, (int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName);
				if(value != null)
					profile.setValue("name", value);
				// number (mfiles has part number)
				value = getStringPropertyInMVaultPropertiesObject(vProps, 49);
				if(value != null)
					profile.setValue("number", value);
				// description, only mapped property
				value = getStringPropertyInMVaultPropertiesObject(vProps, 51);
				if(value != null)
					profile.setValue("description", value);

				// comment
                value = getStringPropertyInMVaultPropertiesObject(vProps, 52);
                if (value != null)
                    profile.setValue("Version_Comment", value);
		
				// now set the common "standard design properties"
				Profile standardDesignProperties = (Profile)profile.getValue("standardDesignProperties");
				if(standardDesignProperties == null)
					standardDesignProperties = new Profile();
			
				// pass1 - build dserv design property structure
				HashMapIterator placeHolderIter = ADToMVaultPropertyNameMap.begin();
				bool updateDesignProps = false;
				while(!placeHolderIter.atEnd())
				{
					Pair pair = (Pair) placeHolderIter.nextElement();
					Pair builtInPropId = (Pair) pair.second;
					int vautBuiltInId = ((java.lang.Integer) builtInPropId.first).intValue();
					value = getStringPropertyInMVaultPropertiesObject(vProps, vautBuiltInId);
					if(value != null)
					{
   						string ADPropName = ((string)pair.first);
						MFDataType dataType = (MFDataType) builtInPropId.second;
						// convert date
						if(dataType.Equals(MFDataType.MFDatatypeDate))
						{
							com.ms.wfc.app.Time time = new com.ms.wfc.app.Time(value);
							value = java.lang.Long.toString(time.toLong());
						}
						standardDesignProperties.setValue(ADPropName, value);
						updateDesignProps = true;
						
					}
				}

				// set the design ones
				if(updateDesignProps)
					profile.setValue("standardDesignProperties", standardDesignProperties);
				return true;
			} 
			catch(System.Exception e)
			{
				ApplicationContext.log(e.Message);
			}
			return false;
		}

		// copy profile to mdetadata
		public static bool copyToMVaultPropertiesObject(Profile profile, object objProperties, string vaultName)
		{
			try 
			{
				PropertyValues vProps = (PropertyValues) objProperties; 
				// name
				string value = (string) profile.getValue("name");
				// Empty strings count as absent. Only non-empty profile values are written, and
				// each replaces any existing entry with the same ID.
				if(value != null && value.Length > 0)
					setMVaultProperty(vProps, (int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName, value, MFilesAPI.MFDataType.MFDatatypeText, vaultName);
				// number - mfiles has part number
				value = (string) profile.getValue("number");
				if(value != null && value.Length > 0)
					setMVaultProperty(vProps, 49, value, MFilesAPI.MFDataType.MFDatatypeText, vaultName);
				// description, only mapped property
				value = (string) profile.getValue("description");
				// Description and comment are written as multi-line text, while name and number
				// are single-line text.
				if(value != null && value.Length > 0)
					setMVaultProperty(vProps, 51, value, MFilesAPI.MFDataType.MFDatatypeMultiLineText, vaultName);

				// comment
				value = (string) profile.getValue("Version_Comment");
				if(value != null && value.Length > 0)
					setMVaultProperty(vProps, 52, value, MFilesAPI.MFDataType.MFDatatypeMultiLineText, vaultName);

				// set the common "standard design properties"
				Profile standardDesignProperties = (Profile) profile.getValue("standardDesignProperties");
				// A profile without a design sub-profile gets only the four standard fields.
				if(standardDesignProperties != null)
				{
					HashMapIterator iter = ADToMVaultPropertyNameMap.begin();
					while(!iter.atEnd())
					{
						Pair pair = (Pair) iter.nextElement();
						string ADPropName = (string) pair.first;
						value = (string) standardDesignProperties.getValue(ADPropName);
						// Each non-empty design value is written with the ID and data type from
						// the map. Multi-select values may name several items separated by
						// LIST_DELIMITER, and dates must be millisecond counts.
						if(value != null && value.Length > 0)
						{
							Pair builtInPropId = (Pair) pair.second;
							int vautBuiltInId = ((java.lang.Integer) builtInPropId.first).intValue();
							MFilesAPI.MFDataType dataType = (MFilesAPI.MFDataType) builtInPropId.second;
							setMVaultProperty(vProps, vautBuiltInId, value, dataType, vaultName);
						}
					}
				}
				return true;
			} 
			catch(System.Exception e)
			{
				ApplicationContext.log(e.Message);
			}
			return false;
		}


		//
		// helper functions
		//
		
		// copy open properties object
		private static object copyMVaultPropertiesObject(object objSourceProperties, string objectName, string vaultName)
		{
		
			try
			{
				PropertyValues vSourceProps = (PropertyValues) objSourceProperties;
				// The result is a new collection, so the source collection is not changed.
				PropertyValues vProps = new PropertyValuesClass();
				for(int i=1; i<=vSourceProps.Count ; i++)
				{
					PropertyValue vSourceProp = vSourceProps[i];
					int vautBuiltInId = vSourceProp.PropertyDef;
					// intercept name copy to reflect object type
					if(vautBuiltInId == (int)MFBuiltInPropertyDefs.MFBuiltInPropertyDefName)
						setMVaultProperty(vProps, vautBuiltInId, objectName, MFilesAPI.MFDataType.MFDatatypeText, vaultName);
					else
					{
						string adPropName = toADProperyName(vautBuiltInId);
						Pair pair = (Pair) ADToMVaultPropertyNameMap.get(adPropName);
						Pair builtInPropId = (Pair) pair.second;
						MFDataType dataType = (MFDataType) builtInPropId.second;
						setMVaultProperty(vProps, vautBuiltInId, vSourceProp);
					}
				}
				return vProps;
			}
			catch(System.Exception e)
			{
				ApplicationContext.log(e.Message);
			}	
			return null;
		}

		// get string from property value
		private static string getStringPropertyInMVaultPropertiesObject(PropertyValues srcProperties, int propertyDef)
		{
			try
			{
				// Returns the display text of the first matching property, or null when it is
				// absent or the lookup throws.
				PropertyValue srcProp = srcProperties.SearchForProperty(propertyDef);
				if(srcProp != null)
					return srcProp.TypedValue.DisplayValue;
			}
			catch(System.Exception)
			{
			}
			return null;
		}



		// add property
		public static bool setMVaultProperty(PropertyValues vaultProperties, int propertyDef, string adValue, MFDataType dataType, string vaultName)
		{
			try
			{
				// Builds a fresh PropertyValue and then merges it through the other overload, so
				// an existing entry with the same ID is replaced rather than duplicated.
				PropertyValue ableProp = new PropertyValueClass();
				ableProp.PropertyDef = propertyDef;
	
				TypedValue displayTypedValue = new TypedValueClass();

				if(dataType.Equals(MFilesAPI.MFDataType.MFDatatypeDate))
				{
					// Date input is a millisecond count in text. For example "0" becomes a Time
					// for that count and then its short-date text. Non-numeric input throws, and
					// the method returns false.
					java.lang.Long timeStamp = new java.lang.Long(adValue);
					com.ms.wfc.app.Time time = new com.ms.wfc.app.Time(timeStamp.longValue());
					adValue = time.formatShortDate();
					displayTypedValue.SetValue(dataType, adValue);
				}
				else if(dataType.Equals(MFDataType.MFDatatypeMultiSelectLookup))
				{
					// make sure its the junction property
					ableProp.PropertyDef = propertyDef;

					// check for multple inputs
					string[] stringElements = adValue.Split(LIST_DELIMITER);
					object[] objValues = new object[stringElements.Length];
					for (int i = 0; i < stringElements.Length; i++)
					{
						int itemId = 0;
						// we need to search thru the list
						ValueListItemSearchResults listItems = getList(propertyDef, stringElements[i], vaultName);
						System.Collections.IEnumerator iterator = listItems.GetEnumerator();			
						while(iterator != null && iterator.MoveNext())
						{
							ValueListItem currListItem = (ValueListItem) iterator.Current;
							// Names are compared case-insensitively, and the last matching item
							// wins when several match.
							if(string.Compare(currListItem.Name, stringElements[i],true) == 0)
								itemId = currListItem.ID;
						}
						// we need to add it to the list if it does not exist
						if(itemId == 0)
							itemId = addListItemToVault(propertyDef, stringElements[i], vaultName);						
						objValues[i] = new java.lang.Integer(itemId);
					}					
					displayTypedValue.SetValue(MFDataType.MFDatatypeMultiSelectLookup, objValues);
				}
				else
				{
					displayTypedValue.SetValue(dataType, adValue);
				}
	
				ableProp.TypedValue = displayTypedValue;
				// The returned bool of the merge is ignored, and this method reports true once the
				// value is built.
				setMVaultProperty(vaultProperties, propertyDef, ableProp);
				return true;
			}
			catch(System.Exception)
			{
			}	
			return false;
		}

		
		// search list by value
		public static MFilesAPI.ValueListItemSearchResults getList(int property, string adValue, string vaultName)
		{
			// Resolves the vault through the singleton, so the static helpers work only after
			// initialization and with a bindable vault name. A null vault makes the next call
			// throw.
			VaultManager.MVault mVault = getSingleton().checkMFilesVault(vaultName);
			return mVault.getValueList(property, adValue);
		}

		// add list item
		public static int addListItemToVault(int propertyDef, string adValue, string vaultName)
		{
			// add
			VaultManager.MVault mVault = getSingleton().checkMFilesVault(vaultName);
			return mVault.addListItem(propertyDef, adValue);
		}
	

		
		// add property
		public static bool setMVaultProperty(PropertyValues vaultProperties, int propertyDef, PropertyValue metaProperty)
		{
			try
			{
				// check to see if prop is already thru merlin metacard
				int mergeCount = vaultProperties.Count;
				// Only the first entry with a matching ID is replaced. The method returns as soon
				// as one is found.
				for(int i=1; i<=mergeCount ; i++)
				{
					PropertyValue vaultProperty = vaultProperties[i];
					if(vaultProperty.PropertyDef == propertyDef)
					{
						vaultProperties[i] = metaProperty;
						return true;
					}
				}
		
				// property does not exist so just added
				vaultProperties.Add(-1, metaProperty);
				return true;
			}
			catch(System.Exception)
			{
			}	
			return false;
		}
	}
}
