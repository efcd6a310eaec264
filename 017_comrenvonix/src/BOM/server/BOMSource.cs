using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using java.lang;
using java.util;
using com.renvonix.BOM.server;
using com.renvonix.BOM;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.parametrics;
using com.renvonix.repository;
using com.renvonix.topology;
using com.ms.wfc;
using com.ms.wfc.io;
using com.fenvovio.jgl;
using Range = com.fenvovio.jgl.Range;
using HashMap = com.fenvovio.jgl.HashMap;
using Array = com.fenvovio.jgl.Array;
using Double = java.lang.Double;


namespace com.renvonix.BOM.server
{
	public partial class BOMSource : IBOMSource, IBOMTableConstants
	{
		private Design sourceDesign;
		private Integer configID;
		private bool sourceIsPart = false;
		private AssemblyHelper helper;
		private HashMap itemToDesignMap = new HashMap(true);
		private IStorage rootStorage = null;

		[System.NonSerialized]
		private Sequence parameterIDs = new Array();

		[System.NonSerialized]
		private Sequence parameterTypes = new Array();

		[System.NonSerialized]
		private Sequence parameterValues = new Array();

		[System.NonSerialized]
		private HashMap parametersBuilt = new HashMap();

		[System.NonSerialized]
		private HashMap stdDesignProps = new HashMap();

		[System.NonSerialized]
		private HashMap stdDesignPropsBuilt = new HashMap();

		/**
		* Constructor of the BOMSource class
		*/
		public BOMSource(IBOMTable table, Design sourceDesign, int configID)
		{
			this.sourceDesign = sourceDesign;
			this.configID = new Integer(configID);

			createItemMap();
			// A full load can replace designs, so the item map is built again to point at them.
			if (loadFullDesignsIfNeeded(table))
				createItemMap();
		}

		/**
		 * Maps the item reference of each part of the source to a Pair of its design and
		 * configuration, one entry per configuration used. An assembly's parts come from an
		 * AssemblyHelper built for the source configuration, which also counts the occurrences;
		 * any other source maps itself.
		 */
		private void createItemMap()
		{
			itemToDesignMap.clear();
			sourceIsPart = !(sourceDesign is DesignAssembly);
			if (sourceIsPart)
			{
				itemToDesignMap.add(sourceDesign.getOwner().getCurrentVersion().getRepositoryItemReference(), new Pair(sourceDesign, configID));
				return;
			}
			helper = new AssemblyHelper((DesignAssembly) sourceDesign, configID, false, false);
			helper.initializeStructure(false, true, configID);
			Enumeration parts = helper.getPartsListWithConfiguration();
			while (parts.hasMoreElements())
			{
				Pair part = (Pair) parts.nextElement();
				itemToDesignMap.add(((Design)part.first).getOwner().getCurrentVersion().getRepositoryItemReference(), part);
			}
		}

		/**
		 * Returns true, if a the item(ReposRef) exist in the ItemMap 
		 */
		public virtual bool designExists(RepositoryReference item, Integer configID, bool isConfigurationColumnShown)
		{
			// The map allows duplicate keys, one entry per design or configuration of an item.
			// With the configuration column shown, any entry with a matching configuration counts.
			// Otherwise only the first entry for the item is checked.
			if (isConfigurationColumnShown) {
			    bool retval = false;
			    if (itemToDesignMap.get(item) != null) {
				Range designRange = itemToDesignMap.equalRange(item);
				HashMapIterator begin = (HashMapIterator) designRange.begin;
				HashMapIterator end = (HashMapIterator) designRange.end;
				while (!begin.Equals(end)) {
				    Pair p = (Pair) begin.value();
				    if (p != null) retval = p.second.Equals(configID);
				    if (retval) break;
				    begin.advance();
				}
				return retval;
			    }
			    else return false;
			    
			}
			Pair p1 = (Pair) itemToDesignMap.get(item);
			if (p1 != null) return p1.second.Equals(configID);
			else return false;
		}

		public virtual HashMap getConstituentParts()
		{
			return itemToDesignMap;
		}

		/**
		 * Gets the Design from the first pair of the decendents
		 */
		public virtual IDesign getDesignFromReposRef(RepositoryReference targetReposRef)
		{
			Pair retval = (Pair) itemToDesignMap.get(targetReposRef);
			if (retval != null) {
				return (IDesign) retval.first;
			}
			else {
				return null;
			}
		}

