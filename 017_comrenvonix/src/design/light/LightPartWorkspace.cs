/*
 * Opens a part in a light form, built from the mesh data in an OLE compound file, and restores its
 * full topology later when asked. newWorkspace runs initialize, which reads the MESH_DATA stream
 * through loadLightSolid into a LightSolidBody that holds one LightFace per face ID and one
 * LightEdge per edge ID. initialize then wraps that body in a LightPart together with the
 * configurations read from the same storage. loadBody copies a configuration's SAB_DATA stream to
 * a temporary file, restores it into that configuration's topology context and records the
 * resulting TopologyState. The shared loadState field moves from 0 to 1 when the active
 * configuration's body is restored, and to 2 after setStateToFullyLoaded. The light wrappers check
 * loadState, or isLoaded for their own configuration, to choose between answering from the mesh
 * data and forwarding to the restored topology.
 */
using System;
using java.lang;
using java.util;
using com.renvonix.utils;
using com.renvonix.design.server;
using com.renvonix.geometry;
using System.Runtime.InteropServices;
using com.fenvovio.jgl;
using com.renvonix.admin;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.ms.com;
using com.renvonix.os;
using com.renvonix.net;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.engineering.server;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;
using HashSet = com.fenvovio.jgl.HashSet;
using IStorage = com.renvonix.utils.IStorage;
using IStream = System.Runtime.InteropServices.ComTypes.IStream;

namespace com.renvonix.design.light
{
	/// <summary>
	/// Instances come only from newWorkspace, because the constructor is private. Until loadBody
	/// succeeds, the workspace offers only the part's light data. Export and lookup calls that need
	/// real topology then report a problem or return null.
	/// </summary>
	public class LightPartWorkspace : com.renvonix.design.server.DesignWorkspace, ILightPartWorkspace
	{
		/// <summary>
		/// Declared as EngineeringSession but holds the DesignSession passed to newWorkspace. It is
		/// assigned only after initialize has returned true, so it is still null while initialize
		/// runs.
		/// </summary>
		private EngineeringSession session;
		/// <summary>
		/// Load level shared by the workspace and the light wrappers built on it. It is 0 from
		/// construction, 1 once loadBody has restored a SolidBody from the active configuration's
		/// stream, and 2 once setStateToFullyLoaded has run. Some checks accept any nonzero value
		/// and others demand exactly 1 or exactly 2, so the three values cannot be swapped for one
		/// another.
		/// </summary>
		private int loadState;
		/// <summary>
		/// Maps a configuration ID to the TopologyState that loadBody restored for it.
		/// isLoaded(Integer) looks only for an entry here, so a configuration counts as loaded as
		/// soon as its state is stored, whatever loadState holds.
		/// </summary>
		private HashMap topologyStateMap;

		//--------------------------------------------------
		// properties array locaitons
		//--------------------------------------------------
		private static int INDEX_PART_NAME = 0;
		/// <summary>
		/// These positions follow the order in which loadLightSolid appends to its properties
		/// array: name, units, density, configuration ID. initialize reads them back with at(), so
		/// changing either side alone mixes up the part properties.
		/// </summary>
		private static int INDEX_UNITS = 1;
		private static int INDEX_DENSITY = 2;
		private static int INDEX_CONFIG_ID = 3;