		/*
		 * Gets the property values of the latest version 
		 */
		public virtual Enumeration getPropertyValues(RepositoryReference item, Integer configID, bool isConfigurationColumnShown, Enumeration attributes)
		{
			Enumeration designs = itemToDesignMap.values(item);
			Design design = null;
			/*
			 * Since we want the attributes from the latest version, so first loop thru
			 * all the versions if the partRef to find out the latest version
			 */

			if (!designs.hasMoreElements()) return null;
			// Find the latest Version 
			int latestVersion = -99;
			while (designs.hasMoreElements()) {
				Pair p = (Pair) designs.nextElement();
				Design a = (Design) p.first;
				int latest = a.getOwner().getCurrentVersion().getVersionNumber();
				if (latest > latestVersion) {
					latestVersion = latest;
					design = a;
				}
			}
			IWorkspace workspace = design.getOwner();

			// Get the got the LatestDesignProperties
			Sequence properties = new Array();
			// Exactly one string is added per attribute, in attribute order, so the cells line up
			// with the requested columns.
			while (attributes.hasMoreElements()) {
				Pair prop = (Pair) attributes.nextElement();
				String propertyID = (String) prop.first;
				int propertyType = ((Integer) prop.second).intValue();

				string value;

				if (propertyID.Equals("ID_42B49253_FE2F_49a1_A5AF_7B2706A78B6A"))
				{
					Integer nOccurrences;

					// A part as the source counts as one occurrence. Without a configuration
					// column, the count comes from the first map entry for the item.
					if (sourceIsPart)
					{
						nOccurrences = new Integer(1);
					}
					else if(!isConfigurationColumnShown)
					{
						int occurrenceCount=0;
						Enumeration enum1 = itemToDesignMap.values(item);
						Pair myPair=null;
						if(designs!=null)
						{
							myPair = (Pair)enum1.nextElement();
						}
						occurrenceCount+=helper.getPartOccurrenceCount((Design)myPair.first);
						nOccurrences=new Integer(occurrenceCount);
					}
					else
					{
						nOccurrences = new Integer(helper.getPartOccurrenceCountForConfiguration(design, configID));
					}

					properties.add(nOccurrences.ToString());
				}
				else if (propertyID.Equals("ID_41B364E9_07E7_4b56_A5D6_0440AD3DC43E")) // Mass
				{
					// Is it an assy or part?
					DesignSession rootSession = (DesignSession)design.getWorkspace().getDesignSession();
					// Bodies must be loaded for this configuration before getMassProperties, or
					// there is no geometry to measure. Assemblies load light part bodies and parts
					// load their own body.
					if (design is DesignAssembly)
						rootSession.loadLightPartBodies(false, configID);
					else
						rootSession.loadBodyForLightWorkspace(configID);
					// Now, get the design and create the Mass string
					value = "";

					double massValue = 0.0;
					// Any failure leaves an empty cell instead of aborting the whole row. A null
					// MassProperties gives a formatted zero mass.
					try
					{
						MassProperties mprops = design.getMassProperties(1.0E-3, configID);
						if(mprops!=null)
							massValue = mprops.getMass();
						Measurement massMeasurement = new Measurement(massValue, getMassFormat());
						value = massMeasurement.getMeasurementString(false);
					}
					catch (System.Exception)
					{
					}
					properties.add(value);
				}
				else if (propertyID.Equals("ID_CONFIGURATION_NAME"))
				{
					String configName = "";
					if (design.getConfigurationById(configID) != null)
						configName = design.getConfigurationById(configID).getName();
					properties.add(configName); 
				}
				else if (propertyID.Equals("ID_PART_CONFIGURATION_NAME"))
				{
					String PartConfigName = "";
					String partName = design.getOwner().getName();
					// The configuration name is added only when the design has more than one
					// configuration, for example "Bracket - Long". A single-configuration part
					// shows just its workspace name.
					if (design.getConfigurationCount() > 1 && design.getConfigurationById(configID) != null)
					{
						PartConfigName = design.getConfigurationById(configID).getName();
					}
					if ((partName != null) && (PartConfigName.Length!=0)) partName = partName + " - " + PartConfigName;
					properties.add(partName);
				}
				else if ((propertyType & 2) == 2) // workspace property
				{
					String val = (String) workspace.getProperty(propertyID);
					properties.add((val != null ) ? val : "");
				}
				else if ((propertyType & 1) == 1) // standard design property
				{
					bool designFullLoaded = false;
					// Build up the cache.
					Integer stdDesignPropsBuiltVersionNum = (Integer) stdDesignPropsBuilt.get(item);
					RepositoryVersionReference thisVersionRef = getLatestVersion(item);
					// The cache is rebuilt when no version is recorded for this item or the
					// recorded version differs from the latest one.
					if (stdDesignPropsBuiltVersionNum == null || stdDesignPropsBuiltVersionNum.intValue() != thisVersionRef.getVersionNumber())
					{
						stdDesignProps.clear();
						stdDesignPropsBuilt.clear();
						designFullLoaded = buildStandardDesignPropInfo(design, item);
					}
					// Get thru a function, since it involves checking against the cached design too.
					properties.add(getStandardDesignPropertyValue(design, configID, propertyID, designFullLoaded));
				}
				else if ((propertyType & 16) == 16) // parameter
				{
					bool designFullLoaded = false;
					// Build up the cache.
					Integer parametersBuiltVersionNum = (Integer) parametersBuilt.get(item);
					RepositoryVersionReference thisVersionRef = getLatestVersion(item);
					if (parametersBuiltVersionNum == null || parametersBuiltVersionNum.intValue() != thisVersionRef.getVersionNumber())
					{
						parameterIDs.clear();
						parameterTypes.clear();
						parameterValues.clear();
						parametersBuilt.clear();
						designFullLoaded = buildParametersInfo(design, item, configID);
					}
					// Get thru a function, since it involves checking against the cached design too.
					properties.add(getParameterValue(design, configID, propertyID, designFullLoaded));
				}
				else
				{
					properties.add("");
				}
			}
			return properties.elements();
		}