		//------------------------------------------------------------------------
		// constructor
		//------------------------------------------------------------------------
		private LightPartWorkspace(RepositoryVersionReference originalVersion) : base(originalVersion)
		{
			// Starting at 0 makes getTopologyContext return null, and makes the export methods
			// report instead of exporting, until loadBody succeeds.
			this.loadState = 0;
			this.topologyStateMap = new HashMap();
		}
		//------------------------------------------------------------------------
		// factory method
		//------------------------------------------------------------------------
		public static LightPartWorkspace newWorkspace(DesignSession targetSession, RepositoryVersionReference originalVersion, IStorage rootStorage)
		{
			LightPartWorkspace lightPartWorkspace = new LightPartWorkspace(originalVersion);
			bool success = false;
			// initialize returns false when the MESH_DATA stream cannot be opened or read. The
			// partly built workspace is then dropped, and the caller gets null instead of an
			// object with no design. An exception thrown while reading the configuration stream is
			// not caught there and leaves this method as an exception.
			success = lightPartWorkspace.initialize(rootStorage, targetSession);
			LightPartWorkspace result;
			if (success)
			{
				// The session is stored only on success. initialize receives the session as a
				// parameter, so it does not read this field.
				lightPartWorkspace.session = targetSession; 
				result = lightPartWorkspace;
			}
			else
			{
				result = null;
			}
			return result;
		}
		//------------------------------------------------------------------------
		// getSession
		//------------------------------------------------------------------------
		public DesignSession getSession()
		{
			// The cast gives back the declared type of the DesignSession that newWorkspace stored.
			// LightPart and LightSolidBody reach the root session through this call.
			return (DesignSession) this.session;
		}
		//------------------------------------------------------------------------
		// getTopologyContext
		//------------------------------------------------------------------------
		public override TopologyContext getTopologyContext()
		{
			TopologyContext result;
			// While nothing is loaded, the base topology context is hidden and callers see null.
			// Any nonzero loadState, 1 or 2, exposes it.
			if (this.loadState == 0)
			{
				result = null;
			}
			else
			{
				result = base.getTopologyContext();
			}
			return result;
		}
		//------------------------------------------------------------------------
		// getLoadState
		//------------------------------------------------------------------------
		public int getLoadState()
		{
			return this.loadState;
		}
		//------------------------------------------------------------------------
		// getActiveTopologyState
		//------------------------------------------------------------------------
		public TopologyState getActiveTopologyState()
		{
			// Reads the active configuration ID from the LightPart that initialize installed as
			// the design, so it depends on initialize having succeeded.
			Integer activeConfigurationId = ((LightPart)this.getOwnedDesignLocal()).getActiveConfigurationId();
			return this.getActiveTopologyState(activeConfigurationId);
		}
		//------------------------------------------------------------------------
		// getActiveTopologyState
		//------------------------------------------------------------------------
		public TopologyState getActiveTopologyState(Integer configurationId)
		{
			// Returns whatever loadBody stored for the ID. isLoaded(Integer) reads a null result
			// here as "not loaded for that configuration".
			return (TopologyState)this.topologyStateMap.get(configurationId);
		}
		//------------------------------------------------------------------------
		// isLoaded
		//------------------------------------------------------------------------
		public bool isLoaded()
		{
			bool result;
			// Both 1 and 2 count as loaded. Loading a configuration other than the active one
			// leaves loadState at 0, so this can stay false while isLoaded(Integer) is true for
			// that configuration.
			if (this.loadState == 0)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		//------------------------------------------------------------------------
		// isLoaded
		//------------------------------------------------------------------------
		public bool isLoaded(Integer configurationId)
		{
			bool result;
			// A null ID falls back to the workspace-wide flag, and any other ID is checked only in
			// topologyStateMap. Example: after loadBody(source, 5) for the non-active
			// configuration 5, isLoaded(5) is true while isLoaded(null) stays false, because
			// loadState is still 0.
			if (configurationId == null)
			{
				result = this.isLoaded();
			}
			else
			{
				if (this.getActiveTopologyState(configurationId) != null)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}
		//------------------------------------------------------------------------
		// loadbody
		//------------------------------------------------------------------------
		public bool loadBody(ISerializedWorkspace source, Integer configurationId)
		{
			// The argument is moved to the local side and narrowed to the concrete
			// SerializedWorkspace. Its getStorageFile supplies the path that the other overload
			// opens.
			Orb.getSingleton().moveObjectLocal(source);
			return this.loadBody((SerializedWorkspace)Orb.getSingleton().narrow(source), configurationId);
		}
		//------------------------------------------------------------------------
		// loadbody
		//------------------------------------------------------------------------
		public bool loadBody(SerializedWorkspace source,Integer configurationId)
		{
			// A configuration that already has a stored state is not restored again. The method
			// returns true at once and keeps the first restored state.
			if (!this.isLoaded(configurationId))
			{
				DesignConfiguration designConfiguration = null;
				// design is null only before initialize finishes. With a design present, a
				// configuration that is not in sync with the active one is refused with false
				// before the file is opened.
				if (this.design != null)
				{
					designConfiguration = (DesignConfiguration)this.design.getConfigurationById(configurationId);
					if (!designConfiguration.isInSyncWithActiveConfig())
					{
						return false;
					}
				}
				// Each of these three is set to null as soon as it is released or used up. The
				// finally block below then releases or deletes only what is still held, on every
				// exit path.
				IStorage rootStorage = null;
				IStream iStream = null;
				string tempFileName = null;
				try
				{
					string absolutePath = source.getStorageFile().getAbsolutePath();
					// Opens the compound file read-only and denies writers while it is open. The
					// root storage comes back through the ref argument.
					Ole32API.StgOpenStorage(absolutePath, null, STGM.READ | STGM.SHARE_DENY_WRITE, System.IntPtr.Zero, 0u, ref rootStorage);
					bool autographTablesLoaded = false;
					// Autograph tables are imported from this storage only when the helper reports
					// none for this workspace ID. The resulting flag is also passed, negated, as
					// the last argument of restoreFromFile below.
					autographTablesLoaded = HelperXYZ.getSingleton().autographTablesLoaded(this.getWorkspaceID());
					if (!autographTablesLoaded)
					{
						autographTablesLoaded = com.renvonix.design.rose.DesignPartSponsor.importAuotgraphTables(this.getWorkspaceID(), rootStorage);
					}
					// A null ID, or the active configuration, reads the primary SAB_DATA stream;
					// any other configuration reads "<id>_SAB_DATA". Example: with active
					// configuration 1, configuration 7 reads 7_SAB_DATA and is treated as
					// non-primary.
					string streamPrefix = "SAB_DATA";
					Integer activeConfigId = ((LightPart)this.getOwnedDesignLocal()).getActiveConfigurationId();
					bool isPrimaryStream = true;
					if (configurationId != null && !configurationId.Equals(activeConfigId))
					{
						string streamSuffix = "_SAB_DATA";
						streamPrefix = configurationId.ToString() + streamSuffix;
						isPrimaryStream = false;
					}
					try
					{
						// A failed open is caught without logging. iStream then stays null, and
						// the checks below choose between a fallback stream and an error.
						rootStorage.OpenStream(streamPrefix, System.IntPtr.Zero, System.Convert.ToUInt32(STGM.SHARE_EXCLUSIVE), 0u, ref iStream);
					}
					catch (System.Exception)
					{
					}
					if (iStream == null)
					{
						// Only the primary stream has a fallback, IMPORT_DATA. If that is also
						// missing, the failure is printed and logged and false is returned. A
						// non-primary configuration without a stream throws instead, and the outer
						// catch turns that into false.
						if (isPrimaryStream)
						{
							try
							{
								rootStorage.OpenStream("IMPORT_DATA", System.IntPtr.Zero, System.Convert.ToUInt32(STGM.SHARE_EXCLUSIVE), 0u, ref iStream);
							}
							catch (System.Exception exception2)
							{
								java.lang.System.@out.println("Failed to find SAB data for " + this.getName());
								ApplicationContext.logException(new java.lang.Exception(LString.getLocalizedString("SERVER_FAILED_TO_FIND_1_0", exception2.Message)));
								return false;
							}
						}
						else
						{
							string message = "Failed to find SAB data stream: ";
							string streamName = streamPrefix;
							throw new System.Exception(message + streamName);
						}
					}
					// Resolves a null argument to the active ID, so the body lookup, topology
					// context and map key below all use a concrete configuration.
					Integer configurationId2 = ((configurationId == null) ? activeConfigId : configurationId);
					LightPart lightPart = (LightPart)this.getOwnedDesignLocal();
					// For a configuration not yet cached, this may read that configuration's mesh
					// stream from the serialized workspace, through
					// LightPart.getSolidBodyForConfiguration. The cast expects a LightSolidBody.
					LightSolidBody lightSolidBody = (LightSolidBody)lightPart.getSolidBodyForConfiguration(configurationId2);
					int currentStateID = lightSolidBody.getCurrentStateID();
					// A negative state ID leaves nothing to restore. When a design configuration
					// exists, its in-sync value is set to 2; false is then returned and
					// topologyStateMap is left unchanged.
					if (currentStateID < 0)
					{
						java.lang.System.@out.println(" !!!!!!!!!!!! LightPartWorkspace.loadBody() ... ");
						java.lang.System.@out.println("                 Found SAB stream without valid current state ");
						if (designConfiguration != null)
						{
							designConfiguration.setIsInSyncWithActiveConfig(2);
							java.lang.System.@out.println("                 Skiping SAB stream for configuration: " + designConfiguration.getName());
						}
						return false;
					}
					// restoreFromFile takes a file path, so the stream is first copied to a
					// temporary .sab file. The finally block deletes that file whether the restore
					// succeeds or fails.
					tempFileName = OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
					FileHelper.copyIStreamToFile(iStream, tempFileName);
					// The stream and storage are released before the restore, so the compound file
					// is no longer held open. Setting them to null stops the finally block from
					// releasing them a second time.
					Marshal.ReleaseComObject(iStream);
					iStream = null;
					Marshal.ReleaseComObject(rootStorage);
					rootStorage = null;
					TopologyContext topologyContextForConfiguration = this.getTopologyContextForConfiguration(configurationId2, false);
					Array stateIdsToRestore = new Array();
					// Only the body's current state ID is requested, so a single state is expected
					// back; the first element of the result is used.
					stateIdsToRestore.add(new Integer(currentStateID));
					Sequence states = topologyContextForConfiguration.restoreFromFile(tempFileName, false, false, stateIdsToRestore, !autographTablesLoaded);
					// The restored state is recorded under the resolved ID. From this line on,
					// isLoaded for that configuration is true, even if the steps below leave
					// loadState unchanged.
					TopologyState topologyState = (TopologyState)states.elements().nextElement();
					this.topologyStateMap.add(configurationId2, topologyState);
					TopologyContainer all = topologyContextForConfiguration.getAll();
					ITopologyObject iTopologyObject = null;
					// The first object in the restored context is taken as the body. An empty
					// context leaves it null, and the type test below then rejects it.
					if (all.countContents() > 0)
					{
						iTopologyObject = all.get(0);
					}
					// Only a SolidBody restored from the primary stream becomes the design's solid
					// body and raises loadState to 1. A non-primary configuration goes into the
					// map but leaves loadState where it was.
					if (iTopologyObject is SolidBody)
					{
						if (isPrimaryStream)
						{
							((DesignPart)this.design).setSolidBody((SolidBody)iTopologyObject);
							this.loadState = 1;
						}
					}
					((DesignPart)this.design).updateFeatureColorTable(configurationId2);
					// true is returned once the state is stored and the feature colours are
					// updated, even when the first object was not a SolidBody.
					return true;
				}
				catch (System.Exception)
				{
					// Any failure above, including the missing-stream exception, ends here as
					// false after a console line. The finally block still cleans up.
					java.lang.System.@out.println("Exception in LightPartWorkspace.loadBody() : DesignWorkspace.getName() = " + this.getName());
					return false;
				}
				finally
				{
					// tempFileName is non-null only once getTempFileName has been reached. The
					// copy is deleted on success and on failure alike.
					if (tempFileName != null)
					{
						System.IO.FileInfo tempFile = new System.IO.FileInfo(tempFileName);
						if (tempFile.Exists)
						{
							tempFile.Delete();
						}
					}
					// Reached with a live stream only when an exception struck between opening it
					// and the early release above.
					if (iStream != null)
					{
						Marshal.ReleaseComObject(iStream);
						iStream = null;
					}
					if (rootStorage != null)
					{
						Marshal.ReleaseComObject(rootStorage);
						rootStorage = null;
					}
				}
			}
			// Reached only when the configuration already had a stored state.
			return true;
		}
		//------------------------------------------------------------------------
		// setStateToFullyLoaded
		//------------------------------------------------------------------------
		public void setStateToFullyLoaded()
		{
			// The level is raised before the light topology is released. Code that tests for 2
			// therefore turns to the restored topology rather than to the face and edge maps that
			// are about to become null.
			this.loadState = 2;
			// Covers every body cached in the part's configuration map, not only the main body.
			Sequence cachedConfigurationBodies = ((LightPart)this.getOwnedDesignLocal()).getCachedConfigurationBodies();
			ForwardIterator forwardIterator = cachedConfigurationBodies.start();
			while (!forwardIterator.atEnd())
			{
				// Each element is a map entry Pair: the first member is the configuration ID and
				// the second is the cached body.
				Pair pair = (Pair)forwardIterator.nextElement();
				ISolidBody iSolidBody = (ISolidBody)pair.second;
				// The cache accepts any ISolidBody, so only LightSolidBody entries have light
				// topology to drop.
				if (iSolidBody is LightSolidBody)
				{
					((LightSolidBody)iSolidBody).releaseLightTopology();
				}
			}
		}
		//------------------------------------------------------------------------
		// initialize
		//------------------------------------------------------------------------
		private bool initialize(IStorage rootStorage, DesignSession targetSession)
		{
			LightPartWorkspace lightPartWorkspace = this;
			LightPart lightPart = null;
			// This workspace fills both the outer and the owning role for the body, as it does for
			// the part built below.
			LightSolidBody lightSolidBody = new LightSolidBody(this, this);
			Array properties = new Array();
			// A null configuration ID makes loadLightSolid read the MESH_DATA stream. On success,
			// properties holds four entries in the order named by the INDEX constants; on failure
			// it stays empty and nothing below runs.
			bool loaded = lightPartWorkspace.loadLightSolid(rootStorage, null, lightSolidBody, properties);
			if (loaded == true)
			{
				// The density arrives wrapped in a java.lang.Double, as loadLightSolid stored it.
				setProperty("Density", properties.at(INDEX_DENSITY));
				setProperty("Default Units", properties.at(INDEX_UNITS));
				setProperty("name", properties.at(INDEX_PART_NAME));
				// The configuration ID read from the mesh stream becomes the part's first active
				// ID. loadLightSolid replaces a missing ID with 0, so this value is never null.
				lightPart = new LightPart(this, this, lightSolidBody, (Integer)properties.at(INDEX_CONFIG_ID));
				// If the storage holds a LIGHT_CONFIGURATION_DATA stream, the active ID read from
				// it replaces the one just passed to the constructor. The lookup on the next line
				// uses whichever value is current.
				lightPart.loadConfigurationData(rootStorage, targetSession);
				IDesignConfiguration config = lightPart.getConfigurationById(lightPart.getActiveConfigurationId());
				// Makes the configuration found above the active one in the part's configuration
				// context. The cast expects a DesignConfiguration.
				lightPart.getConfigurationContext().setActiveConfiguration((DesignConfiguration)config);
				// The design is assigned only after every read has succeeded. loadBody tests it
				// against null before comparing configurations.
				this.design = lightPart;
				return true;
			}
			else
			{
				return false;
			}
		}
		//------------------------------------------------------------------------
		// loadLightSolid
		//------------------------------------------------------------------------
		private bool loadLightSolid(IStorage rootStorage, Integer configurationId, LightSolidBody lightSolidBody, Array properties)
		{
			IStream iStream = null;
			string streamPrefix;

			// Example: configuration 3 reads 3_MESH_DATA, and a null ID reads the plain MESH_DATA
			// stream that initialize uses.
			if (configurationId != null)
			{
				string streamSuffix = "_MESH_DATA";
				streamPrefix = configurationId.ToString() + streamSuffix;
			}
			else
			{
				streamPrefix = "MESH_DATA";
			}

			try
			{
				// A missing stream throws here and the outer catch returns false. The body is then
				// left uninitialised and properties stays empty.
				rootStorage.OpenStream(streamPrefix, System.IntPtr.Zero, System.Convert.ToUInt32(STGM.SHARE_EXCLUSIVE), 0u, ref iStream);

				LightPartHelper.DeSerializer deSerializer = new LightPartHelper.DeSerializer(iStream);
				// If any read below throws, endLoad runs and the exception reaches the outer
				// catch. Half-read values therefore never reach the body or the properties.
				int id = -1;
				int noOfFaces = 0;
				int noOfEdges = 0;
				int noOfVertices = 0;
				int meshFactoryHandle = 0;
				int color = -1;
				int reflectivity = 0;
				int edgeColor = 0;
				ExtentXYZ extents = null;
				double density = 0.0;
				string name = null;
				string units = null;
				int[] facehandle = null;
				int[] edgehandle = null;
				Integer idConfigIdReal = null;
				try
				{
					// Every read sits between beginLoad and endLoad, and endLoad runs in the
					// finally block even when a read throws.
					deSerializer.beginLoad();
					id = deSerializer.getStateID();
					noOfFaces = deSerializer.getNoOfFaces();
					noOfEdges = deSerializer.getNoOfEdges();
					noOfVertices = deSerializer.getNoOfVertices();
					meshFactoryHandle = deSerializer.getMeshFactoryHandle();
					color = deSerializer.getColor();
					edgeColor = deSerializer.getEdgeColor();
					reflectivity = deSerializer.getReflectivity();
					extents = deSerializer.getExtents();
					density = deSerializer.getDensity();
					name = deSerializer.getName();
					units = deSerializer.getUnits();
					// The arrays are sized from the counts read above and then filled by
					// getFaceIDs and getEdgeIDs. A count of zero gives an empty array, and no
					// wrappers of that kind are built.
					facehandle = new int[noOfFaces];
					edgehandle = new int[noOfEdges];
					deSerializer.getFaceIDs(facehandle);
					deSerializer.getEdgeIDs(edgehandle);
					idConfigIdReal = deSerializer.getConfigurationId();
					// A stream without a configuration ID is treated as configuration 0, so
					// callers always receive a non-null ID.
					idConfigIdReal = ((idConfigIdReal == null) ? new Integer(0) : idConfigIdReal);
				}
				finally
				{
					deSerializer.endLoad();
				}
				// The stream is released before the properties are stored. Setting it to null
				// stops the finally block from releasing it twice.
				Marshal.ReleaseComObject(iStream);
				iStream = null;
				// Appended in the fixed order that the INDEX constants expect: name, units,
				// density, configuration ID.
				properties.add(name);
				properties.add(units);
				properties.add(new java.lang.Double(density));
				properties.add(idConfigIdReal);
				// The body is initialised only after every read has succeeded. It then builds one
				// LightFace per face ID and one LightEdge per edge ID.
				lightSolidBody.initialize(meshFactoryHandle, facehandle, edgehandle, noOfVertices, extents, color, reflectivity, edgeColor, id, idConfigIdReal);
			}
			catch (System.Exception)
			{
				return false;
			}
			finally
			{
				if (iStream != null)
				{
					Marshal.ReleaseComObject(iStream);
					iStream = null;
				}
			}
			return true;
		}

		//------------------------------------------------------------------------
		// exportBOMData
		//------------------------------------------------------------------------
		public virtual bool exportBOMData(string filename)
		{
			// Reports the unsupported call through the problem reporter and answers false. Nothing
			// is written to filename.
			ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("exportBOMData not supported by LightPartWorkspace"));
			return false;
		}
		//------------------------------------------------------------------------
		// exportToAP203
		//------------------------------------------------------------------------
		public override void exportToAP203(string filename)
		{
			// Reports the call and returns without writing; there is no return value for callers
			// to test.
			ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("exportToAP203 not supported by LightPartWorkspace"));
		}
		//------------------------------------------------------------------------
		// exportToAP214
		//------------------------------------------------------------------------
		public override void exportToAP214(string filename, bool saveMassOnExport)
		{
			// Like AP203, this only reports; no file is produced at any load level.
			ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("exportToAP214 not supported by LightPartWorkspace"));
		}
		//------------------------------------------------------------------------
		// exportToIGESByteArray
		//------------------------------------------------------------------------
		public virtual sbyte[] exportToIGESByteArray(IgesOptions igesOptions)
		{
			sbyte[] result;
			// Any nonzero loadState, 1 or 2, lets the base class export. With nothing loaded, the
			// call is reported and null is returned.
			if (this.loadState != 0)
			{
				result = base.exportToIGESByteArray(igesOptions);
			}
			else
			{
				ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("exportToIGESByteArray called on unloaded LightPart"));
				result = null;
			}
			return result;
		}
		//------------------------------------------------------------------------
		// exportToIGESFile
		//------------------------------------------------------------------------
		public override void exportToIGESFile(string tempName, IgesOptions igesOptions, bool includeSurfaces)
		{
			// Same gate as the byte-array form. When nothing is loaded, no file is written at
			// tempName.
			if (this.loadState != 0)
			{
				base.exportToIGESFile(tempName, igesOptions, includeSurfaces);
			}
			else
			{
				ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("exportToIGESByteArray called on unloaded LightPart"));
			}
		}
		//------------------------------------------------------------------------
		// exportToSATByteArray
		//------------------------------------------------------------------------
		public override sbyte[] exportToSATByteArray(int version)
		{
			// SAT export follows the same gate: the base export runs at loadState 1 or 2;
			// otherwise the call is reported and null is returned.
			sbyte[] result;
			if (this.loadState != 0)
			{
				result = base.exportToSATByteArray(version);
			}
			else
			{
				ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("exportToSATByteArray called on unloaded LightPart"));
				result = null;
			}
			return result;
		}
		//------------------------------------------------------------------------
		// exportToSATFile
		//------------------------------------------------------------------------
		public override void exportToSATFile(string tempName, int version)
		{
			// The base SAT file export runs only when loadState is nonzero; otherwise the call is
			// only reported.
			if (this.loadState != 0)
			{
				base.exportToSATFile(tempName, version);
			}
			else
			{
				ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("exportToSATFile called on unloaded LightPart"));
			}
		}
		//------------------------------------------------------------------------
		// saveToSTEP
		//------------------------------------------------------------------------
		public override void saveToSTEP(string filename, int meshProviderHandle)
		{
			// STEP saving is reported as unsupported whatever the load level.
			ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("saveToSTEP not supported by LightPartWorkspace"));
		}

		//------------------------------------------------------------------------
		// exportToSTLFile
		//------------------------------------------------------------------------
		public override void exportToSTLFile(string filename, double maxCellSize, double normalDeviation, double surfaceDeviation)
		{
			// STL export needs loadState 1 or 2. The three tolerance arguments are passed to the
			// base export unchanged.
			if (this.loadState != 0)
			{
				base.exportToSTLFile(filename, maxCellSize, normalDeviation, surfaceDeviation);
			}
			else
			{
				ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("exportToSATFile called on unloaded LightPart"));
			}
		}
		//------------------------------------------------------------------------
		// findTopologyObjectFromString
		//------------------------------------------------------------------------
		public override ITopologyObject findTopologyObjectFromString(string signature, Integer configID)
		{
			ITopologyObject result;
			// The base lookup runs only when something is loaded. Its result is then turned into
			// the matching light wrapper of the chosen body; at loadState 2 that is the found
			// object itself.
			if (this.loadState != 0)
			{
				ITopologyObject sourceTopology = base.findTopologyObjectFromString(signature, configID);
				if (sourceTopology != null)
				{
					// A null configID picks the part's main body. Any other ID picks that
					// configuration's light body, which may first be read from storage.
					LightSolidBody lightSolidBody = (LightSolidBody)((configID != null) ? ((LightPart)this.design).getSolidBodyForConfiguration(configID) : ((LightPart)this.design).getSolidBody());
					ITopologyObject mappedLightTopology = lightSolidBody.getMappedLightTopology(sourceTopology);
					result = mappedLightTopology;
					return result;
				}
			}
			// null covers both an unloaded workspace and a signature that the base lookup did not
			// find.
			result = null;
			return result;
		}
		//------------------------------------------------------------------------
		// findTopologyObject
		//------------------------------------------------------------------------
		public override ITopologyObject findTopologyObject(string signature, ISolidBody findInBody)
		{
			// Passes a null configuration, so the light-body branch below checks the
			// workspace-wide isLoaded().
			return this.findTopologyObject(signature, null, findInBody);
		}
		//------------------------------------------------------------------------
		// findTopologyObject
		//------------------------------------------------------------------------
		public override ITopologyObject findTopologyObject(string signature, Integer configId, ISolidBody findInBody)
		{
			ITopologyObject result;
			// A light body is searched through its restored body. The lookup waits until the
			// body's workspace is loaded for configId, swaps in getLoadedSolidBody, and maps the
			// hit back to a LightFace or LightEdge.
			if (findInBody is LightSolidBody)
			{
				LightSolidBody lightSolidBody = (LightSolidBody)findInBody;
				bool loaded = lightSolidBody.getWorkspace().isLoaded(configId);
				if (loaded)
				{
					findInBody = lightSolidBody.getLoadedSolidBody();
					ITopologyObject sourceTopology = base.findTopologyObject(signature, configId, findInBody);
					if (sourceTopology != null)
					{
						result = lightSolidBody.getMappedLightTopology(sourceTopology);
						return result;
					}
				}
				// For a light body, "not loaded" and "not found" both give null, without trying
				// the branch below.
				result = null;
				return result;
			}
			else if (this.isLoaded(configId))
			{
				LightSolidBody lightSolidBody;
				// Any other body is searched as given. The light body that maps the result is the
				// configuration's own body, or the main body when configId is null.
				if (configId != null)
				{
					lightSolidBody = (LightSolidBody)((LightPart)this.design).getSolidBodyForConfiguration(configId);
				}
				else
				{
					lightSolidBody = (LightSolidBody)((LightPart)this.design).getSolidBody();
				}
				ITopologyObject iTopologyObject = base.findTopologyObject(signature, configId, findInBody);
				if (iTopologyObject != null)
				{
					result = lightSolidBody.getMappedLightTopology(iTopologyObject);
					return result;
				}
			}
			result = null;
			return result;
		}
		//------------------------------------------------------------------------
		// getConversionLogBuffer
		//------------------------------------------------------------------------
		public override StringBuffer getConversionLogBuffer()
		{
			// No conversion log is kept for a light part, so callers get null.
			return null;
		}
		//------------------------------------------------------------------------
		// getMappedLightTopology
		//------------------------------------------------------------------------
		public ILightTopology getMappedLightTopology(ITopologyObject sourceTopology, ISolidBody findInBody)
		{
			ILightTopology result;
			// null for a null topology or for a body that is not a LightSolidBody. Otherwise the
			// body's own mapping decides, by persistent ID below loadState 2.
			if (sourceTopology != null && findInBody is LightSolidBody)
			{
				LightSolidBody lightSolidBody = (LightSolidBody)findInBody;
				result = (ILightTopology)lightSolidBody.getMappedLightTopology(sourceTopology);
			}
			else
			{
				result = null;
			}
			return result;
		}

		//------------------------------------------------------------------------
		// copy
		//------------------------------------------------------------------------
		public override IWorkspace copy()
		{
			// A light workspace is not copied; callers get null.
			return null;
		}

		/////////////////////////////////////////////////////////////
		// LightPart : com.renvonix.design.server.DesignPart
		/////////////////////////////////////////////////////////////
		public class LightPart : com.renvonix.design.server.DesignPart
		{
			/// <summary>
			/// Marked NonSerialized, so .NET serialization of the part leaves the main body out.
			/// </summary>
			[System.NonSerialized]
			private LightSolidBody solidBody;
			/// <summary>
			/// initialize passes the same instance to both workspace fields. This field supplies
			/// the name, session, original version and loaded flags.
			/// </summary>
			private LightPartWorkspace workspace;
			private Integer activeConfigurationId;
			/// <summary>
			/// Cache from configuration ID to solid body, seeded with the main body.
			/// getSolidBodyForConfiguration fills it as configurations are requested, and
			/// setStateToFullyLoaded walks it.
			/// </summary>
			private HashMap configBodyMap;
			/// <summary>
			/// Used to call the workspace's private loadLightSolid when another configuration's
			/// body has to be read.
			/// </summary>
			private LightPartWorkspace outerWorkspace;

			//------------------------------------------------------------------------
			// LightPart - constructor
			//------------------------------------------------------------------------
			public LightPart(LightPartWorkspace outerWorkspace, LightPartWorkspace workspace, LightPartWorkspace.LightSolidBody body, Integer inputActiveConfigurationId) : base(workspace, null, false)
			{
				this.outerWorkspace = outerWorkspace;
				this.configBodyMap = new HashMap();
				this.workspace = workspace;
				// initialize has already set the workspace properties before it constructs the
				// part.
				this.setName(workspace.getName());
				this.solidBody = body;
				this.activeConfigurationId = inputActiveConfigurationId;
				// Seeding the cache means getSolidBodyForConfiguration(activeId) returns this body
				// without reopening storage.
				this.setSolidBodyForConfiguration(body, this.activeConfigurationId);
			}
			//------------------------------------------------------------------------
			// loadConfigurationData
			//------------------------------------------------------------------------
			/// <summary>
			/// Reads the configurations that the full part wrote to the LIGHT_CONFIGURATION_DATA
			/// stream (see DesignSponsor): the active ID, then for each configuration its name, ID,
			/// in-sync flag, colour, edge colour, reflectivity and feature rows. A file without
			/// the stream leaves the part without configurations.
			/// </summary>
			public void loadConfigurationData(IStorage rootStorage, DesignSession targetSession)
			{
				IStream stream = null;
				try
				{
					// The stream is optional. A failed open returns at once, before any field is
					// changed.
					rootStorage.OpenStream("LIGHT_CONFIGURATION_DATA", System.IntPtr.Zero, System.Convert.ToUInt32(STGM.SHARE_EXCLUSIVE), 0u, ref stream);
				}
				catch (System.Exception)
				{
					return;
				}
				com.ms.wfc.io.MemoryStream ms = new com.ms.wfc.io.MemoryStream();
				// The whole stream is copied to memory and the COM stream is released straight
				// away, so parsing does not hold the storage stream.
				FileHelper.copyIStreamToMemoryStream(stream, ms);
				Marshal.ReleaseComObject(stream);
				// Rewinds to the start, because the copy leaves the position at the end.
				ms.setPosition(0L);
				// The leading int is the active configuration ID. It overrides the value the
				// constructor took from the mesh stream.
				this.activeConfigurationId = new Integer(ms.readInt());
				// Records are read until the memory stream is used up. A stream that holds only
				// the active ID creates no configurations.
				while (ms.getPosition() < ms.getLength())
				{
					string name = ms.readUTF();
					Integer id = new Integer(ms.readInt());
					bool inSync = ms.readBoolean();
					int color = ms.readInt();
					// These two ints are read and dropped so that the position stays aligned with
					// the next field.
					ms.readInt();
					ms.readInt();
					// The feature rows hold four ints each; their colours stay with the full part.
					for (int count = ms.readInt(); count > 0; count--)
					{
						ms.readInt(); ms.readInt(); ms.readInt(); ms.readInt();
					}
					// Creates the configuration from the record's name, ID and colour. inSync true
					// is passed as 1 and false as 0.
					this.getConfigurationContext().newConfiguration(name, id, 2, 0, false, color, null, inSync ? 1 : 0);
				}
			}
			//------------------------------------------------------------------------
			// copyIntoWorkspace
			//------------------------------------------------------------------------
			public override Design copyIntoWorkspace(DesignWorkspace workspace)
			{
				// A light part is not copied into another workspace; null is returned.
				return null;
			}
			//------------------------------------------------------------------------
			// getActiveConfigurationId
			//------------------------------------------------------------------------
			public Integer getActiveConfigurationId()
			{
				return this.activeConfigurationId;
			}
			//------------------------------------------------------------------------
			// getCachedConfigurationBodies
			//------------------------------------------------------------------------
			public Sequence getCachedConfigurationBodies()
			{
				// A new Array is built on every call, so callers can change it without touching
				// the cache. Its elements are the map's Pair entries, which setStateToFullyLoaded
				// unpacks.
				Sequence sequence = new Array();
				ForwardIterator forwardIterator = configBodyMap.start();
				while (!forwardIterator.atEnd())
				{
					sequence.add(forwardIterator.nextElement());
				}
				return sequence;
			}
			//------------------------------------------------------------------------
			// setSolidBodyForConfiguration
			//------------------------------------------------------------------------
			public void setSolidBodyForConfiguration(ISolidBody solidBody, Integer configurationId)
			{
				// A null body or a null ID is ignored. An existing entry for the same ID is
				// replaced by put.
				if (solidBody != null && configurationId != null)
				{
					this.configBodyMap.put(configurationId, solidBody);
				}
			}
			//------------------------------------------------------------------------
			// terminate
			//------------------------------------------------------------------------
			public override void terminate()
			{
				// Frees the main body's mesh factories, both the retired handles and the current
				// nonzero one, before the base terminate runs.
				if (this.solidBody != null)
				{
					LightPartHelper.deleteMeshFactorys(this.solidBody.getUsedMeshFactoryHandles());
				}
				base.terminate();
			}
			//------------------------------------------------------------------------
			// newState
			//------------------------------------------------------------------------
			public DesignState newState(com.renvonix.design.ops.TopologyOperation operation, int designStateID)
			{
				// No design state is created for a light part; null is returned for any operation.
				return null;
			}
			//------------------------------------------------------------------------
			// getSolidBody
			//------------------------------------------------------------------------
			public override ISolidBody getSolidBody()
			{
				return this.solidBody;
			}
			//------------------------------------------------------------------------
			// getSolidBodyForConfiguration
			//------------------------------------------------------------------------
			public override ISolidBody getSolidBodyForConfiguration(Integer configurationId)
			{
				// Cache first; only a miss opens the repository storage.
				ISolidBody solidBody = (ISolidBody)this.configBodyMap.get(configurationId);
				ISolidBody result;
				if (solidBody != null)
				{
					result = solidBody;
				}
				else
				{
					IStorage rootStorage = null;
					try
					{
						// On a miss, the body is read from the serialized workspace that the root
						// session holds for this workspace's original version.
						RepositoryVersionReference originalVersion = this.workspace.getOriginalVersion();
						com.renvonix.admin.UserContext repositoryUserContext = this.workspace.getSession().getRepositoryUserContext(originalVersion.getRepositoryIdentifier());
						ISerializedWorkspace serializedWorkspace = null;
						EngineeringSession serverSession = (EngineeringSession)this.workspace.getSession().getRootSession();
						Pair serializedWorkspace2 = serverSession.getSerializedWorkspace(originalVersion);
						if (serializedWorkspace2 != null)
						{
							// The pair's first member is the serialized workspace. Without a pair
							// nothing is read, and the method returns null.
							serializedWorkspace = (ISerializedWorkspace)serializedWorkspace2.first;
						}
						if (serializedWorkspace != null)
						{
							Orb.getSingleton().moveObjectLocal(serializedWorkspace);
							SerializedWorkspace serializedWorkspace3 = (SerializedWorkspace)Orb.getSingleton().narrow(serializedWorkspace);
							string absolutePath = serializedWorkspace3.getStorageFile().getAbsolutePath();
							Ole32API.StgOpenStorage(absolutePath, null, STGM.READ | STGM.SHARE_DENY_WRITE, System.IntPtr.Zero, 0u, ref rootStorage);
							LightSolidBody lightSolidBody = new LightSolidBody(this.outerWorkspace, this.workspace);
							Array solidProperties = new Array();
							// Reads the "<id>_MESH_DATA" stream for the requested configuration.
							// Only a successful read is cached; a failed read returns null, and
							// the next call tries again.
							if (this.outerWorkspace.loadLightSolid(rootStorage, configurationId, lightSolidBody, solidProperties))
							{
								solidBody = lightSolidBody;
								this.setSolidBodyForConfiguration(solidBody, configurationId);
							}
						}
					}
					catch (System.Exception exception)
					{
						// Errors are logged. The method then returns whatever body it has, which
						// is null on a miss.
						ApplicationContext.logException(exception);
					}
					finally
					{
						// The storage is released on every path, after the body has been read into
						// memory.
						if (rootStorage != null)
						{
							Marshal.ReleaseComObject(rootStorage);
							rootStorage = null;
						}
					}
					result = solidBody;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getExtents
			//------------------------------------------------------------------------
			public override ExtentXYZ getExtents()
			{
				// Uses the main body. Below loadState 2 these are the extents stored in the mesh
				// stream.
				return this.solidBody.getExtents();
			}
			//------------------------------------------------------------------------
			// getExtentsAll
			//------------------------------------------------------------------------
			public override ExtentXYZ getExtentsAll(IAssemblyExplodedView assemblyExplodedView)
			{
				// The exploded view is not applied; the part's plain extents are returned.
				return this.getExtents();
			}
			//------------------------------------------------------------------------
			// getMassProperties
			//------------------------------------------------------------------------
			public override MassProperties getMassProperties(double accuracy, Integer configID)
			{
				MassProperties massProperties;
				// Mass properties need the configuration's topology restored (for a null ID, any
				// nonzero loadState); otherwise null is returned.
				if (this.workspace.isLoaded(configID))
				{
					massProperties = base.getMassProperties(accuracy, configID);
				}
				else
				{
					massProperties = null;
				}
				return massProperties;
			}
			//------------------------------------------------------------------------
			// getTopologyData
			//------------------------------------------------------------------------
			public override void getTopologyData(Integer configID, int[] parts, int[] faces, int[] edges, int[] verticies, int[] uniqueParts)
			{
				// Every output is zeroed first, so a configuration without a body reports 0 for
				// all counts. Only index 0 of each array is written.
				parts[0] = 0;
				faces[0] = 0;
				edges[0] = 0;
				verticies[0] = 0;
				uniqueParts[0] = 0;
				ISolidBody solidBodyForConfiguration = this.getSolidBodyForConfiguration(configID);
				if (solidBodyForConfiguration != null)
				{
					LightSolidBody lightSolidBody = (LightSolidBody)solidBodyForConfiguration;
					// The body fills in faces, edges and vertices itself: from the restored body
					// at loadState 2, or from the light data otherwise.
					lightSolidBody.getTopologyData(faces, edges, verticies);
					// A light part counts as exactly one part and one unique part.
					uniqueParts[0] = 1;
					parts[0] = 1;
				}
			}
			//------------------------------------------------------------------------
			// getCurrentStateID
			//------------------------------------------------------------------------
			public int getCurrentStateID()
			{
				// The main body's state ID as read from the mesh stream, whatever the load level.
				return this.solidBody.getCurrentStateID();
			}
			//------------------------------------------------------------------------
			// isSheetMetalPart
			//------------------------------------------------------------------------
			public override bool isSheetMetalPart()
			{
				// true only when the workspace's subType property holds 4; an absent property
				// gives false.
				Integer subType = (Integer)this.workspace.getProperty("subType");
				bool result;
				if (subType != null)
				{
					result = (subType.intValue() == 4);
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/////////////////////////////////////////////////////////////
		// LightSolidBody : com.renvonix.topology.ISolidBody,com.renvonix.topology.ILightTopology,com.renvonix.design.ILightSolidBody
		/////////////////////////////////////////////////////////////
		public class LightSolidBody : com.renvonix.topology.ISolidBody, com.renvonix.topology.ILightTopology, ILightSolidBody
		{
			/// <summary>
			/// Current mesh factory handle from the mesh stream. 0 means none held:
			/// getUsedMeshFactoryHandles skips it, and prepareMeshFactory reads a new one.
			/// </summary>
			private int meshFactoryHandle;
			/// <summary>
			/// Handles retired by onPostWrapperUpdateState, kept so that LightPart.terminate can
			/// free them together with the current handle.
			/// </summary>
			private Array usedMeshFactoryHandles;
			private LightPartWorkspace workspace;
			private ExtentXYZ extents;
			private int numVertices;
			/// <summary>
			/// Face and edge wrappers keyed by persistent ID. initialize builds them and
			/// releaseLightTopology sets them to null, so code reading them must first rule out
			/// loadState 2.
			/// </summary>
			private HashMap faces;
			private HashMap edges;
			private int color;
			private int reflectivity;
			private int edgeColor;
			/// <summary>
			/// State ID read from the mesh stream. loadBody restores exactly this state and refuses
			/// a negative one.
			/// </summary>
			private int stateID;
			/// <summary>
			/// Configuration this body belongs to. loadLightSolid never passes null, substituting
			/// 0, and every per-configuration check in this class uses it.
			/// </summary>
			private Integer configurationId;
			/// <summary>
			/// Set once the wrappers have been bound to restored topology, so setLoadedTopology
			/// binds them at most once.
			/// </summary>
			private bool loadedFaceAndEdgesSet;
			private LightPartWorkspace outerWorkspace;
			//------------------------------------------------------------------------
			// LightSolidBody - constructor
			//------------------------------------------------------------------------
			public LightSolidBody(LightPartWorkspace outerWorkspace, LightPartWorkspace workspace)
			{
				// Only the containers are created here; all mesh data arrives later through
				// initialize.
				this.outerWorkspace = outerWorkspace;
				this.usedMeshFactoryHandles = new Array();
				this.faces = new HashMap();
				this.edges = new HashMap();
				this.loadedFaceAndEdgesSet = false;
				this.workspace = workspace;
			}
			//------------------------------------------------------------------------
			// deleteSource
			//------------------------------------------------------------------------
			public void deleteSource()
			{
				// Only a restored body has a source to delete; otherwise nothing happens.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				if (loadedSolidBody != null)
				{
					loadedSolidBody.deleteSource();
				}
			}
			//------------------------------------------------------------------------
			// debugDump
			//------------------------------------------------------------------------
			public void debugDump()
			{
				java.lang.System.@out.println("LightPartWorkspace.LightSolidBody.debugDump()");
				java.lang.System.@out.println(ApplicationContext.getShortClassNameAndHash(this));
			}
			//------------------------------------------------------------------------
			// getColor
			//------------------------------------------------------------------------
			public int getColor()
			{
				return this.color;
			}
			//------------------------------------------------------------------------
			// getConfigurationId
			//------------------------------------------------------------------------
			public Integer getConfigurationId()
			{
				return this.configurationId;
			}
			//------------------------------------------------------------------------
			// getCurrentStateID
			//------------------------------------------------------------------------
			public int getCurrentStateID()
			{
				return this.stateID;
			}
			//------------------------------------------------------------------------
			// getEdgeColor
			//------------------------------------------------------------------------
			public int getEdgeColor()
			{
				return this.edgeColor;
			}
			//------------------------------------------------------------------------
			// getMeshFactoryHandle
			//------------------------------------------------------------------------
			public int getMeshFactoryHandle()
			{
				return this.meshFactoryHandle;
			}
			//------------------------------------------------------------------------
			// getUsedMeshFactoryHandles
			//------------------------------------------------------------------------
			public Sequence getUsedMeshFactoryHandles()
			{
				// Copies the retired list and appends the current handle when it is nonzero.
				// Example: retired [11] with current 0 gives [11]; with current 12 it gives [11,
				// 12].
				Array handles = new Array(this.usedMeshFactoryHandles);
				if (this.meshFactoryHandle != 0)
				{
					handles.add(new Integer(this.meshFactoryHandle));
				}
				return handles;
			}
			//------------------------------------------------------------------------
			// getWorkspace
			//------------------------------------------------------------------------
			public LightPartWorkspace getWorkspace()
			{
				return this.workspace;
			}

			//------------------------------------------------------------------------
			// getLoadedSolidBody
			//------------------------------------------------------------------------
			public ISolidBody getLoadedSolidBody()
			{
				ISolidBody iSolidBody;
				ISolidBody result;
				// null until the body's own configuration is restored. The check uses
				// isLoaded(configurationId), not loadState, so a non-active configuration that
				// loadBody restored is reachable here even at loadState 0.
				if (!this.workspace.isLoaded(this.configurationId))
				{
					result = null;
				}
				else
				{
					iSolidBody = null;
					// The restored body is the first object in the configuration's topology
					// context. An empty context yields null.
					TopologyContainer all = this.workspace.getTopologyContextForConfiguration(this.configurationId, false).getAll();
					int count = all.countContents();
					if (count > 0)
					{
						iSolidBody = (ISolidBody)all.get(0);
					}
					result = iSolidBody;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// makeLumpsToSolidBodies
			//------------------------------------------------------------------------
			public Sequence makeLumpsToSolidBodies()
			{
				Sequence result;
				// Splitting lumps needs loadState 2. At 0 and 1, null is returned even when the
				// body is restored.
				if (this.getWorkspace().getLoadState() == 2)
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.makeLumpsToSolidBodies();
					}
					else
					{
						result = null;
					}
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getMappedLightTopology
			//------------------------------------------------------------------------
			public ITopologyObject getMappedLightTopology(ITopologyObject topology)
			{
				ITopologyObject result;
				// At loadState 2 the light maps are released, so the restored object is returned
				// unchanged. Below that, faces and edges are looked up by persistent ID, and
				// anything else, such as a vertex, maps to null.
				if (this.getWorkspace().getLoadState() == 2)
				{
					result = topology;
				}
				else
				{
					Integer item = new Integer(topology.getPersistentID());
					if (topology is IFace)
					{
						result = (ITopologyObject)this.faces.get(item);
					}
					else if (topology is IEdge)
					{
						result = (ITopologyObject)this.edges.get(item);
					}
					else
					{
						result = null;
					}
				}
				return result;
			}
			//------------------------------------------------------------------------
			// setLoadedTopology
			//------------------------------------------------------------------------
			public void setLoadedTopology()
			{
				// Returns early after a successful binding. A call made before the configuration
				// is restored leaves the flag false, so the binding can be attempted again later.
				if (this.loadedFaceAndEdgesSet)
				{
					return;
				}
				if (this.getWorkspace().isLoaded(this.configurationId))
				{
					TopologyContext topologyContextForConfiguration = this.getWorkspace().getTopologyContextForConfiguration(this.configurationId, false);
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					// The array is indexed by persistent ID, so entry i holds the restored object
					// whose persistent ID is i.
					ITopologyObject[] topologyOrderedByPersistentID = topologyContextForConfiguration.getTopologyOrderedByPersistentID(loadedSolidBody);
					// lastIndex is the highest valid index into the array ordered by persistent ID. With
					// 10 entries, persistent IDs 0..9 are bound and any larger ID is left unbound.
					int lastIndex = topologyOrderedByPersistentID.Length - 1;
					Enumeration enumeration = this.faces.elements();
					while (enumeration.hasMoreElements())
					{
						LightFace lightFace = (LightPartWorkspace.LightFace)enumeration.nextElement();
						int persistentID = lightFace.getPersistentID();
						// IDs past the end stay unbound. Those wrappers can still bind on first
						// use through their own lookup.
						if (persistentID <= lastIndex)
						{
							// The cast expects the slot at a face's ID to hold an IFace.
							lightFace.setLoadedFace((IFace)topologyOrderedByPersistentID[persistentID]);
						}
					}
					Enumeration enumeration2 = this.edges.elements();
					while (enumeration2.hasMoreElements())
					{
						LightEdge lightEdge = (LightEdge)enumeration2.nextElement();
						int persistentID2 = lightEdge.getPersistentID();
						if (persistentID2 <= lastIndex)
						{
							lightEdge.setLoadedEdge((IEdge)topologyOrderedByPersistentID[persistentID2]);
						}
					}
					// Set only after both loops, so the guard above trusts that every wrapper
					// within range has been given its restored object.
					this.loadedFaceAndEdgesSet = true;
				}
			}
			//------------------------------------------------------------------------
			// getReflectivity
			//------------------------------------------------------------------------
			public int getReflectivity()
			{
				return this.reflectivity;
			}
			//------------------------------------------------------------------------
			// isLoaded
			//------------------------------------------------------------------------
			public bool isLoaded()
			{
				return this.getWorkspace().isLoaded();
			}
			//------------------------------------------------------------------------
			// isLoaded
			//------------------------------------------------------------------------
			public bool isLoaded(Integer configId)
			{
				return this.getWorkspace().isLoaded(configId);
			}

			//------------------------------------------------------------------------
			// initialize
			//------------------------------------------------------------------------
			public void initialize(int meshFactoryHandle, int[] faceIDs, int[] edgeIDs, int numVertices, ExtentXYZ  extents, int color, int reflectivity, int edgeColor, int stateID, Integer configurationId)
			{
				// Stores the scalar mesh data as given and then builds one wrapper per ID.
				// Example: faceIDs {4, 9} yields faces-map entries 4 and 9, each a LightFace whose
				// persistent ID is that number.
				this.meshFactoryHandle = meshFactoryHandle;
				this.numVertices = numVertices;
				this.extents = extents;
				this.color = color;
				this.reflectivity = reflectivity;
				this.edgeColor = edgeColor;
				this.stateID = stateID;
				this.configurationId = configurationId;
				for (int faceIndex = 0; faceIndex < faceIDs.Length; faceIndex++)
				{
					this.faces.add(new Integer(faceIDs[faceIndex]), new LightPartWorkspace.LightFace(this.outerWorkspace, this, faceIDs[faceIndex]));
				}
				for (int edgeIndex = 0; edgeIndex < edgeIDs.Length; edgeIndex++)
				{
					this.edges.add(new Integer(edgeIDs[edgeIndex]), new LightPartWorkspace.LightEdge(this.outerWorkspace, this, edgeIDs[edgeIndex]));
				}
			}
			//------------------------------------------------------------------------
			// releaseLightTopology
			//------------------------------------------------------------------------
			public void releaseLightTopology()
			{
				// After this the maps are null, not empty. setStateToFullyLoaded raises loadState
				// to 2 first, so the state-2 branches handle later calls.
				this.edges.clear();
				this.edges = null;
				this.faces.clear();
				this.faces = null;
			}
			//------------------------------------------------------------------------
			// getOriginal
			//------------------------------------------------------------------------
			public ITopologyObject getOriginal()
			{
				// The original of a light body is its restored body, or null while unrestored.
				return this.getLoadedSolidBody();
			}
			//------------------------------------------------------------------------
			// belongsToSurface
			//------------------------------------------------------------------------
			public bool belongsToSurface()
			{
				// A light body never reports itself as belonging to a surface.
				return false;
			}
			//------------------------------------------------------------------------
			// createMesh
			//------------------------------------------------------------------------
			public DataMeshHolder createMesh()
			{
				DataMeshHolder dataMeshHolder = null;
				// Meshes are produced only at loadState 2 and only from the restored body; below
				// that, null is returned.
				if (this.getWorkspace().getLoadState() == 2)
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					dataMeshHolder = (loadedSolidBody != null) ? loadedSolidBody.createMesh() : null;
				}
				return dataMeshHolder;
			}
			//------------------------------------------------------------------------
			// getTriangleMeshCoordinates
			//------------------------------------------------------------------------
			public float[] getTriangleMeshCoordinates()
			{
				float[] result = null;
				// Coordinates come only at loadState 1, from the owning design's local solid body.
				// At loadState 0 and 2 the result is null.
				if (this.getWorkspace().getLoadState() == 1)
				{
					DesignPart designPart = (DesignPart)this.outerWorkspace.getOwnedDesignLocal();
					ISolidBody solidBodyLocal = designPart.getSolidBodyLocal();
					if (solidBodyLocal != null)
					{
						result = ((solidBodyLocal != null) ? solidBodyLocal.getTriangleMeshCoordinates() : null);
					}
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getExtents
			//------------------------------------------------------------------------
			public ExtentXYZ getExtents()
			{
				ExtentXYZ result;
				// At loadState 2 with a restored body, its live extents are used. Otherwise,
				// including loadState 2 with no body, the extents read from the mesh stream are
				// returned.
				if (this.getWorkspace().getLoadState() == 2)
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getExtents();
						return result;
					}
				}
				result = this.extents;
				return result;
			}
			//------------------------------------------------------------------------
			// getTopologyData
			//------------------------------------------------------------------------
			public void getTopologyData(int[] faces, int[] edges, int[] vertices)
			{
				// At loadState 2 the restored body fills the outputs, and they stay untouched if
				// it is missing. Below that, the counts come from the light data: map sizes for
				// faces and edges, and the stored vertex count. Example: 6 face IDs, 12 edge IDs
				// and 8 vertices give 6, 12 and 8.
				if (this.getWorkspace().getLoadState() == 2)
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						loadedSolidBody.getTopologyData(faces, edges, vertices);
					}
				}
				else
				{
					faces[0] = this.faces.size();
					edges[0] = this.edges.size();
					vertices[0] = this.numVertices;
				}
			}
			//------------------------------------------------------------------------
			// getInsides
			//------------------------------------------------------------------------
			public Sequence getInsides()
			{
				// Like the other forwarders that test only getLoadedSolidBody, this works at any
				// loadState once this configuration is restored. When unrestored, it returns an
				// empty Array rather than null.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				Sequence result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getInsides();
				}
				else
				{
					result = new Array();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getIntersectedFace
			//------------------------------------------------------------------------
			public IFace getIntersectedFace(PointXYZ rayOrigin, VectorXYZ rayDirection, bool needFirstFace, PointHolderXYZ hitPointHolder)
			{
				// The face returned is the restored body's own face, not mapped to a LightFace. It
				// is null while unrestored, and hitPointHolder is then left as passed.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				IFace result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getIntersectedFace(rayOrigin, rayDirection, needFirstFace, hitPointHolder);
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getMember
			//------------------------------------------------------------------------
			public IDesignMember getMember(IDesignAssembly design)
			{
				// A membership lookup needs the restored body; null otherwise.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				return (loadedSolidBody != null) ? loadedSolidBody.getMember(design) : null;
			}
			//------------------------------------------------------------------------
			// getOutside
			//------------------------------------------------------------------------
			public IShell getOutside()
			{
				// The outer shell comes only from the restored body; null otherwise.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				IShell result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getOutside();
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTransform
			//------------------------------------------------------------------------
			public TransformXYZ getTransform()
			{
				// An unrestored light body has no transform and answers null.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				TransformXYZ result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getTransform();
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTopologyTables
			//------------------------------------------------------------------------
			public string getTopologyTables()
			{
				// Topology tables exist only on the restored body; null otherwise.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				string result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getTopologyTables();
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTopologySummary
			//------------------------------------------------------------------------
			public TopologySummary getTopologySummary(int filter)
			{
				// The summary is built by the restored body with the given filter; null while
				// unrestored.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				TopologySummary result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getTopologySummary(filter);
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSilhouetteEdges
			//------------------------------------------------------------------------
			public Sequence getSilhouetteEdges(TransformXYZ transf, PointXYZ fromPt, PointXYZ toPt, bool needParallelProj)
			{
				// An empty Array while unrestored lets callers iterate the silhouette edges
				// without a null test.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				Sequence result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getSilhouetteEdges(transf, fromPt, toPt, needParallelProj);
				}
				else
				{
					result = new Array();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFHLSilhouetteEdges
			//------------------------------------------------------------------------
			public Sequence getFHLSilhouetteEdges(TransformXYZ transf, PointXYZ fromPt, PointXYZ toPt, bool needParallelProj)
			{
				// Same pattern as getSilhouetteEdges: forwarded when restored, an empty Array
				// otherwise.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				Sequence result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getFHLSilhouetteEdges(transf, fromPt, toPt, needParallelProj);
				}
				else
				{
					result = new Array();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSourceHandle
			//------------------------------------------------------------------------
			public Integer getSourceHandle()
			{
				// The source handle belongs to the restored body; null otherwise.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				Integer result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getSourceHandle();
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasInsides
			//------------------------------------------------------------------------
			public bool hasInsides()
			{
				// An unrestored light body reports no insides.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				bool result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.hasInsides();
				}
				else
				{
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasScrap
			//------------------------------------------------------------------------
			public bool hasScrap()
			{
				// An unrestored light body reports no scrap.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				bool result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.hasScrap();
				}
				else
				{
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isInterfering
			//------------------------------------------------------------------------
			public bool isInterfering(TransformXYZ thisTransform, ISolidBody otherBody, TransformXYZ otherTransform)
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				bool result;
				if (loadedSolidBody != null)
				{
					// Another light body is replaced by its own restored body, so both sides of
					// the test are real topology. If either side is unrestored, the answer is
					// false.
					if (otherBody is LightSolidBody)
					{
						otherBody = ((LightSolidBody)otherBody).getLoadedSolidBody();
					}
					if (otherBody != null)
					{
						result = loadedSolidBody.isInterfering(thisTransform, otherBody, otherTransform);
						return result;
					}
				}
				result = false;
				return result;
			}
			//------------------------------------------------------------------------
			// getInterferenceData
			//------------------------------------------------------------------------
			public InterferenceData getInterferenceData(TransformXYZ thisTransform, ISolidBody otherBody, TransformXYZ otherTransform)
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				InterferenceData result;
				if (loadedSolidBody != null)
				{
					// Same unwrapping as isInterfering; null when either body is unrestored.
					if (otherBody is LightSolidBody)
					{
						otherBody = ((LightSolidBody)otherBody).getLoadedSolidBody();
					}
					if (otherBody != null)
					{
						result = loadedSolidBody.getInterferenceData(thisTransform, otherBody, otherTransform);
						return result;
					}
				}
				result = null;
				return result;
			}
			//------------------------------------------------------------------------
			// sectionView
			//------------------------------------------------------------------------
			public ISolidBody sectionView(PlaneXYZ plane, int[] bodyHistoryHandle, int[] operationStatus)
			{
				// Sectioning needs the restored body. While unrestored, null is returned and the
				// output arrays are left as passed.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				ISolidBody result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.sectionView(plane, bodyHistoryHandle, operationStatus);
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSectionViewFaceData
			//------------------------------------------------------------------------
			public Sequence getSectionViewFaceData()
			{
				// Section face data comes from the restored body; an empty Array otherwise.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				Sequence result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getSectionViewFaceData();
				}
				else
				{
					result = new Array();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSectionViewEdgeData
			//------------------------------------------------------------------------
			public Sequence getSectionViewEdgeData()
			{
				// Section edge data likewise falls back to an empty Array.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				Sequence result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getSectionViewEdgeData();
				}
				else
				{
					result = new Array();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// scale
			//------------------------------------------------------------------------
			public void scale(double scaleFactor)
			{
				// Scaling applies only to the restored body. An unrestored light body ignores it,
				// and its stored extents stay as read.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				if (loadedSolidBody != null)
				{
					loadedSolidBody.scale(scaleFactor);
				}
			}
			//------------------------------------------------------------------------
			// scale
			//------------------------------------------------------------------------
			public void scale(double scaleFactorX, double scaleFactorY, double scaleFactorZ, bool isAboutCentroid)
			{
				// The non-uniform form follows the same rule: no restored body, no change.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				if (loadedSolidBody != null)
				{
					loadedSolidBody.scale(scaleFactorX, scaleFactorY, scaleFactorZ, isAboutCentroid);
				}
			}

			//------------------------------------------------------------------------
			// getMeshData
			//------------------------------------------------------------------------
			public void getMeshData(com.fenvovio.jgl.adapters.IntArray[] facets, com.fenvovio.jgl.adapters.FloatArray[] vertexData, com.fenvovio.jgl.adapters.FloatArray[] normalData)
			{
				// Mesh data is filled only at loadState 1, from the owning design's local body. At
				// other levels the output arrays are left as passed.
				if (this.getWorkspace().getLoadState() == 1)
				{
					DesignPart designPart = (DesignPart)this.outerWorkspace.getOwnedDesignLocal();
					ISolidBody solidBodyLocal = designPart.getSolidBodyLocal();
					if (solidBodyLocal != null)
					{
						solidBodyLocal.getMeshData(facets, vertexData, normalData);
					}
				}
			}
			//------------------------------------------------------------------------
			// checkIntegrity
			//------------------------------------------------------------------------
			public void checkIntegrity()
			{
				// The integrity check runs only on a restored body; otherwise nothing happens and
				// nothing is reported.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				if (loadedSolidBody != null)
				{
					loadedSolidBody.checkIntegrity();
				}
			}
			//------------------------------------------------------------------------
			// getAutograph
			//------------------------------------------------------------------------
			public string getAutograph()
			{
				// The autograph is read from the restored body; null otherwise.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				string result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getAutograph();
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getBendFaces
			//------------------------------------------------------------------------
			public Sequence getBendFaces()
			{
				// Always an empty Array, at every load level.
				return new Array();
			}
			//------------------------------------------------------------------------
			// getFullAutograph
			//------------------------------------------------------------------------
			public string getFullAutograph()
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				string result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getFullAutograph();
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPersistantAttributes
			//------------------------------------------------------------------------
			public string getPersistantAttributes()
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				string result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getPersistantAttributes();
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPersistentID
			//------------------------------------------------------------------------
			public int getPersistentID()
			{
				// The body itself reports persistent ID 0; faces and edges carry their own IDs.
				return 0;
			}
			//------------------------------------------------------------------------
			// getStateID
			//------------------------------------------------------------------------
			public int getStateID()
			{
				int result;
				// The state ID is forwarded only at loadState 2. At lower levels -1 is returned
				// even when the configuration is restored, whereas getCurrentStateID gives the
				// stored value.
				if (this.getWorkspace().getLoadState() == 2)
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getStateID();
						return result;
					}
				}
				result = -1;
				return result;
			}
			//------------------------------------------------------------------------
			// getDistance
			//------------------------------------------------------------------------
			public double getDistance(TransformXYZ transform1, ITopologyObject entity2, TransformXYZ transform2, PointXYZ[] pos1, PointXYZ[] pos2)
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				double distance;
				if (loadedSolidBody != null)
				{
					distance = loadedSolidBody.getDistance(transform1, entity2, transform2, pos1, pos2);
				}
				else
				{
					// An unrestored body answers 0.0, the same value a restored body gives for
					// touching geometry.
					distance = 0.0;
				}
				return distance;
			}
			//------------------------------------------------------------------------
			// getSubStateID
			//------------------------------------------------------------------------
			public int getSubStateID()
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				int result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getSubStateID();
				}
				else
				{
					// -1 marks an unrestored body.
					result = -1;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTimeStamp
			//------------------------------------------------------------------------
			public int getTimeStamp(bool useLoadedBody)
			{
				int result;
				// useLoadedBody false goes through the state-2 gate below. true asks the restored
				// body directly whenever this configuration is restored, and falls back to 0.
				if (!useLoadedBody)
				{
					result = this.getTimeStamp();
				}
				else
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getTimeStamp();
					}
					else
					{
						result = 0;
					}
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTimeStamp
			//------------------------------------------------------------------------
			public int getTimeStamp()
			{
				int result;
				// Time stamps are forwarded only at loadState 2; otherwise 0 is returned.
				if (this.getWorkspace().getLoadState() == 2)
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getTimeStamp();
						return result;
					}
				}
				result = 0;
				return result;
			}
			//------------------------------------------------------------------------
			// prepareMeshFactory
			//------------------------------------------------------------------------
			public void prepareMeshFactory()
			{
				// Nothing to do when a handle is already held, or when the configuration is
				// restored and supplies its own topology.
				if (this.meshFactoryHandle != 0)
				{
					return;
				}
				if (this.workspace.isLoaded(this.configurationId))
				{
					return;
				}
				IStorage storage = null;
				try
				{
					// Reopens the serialized workspace from the root session, as
					// LightPart.getSolidBodyForConfiguration does, but reads only the handle.
					RepositoryVersionReference originalVersion = this.workspace.getOriginalVersion();
					com.renvonix.admin.UserContext repositoryUserContext = this.workspace.getSession().getRepositoryUserContext(originalVersion.getRepositoryIdentifier());
					ISerializedWorkspace serializedWorkspace = null;
					EngineeringSession serverSession = (EngineeringSession)this.workspace.getSession().getRootSession();
					Pair serializedWorkspace2 = serverSession.getSerializedWorkspace(originalVersion);
					if (serializedWorkspace2 != null)
					{
						serializedWorkspace = (ISerializedWorkspace)serializedWorkspace2.first;
					}
					if (serializedWorkspace != null)
					{
						Orb.getSingleton().moveObjectLocal(serializedWorkspace);
						SerializedWorkspace serializedWorkspace3 = (SerializedWorkspace)Orb.getSingleton().narrow(serializedWorkspace);
						string absolutePath = serializedWorkspace3.getStorageFile().getAbsolutePath();
						Ole32API.StgOpenStorage(absolutePath, null, STGM.READ | STGM.SHARE_DENY_WRITE, System.IntPtr.Zero, 0u, ref storage);
						DesignWorkspace ownedDesignLocal = this.workspace;
						IDesign ownedDesign = ownedDesignLocal.getOwnedDesign();
						// The design's active configuration is read at call time, unlike
						// loadLightSolid, which is given its ID by the caller.
						Integer configID = ownedDesign.getActiveConfiguration().getId();
						string streamPrefix;
						// Example: body configuration 3 with active configuration 1 reads
						// 3_MESH_DATA; a null ID, or a match, reads MESH_DATA.
						if (this.configurationId != null && this.configurationId.intValue() != configID.intValue())
						{
							string streamSuffix = "_MESH_DATA";
							streamPrefix = this.configurationId.ToString() + streamSuffix;
						}
						else
						{
							streamPrefix = "MESH_DATA";
						}
						IStream stream = null;
						try
						{
							storage.OpenStream(streamPrefix, System.IntPtr.Zero, System.Convert.ToUInt32(STGM.SHARE_EXCLUSIVE), 0u, ref stream);
							LightPartHelper.DeSerializer deSerializer = new LightPartHelper.DeSerializer(stream);
							try
							{
								// Only the handle is taken from the stream. Face and edge IDs,
								// extents and colours already held are left as they are.
								deSerializer.beginLoad();
								this.meshFactoryHandle = deSerializer.getMeshFactoryHandle();
							}
							finally
							{
								deSerializer.endLoad();
							}
							Marshal.ReleaseComObject(stream);
							stream = null;
						}
						catch (System.Exception ex)
						{
							// A missing or unreadable stream is logged and the handle stays 0, so
							// the next call tries again.
							ApplicationContext.logException(ex);
						}
						finally
						{
							if (stream != null)
							{
								Marshal.ReleaseComObject(stream);
								stream = null;
							}
						}
					}
				}
				catch (System.Exception ex3)
				{
					ApplicationContext.logException(ex3);
				}
				finally
				{
					// The storage is released on every path, including after a logged failure.
					if (storage != null)
					{
						Marshal.ReleaseComObject(storage);
						storage = null;
					}
				}
			}
			//------------------------------------------------------------------------
			// rememberAutograph
			//------------------------------------------------------------------------
			public string rememberAutograph()
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				string result;
				if (loadedSolidBody != null)
				{
					// Remembering an autograph needs the restored body; null otherwise.
					result = loadedSolidBody.rememberAutograph();
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// rememberAutograph
			//------------------------------------------------------------------------
			public string rememberAutograph(ISolidBody rememberInBody)
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				string result;
				if (loadedSolidBody != null)
				{
					// The overload with a target body follows the same rule and returns null while
					// unrestored.
					result = loadedSolidBody.rememberAutograph(rememberInBody);
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// resetTimeStamp
			//------------------------------------------------------------------------
			public void resetTimeStamp()
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				if (loadedSolidBody != null)
				{
					// A time-stamp reset is skipped without a report while unrestored.
					loadedSolidBody.resetTimeStamp();
				}
			}
			//------------------------------------------------------------------------
			// setPersistantAttributes
			//------------------------------------------------------------------------
			public void setPersistantAttributes(string persistantAttribute)
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				if (loadedSolidBody != null)
				{
					// Persistent attributes are dropped without a report while unrestored.
					loadedSolidBody.setPersistantAttributes(persistantAttribute);
				}
			}
			//------------------------------------------------------------------------
			// check
			//------------------------------------------------------------------------
			public void check(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				if (loadedSolidBody != null)
				{
					// While unrestored nothing is checked, and badTopologyObjects stays as passed.
					loadedSolidBody.check(checkLevel, badTopologyObjects, checkTopologyDescription);
				}
			}
			//------------------------------------------------------------------------
			// makeSingleSidedSurfaceBody
			//------------------------------------------------------------------------
			public ISolidBody makeSingleSidedSurfaceBody(bool reverseFaceNormalsOfTool, int options)
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				ISolidBody result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.makeSingleSidedSurfaceBody(reverseFaceNormalsOfTool, options);
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// checkPhysicalAndMassProperties
			//------------------------------------------------------------------------
			public void checkPhysicalAndMassProperties(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				if (loadedSolidBody != null)
				{
					// Runs the restored body's check with the same arguments as check above; no
					// separate mass-property call is made.
					loadedSolidBody.check(checkLevel, badTopologyObjects, checkTopologyDescription);
				}
			}
			//------------------------------------------------------------------------
			// isSectioned
			//------------------------------------------------------------------------
			public bool isSectioned()
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				bool result;
				if (loadedSolidBody != null)
				{
					// An unrestored light body reports itself as not sectioned.
					result = loadedSolidBody.isSectioned();
				}
				else
				{
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// setIsSectioned
			//------------------------------------------------------------------------
			public void setIsSectioned(bool isSectioned)
			{
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				if (loadedSolidBody != null)
				{
					// The sectioned flag is set only on a restored body.
					loadedSolidBody.setIsSectioned(isSectioned);
				}
			}
			//------------------------------------------------------------------------
			// onPostWrapperUpdateState
			//------------------------------------------------------------------------
			public void onPostWrapperUpdateState()
			{
				// Moves the current handle to the retired list and clears it. A later
				// prepareMeshFactory may then read a new handle, and LightPart.terminate frees
				// both the old and the new handle.
				this.usedMeshFactoryHandles.add(new Integer(this.meshFactoryHandle));
				this.meshFactoryHandle = 0;
			}
			//------------------------------------------------------------------------
			// getEdges
			//------------------------------------------------------------------------
			public Sequence getEdges(bool updateTimeStamps)
			{
				Sequence result;
				// At loadState 2 the restored edges are returned. Below it, the light edges from
				// the map are returned in the map's iteration order, and updateTimeStamps has no
				// effect.
				if (this.getWorkspace().getLoadState() == 2)
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getEdges(updateTimeStamps);
					}
					else
					{
						result = new Array();
					}
				}
				else
				{
					Array edgeList = new Array();
					Enumeration enumeration = this.edges.elements();
					while (enumeration.hasMoreElements())
					{
						edgeList.add(enumeration.nextElement());
					}
					result = edgeList;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTangentEdges
			//------------------------------------------------------------------------
			public HashSet getTangentEdges()
			{
				HashSet result;
				// Tangent edges need loadState 2. Below it the result is null, not an empty set.
				if (this.getWorkspace().getLoadState() == 2)
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getTangentEdges();
					}
					else
					{
						result = null;
					}
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFaces
			//------------------------------------------------------------------------
			public Sequence getFaces()
			{
				// Defaults to no time-stamp update and the state-2 check.
				return this.getFaces(false);
			}
			//------------------------------------------------------------------------
			// getFaces
			//------------------------------------------------------------------------
			public Sequence getFaces(bool updateTimeStamps)
			{
				// The part-level check is on unless the caller turns it off.
				return this.getFaces(updateTimeStamps, true);
			}
			//------------------------------------------------------------------------
			// getFaces
			//------------------------------------------------------------------------
			public Sequence getFaces(bool updateTimeStamps, bool checkForPartLoadState)
			{
				bool loaded;
				// checkForPartLoadState true demands loadState 2; false accepts any restore of
				// this body's configuration. Example: configuration 5 restored by loadBody while
				// loadState is still 0 gives its restored faces with false, and the LightFace list
				// with true.
				if (checkForPartLoadState)
				{
					if (this.getWorkspace().getLoadState() != 2)
					{
						loaded = false;
					}
					else
					{
						loaded = true;
					}
				}
				else
				{
					loaded = this.getWorkspace().isLoaded(this.configurationId);
				}
				Sequence result;
				if (loaded)
				{
					// When the check passes but the context holds no body, an empty Array comes
					// back rather than the light faces.
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getFaces(updateTimeStamps);
					}
					else
					{
						result = new Array();
					}
				}
				else
				{
					Array faceList = new Array();
					Enumeration enumeration = this.faces.elements();
					while (enumeration.hasMoreElements())
					{
						faceList.add(enumeration.nextElement());
					}
					result = faceList;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFacesByGeometry
			//------------------------------------------------------------------------
			public Sequence getFacesByGeometry(int targetGeometryFlags)
			{
				return this.getFacesByGeometry(targetGeometryFlags, null);
			}
			//------------------------------------------------------------------------
			// getFacesByGeometry
			//------------------------------------------------------------------------
			public Sequence getFacesByGeometry(int targetGeometryFlags, VectorXYZ restrictedConeAxis)
			{
				// Filtering by geometry needs restored topology. Without it the call is reported
				// and null is returned, not an empty list.
				bool loaded = this.getWorkspace().isLoaded(this.configurationId);
				Sequence result;
				if (loaded)
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getFacesByGeometry(targetGeometryFlags, restrictedConeAxis);
						return result;
					}
				}
				ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getFacesByGeometry not supported by LightSolidBody"));
				result = null;
				return result;
			}
			//------------------------------------------------------------------------
			// getLumps
			//------------------------------------------------------------------------
			public Sequence getLumps()
			{
				// Lumps come only from the restored body; an empty Array otherwise.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				Sequence result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getLumps();
				}
				else
				{
					result = new Array();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getShells
			//------------------------------------------------------------------------
			public Sequence getShells()
			{
				// Shells follow the same rule as lumps.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				Sequence result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getShells();
				}
				else
				{
					result = new Array();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getEdges
			//------------------------------------------------------------------------
			public Sequence getEdges()
			{
				// Edges without a time-stamp update, still gated on loadState 2.
				return this.getEdges(false);
			}
			//------------------------------------------------------------------------
			// getFacesForStateIDs
			//------------------------------------------------------------------------
			public Sequence getFacesForStateIDs(Sequence stateIDs)
			{
				Sequence result;
				// While unrestored, every light face is returned whatever stateIDs holds, since
				// LightFace carries no state of its own.
				if (this.getWorkspace().isLoaded(this.configurationId))
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getFacesForStateIDs(stateIDs);
					}
					else
					{
						result = new Array();
					}
				}
				else
				{
					Array faceList = new Array();
					Enumeration enumeration = this.faces.elements();
					while (enumeration.hasMoreElements())
					{
						faceList.add(enumeration.nextElement());
					}
					result = faceList;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFacesAndEgesForStateIDs
			//------------------------------------------------------------------------
			public Sequence getFacesAndEgesForStateIDs(Sequence stateIDs, bool getSectionViewData)
			{
				Sequence result;
				// While unrestored this returns an empty Array, unlike getFacesForStateIDs, which
				// falls back to all light faces.
				if (this.getWorkspace().isLoaded(this.configurationId))
				{
					ISolidBody loadedSolidBody = this.getLoadedSolidBody();
					if (loadedSolidBody != null)
					{
						result = loadedSolidBody.getFacesAndEgesForStateIDs(stateIDs, getSectionViewData);
						return result;
					}
				}
				result = new Array();
				return result;
			}
			//------------------------------------------------------------------------
			// getVertices
			//------------------------------------------------------------------------
			public Sequence getVertices()
			{
				// Vertices have no light data, so an unrestored body returns an empty Array.
				ISolidBody loadedSolidBody = this.getLoadedSolidBody();
				Sequence result;
				if (loadedSolidBody != null)
				{
					result = loadedSolidBody.getVertices();
				}
				else
				{
					result = new Array();
				}
				return result;
			}
		}
		/////////////////////////////////////////////////////////////
		// LightFace : com.renvonix.topology.IFace,com.renvonix.utils.IMeshProducer,com.renvonix.topology.ILightTopology
		/////////////////////////////////////////////////////////////
		public class LightFace : com.renvonix.topology.IFace, com.renvonix.utils.IMeshProducer, com.renvonix.topology.ILightTopology
		{
			/// <summary>
			/// The owning light body. It supplies the configuration ID, the workspace and the
			/// fallback mesh factory handle.
			/// </summary>
			private LightSolidBody solidBody;
			/// <summary>
			/// Holds the face ID read from the mesh stream. It is returned as the persistent ID and
			/// as the handle when no face is bound.
			/// </summary>
			private int meshHandle;
			/// <summary>
			/// The restored face, bound either by setLoadedTopology or on first use by
			/// getLoadedFace. It is null until the configuration is restored.
			/// </summary>
			private IFace loadedFace;
			/// <summary>
			/// The workspace whose flags the two isLoaded overloads read.
			/// </summary>
			private LightPartWorkspace outerWorkspace;
			//------------------------------------------------------------------------
			// LightFace - constructor
			//------------------------------------------------------------------------
			public LightFace(LightPartWorkspace outerWorkspace, LightSolidBody solidBody, int faceID)
			{
				this.outerWorkspace = outerWorkspace;
				this.solidBody = solidBody;
				this.meshHandle = faceID;
			}
			//------------------------------------------------------------------------
			// belongsToSurface
			//------------------------------------------------------------------------
			public bool belongsToSurface()
			{
				return false;
			}
			//------------------------------------------------------------------------
			// getOriginal
			//------------------------------------------------------------------------
			public ITopologyObject getOriginal()
			{
				// null while the face is unbound and its configuration unrestored.
				return this.getLoadedFace();
			}
			//------------------------------------------------------------------------
			// isLoaded
			//------------------------------------------------------------------------
			public bool isLoaded()
			{
				// Reads the workspace-wide flag rather than this face's configuration; the
				// overload below takes an explicit ID.
				return this.outerWorkspace.isLoaded();
			}
			//------------------------------------------------------------------------
			// isLoaded
			//------------------------------------------------------------------------
			public bool isLoaded(Integer configId)
			{
				return this.outerWorkspace.isLoaded(configId);
			}
			//------------------------------------------------------------------------
			// getExtents
			//------------------------------------------------------------------------
			public ExtentXYZ getExtents()
			{
				// Pattern for the queries below: the call goes to the restored face when one is
				// bound. Otherwise it is reported through the problem reporter and answered with
				// null, false or zero.
				IFace loadedFace = this.getLoadedFace();
				ExtentXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getExtents();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getExtents not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFHLSilhouetteEdges
			//------------------------------------------------------------------------
			public Sequence getFHLSilhouetteEdges(TransformXYZ transf, PointXYZ fromPt, PointXYZ toPt, bool needParallelProj)
			{
				// Unbound, this returns null, whereas the body-level version returns an empty
				// Array.
				IFace loadedFace = this.getLoadedFace();
				Sequence result;
				if (loadedFace != null)
				{
					result = loadedFace.getFHLSilhouetteEdges(transf, fromPt, toPt, needParallelProj);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getFHLSilhouetteEdges not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getIntersectionPoint
			//------------------------------------------------------------------------
			public bool getIntersectionPoint(PointXYZ rayOrigin, VectorXYZ rayDirection, bool needFirstXion, PointHolderXYZ hitPointHolder)
			{
				// Unbound, this answers false after a report, and hitPointHolder is left as
				// passed.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.getIntersectionPoint(rayOrigin, rayDirection, needFirstXion, hitPointHolder);
				}
				else				
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getIntersectionPoint not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPatternBump
			//------------------------------------------------------------------------
			public Sequence getPatternBump(Sequence noCrossFaces)
			{
				// Pattern bumps need the restored face; null with a report otherwise.
				IFace loadedFace = this.getLoadedFace();
				Sequence result;
				if (loadedFace != null)
				{
					result = loadedFace.getPatternBump(noCrossFaces);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getPatternBump not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSurfaceIntersectionPoint
			//------------------------------------------------------------------------
			public bool getSurfaceIntersectionPoint(PointXYZ rayOrigin, VectorXYZ rayDirection, bool needFirstXion, PointHolderXYZ hitPointHolder)
			{
				// Like getIntersectionPoint, an unbound face answers false and leaves
				// hitPointHolder untouched.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.getSurfaceIntersectionPoint(rayOrigin, rayDirection, needFirstXion, hitPointHolder);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSurfaceIntersectionPoint not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSurfaceTangentPlane
			//------------------------------------------------------------------------
			public PlaneXYZ getSurfaceTangentPlane(PointXYZ point)
			{
				// The surface tangent plane needs the restored face; null with a report otherwise.
				IFace loadedFace = this.getLoadedFace();
				PlaneXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getSurfaceTangentPlane(point);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSurfaceTangentPlane not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTangentPlane
			//------------------------------------------------------------------------
			public PlaneXYZ getTangentPlane(PointXYZ point)
			{
				// The point form of the tangent plane falls back to null with a report.
				IFace loadedFace = this.getLoadedFace();
				PlaneXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getTangentPlane(point);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getTangentPlane not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTangentPlane
			//------------------------------------------------------------------------
			public PlaneXYZ getTangentPlane(PlaneXYZ plane)
			{
				// The plane form follows the same fallback as the point form.
				IFace loadedFace = this.getLoadedFace();
				PlaneXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getTangentPlane(plane);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getTangentPlane not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getToroid
			//------------------------------------------------------------------------
			public ToroidXYZ getToroid()
			{
				// Toroid data comes only from the restored face.
				IFace loadedFace = this.getLoadedFace();
				ToroidXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getToroid();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getToroid not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSymmetryAxisTangentPlane
			//------------------------------------------------------------------------
			public PlaneXYZ getSymmetryAxisTangentPlane(PlaneXYZ plane, bool isReversed)
			{
				// isReversed is passed to the restored face unchanged; unbound gives null with a
				// report.
				IFace loadedFace = this.getLoadedFace();
				PlaneXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getSymmetryAxisTangentPlane(plane, isReversed);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSymmetryAxisTangentPlane not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// findPointNormal
			//------------------------------------------------------------------------
			public VectorXYZ findPointNormal(PointXYZ point)
			{
				// Point normals need the restored face; null with a report otherwise.
				IFace loadedFace = this.getLoadedFace();
				VectorXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.findPointNormal(point);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("findPointNormal not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCurveSignature
			//------------------------------------------------------------------------
			public int getCurveSignature()
			{
				// An unbound face reports 0 as its curve signature.
				IFace loadedFace = this.getLoadedFace();
				int result;
				if (loadedFace != null)
				{
					result = loadedFace.getCurveSignature();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCurveSignature not supported by LightFace"));
					result = 0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCone
			//------------------------------------------------------------------------
			public ConeXYZ getCone()
			{
				// Cone data comes only from the restored face.
				IFace loadedFace = this.getLoadedFace();
				ConeXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getCone();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCone not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSurface
			//------------------------------------------------------------------------
			public ISurface getSurface()
			{
				// The underlying surface is available only once the face is bound.
				IFace loadedFace = this.getLoadedFace();
				ISurface result;
				if (loadedFace != null)
				{
					result = loadedFace.getSurface();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSurface not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getLoops
			//------------------------------------------------------------------------
			public Sequence getLoops()
			{
				// Unbound, the loops are null, not an empty list.
				IFace loadedFace = this.getLoadedFace();
				Sequence result;
				if (loadedFace != null)
				{
					result = loadedFace.getLoops();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getLoops not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getShell
			//------------------------------------------------------------------------
			public IShell getShell()
			{
				// The shell is the restored face's shell, not a light wrapper.
				IFace loadedFace = this.getLoadedFace();
				IShell result;
				if (loadedFace != null)
				{
					result = loadedFace.getShell();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getShell not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getOwningBody
			//------------------------------------------------------------------------
			public ISolidBody getOwningBody()
			{
				// The owning body returned is the restored body, not the LightSolidBody that holds
				// this wrapper.
				IFace loadedFace = this.getLoadedFace();
				ISolidBody result;
				if (loadedFace != null)
				{
					result = loadedFace.getOwningBody();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getOwningBody not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getParameterAtPoint
			//------------------------------------------------------------------------
			public double[] getParameterAtPoint(PointXYZ point)
			{
				// The fallback is a new two-element array holding 0.0 and 0.0, so callers that
				// index [0] and [1] still get values.
				IFace loadedFace = this.getLoadedFace();
				double[] result;
				if (loadedFace != null)
				{
					result = loadedFace.getParameterAtPoint(point);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getParameterAtPoint not supported by LightFace"));
					result = new double[2];
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPointAtParameter
			//------------------------------------------------------------------------
			public PointXYZ getPointAtParameter(double uParam, double vParam)
			{
				// A point at a parameter needs the restored face; null with a report otherwise.
				IFace loadedFace = this.getLoadedFace();
				PointXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getPointAtParameter(uParam, vParam);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getPointAtParameter not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSphere
			//------------------------------------------------------------------------
			public SphereXYZ getSphere()
			{
				// Sphere data comes only from the restored face.
				IFace loadedFace = this.getLoadedFace();
				SphereXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getSphere();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSphere not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFirstDerivatives
			//------------------------------------------------------------------------
			public void getFirstDerivatives(double paramU, double paramV, VectorXYZ[] vecU, VectorXYZ[] vecV)
			{
				// Unbound, the output arrays are left as passed and the call is reported.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.getFirstDerivatives(paramU, paramV, vecU, vecV);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getFirstDerivatives not supported by LightFace"));
				}
			}
			//------------------------------------------------------------------------
			// getSecondDerivatives
			//------------------------------------------------------------------------
			public void getSecondDerivatives(double paramU, double paramV, VectorXYZ[] vecUU, VectorXYZ[] vecUV, VectorXYZ[] vecVV)
			{
				// Second derivatives follow the same rule: outputs untouched and a report when
				// unbound.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.getSecondDerivatives(paramU, paramV, vecUU, vecUV, vecVV);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSecondDerivatives not supported by LightFace"));
				}
			}
			//------------------------------------------------------------------------
			// getBsplineSurfaceDefinition
			//------------------------------------------------------------------------
			public void getBsplineSurfaceDefinition(int[] orderU, int[] orderV, int[] nPolesU, int[] nPolesV, int[] nKnotsU, int[] nKnotsV, bool[] isRationalU, bool[] isRationalV, bool[] isClosedU, bool[] isClosedV, bool[] isPeriodicU, bool[] isPeriodicV, bool[] isPlanar)
			{
				// The B-spline definition outputs stay as passed when no face is bound.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.getBsplineSurfaceDefinition(orderU, orderV, nPolesU, nPolesV, nKnotsU, nKnotsV, isRationalU, isRationalV, isClosedU, isClosedV, isPeriodicU, isPeriodicV, isPlanar);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getBsplineSurfaceDefinition not supported by LightFace"));
				}
			}
			//------------------------------------------------------------------------
			// getBsplineSurfaceData
			//------------------------------------------------------------------------
			public void getBsplineSurfaceData(SafeArray poles, SafeArray knotVectorU, SafeArray knotVectorV, SafeArray weights)
			{
				// The SafeArray outputs are left unfilled when no face is bound.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.getBsplineSurfaceData(poles, knotVectorU, knotVectorV, weights);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getBsplineSurfaceData not supported by LightFace"));
				}
			}
			//------------------------------------------------------------------------
			// getParameterExtents
			//------------------------------------------------------------------------
			public void getParameterExtents(double[] uMin, double[] uMax, double[] vMin, double[] vMax)
			{
				// Parameter ranges are written only by the restored face.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.getParameterExtents(uMin, uMax, vMin, vMax);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getParameterExtents not supported by LightFace"));
				}
			}
			//------------------------------------------------------------------------
			// hasChanged
			//------------------------------------------------------------------------
			public bool hasChanged()
			{
				// An unbound face reports no change, after a problem report.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.hasChanged();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("hasChanged not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getNormal
			//------------------------------------------------------------------------
			public VectorXYZ getNormal()
			{
				// The normal needs the restored face; null with a report otherwise.
				IFace loadedFace = this.getLoadedFace();
				VectorXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getNormal();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getNormal not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPerimeter
			//------------------------------------------------------------------------
			public double getPerimeter(double[] innerPerimeter)
			{
				// Unbound, the perimeter is 0.0 and innerPerimeter is left as passed.
				IFace loadedFace = this.getLoadedFace();
				double result;
				if (loadedFace != null)
				{
					result = loadedFace.getPerimeter(innerPerimeter);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getPerimeter not supported by LightFace"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getArea
			//------------------------------------------------------------------------
			public double getArea()
			{
				// An unbound face answers an area of 0.0 after a report.
				IFace loadedFace = this.getLoadedFace();
				double result;
				if (loadedFace != null)
				{
					result = loadedFace.getArea();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getArea not supported by LightFace"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasAllAdjacentFaces
			//------------------------------------------------------------------------
			public bool hasAllAdjacentFaces()
			{
				// Adjacency is known only for the restored face; false otherwise.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.hasAllAdjacentFaces();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("hasAllAdjacentFaces not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isConical
			//------------------------------------------------------------------------
			public bool isConical()
			{
				// Surface-type tests such as this one answer false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isConical();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isConical not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isCylindrical
			//------------------------------------------------------------------------
			public bool isCylindrical()
			{
				// Cylinder test: false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isCylindrical();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isCylindrical not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isFullCylinder
			//------------------------------------------------------------------------
			public bool isFullCylinder()
			{
				// Full-cylinder test: false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isFullCylinder();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isFullCylinder not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isToroidal
			//------------------------------------------------------------------------
			public bool isToroidal()
			{
				// Torus test: false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isToroidal();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isToroidal not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getMinorRadius
			//------------------------------------------------------------------------
			public double getMinorRadius()
			{
				// An unbound face reports a minor radius of 0.0.
				IFace loadedFace = this.getLoadedFace();
				double result;
				if (loadedFace != null)
				{
					result = loadedFace.getMinorRadius();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getMinorRadius not supported by LightFace"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasFullCircle
			//------------------------------------------------------------------------
			public bool hasFullCircle(double[] diameter)
			{
				// Unbound, false is returned and diameter is left as passed.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.hasFullCircle(diameter);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("hasFullCircle not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// evaluateNormal
			//------------------------------------------------------------------------
			public VectorXYZ evaluateNormal(PointXYZ point)
			{
				// Normal evaluation at a point needs the restored face; null otherwise.
				IFace loadedFace = this.getLoadedFace();
				VectorXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.evaluateNormal(point);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("evaluateNormal not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isOnBend
			//------------------------------------------------------------------------
			public bool isOnBend()
			{
				// Bend tests need the restored face; false with a report otherwise.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isOnBend();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isOnBend not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isUnbent
			//------------------------------------------------------------------------
			public bool isUnbent()
			{
				// false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isUnbent();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isUnbent not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isLayerFace
			//------------------------------------------------------------------------
			public bool isLayerFace()
			{
				// Layer-face test: false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isLayerFace();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isLayerFace not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getThicknessEdges
			//------------------------------------------------------------------------
			public Sequence getThicknessEdges()
			{
				// Thickness edges come from the restored face, unmapped; null otherwise.
				IFace loadedFace = this.getLoadedFace();
				Sequence result;
				if (loadedFace != null)
				{
					result = loadedFace.getThicknessEdges();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getThicknessEdges not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSMCongruentBendFaces
			//------------------------------------------------------------------------
			public Sequence getSMCongruentBendFaces()
			{
				// Congruent bend faces come from the restored face, unmapped; null with a report
				// otherwise.
				IFace loadedFace = this.getLoadedFace();
				Sequence result;
				if (loadedFace != null)
				{
					result = loadedFace.getSMCongruentBendFaces();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getThicknessEdges not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSheetMetalIDs
			//------------------------------------------------------------------------
			public bool getSheetMetalIDs(int[] pThisFaceID, int[] pOtherFaceID)
			{
				// Unbound, false is returned and both ID arrays are left as passed.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.getSheetMetalIDs(pThisFaceID, pOtherFaceID);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSheetMetalIDs not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// checkIntegrity
			//------------------------------------------------------------------------
			public void checkIntegrity()
			{
				// The integrity check is reported, not run, when unbound.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.checkIntegrity();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("checkIntegrity not supported by LightFace"));
				}
			}
			//------------------------------------------------------------------------
			// getAutograph
			//------------------------------------------------------------------------
			public string getAutograph()
			{
				// The autograph is read from the restored face; null otherwise.
				IFace loadedFace = this.getLoadedFace();
				string result;
				if (loadedFace != null)
				{
					result = loadedFace.getAutograph();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getAutograph not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFullAutograph
			//------------------------------------------------------------------------
			public string getFullAutograph()
			{
				// The full autograph follows the same fallback.
				IFace loadedFace = this.getLoadedFace();
				string result;
				if (loadedFace != null)
				{
					result = loadedFace.getFullAutograph();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getFullAutograph not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPersistantAttributes
			//------------------------------------------------------------------------
			public string getPersistantAttributes()
			{
				// Persistent attributes are read only from the restored face.
				IFace loadedFace = this.getLoadedFace();
				string result;
				if (loadedFace != null)
				{
					result = loadedFace.getPersistantAttributes();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getPersistantAttributes not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPersistentID
			//------------------------------------------------------------------------
			public int getPersistentID()
			{
				// Equals the face ID from the mesh stream. That ID is also the face's key in the
				// body's faces map and the index that setLoadedTopology uses.
				return this.meshHandle;
			}
			//------------------------------------------------------------------------
			// getStateID
			//------------------------------------------------------------------------
			public int getStateID()
			{
				// Defaults to the state-2 check.
				return this.getStateID(true);
			}
			//------------------------------------------------------------------------
			// getStateID
			//------------------------------------------------------------------------
			public int getStateID(bool checkForPartLoadState)
			{
				bool loaded;
				// Same choice as LightSolidBody.getFaces: true demands loadState 2, and false
				// accepts a restore of the body's configuration.
				if (checkForPartLoadState)
				{
					if (this.solidBody.getWorkspace().getLoadState() != 2)
					{
						loaded = false;
					}
					else
					{
						loaded = true;
					}
				}
				else
				{
					loaded = this.solidBody.getWorkspace().isLoaded(this.solidBody.getConfigurationId());
				}
				int result;
				if (loaded)
				{
					IFace loadedFace = this.getLoadedFace();
					if (loadedFace != null)
					{
						result = loadedFace.getStateID();
						return result;
					}
				}
				// -1 when the chosen test fails or no face can be bound.
				result = -1;
				return result;
			}
			//------------------------------------------------------------------------
			// getDistance
			//------------------------------------------------------------------------
			public double getDistance(TransformXYZ transform1, ITopologyObject entity2, TransformXYZ transform2, PointXYZ[] pos1, PointXYZ[] pos2)
			{
				// Unbound, the distance is 0.0 after a report, and pos1 and pos2 are left as
				// passed.
				IFace loadedFace = this.getLoadedFace();
				double distance;
				if (loadedFace != null)
				{
					distance = loadedFace.getDistance(transform1, entity2, transform2, pos1, pos2);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getDistance not supported by LightFace"));
					distance = 0.0;
				}
				return distance;
			}
			//------------------------------------------------------------------------
			// getSubStateID
			//------------------------------------------------------------------------
			public int getSubStateID()
			{
				// Unlike most fallbacks in this class the sub-state is 0, and the call is
				// reported.
				IFace loadedFace = this.getLoadedFace();
				int result;
				if (loadedFace != null)
				{
					result = loadedFace.getSubStateID();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSubStateID not supported by LightFace"));
					result = 0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTimeStamp
			//------------------------------------------------------------------------
			public int getTimeStamp(bool useLoadedBody)
			{
				int result;
				// false goes through the state-2 gate. true asks the bound face directly and falls
				// back to 0 without a report.
				if (!useLoadedBody)
				{
					result = this.getTimeStamp();
				}
				else
				{
					IFace loadedFace = this.getLoadedFace();
					if (loadedFace != null)
					{
						result = loadedFace.getTimeStamp();
					}
					else
					{
						result = 0;
					}
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTimeStamp
			//------------------------------------------------------------------------
			public int getTimeStamp()
			{
				int result;
				// Time stamps are forwarded only at loadState 2; otherwise 0 is returned.
				if (this.solidBody.getWorkspace().getLoadState() == 2)
				{
					IFace loadedFace = this.getLoadedFace();
					if (loadedFace != null)
					{
						result = loadedFace.getTimeStamp();
						return result;
					}
				}
				result = 0;
				return result;
			}
			//------------------------------------------------------------------------
			// rememberAutograph
			//------------------------------------------------------------------------
			public string rememberAutograph()
			{
				// Remembering an autograph needs the restored face; null with a report otherwise.
				IFace loadedFace = this.getLoadedFace();
				string result;
				if (loadedFace != null)
				{
					result = loadedFace.rememberAutograph();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("rememberAutograph not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// rememberAutograph
			//------------------------------------------------------------------------
			public string rememberAutograph(ISolidBody rememberInBody)
			{
				// The overload with a target body follows the same fallback.
				IFace loadedFace = this.getLoadedFace();
				string result;
				if (loadedFace != null)
				{
					result = loadedFace.rememberAutograph(rememberInBody);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("rememberAutograph not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// resetTimeStamp
			//------------------------------------------------------------------------
			public void resetTimeStamp()
			{
				// The reset is skipped without a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.resetTimeStamp();
				}
			}
			//------------------------------------------------------------------------
			// setPersistantAttributes
			//------------------------------------------------------------------------
			public void setPersistantAttributes(string persistantAttribute)
			{
				// Attributes are not stored when unbound; the call is reported instead.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.setPersistantAttributes(persistantAttribute);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("setPersistantAttributes not supported by LightFace"));
				}
			}
			//------------------------------------------------------------------------
			// check
			//------------------------------------------------------------------------
			public void check(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
			{
				// Topology checks are reported, not run, when unbound, and badTopologyObjects
				// stays as passed.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.check(checkLevel, badTopologyObjects, checkTopologyDescription);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("check not supported by LightFace"));
				}
			}
			//------------------------------------------------------------------------
			// isSectioned
			//------------------------------------------------------------------------
			public bool isSectioned()
			{
				// An unbound face reports itself as not sectioned.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isSectioned();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isSectioned not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// setIsSectioned
			//------------------------------------------------------------------------
			public void setIsSectioned(bool isSectioned)
			{
				// The sectioned flag is set only on a restored face.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					loadedFace.setIsSectioned(isSectioned);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("setIsSectioned not supported by LightFace"));
				}
			}
			//------------------------------------------------------------------------
			// setLoadedFace
			//------------------------------------------------------------------------
			public void setLoadedFace(IFace targetFace)
			{
				// setLoadedTopology binds the face here. A null argument leaves the face to be
				// looked up again on first use.
				this.loadedFace = targetFace;
			}
			//------------------------------------------------------------------------
			// getNormalPlane
			//------------------------------------------------------------------------
			public PlaneXYZ getNormalPlane()
			{
				// The normal plane comes from the restored face; null with a report otherwise.
				IFace loadedFace = this.getLoadedFace();
				PlaneXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getNormalPlane();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getNormalPlane not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSymmetryAxis
			//------------------------------------------------------------------------
			public AxisXYZ getSymmetryAxis(bool refine)
			{
				// refine is passed to the restored face; unbound gives null with a report.
				IFace loadedFace = this.getLoadedFace();
				AxisXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getSymmetryAxis(refine);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSymmetryAxis not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSymmetryAxis
			//------------------------------------------------------------------------
			public AxisXYZ getSymmetryAxis()
			{
				// The form without refine has the same fallback.
				IFace loadedFace = this.getLoadedFace();
				AxisXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getSymmetryAxis();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSymmetryAxis not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasNormalPlane
			//------------------------------------------------------------------------
			public bool hasNormalPlane()
			{
				// false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.hasNormalPlane();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("hasNormalPlane not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getRadiusRatio
			//------------------------------------------------------------------------
			public double getRadiusRatio()
			{
				// An unbound face reports a radius ratio of 0.0.
				IFace loadedFace = this.getLoadedFace();
				double result;
				if (loadedFace != null)
				{
					result = loadedFace.getRadiusRatio();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getRadiusRatio not supported by LightFace"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getMajorRadius
			//------------------------------------------------------------------------
			public double getMajorRadius()
			{
				// An unbound face reports a major radius of 0.0.
				IFace loadedFace = this.getLoadedFace();
				double result;
				if (loadedFace != null)
				{
					result = loadedFace.getMajorRadius();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getMajorRadius not supported by LightFace"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasSymmetryAxis
			//------------------------------------------------------------------------
			public bool hasSymmetryAxis()
			{
				// false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.hasSymmetryAxis();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("hasSymmetryAxis not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isCircular
			//------------------------------------------------------------------------
			public bool isCircular()
			{
				// Circle test: false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isCircular();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isCircular not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCenter
			//------------------------------------------------------------------------
			public PointXYZ getCenter()
			{
				// The centre comes only from the restored face.
				IFace loadedFace = this.getLoadedFace();
				PointXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getCenter();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCenter not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isSpherical
			//------------------------------------------------------------------------
			public bool isSpherical()
			{
				// Sphere test: false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.isSpherical();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isSpherical not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPlane
			//------------------------------------------------------------------------
			public PlaneXYZ getPlane()
			{
				// The plane comes only from the restored face.
				IFace loadedFace = this.getLoadedFace();
				PlaneXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getPlane();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getPlane not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getAxis
			//------------------------------------------------------------------------
			public AxisXYZ getAxis()
			{
				// The axis comes only from the restored face.
				IFace loadedFace = this.getLoadedFace();
				AxisXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getAxis();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getAxis not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getBendCenterLine
			//------------------------------------------------------------------------
			public LineXYZ getBendCenterLine()
			{
				// Always null, bound or not; the restored face is not asked.
				return null;
			}
			//------------------------------------------------------------------------
			// getHandle
			//------------------------------------------------------------------------
			public int getHandle()
			{
				// Bound, the restored face's handle is returned; unbound, the face ID from the
				// mesh stream is returned instead, without a report.
				IFace loadedFace = this.getLoadedFace();
				int result;
				if (loadedFace != null)
				{
					result = loadedFace.getHandle();
				}
				else
				{
					result = this.meshHandle;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getMeshFactoryHandle
			//------------------------------------------------------------------------
			public int getMeshFactoryHandle()
			{
				// Unbound, the body's current mesh factory handle is returned. It is 0 after
				// onPostWrapperUpdateState until prepareMeshFactory reads a new one.
				IFace loadedFace = this.getLoadedFace();
				int result;
				if (loadedFace != null)
				{
					result = loadedFace.getMeshFactoryHandle();
				}
				else
				{
					result = this.solidBody.getMeshFactoryHandle();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getEdges
			//------------------------------------------------------------------------
			public Sequence getEdges()
			{
				IFace loadedFace = this.getLoadedFace();
				Sequence result;
				if (loadedFace != null)
				{
					// Edges of the restored face are mapped back through the owning light body.
					// Below loadState 2 that yields LightEdge objects, at loadState 2 the restored
					// edges, and entries without a mapping are dropped.
					Sequence edges = loadedFace.getEdges();
					Array lightEdges = new Array();
					ForwardIterator forwardIterator = edges.start();
					while (!forwardIterator.atEnd())
					{
						ITopologyObject mappedLightTopology = this.solidBody.getMappedLightTopology((ITopologyObject)forwardIterator.nextElement());
						if (mappedLightTopology != null)
						{
							lightEdges.add(mappedLightTopology);
						}
					}
					result = lightEdges;
				}
				else
				{
					result = new Array();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getVertices
			//------------------------------------------------------------------------
			public Sequence getVertices()
			{
				IFace loadedFace = this.getLoadedFace();
				Sequence result;
				if (loadedFace != null)
				{
					// Vertices have no light wrapper, so below loadState 2 every entry maps to
					// null and the list comes back empty. At loadState 2 the restored vertices are
					// returned.
					Sequence vertices = loadedFace.getVertices();
					Array lightVertices = new Array();
					ForwardIterator forwardIterator = vertices.start();
					while (!forwardIterator.atEnd())
					{
						ITopologyObject mappedLightTopology = this.solidBody.getMappedLightTopology((ITopologyObject)forwardIterator.nextElement());
						if (mappedLightTopology != null)
						{
							lightVertices.add(mappedLightTopology);
						}
					}
					result = lightVertices;
				}
				else
				{
					result = new Array();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSense
			//------------------------------------------------------------------------
			public bool getSense()
			{
				// Sense: false with a report when unbound.
				IFace loadedFace = this.getLoadedFace();
				bool result;
				if (loadedFace != null)
				{
					result = loadedFace.getSense();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSense not supported by LightFace"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getIsPointOnFace
			//------------------------------------------------------------------------
			public int getIsPointOnFace(PointXYZ point)
			{
				// Unbound, -1 is returned after a report.
				IFace loadedFace = this.getLoadedFace();
				int result;
				if (loadedFace != null)
				{
					result = loadedFace.getIsPointOnFace(point);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getIsPointOnFace not supported by LightFace"));
					result = -1;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPlaneRootPoint
			//------------------------------------------------------------------------
			public PointXYZ getPlaneRootPoint()
			{
				// The plane root point comes only from the restored face.
				IFace loadedFace = this.getLoadedFace();
				PointXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getPlaneRootPoint();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getPlaneRootPoint not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPlaneNormal
			//------------------------------------------------------------------------
			public VectorXYZ getPlaneNormal()
			{
				// The plane normal comes only from the restored face.
				IFace loadedFace = this.getLoadedFace();
				VectorXYZ result;
				if (loadedFace != null)
				{
					result = loadedFace.getPlaneNormal();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getPlaneNormal not supported by LightFace"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTriangleMeshCoordinates
			//------------------------------------------------------------------------
			public float[] getTriangleMeshCoordinates(double dTolerance)
			{
				float[] result = null;
				// Unbound, null is returned without a report; the tolerance goes to the restored
				// face unchanged.
				IFace loadedFace = this.getLoadedFace();
				if (loadedFace != null)
				{
					result = ((loadedFace != null) ? loadedFace.getTriangleMeshCoordinates(dTolerance) : null);
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getLoadedFace
			//------------------------------------------------------------------------
			private IFace getLoadedFace()
			{
				Integer configurationId = this.solidBody.getConfigurationId();
				// Binds only when no face is bound yet and the body's configuration is restored,
				// by looking up the persistent ID in that configuration's topology context. Once
				// bound, the stored face is reused without checking the load state again.
				if (this.loadedFace == null && this.solidBody.getWorkspace().isLoaded(configurationId))
				{
					this.loadedFace = (IFace)this.solidBody.getWorkspace().getTopologyContextForConfiguration(configurationId, false).getTopologyFromPersistentID(3, this.meshHandle);
				}
				return this.loadedFace;
			}
		}
		/////////////////////////////////////////////////////////////
		// LightEdge : com.renvonix.topology.IEdge,com.renvonix.utils.IMeshProducer,com.renvonix.topology.ILightTopology
		/////////////////////////////////////////////////////////////
		public class LightEdge : com.renvonix.topology.IEdge, com.renvonix.utils.IMeshProducer, com.renvonix.topology.ILightTopology
		{
			/// <summary>
			/// The owning light body, which supplies the configuration ID, workspace and fallback
			/// mesh factory handle.
			/// </summary>
			private LightSolidBody solidBody;
			private int meshHandle;
			/// <summary>
			/// The restored edge, bound by setLoadedTopology or on first use by getLoadedEdge; null
			/// until the configuration is restored.
			/// </summary>
			private IEdge loadedEdge;
			private LightPartWorkspace outerWorkspace;
			//------------------------------------------------------------------------
			// LightEdge - constructor
			//------------------------------------------------------------------------
			public LightEdge(LightPartWorkspace outerWorkspace, LightSolidBody solidBody, int edgeID)
			{
				this.outerWorkspace = outerWorkspace;
				this.solidBody = solidBody;
				// The edge ID from the mesh stream serves as the persistent ID, and as the handle
				// while unbound.
				this.meshHandle = edgeID;
			}
			//------------------------------------------------------------------------
			// belongsToSurface
			//------------------------------------------------------------------------
			public bool belongsToSurface()
			{
				return false;
			}
			//------------------------------------------------------------------------
			// getOriginal
			//------------------------------------------------------------------------
			public ITopologyObject getOriginal()
			{
				// null while the edge is unbound and its configuration unrestored.
				return this.getLoadedEdge();
			}
			//------------------------------------------------------------------------
			// isLoaded
			//------------------------------------------------------------------------
			public bool isLoaded()
			{
				// Reads the workspace-wide flag, not this edge's configuration.
				return this.outerWorkspace.isLoaded();
			}
			//------------------------------------------------------------------------
			// isLoaded
			//------------------------------------------------------------------------
			public bool isLoaded(Integer configId)
			{
				return this.outerWorkspace.isLoaded(configId);
			}
			//------------------------------------------------------------------------
			// getAllSeamEdges
			//------------------------------------------------------------------------
			public SeamData getAllSeamEdges()
			{
				// Pattern for the queries below: forwarded to the restored edge when bound;
				// otherwise reported and answered with null, false or zero.
				IEdge loadedEdge = this.getLoadedEdge();
				SeamData result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getAllSeamEdges();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getAllSeamEdges not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCurve
			//------------------------------------------------------------------------
			public ICurve getCurve()
			{
				// The curve is available only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				ICurve result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCurve();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCurve not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCoedgeStartTangent
			//------------------------------------------------------------------------
			public AxisXYZ getCoedgeStartTangent(int face)
			{
				// Asks for the start tangent; the overload below can ask for the end tangent
				// instead.
				return this.getCoedgeStartTangent(face, false);
			}
			//------------------------------------------------------------------------
			// getCoedgeStartTangent
			//------------------------------------------------------------------------
			public AxisXYZ getCoedgeStartTangent(int face, bool getEndTangent)
			{
				// getEndTangent is passed through unchanged; unbound gives null with a report.
				IEdge loadedEdge = this.getLoadedEdge();
				AxisXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCoedgeStartTangent(face, getEndTangent);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCoedgeStartTangent not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCone
			//------------------------------------------------------------------------
			public ConeXYZ getCone()
			{
				// Cone data comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				ConeXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCone();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCone not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getEdgeReferences
			//------------------------------------------------------------------------
			public Sequence getEdgeReferences()
			{
				// Edge references are null, not empty, when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				Sequence result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getEdgeReferences();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getEdgeReferences not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getIntersectionPoint
			//------------------------------------------------------------------------
			public bool getIntersectionPoint(PointXYZ rayOrigin, PointXYZ rayEnd, double tolerance, PointHolderXYZ hitPointHolder, double[] hitParameter)
			{
				// Unbound, false is returned and both hitPointHolder and hitParameter are left as
				// passed.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getIntersectionPoint(rayOrigin, rayEnd, tolerance, hitPointHolder, hitParameter);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getEdgeReferences not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getParam
			//------------------------------------------------------------------------
			public double getParam(PointXYZ point)
			{
				// An unbound edge answers a parameter of 0.0 after a report.
				IEdge loadedEdge = this.getLoadedEdge();
				double result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getParam(point);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("mapToFigureUV not supported by LightEdge"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPoint
			//------------------------------------------------------------------------
			public PointXYZ getPoint(double parameter)
			{
				// A point at a parameter needs the restored edge; null otherwise.
				IEdge loadedEdge = this.getLoadedEdge();
				PointXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getPoint(parameter);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("mapToFigureUV not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// mapToFigureUV
			//------------------------------------------------------------------------
			public FigureUV mapToFigureUV(PlaneXYZ plane)
			{
				// Mapping onto a plane needs the restored edge; null with a report otherwise.
				IEdge loadedEdge = this.getLoadedEdge();
				FigureUV result;
				if (loadedEdge != null)
				{
					result = loadedEdge.mapToFigureUV(plane);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("mapToFigureUV not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// mapToFigureXYZ
			//------------------------------------------------------------------------
			public FigureXYZ mapToFigureXYZ()
			{
				// The 3D figure comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				FigureXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.mapToFigureXYZ();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("mapToFigureXYZ not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getExtents
			//------------------------------------------------------------------------
			public ExtentXYZ getExtents()
			{
				// Extents of a single edge need the restored edge; the body's stored extents are
				// not used.
				IEdge loadedEdge = this.getLoadedEdge();
				ExtentXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getExtents();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getExtents not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getEndPoint
			//------------------------------------------------------------------------
			public PointXYZ getEndPoint()
			{
				// The end point comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				PointXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getEndPoint();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getEndPoint not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getStartPoint
			//------------------------------------------------------------------------
			public PointXYZ getStartPoint()
			{
				// The start point comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				PointXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getStartPoint();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getStartPoint not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCoedgeStartPoint
			//------------------------------------------------------------------------
			public PointXYZ getCoedgeStartPoint(int face)
			{
				// The coedge start for the given face needs the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				PointXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCoedgeStartPoint(face);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCoedgeStartPoint not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCoedgeEndPoint
			//------------------------------------------------------------------------
			public PointXYZ getCoedgeEndPoint(int face)
			{
				// The coedge end follows the same fallback as the coedge start.
				IEdge loadedEdge = this.getLoadedEdge();
				PointXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCoedgeEndPoint(face);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCoedgeStartPoint not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCoedgeByFace
			//------------------------------------------------------------------------
			public IEdgeReference getCoedgeByFace(IFace face)
			{
				// The coedge is looked up by the restored edge; null with a report otherwise.
				IEdge loadedEdge = this.getLoadedEdge();
				IEdgeReference result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCoedgeByFace(face);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCoedgeByFace not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getToroid
			//------------------------------------------------------------------------
			public ToroidXYZ getToroid()
			{
				// Toroid data comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				ToroidXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getToroid();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getToroid not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getVertices
			//------------------------------------------------------------------------
			public Sequence getVertices()
			{
				// Vertices of the restored edge are returned unmapped, unlike
				// LightFace.getVertices, which maps them through the body. Unbound gives null.
				IEdge loadedEdge = this.getLoadedEdge();
				Sequence result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getVertices();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getVertices not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasChanged
			//------------------------------------------------------------------------
			public bool hasChanged()
			{
				// An unbound edge reports no change, after a report.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.hasChanged();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("hasChanged not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasEdgeReferences
			//------------------------------------------------------------------------
			public bool hasEdgeReferences()
			{
				// false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.hasEdgeReferences();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("hasEdgeReferences not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasVertices
			//------------------------------------------------------------------------
			public bool hasVertices()
			{
				// false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.hasVertices();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("hasVertices not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isStraight
			//------------------------------------------------------------------------
			public bool isStraight()
			{
				// Curve-type tests such as this one answer false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isStraight();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isStraight not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isClosed
			//------------------------------------------------------------------------
			public bool isClosed()
			{
				// Closure test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isClosed();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isClosed not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isCurveClosed
			//------------------------------------------------------------------------
			public bool isCurveClosed()
			{
				// Curve closure test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isCurveClosed();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isCurveClosed not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isElliptic
			//------------------------------------------------------------------------
			public bool isElliptic()
			{
				// Ellipse test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isElliptic();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isElliptic not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isSpline
			//------------------------------------------------------------------------
			public bool isSpline()
			{
				// Spline test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isSpline();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isSpline not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isConical
			//------------------------------------------------------------------------
			public bool isConical()
			{
				// Cone test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isConical();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isConical not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isCylindrical
			//------------------------------------------------------------------------
			public bool isCylindrical()
			{
				// Cylinder test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isCylindrical();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isCylindrical not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isToroidal
			//------------------------------------------------------------------------
			public bool isToroidal()
			{
				// Torus test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isToroidal();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isToroidal not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPerimeter
			//------------------------------------------------------------------------
			public double getPerimeter()
			{
				// An unbound edge answers a perimeter of 0.0.
				IEdge loadedEdge = this.getLoadedEdge();
				double result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getPerimeter();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getPerimeter not supported by LightEdge"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getDirection
			//------------------------------------------------------------------------
			public VectorXYZ getDirection()
			{
				// The direction comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				VectorXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getDirection();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getDirection not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCoedgeDirection
			//------------------------------------------------------------------------
			public VectorXYZ getCoedgeDirection(int face)
			{
				// The coedge direction for the given face needs the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				VectorXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCoedgeDirection(face);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getDirection not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getAdjactiveDirections
			//------------------------------------------------------------------------
			public VectorXYZ[] getAdjactiveDirections()
			{
				// Adjacent directions are null when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				VectorXYZ[] result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getAdjactiveDirections();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getAdjactiveDirections not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getOrderedTangentContinuousEdges
			//------------------------------------------------------------------------
			public Sequence getOrderedTangentContinuousEdges(Sequence flipDirections, Sequence lengths)
			{
				// Unbound, null is returned and flipDirections and lengths are left as passed.
				IEdge loadedEdge = this.getLoadedEdge();
				Sequence result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getOrderedTangentContinuousEdges(flipDirections, lengths);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getOrderedTangentContinuousEdges not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTangentContinuousEdges
			//------------------------------------------------------------------------
			public Sequence getTangentContinuousEdges()
			{
				// Tangent-continuous edges come from the restored edge, unmapped.
				IEdge loadedEdge = this.getLoadedEdge();
				Sequence result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getTangentContinuousEdges();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getTangentContinuousEdges not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getStart
			//------------------------------------------------------------------------
			public IVertex getStart()
			{
				// The start vertex is the restored one, not a light wrapper.
				IEdge loadedEdge = this.getLoadedEdge();
				IVertex result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getStart();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getStart not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getEnd
			//------------------------------------------------------------------------
			public IVertex getEnd()
			{
				// The end vertex is the restored one, not a light wrapper.
				IEdge loadedEdge = this.getLoadedEdge();
				IVertex result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getEnd();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getEnd not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isLayerEdge
			//------------------------------------------------------------------------
			public bool isLayerEdge()
			{
				// Unlike most queries here, an unbound edge answers false without a report.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isLayerEdge();
				}
				else
				{
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isOnBend
			//------------------------------------------------------------------------
			public bool isOnBend()
			{
				// Bend test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isOnBend();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isOnBend not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isSeamEdge
			//------------------------------------------------------------------------
			public bool isSeamEdge()
			{
				// Seam test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isSeamEdge();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isSeamEdge not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getOwningBody
			//------------------------------------------------------------------------
			public ISolidBody getOwningBody()
			{
				// The owning body returned is the restored body, not this edge's LightSolidBody.
				IEdge loadedEdge = this.getLoadedEdge();
				ISolidBody result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getOwningBody();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getOwningBody not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// checkIntegrity
			//------------------------------------------------------------------------
			public void checkIntegrity()
			{
				// The integrity check is reported, not run, when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				if (loadedEdge != null)
				{
					loadedEdge.checkIntegrity();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("checkIntegrity not supported by LightEdge"));
				}
			}
			//------------------------------------------------------------------------
			// getAutograph
			//------------------------------------------------------------------------
			public string getAutograph()
			{
				// The autograph is read from the restored edge; null otherwise.
				IEdge loadedEdge = this.getLoadedEdge();
				string result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getAutograph();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getAutograph not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFullAutograph
			//------------------------------------------------------------------------
			public string getFullAutograph()
			{
				// The full autograph follows the same fallback.
				IEdge loadedEdge = this.getLoadedEdge();
				string result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getFullAutograph();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getFullAutograph not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPersistantAttributes
			//------------------------------------------------------------------------
			public string getPersistantAttributes()
			{
				// Persistent attributes are read only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				string result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getPersistantAttributes();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getPersistantAttributes not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPersistentID
			//------------------------------------------------------------------------
			public int getPersistentID()
			{
				// Equals the edge ID from the mesh stream, which is also its key in the body's
				// edges map.
				return this.meshHandle;
			}
			//------------------------------------------------------------------------
			// getStateID
			//------------------------------------------------------------------------
			public int getStateID()
			{
				int result;
				// Unlike LightFace, there is no per-configuration option: the state ID is
				// forwarded only at loadState 2, and -1 is returned otherwise.
				if (this.solidBody.getWorkspace().getLoadState() == 2)
				{
					IEdge loadedEdge = this.getLoadedEdge();
					if (loadedEdge != null)
					{
						result = loadedEdge.getStateID();
						return result;
					}
				}
				result = -1;
				return result;
			}
			//------------------------------------------------------------------------
			// getDistance
			//------------------------------------------------------------------------
			public double getDistance(TransformXYZ transform1, ITopologyObject entity2, TransformXYZ transform2, PointXYZ[] pos1, PointXYZ[] pos2)
			{
				// Unbound, the distance is 0.0 and pos1 and pos2 are left as passed.
				IEdge loadedEdge = this.getLoadedEdge();
				double distance;
				if (loadedEdge != null)
				{
					distance = loadedEdge.getDistance(transform1, entity2, transform2, pos1, pos2);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getDistance not supported by LightEdge"));
					distance = 0.0;
				}
				return distance;
			}
			//------------------------------------------------------------------------
			// getSubStateID
			//------------------------------------------------------------------------
			public int getSubStateID()
			{
				// -1 without a report when unbound, whereas LightFace answers 0 with a report.
				IEdge loadedEdge = this.getLoadedEdge();
				int result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getSubStateID();
				}
				else
				{
					result = -1;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSense
			//------------------------------------------------------------------------
			public bool getSense()
			{
				// Sense: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getSense();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSense not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTimeStamp
			//------------------------------------------------------------------------
			public int getTimeStamp(bool useLoadedBody)
			{
				int result;
				// false goes through the state-2 gate. true asks the bound edge directly and falls
				// back to 0.
				if (!useLoadedBody)
				{
					result = this.getTimeStamp();
				}
				else
				{
					IEdge loadedEdge = this.getLoadedEdge();
					if (loadedEdge != null)
					{
						result = loadedEdge.getTimeStamp();
					}
					else
					{
						result = 0;
					}
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getTimeStamp
			//------------------------------------------------------------------------
			public int getTimeStamp()
			{
				int result;
				// Time stamps are forwarded only at loadState 2; otherwise 0 is returned.
				if (this.solidBody.getWorkspace().getLoadState() == 2)
				{
					IEdge loadedEdge = this.getLoadedEdge();
					if (loadedEdge != null)
					{
						result = loadedEdge.getTimeStamp();
						return result;
					}
				}
				result = 0;
				return result;
			}
			//------------------------------------------------------------------------
			// rememberAutograph
			//------------------------------------------------------------------------
			public string rememberAutograph()
			{
				// Remembering an autograph needs the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				string result;
				if (loadedEdge != null)
				{
					result = loadedEdge.rememberAutograph();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("rememberAutograph not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// rememberAutograph
			//------------------------------------------------------------------------
			public string rememberAutograph(ISolidBody rememberInBody)
			{
				// The overload with a target body has the same fallback.
				IEdge loadedEdge = this.getLoadedEdge();
				string result;
				if (loadedEdge != null)
				{
					result = loadedEdge.rememberAutograph(rememberInBody);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("rememberAutograph not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// resetTimeStamp
			//------------------------------------------------------------------------
			public void resetTimeStamp()
			{
				// The reset is skipped without a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				if (loadedEdge != null)
				{
					loadedEdge.resetTimeStamp();
				}
			}
			//------------------------------------------------------------------------
			// setLoadedEdge
			//------------------------------------------------------------------------
			public void setLoadedEdge(IEdge targetEdge)
			{
				// setLoadedTopology binds the edge here. A null argument leaves the edge to be
				// looked up again on first use.
				this.loadedEdge = targetEdge;
			}
			//------------------------------------------------------------------------
			// setPersistantAttributes
			//------------------------------------------------------------------------
			public void setPersistantAttributes(string persistantAttribute)
			{
				// Attributes are not stored when unbound; the call is reported instead.
				IEdge loadedEdge = this.getLoadedEdge();
				if (loadedEdge != null)
				{
					loadedEdge.setPersistantAttributes(persistantAttribute);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("setPersistantAttributes not supported by LightEdge"));
				}
			}
			//------------------------------------------------------------------------
			// check
			//------------------------------------------------------------------------
			public void check(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
			{
				// Topology checks are reported, not run, when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				if (loadedEdge != null)
				{
					loadedEdge.check(checkLevel, badTopologyObjects, checkTopologyDescription);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("check not supported by LightEdge"));
				}
			}
			//------------------------------------------------------------------------
			// isSectioned
			//------------------------------------------------------------------------
			public bool isSectioned()
			{
				// An unbound edge reports itself as not sectioned.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isSectioned();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isSectioned not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// setIsSectioned
			//------------------------------------------------------------------------
			public void setIsSectioned(bool isSectioned)
			{
				// The sectioned flag is set only on a restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				if (loadedEdge != null)
				{
					loadedEdge.setIsSectioned(isSectioned);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("setIsSectioned not supported by LightEdge"));
				}
			}
			//------------------------------------------------------------------------
			// getNormalPlane
			//------------------------------------------------------------------------
			public PlaneXYZ getNormalPlane()
			{
				// The normal plane comes from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				PlaneXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getNormalPlane();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getNormalPlane not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSymmetryAxis
			//------------------------------------------------------------------------
			public AxisXYZ getSymmetryAxis(bool refine)
			{
				// refine is passed through; unbound gives null with a report.
				IEdge loadedEdge = this.getLoadedEdge();
				AxisXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getSymmetryAxis(refine);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSymmetryAxis not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getSymmetryAxis
			//------------------------------------------------------------------------
			public AxisXYZ getSymmetryAxis()
			{
				// The form without refine has the same fallback.
				IEdge loadedEdge = this.getLoadedEdge();
				AxisXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getSymmetryAxis();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getSymmetryAxis not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasNormalPlane
			//------------------------------------------------------------------------
			public bool hasNormalPlane()
			{
				// false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.hasNormalPlane();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("hasNormalPlane not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getRadiusRatio
			//------------------------------------------------------------------------
			public double getRadiusRatio()
			{
				// An unbound edge reports a radius ratio of 0.0.
				IEdge loadedEdge = this.getLoadedEdge();
				double result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getRadiusRatio();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getRadiusRatio not supported by LightEdge"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getMajorRadius
			//------------------------------------------------------------------------
			public double getMajorRadius()
			{
				// An unbound edge reports a major radius of 0.0.
				IEdge loadedEdge = this.getLoadedEdge();
				double result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getMajorRadius();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getMajorRadius not supported by LightEdge"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// hasSymmetryAxis
			//------------------------------------------------------------------------
			public bool hasSymmetryAxis()
			{
				// false without a report when unbound, like isLayerEdge.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.hasSymmetryAxis();
				}
				else
				{
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isCircular
			//------------------------------------------------------------------------
			public bool isCircular()
			{
				// Circle test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isCircular();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isCircular not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isExternalCosmeticThreadCandidate
			//------------------------------------------------------------------------
			public bool isExternalCosmeticThreadCandidate(Sequence geometryData, bool withoutHistory)
			{
				// geometryData and withoutHistory go to the restored edge unchanged; unbound gives
				// false with a report.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isExternalCosmeticThreadCandidate(geometryData, withoutHistory);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isCircular not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCenter
			//------------------------------------------------------------------------
			public PointXYZ getCenter()
			{
				// The centre comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				PointXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCenter();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCenter not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// isSpherical
			//------------------------------------------------------------------------
			public bool isSpherical()
			{
				// Sphere test: false with a report when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				bool result;
				if (loadedEdge != null)
				{
					result = loadedEdge.isSpherical();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("isSpherical not supported by LightEdge"));
					result = false;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getAxis
			//------------------------------------------------------------------------
			public AxisXYZ getAxis()
			{
				// The axis comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				AxisXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getAxis();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getAxis not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getArcData
			//------------------------------------------------------------------------
			public double[] getArcData()
			{
				// Arc data is null when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				double[] result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getArcData();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getFigureData not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCircleAxis
			//------------------------------------------------------------------------
			public VectorXYZ getCircleAxis()
			{
				// The circle axis comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				VectorXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCircleAxis();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCircleAxis not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getLineStartPoint
			//------------------------------------------------------------------------
			public PointXYZ getLineStartPoint()
			{
				// The line start point comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				PointXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getLineStartPoint();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getLineStartPoint not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getLineDirection
			//------------------------------------------------------------------------
			public VectorXYZ getLineDirection()
			{
				// The line direction comes only from the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				VectorXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getLineDirection();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getLineDirection not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getParamAtPoint
			//------------------------------------------------------------------------
			public double getParamAtPoint(PointXYZ point)
			{
				// An unbound edge answers 0.0 after a report.
				IEdge loadedEdge = this.getLoadedEdge();
				double result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getParamAtPoint(point);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getParamAtpoint not supported by LightEdge"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getPointAtParam
			//------------------------------------------------------------------------
			public PointXYZ getPointAtParam(double parameter)
			{
				// A point at a parameter needs the restored edge; null otherwise.
				IEdge loadedEdge = this.getLoadedEdge();
				PointXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getPointAtParam(parameter);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getEdgePointAtParam not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getStartParam
			//------------------------------------------------------------------------
			public double getStartParam()
			{
				// The start parameter is 0.0 when unbound.
				IEdge loadedEdge = this.getLoadedEdge();
				double result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getStartParam();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getStartParam not supported by LightEdge"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getEndParam
			//------------------------------------------------------------------------
			public double getEndParam()
			{
				// The end parameter is 0.0 when unbound, so an unbound edge reports a zero-length
				// range.
				IEdge loadedEdge = this.getLoadedEdge();
				double result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getEndParam();
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getEndParam not supported by LightEdge"));
					result = 0.0;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getHandle
			//------------------------------------------------------------------------
			public int getHandle()
			{
				// Bound, the restored edge's handle is returned; unbound, the edge ID from the
				// mesh stream is returned without a report.
				IEdge loadedEdge = this.getLoadedEdge();
				int result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getHandle();
				}
				else
				{
					result = this.meshHandle;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getMeshFactoryHandle
			//------------------------------------------------------------------------
			public int getMeshFactoryHandle()
			{
				// Unbound, the body's current mesh factory handle is returned, which is 0 after
				// onPostWrapperUpdateState.
				IEdge loadedEdge = this.getLoadedEdge();
				int result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getMeshFactoryHandle();
				}
				else
				{
					result = this.solidBody.getMeshFactoryHandle();
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFaces
			//------------------------------------------------------------------------
			public Sequence getFaces()
			{
				IEdge loadedEdge = this.getLoadedEdge();
				Sequence result;
				if (loadedEdge != null)
				{
					// Faces of the restored edge are mapped back through the owning light body.
					// Below loadState 2 that yields LightFace objects, and entries without a
					// mapping are dropped. Unbound gives null with a report, not an empty list.
					Sequence faces = loadedEdge.getFaces();
					Array lightFaces = new Array();
					ForwardIterator forwardIterator = faces.start();
					while (!forwardIterator.atEnd())
					{
						ITopologyObject mappedLightTopology = this.solidBody.getMappedLightTopology((ITopologyObject)forwardIterator.nextElement());
						if (mappedLightTopology != null)
						{
							lightFaces.add(mappedLightTopology);
						}
					}
					result = lightFaces;
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getFaces not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getFacesForStateIDs
			//------------------------------------------------------------------------
			public Sequence getFacesForStateIDs(Sequence stateIDs)
			{
				IEdge loadedEdge = this.getLoadedEdge();
				Sequence result;
				if (loadedEdge != null)
				{
					// Same mapping as getFaces, applied to the faces the restored edge selects by
					// state ID.
					Sequence facesForStateIDs = loadedEdge.getFacesForStateIDs(stateIDs);
					Array lightFaces = new Array();
					ForwardIterator forwardIterator = facesForStateIDs.start();
					while (!forwardIterator.atEnd())
					{
						ITopologyObject mappedLightTopology = this.solidBody.getMappedLightTopology((ITopologyObject)forwardIterator.nextElement());
						if (mappedLightTopology != null)
						{
							lightFaces.add(mappedLightTopology);
						}
					}
					result = lightFaces;
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getFaces not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getCurvature
			//------------------------------------------------------------------------
			public VectorXYZ getCurvature(double param)
			{
				// Curvature at a parameter needs the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				VectorXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getCurvature(param);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getCurvature not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getBsplineCurveData
			//------------------------------------------------------------------------
			public void getBsplineCurveData(SafeArray pPoles, SafeArray knotVector, SafeArray pWeights)
			{
				// The SafeArray outputs are left unfilled when no edge is bound.
				IEdge loadedEdge = this.getLoadedEdge();
				if (loadedEdge != null)
				{
					loadedEdge.getBsplineCurveData(pPoles, knotVector, pWeights);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getBsplineCurveData not supported by LightEdge"));
				}
			}
			//------------------------------------------------------------------------
			// getBsplineCurveDefinition
			//------------------------------------------------------------------------
			public void getBsplineCurveDefinition(int[] order, int[] numPoles, int[] numKnots, bool[] isRational, bool[] isClosed, bool[] isPeriodic, bool[] isPlanar)
			{
				// The definition outputs stay as passed when no edge is bound.
				IEdge loadedEdge = this.getLoadedEdge();
				if (loadedEdge != null)
				{
					loadedEdge.getBsplineCurveDefinition(order, numPoles, numKnots, isRational, isClosed, isPeriodic, isPlanar);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getBsplineCurveDefinition not supported by LightEdge"));
				}
			}
			//------------------------------------------------------------------------
			// getTangent
			//------------------------------------------------------------------------
			public VectorXYZ getTangent(double param)
			{
				// The tangent at a parameter needs the restored edge; null with a report
				// otherwise.
				IEdge loadedEdge = this.getLoadedEdge();
				VectorXYZ result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getTangent(param);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getBsplineCurveDefinition not supported by LightEdge"));
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getEdgeParameterExtents
			//------------------------------------------------------------------------
			public void getEdgeParameterExtents(double[] uMin, double[] uMax)
			{
				// The edge parameter range is written only by the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				if (loadedEdge != null)
				{
					loadedEdge.getEdgeParameterExtents(uMin, uMax);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getParameterExtents not supported by LightEdge"));
				}
			}
			//------------------------------------------------------------------------
			// getCurveParameterExtents
			//------------------------------------------------------------------------
			public void getCurveParameterExtents(double[] uMin, double[] uMax)
			{
				// The curve parameter range is written only by the restored edge.
				IEdge loadedEdge = this.getLoadedEdge();
				if (loadedEdge != null)
				{
					loadedEdge.getCurveParameterExtents(uMin, uMax);
				}
				else
				{
					ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("getParameterExtents not supported by LightEdge"));
				}
			}
			//------------------------------------------------------------------------
			// getAutographUsingSMOpcode
			//------------------------------------------------------------------------
			public string getAutographUsingSMOpcode(int nSMOpCode)
			{
				// The restored edge's plain autograph is returned, whatever nSMOpCode holds.
				// Unbound gives null without a report.
				IEdge loadedEdge = this.getLoadedEdge();
				string result;
				if (loadedEdge != null)
				{
					result = loadedEdge.getAutograph();
				}
				else
				{
					result = null;
				}
				return result;
			}
			//------------------------------------------------------------------------
			// getLoadedEdge
			//------------------------------------------------------------------------
			private IEdge getLoadedEdge()
			{
				Integer configurationId = this.solidBody.getConfigurationId();
				// Binds only when no edge is bound yet and the body's configuration is restored,
				// by looking up the persistent ID in that configuration's topology context. Once
				// bound, the stored edge is reused without checking the load state again.
				if (this.loadedEdge == null && this.solidBody.getWorkspace().isLoaded(configurationId))
				{
					this.loadedEdge = (IEdge)this.solidBody.getWorkspace().getTopologyContextForConfiguration(configurationId, false).getTopologyFromPersistentID(4, this.meshHandle);
				}
				return this.loadedEdge;
			}
		}
	}
}