		/**
		 * A function to get the parameter value of the design. Can be called with either 
		 * a full design, or a cached version.
		 */
		public virtual String getParameterValue(Design design, Integer configID, String propertyID, bool designFullLoaded)
		{
			string retVal = "";
			if (designFullLoaded)
			{
				Integer designActiveID = design.getActiveConfiguration().getId();
				Sequence valSeq = null;
				try
				{
					// Parameters are switched to the requested configuration only while reading.
					// The finally block reactivates the original configuration with the values
					// saved here, so the design is left as it was found.
					if (!designActiveID.Equals(configID))
					{
						valSeq = design.getConfigurationContext().activateParametersForConfiguration(configID, null);
					}
					IParameter p = design.getParameterTable().findParameter(propertyID);
					if (p != null) 
					{
						retVal = getParameterValueString(design, p, null, p.getType(), designFullLoaded);
					}
				}
				finally
				{
					// deactivate what we've activated.
					design.getConfigurationContext().activateParametersForConfiguration(designActiveID, valSeq);
				}
			}
			else
			{
				// Names are stored lower-cased when the cache is built, so the lookup must
				// lower-case too. idx is the column of this parameter in every cached value row.
				int idx = parameterIDs.indexOf(propertyID.ToLower());
				if (idx < 0) return retVal;
				int parameterType = ((Integer) parameterTypes.at(idx)).intValue();
				// Now for the selected configuration...
				ForwardIterator iter = parameterValues.start();
				while (iter.hasMoreElements()) {
					Pair values = (Pair) iter.get();
					// The cache holds one value row per configuration id, and the first row with a
					// matching id is used. No matching row gives an empty string.
					if (((Integer)values.first).Equals(configID)) {
						Object o = ((Sequence) values.second).at(idx);
						retVal = getParameterValueString(design, null, o, parameterType, designFullLoaded);
						break;
					}
					iter.advance();
				}
			}
			return retVal;
		}

		/* 
		 * Find and return the latest version of the design.
		 */
		public virtual RepositoryVersionReference getLatestVersion(RepositoryReference item)
		{
			Enumeration designs = itemToDesignMap.values(item);
			Design design = null;

			// Now, check to find the latest version.
			if (!designs.hasMoreElements()) return null;
			// Find the latest Version 
			int latestVersion = -99;
			while (designs.hasMoreElements()) {
				Pair p = (Pair) designs.nextElement();
				Design a = (Design) p.first;
				int latest = a.getOwner().getCurrentVersion().getVersionNumber();
				if (latest > latestVersion) {
					latestVersion = latest;
					design = a;
				}
			}
			// This is the current version of the workspace that owns the newest design. It is null
			// only when the item has no entries.
			return (design != null) ? design.getOwner().getCurrentVersion() : null;
		}

		/**
		 * Build up the cache, for what the parameter values are (if cached) and their
		 * types. 
		 *
		 * Returns how much could be build up in cache.
		 */
		private bool buildParametersInfo(Design design, RepositoryReference item, Integer configurationID)
		{
		bool designFullLoaded = false;
		// Now, check to find the latest version.
		RepositoryVersionReference thisVersionRef = getLatestVersion(item);

		IStream paramStream = getParameterStream(design);

		try
		{
			if (paramStream != null)
			{
				MemoryStream ps = new MemoryStream();
				com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(paramStream, ps);
				ps.setPosition(0);

				// The data is already copied into memory, so the COM stream is released at once.
				// It is set to null so the finally block does not release it twice.
				Marshal.ReleaseComObject(paramStream);
				paramStream = null;

				bool finished = false;
				// The stream is read block after block until a read throws at the end of the data.
				// Each block is a count N, then N pairs of (UTF name, int type), then a row count
				// R, then R rows of (int configuration id, N values). Types 0, 1 and 3 are read as
				// doubles and all others as ints. Every block appends to the same sequences.
				while (!finished)
				{
					try
					{
						int totalRealParams = ps.readInt();

						// Now read all the parameter names, and types.
						for (int i = 0; i < totalRealParams; i++)
						{
							String pName = ps.readUTF();
							parameterIDs.add(pName.ToLower());

							int type = ps.readInt();
							parameterTypes.add(new Integer(type));
						}

						// Now get the actual values from the paramStream
						int noRows = ps.readInt();
						for (int i = 0; i < noRows; i++)
						{
							Integer k = new Integer(ps.readInt());

							Sequence values = new Array();
							for (int j = 0; j < totalRealParams; j++)
							{
								int type = ((Integer)parameterTypes.at(j)).intValue();
								if ((type == 0) ||  // distance
									(type == 1) ||  // angle
									(type == 3))    // real
								{
									double v = ps.readDouble();
									values.add(new Double(v));
								}
								else // Int
								{
									int v = ps.readInt();
									values.add(new Integer(v));
								}
							}
							Pair p = new Pair(k, values);
							parameterValues.add(p);
						}
					}
					catch (System.Exception)
					{
						finished = true;
					}
					finally
					{
						// The version is recorded on every pass, including the one that ends the
						// loop. This marks the item as cached for its latest version, so later
						// calls skip the rebuild.
						parametersBuilt.add(item, new Integer(thisVersionRef.getVersionNumber()));
					}
				}
			}
			else
			{
				// No parameter stream means nothing could be cached. Returning true tells callers
				// to read values from the fully loaded design instead.
				designFullLoaded = true;
			}
		}
		catch (System.Exception)
		{
		}
		finally
		{
			if (paramStream != null)
			{
				Marshal.ReleaseComObject(paramStream);
				paramStream = null;
			}
			// rootStorage is opened by getParameterStream and must be released here once the
			// stream is done.
			if (rootStorage != null)
			{
				Marshal.ReleaseComObject(rootStorage);
				rootStorage = null;
			}
		}
		return designFullLoaded;
	}

	/**
	 * Build up the cache, for what the standard design properties are
	 *
	 * Returns how much could be build up in cache.
	 */
	private bool buildStandardDesignPropInfo(Design design, RepositoryReference item)
	{
		bool designFullLoaded = false;
		// Now, check to find the latest version.
		RepositoryVersionReference thisVersionRef = getLatestVersion(item);

		IStream propStream = getStandardDesignPropStream(design);
		try
		{
			if (propStream != null)
			{
				MemoryStream ps = new MemoryStream();
				com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(propStream, ps);
				ps.setPosition(0);

				Marshal.ReleaseComObject(propStream);
				propStream = null;

				bool finished = false;
				// Same block loop as the parameter cache. Each block is a configuration count C,
				// then for each configuration an int id, a property count P, and P pairs of UTF
				// key and value. Values are keyed by (property name, configuration id).
				while (!finished)
				{
					try
					{
						int configIDs = ps.readInt();
						for (int j = 0; j < configIDs; j++)
						{
							Integer k = new Integer(ps.readInt());
							int totalProps = ps.readInt();
							for (int i = 0; i < totalProps; i++)
							{
								String propK = ps.readUTF();
								String propV = ps.readUTF();
								stdDesignProps.add(new Pair(propK, k), propV);
							}
						}
					}
					catch (System.Exception)
					{
						finished = true;
					}
					finally
					{
						stdDesignPropsBuilt.add(item, new Integer(thisVersionRef.getVersionNumber()));
					}
				}
			}
			else
			{
				designFullLoaded = true;
			}
		}
		catch (System.Exception)
		{
		}
		finally
		{
			if (propStream != null)
			{
				Marshal.ReleaseComObject(propStream);
				propStream = null;
			}
			if (rootStorage != null)
			{
				Marshal.ReleaseComObject(rootStorage);
				rootStorage = null;
			}
		}	
		return designFullLoaded;
	}

	private MeasurementFormat getMassFormat()
	{
		// Mass is always formatted in the source design's units, with a leading zero shown.
		IEngineeringWorkspace workspace = sourceDesign.getOwner();
		MeasurementFormat format = workspace.getMassFactory().newFormat();
		format.setShowLeadingZero(true);
		return format;
	}

	private MeasurementFormat getDistanceFormat(Design design)
	{
		// distance format should be based on the design Owners unit preference
		IEngineeringWorkspace workspace = sourceDesign.getOwner();
		MeasurementFormat format = workspace.getDistanceFactory().newFormat();

		IEngineeringWorkspace workspaceItem = design.getOwner();
		double unitConvFactor = workspaceItem.getDefaultUnitConversionFactor();
		format.setConversionFactor(unitConvFactor);

		return format;
	}

	private MeasurementFormat getAngleFormat()
	{
		IEngineeringWorkspace workspace = sourceDesign.getOwner();
		MeasurementFormat format = workspace.getAngleFactory().newFormat();

		return format;
	}

	private IStream getParameterStream(Design design)
	{
		IStream stream = null;
		String fileName = "";
		java.io.File storageFile = design.getWorkspace().getSerializedWorkspaceFile();
		if ((storageFile != null) && storageFile.exists())
		{
			fileName = storageFile.getAbsolutePath();
		}

		try
		{
			// The root storage is opened read-only, transacted and deny-none, so the file can stay
			// open elsewhere. The stream inside is opened share-exclusive, as COM structured
			// storage requires for streams. Either failure returns null, and the caller must
			// release rootStorage.
			Ole32API.StgOpenStorage(fileName, null, STGM.STGM_TRANSACTED | STGM.STGM_SHARE_DENY_NONE | STGM.STGM_READ, System.IntPtr.Zero, 0, ref rootStorage);
		}
		catch (System.Exception)
		{
			return stream;
		}

		try
		{
			System.UInt32 dwMode = System.Convert.ToUInt32(STGM.STGM_READ | STGM.STGM_SHARE_EXCLUSIVE); 
			rootStorage.OpenStream("DESIGN_PARAMETER_DATA", System.IntPtr.Zero, dwMode, 0, ref stream);
		}
		catch (System.Exception)
		{
			return stream;
		}
		return stream;
	}

	private String getParameterValueString(Design design, IParameter parameter, Object paramValue, int parameterType, bool designFullLoaded)
	{
		String retVal = "";
		// Type codes are 0 distance, 1 angle, 2 integer and 3 real. Any other code gives an empty
		// string. In the cached path paramValue must be a Double for 0, 1 and 3 and an Integer for
		// 2, which matches how buildParametersInfo stores them.
		switch (parameterType)
		{
		case 0: // distance
			double vD;
			if (!designFullLoaded)
				vD = ((Double)paramValue).doubleValue();
			else
				vD = parameter.getDoubleValue();
			Measurement m = new Measurement(vD, getDistanceFormat(design));
			retVal = m.getMeasurementString(false);
			break;
		case 1: // angle
			double vA;
			if (!designFullLoaded)
				vA = ((Double)paramValue).doubleValue();
			else
				vA = parameter.getDoubleValue();
			Measurement m1 = new Measurement(vA, getAngleFormat());
			retVal = m1.getMeasurementString(false);
			break;
		case 3: // real
			retVal = !designFullLoaded ? ((Double)paramValue).ToString() : parameter.getValue().ToString();
			break;
		case 2: // integer
			retVal = !designFullLoaded ? ((Integer)paramValue).ToString() : parameter.getValue().ToString();
			break;
		}
		return retVal;
	}

	private IStream getStandardDesignPropStream(Design design)
	{
		IStream stream = null;
		String fileName = "";
		java.io.File storageFile = design.getWorkspace().getSerializedWorkspaceFile();
		if ((storageFile != null) && storageFile.exists())
		{
			fileName = storageFile.getAbsolutePath();
		}

		try
		{
			Ole32API.StgOpenStorage(fileName, null, STGM.STGM_TRANSACTED | STGM.STGM_SHARE_DENY_NONE | STGM.STGM_READ, System.IntPtr.Zero, 0, ref rootStorage);
		}
		catch (System.Exception)
		{
			return stream;
		}

		try
		{
			System.UInt32 dwMode = System.Convert.ToUInt32(STGM.STGM_READ | STGM.STGM_SHARE_EXCLUSIVE); 
			rootStorage.OpenStream("STANDARD_DESIGN_PROP_DATA", System.IntPtr.Zero, dwMode, 0, ref stream);
		}
		catch (System.Exception)
		{
			return stream;
		}
		return stream;
	}

	private String getStandardDesignPropertyValue(Design design, Integer configID, String propertyID, bool designFullLoaded)
	{
		String retVal = "";
		// For the active configuration the workspace profile holds current values, so it is tried
		// first. A missing value falls through to the per-configuration lookup.
		if (design.getActiveConfiguration().getId().Equals(configID))
		{
			// The easiest, through the design owner (workspace).
			IWorkspace workspace = design.getOwner();
			Object valObj = workspace.getProperty("standardDesignProperties");
			if (valObj is Profile)
			{
				retVal = (String)((Profile)valObj).getValue(propertyID);
				if (retVal != null)
					return retVal;
			}
		}

		// Now get the value from the design.
		if (designFullLoaded)
		{
			Profile dp = null;
			DesignConfiguration dc = (DesignConfiguration)design.getConfigurationById(configID);
			if (dc != null)
				dp = dc.getStandardDesignProperties();
			retVal = ((dp != null) ? (String)dp.getValue(propertyID) : null);
		}
		else
		{
			// Get from the hash. 
			retVal = (String)stdDesignProps.get(new Pair(propertyID, configID));
		}
		return ((retVal != null) ? retVal : "");
	}

	/**
	 * A function to decide what design parameter to load. 
	 *
	 * If double parameters are located, load the complete design. 
	 *
	 * Else, we will load the design parameters seperately.
	 *
	 * returns true if a complete design was loaded.
	 * returns false if a complete design was not loaded.
	 */
	private bool loadFullDesignsIfNeeded(IBOMTable table)
	{
		bool designFullLoaded = false;
		bool needsFullDesign = false;

		// Need to find out if we need to load the Entire design.
		Enumeration columns = table.getColumnHeaders(false).elements();
		while (columns.hasMoreElements()) {
			IBOMColumnHeader header = (IBOMColumnHeader) columns.nextElement();
			Integer columnType = new Integer(header.getPropertyType());
			// Only real parameters (data type 3) and standard design properties force a full load.
			// Other column types are served from cache streams or the workspace.
			if (((columnType.intValue() == 16) && (header.getDataType() == 3)) ||  // real parameter
			    (columnType.intValue() == 1))                                        // standard design property
			{
				needsFullDesign = true;
				break;
			}
		}

		if (!needsFullDesign)
			return designFullLoaded;

		// Now read in the parameters.
		Enumeration itemsMapKeys = itemToDesignMap.keys();
		// Keys and values are walked in step, on the assumption that both enumerations visit
		// entries in the same order.
		Enumeration itemsMapValues = itemToDesignMap.elements();
		while (itemsMapKeys.hasMoreElements()) {
			RepositoryReference repositoryReference=(RepositoryReference) itemsMapKeys.nextElement();
			Pair designPair=(Pair) itemsMapValues.nextElement();
			Design design = (Design) designPair.first;
			Integer configID=(Integer)designPair.second;

			// First, check if a parameter stream exists.

			// Get stream
			IStream paramStream = getParameterStream(design);
			// Only parts without a cached parameter stream are fully loaded; assemblies are never
			// loaded here. The stream is opened just to test that it exists and is released right
			// away.
			if ((paramStream == null) && !(design is DesignAssembly))
			{
				DesignSession rootSession = (DesignSession)design.getWorkspace().getDesignSession();
				rootSession.loadLightPartBodies(false, configID);
				rootSession.loadFullWorkspace();
				designFullLoaded = true;
			}
			if (paramStream != null)
			{
				Marshal.ReleaseComObject(paramStream);
				paramStream = null;
			}

			if (rootStorage != null)
			{
				Marshal.ReleaseComObject(rootStorage);
				rootStorage = null;
			}
		}
		return designFullLoaded;
	}
	}
}
