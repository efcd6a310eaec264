/*
 * Converts a design part to and from a STEP-style RoseObject entity, and reads and writes its
 * binary data in a compound workspace storage when the converter supplies one. On export, the
 * autograph tables go to AUTOGRAPH_DATA. The active configuration gets MESH_DATA and SAB_DATA, and
 * each other restorable configuration gets "<id>_MESH_DATA" and "<id>_SAB_DATA". Without storage,
 * the body and topology table are embedded in the entity instead. Each stream payload passes
 * through a temp file that is deleted in a finally block, and each COM stream is released there
 * too. On import, configurations come first, then the autograph tables, then each configuration's
 * topology, taken from a light workspace, a SAB stream, the embedded body or a full regeneration.
 */
namespace com.renvonix.design.rose
{
	public sealed class DesignPartSponsor : DesignSponsor
	{
		/// <summary>
		/// Sentinel restore-state ID used by importDesign: a configuration whose restore state
		/// resolves to -1 skips restoreFromFile entirely.
		/// </summary>
		private static int INVALID_RESTORATION_STATE_ID = -1;

		/// <summary>
		/// Registers this sponsor with the base class for the DesignPart class under the entity
		/// name "DesignPart".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignPartSponsor(com.renvonix.rose.STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPart)), "DesignPart")
		{
		}
		
		/// <summary>
		/// Saves the topology context's autograph tables to a temp .dat file, then copies that file
		/// into the AUTOGRAPH_DATA stream; STGM_CREATE replaces any stream of that name already in
		/// the storage. Any exception is printed and reported but not rethrown, so exportDesign
		/// carries on without the stream. deserializeAuotgraphTables reads the same stream name
		/// back.
		/// </summary>
		private void  exportAutographTables(com.renvonix.topology.server.TopologyContext topologyContext, com.renvonix.utils.IStorage rootStorage)
		{
			System.Runtime.InteropServices.ComTypes.IStream istmAutographTables = null;
			System.String tmpFile = null;
			try
			{
				tmpFile = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".dat");
				topologyContext.saveAutographTablesToFile(tmpFile);
				rootStorage.CreateStream("AUTOGRAPH_DATA",(System.UInt32)(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_READWRITE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0U, 0U, ref istmAutographTables);
				com.renvonix.utils.FileHelper.copyFileToIStream(tmpFile, istmAutographTables);
				// Released and nulled at once so the finally block does not release the same COM
				// object a second time.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(istmAutographTables);
				istmAutographTables = null;
			}
			catch (System.Exception x)
			{
				System.Console.Out.WriteLine("FAILURE SAVING AUTOGRAPH_DATA - " + x.Message);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(x);
			}
			finally
			{
				// Runs on success and failure alike; tmpFile is still null if getTempFileName
				// threw, so there is nothing to delete then.
				if (tmpFile != null)
				{
					java.io.File file = new java.io.File(tmpFile);
					if (file.exists())
					{
						file.delete();
					}
				}
				if (istmAutographTables != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(istmAutographTables);
					istmAutographTables = null;
				}
			}
		}
		
		/// <summary>
		/// Writes the part into the entity and, when storage exists, writes autograph, mesh and SAB
		/// streams for every configuration whose topology can be restored; importDesign reads the
		/// same stream and attribute names back.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design source)
		{
			DesignPartSponsor __ = this;
			com.renvonix.design.server.DesignPart designPart = (com.renvonix.design.server.DesignPart) source;
			
			com.renvonix.utils.IStorage workspaceStorage = null;
			System.Runtime.InteropServices.ComTypes.IStream istmSAB = null;
			
			System.String tmpFile = null;
			bool saveColor = false;
			
			// The unit options come from the workspace's default unit string and are passed to
			// every saveToFile call below, so the active and the other configurations' SAB files
			// use the same units.
			System.String distanceDelimiterSet = designPart.getWorkspace().getDefaultUnitString();
			int unitOptions = com.renvonix.engineering.UnitOptions.mapDistanceDelimiterSetToUnitOptions(distanceDelimiterSet);
			
			com.renvonix.topology.server.TopologyContext tc = designPart.getWorkspace().getTopologyContext();
			
			// The autograph tables are written once per export, before any SAB stream, and only
			// when there is a storage to hold them.
			workspaceStorage = getConverter().getWorkspaceRootStorage();
			if (workspaceStorage != null)
			{
				__.exportAutographTables(tc, workspaceStorage);
			}
			
			com.renvonix.topology.server.SolidBody localBody = designPart.getSolidBodyLocal();
			if (localBody != null)
			{
                //-- Save tmp solid body with attributes if there is no storage file; if there is
                //-- a storage file save its contents to the updated sab file to preserve attributes
				
                try
				{
					if (workspaceStorage != null)
					{
						
						// Looks for an import operation whose state ID equals the topology
						// context's current state ID; when one is found, neither MESH_DATA nor
						// SAB_DATA is written for the active configuration.
						com.fenvovio.jgl.Sequence states = designPart.getStates();
						bool hasNoImport = true;
						com.fenvovio.jgl.ForwardIterator it = states.start();
						while (!it.atEnd())
						{
							IDesignOperation op = ((com.renvonix.design.server.DesignState) it.nextElement()).getOperation();
							
							if (op is com.renvonix.design.ops.ImportFileOperation && op.getState().getStateID() == tc.getCurrentState().getID())
							{
								hasNoImport = false;
								break;
							}
						}
						
						if (hasNoImport)
						{
							
							// saveLightPartDataForConfiguration returns immediately for a handle
							// of zero or less, so no mesh stream is written then.
							int meshProviderHandle = ((DesignWorkspaceConverter) getConverter()).getMeshProviderHandle();
							saveLightPartDataForConfiguration(localBody, tc, designPart, (com.renvonix.design.server.DesignPartConfiguration)designPart.getActiveConfiguration(), workspaceStorage, meshProviderHandle);
							
							tmpFile = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
							// The body is saved with saveColor false; the SAB stream is created
							// only after the temp file has been written successfully.
							tc.saveToFile(tmpFile, false, saveColor, unitOptions);
							
							workspaceStorage.CreateStream("SAB_DATA",(System.UInt32)(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_READWRITE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0U, 0U, ref istmSAB);
							com.renvonix.utils.FileHelper.copyFileToIStream(tmpFile, istmSAB);
							System.Console.Out.WriteLine(" Wrote stream namded : SAB_DATA");
							System.Runtime.InteropServices.Marshal.ReleaseComObject(istmSAB);
							istmSAB = null;
						}
					} //-- END if (workspaceStorage != null)
				}
				catch (System.Exception x)
				{
					System.Console.Out.WriteLine("FAILURE SAVING SAB - " + x.Message);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(x);
				}
				finally
				{
					if (tmpFile != null)
					{
						java.io.File file = new java.io.File(tmpFile);
						if (file.exists())
						{
							file.delete();
						}
					}
					
					if (istmSAB != null)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(istmSAB);
						istmSAB = null;
					}
				}
				
				
				// Without storage, the B-rep, topology table and product data go into the entity
				// as "solidBody", "topologyTable" and "product"; importDesign falls back to
				// "solidBody" and "topologyTable" when no SAB stream restores the active body.
				if (workspaceStorage == null)
				{
					com.renvonix.rose.RoseObject solidBody = com.renvonix.rose.RoseAcisBodyTranslator.bodyToStepBrep(entity, localBody, APConverter.getMappedLengthUnit(designPart.getWorkspace()), APConverter.getMappedAngleUnit(designPart.getWorkspace()));
					com.renvonix.rose.RoseObject tableRObject = getExportObject(new com.renvonix.topology.server.TopologyTable(localBody));
					entity.putObject(solidBody, "solidBody");
					entity.putObject(tableRObject, "topologyTable");
					
					com.renvonix.rose.RoseObject product = getConverter().getAP203CMConversionHelper().exportAP203CMData(designPart.getProduct(), solidBody);
					entity.putObject(product, "product");
				}
			}
			
			//--- Deal with itco nfigs other than active
			if (workspaceStorage != null)
			{
				// Each configuration other than the active one gets its own mesh and SAB streams,
				// keyed by its ID.
				com.fenvovio.jgl.ForwardIterator iter = designPart.getConfigurations().start();
				for (; !iter.atEnd(); )
				{
					//-- If no further design changes are possible, then the config 
					//-- will not have to be restored, so skip saving
					
					com.renvonix.design.server.DesignPartConfiguration configuration = (com.renvonix.design.server.DesignPartConfiguration) iter.nextElement();
					// The active configuration was handled above, so it is skipped here.
					if (configuration == designPart.getConfigurationContext().getActiveConfiguration())
						continue;
					
					com.renvonix.design.server.DesignPartConfiguration.DesignChangeRecorder recorder = configuration.getDesignChangeRecorder();
					// A configuration whose recorder reports an invalid current state is skipped
					// and gets no streams.
					if (!recorder.isCurrentDesignStateValid())
					{
						continue;
					}
					// A negative topology state means there is no applied topology to save for
					// this configuration, so it is skipped with a console note.
					int lastAppliedTopologyState = configuration.getValidTopologyStateForCurrentState();
					if (lastAppliedTopologyState < 0)
					{
						System.Console.Out.WriteLine(" !!!!!!!! DesignPartSponsor.exportDesign() ...");
						System.Console.Out.WriteLine("             Inacitve configuration ... current state is valid but lastStateID = -1 ");
						System.Console.Out.WriteLine("             Skipping SAB stream for configuration " + configuration.getName());
						continue;
					}
					
					//--- We have valid SAB Data to save for a config,
					//---    create one last solid body for that config
					
					localBody = (com.renvonix.topology.server.SolidBody) designPart.getSolidBodyForConfiguration(configuration.getId(), false);
					if (localBody == null)
						continue;
					
					tc = designPart.getWorkspace().getTopologyContextForConfiguration(configuration.getId(), false);
					int meshProviderHandle = ((DesignWorkspaceConverter) getConverter()).getMeshProviderHandle();
					saveLightPartDataForConfiguration(localBody, tc, designPart, configuration, workspaceStorage, meshProviderHandle);
					
					try
					{
						tmpFile = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
						tc.saveToFile(tmpFile, false, saveColor, unitOptions);
						
						// For configuration ID 3 this gives "3_SAB_DATA", the same name
						// getSABStreamName builds for a non-active configuration on import.
						System.String SABStreamName = configuration.getId().ToString() + "_SAB_DATA";
						workspaceStorage.CreateStream(SABStreamName,(System.UInt32)(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_READWRITE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0U, 0U, ref istmSAB);
						com.renvonix.utils.FileHelper.copyFileToIStream(tmpFile, istmSAB);
						System.Console.Out.WriteLine(" Wrote stream namded : " + SABStreamName);
						System.Runtime.InteropServices.Marshal.ReleaseComObject(istmSAB);
						istmSAB = null;
					}
					catch (System.Exception x)
					{
						System.Console.Out.WriteLine("FAILURE SAVING SAB - " + x.Message);
						com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(x);
					}
					finally
					{
						if (tmpFile != null)
						{
							java.io.File file = new java.io.File(tmpFile);
							if (file.exists())
							{
								file.delete();
							}
						}
						
						if (istmSAB != null)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(istmSAB);
							istmSAB = null;
						}
					}
				} //-- END For each configuration
			} //-- END if (workspaceStorage != null)
			
			// These three attributes are written on every export, with or without storage;
			// importConfigurations reads "partConfigurations" and "activePartConfiguration" back
			// at the start of importDesign.
			entity.putAggregate(__.newExportAggregate("DesignPartConfiguration", ((com.renvonix.design.server.DesignPart) source).getConfigurationContext().getConfigurations(true)), "partConfigurations");
			entity.putObject(__.getExportObject(((com.renvonix.design.server.DesignPart) source).getConfigurationContext().getActiveConfiguration()), "activePartConfiguration");
			entity.putInteger(((com.renvonix.design.server.DesignPart) source).getConfigurationContext().getGlobalControlSetting(), "globalControlSetting");
			
			// These further exports run after all topology data has been written.
			exportDesignParameters(designPart);
			exportExternalCosmeticThreadOperationsData(designPart);
			exportHoleOperationsData(designPart);
			exportStandardDesignProperties(designPart);
			
			// Stored as an entity boolean; importDesign reads it back as its last step.
			bool preservePreV91FlangesParam = ((com.renvonix.design.server.DesignPart) source).getPreservePreV91Flanges();
			entity.putBoolean(preservePreV91FlangesParam, "PreservePreV91Flanges");
		}

		/// <summary>
		/// Restores the autograph tables for the workspace from AUTOGRAPH_DATA; returns true only
		/// if every step completed without an exception.
		/// </summary>
		public static bool importAuotgraphTables(int workSpaceID, com.renvonix.utils.IStorage rootStorage)
		{
			return deserializeAuotgraphTables(workSpaceID, rootStorage, false);
		}

		/// <summary>
		/// Same as importAuotgraphTables, but asks HelperXYZ to reset rather than restore;
		/// importDesign uses it when a light workspace's design already has surfaces.
		/// </summary>
		public static bool resetAuotgraphTables(int workSpaceID, com.renvonix.utils.IStorage rootStorage)
		{
			return deserializeAuotgraphTables(workSpaceID, rootStorage, true);
		}

		/// <summary>
		/// Opens AUTOGRAPH_DATA read-only and exclusive, copies it to a temp .dat file, and hands
		/// that file to HelperXYZ for the given workspace ID, either resetting or restoring its
		/// tables. Any exception makes it return false.
		/// </summary>
		private static bool deserializeAuotgraphTables(int workSpaceID, com.renvonix.utils.IStorage rootStorage, bool resetTable)
		{
			bool initializationOk = false;
			System.Runtime.InteropServices.ComTypes.IStream istmAutographTables = null;
			System.String tmpFile = null;
			
			try
			{
				rootStorage.OpenStream("AUTOGRAPH_DATA", System.IntPtr.Zero,(System.UInt32)(com.renvonix.utils.STGM.STGM_READ | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0U, ref istmAutographTables);
				if (istmAutographTables != null)
				{
					// The temp file name is created only after the stream has opened, so the catch
					// below can tell a failure to open the stream from a later failure.
					tmpFile = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".dat");
					com.renvonix.utils.FileHelper.copyIStreamToFile(istmAutographTables, tmpFile);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(istmAutographTables);
					istmAutographTables = null;
				}
				
				if (resetTable)
				{
					com.renvonix.topology.server.HelperXYZ.getSingleton().resetAutographTablesFromFile(tmpFile, workSpaceID);
				}
				else
				{
					com.renvonix.topology.server.HelperXYZ.getSingleton().restoreAutographTablesFromFile(tmpFile, workSpaceID);
				}
				initializationOk = true;
			}
			catch (System.Exception x)
			{
				initializationOk = false;
				// A failure while opening the stream leaves tmpFile null and is not logged; only
				// failures from the temp file onward are printed and logged.
				if (tmpFile != null)
				{
					System.Console.Out.WriteLine("FAILURE RESTORING AUTOGRAPH TABLES - " + x.Message);
					com.renvonix.utils.ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING AUTOGRAPH TABLES - " + x.Message));
				}
			}
			finally
			{
				if (tmpFile != null)
				{
					java.io.File file = new java.io.File(tmpFile);
					if (file.exists())
					{
						file.delete();
					}
				}
				
				if (istmAutographTables != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(istmAutographTables);
					istmAutographTables = null;
				}
			}
			return initializationOk;
		}

		/// <summary>
		/// True only for a state that passes isStateValid and is not a sketch, reference-geometry
		/// or suppressed state, that is, a state whose application changes the topology.
		/// </summary>
		private bool isAppliableStateWithTopology(com.renvonix.design.server.DesignPartState candidateState)
		{
			if (!isStateValid(candidateState))
				return false;
			
			//-- Make sure that the state implies a change in topology
			//-- Not a sketch State
			//-- Not an operation suppression that does not imply recomputation
			//-- Not a reference geoemtry State
			
			if (candidateState.definesSketch())
				return false;
			if (candidateState.definesRefGeometry())
				return false;
			
			if (candidateState.isSuppressed())
				return false;
			
			return true;
		}

		/// <summary>
		/// Walks the part's full state sequence backwards from the entry just before currentState
		/// and returns the first state for which isAppliableStateWithTopology is true, or null if
		/// none is found. For example, with states [A, B, C, D] and currentState D at index 3, it
		/// checks C, then B, then A. Any index of 0 or below for currentState gives null at once.
		/// </summary>
		private com.renvonix.design.server.DesignPartState getLastAppliedStateWithTopology(com.renvonix.design.server.DesignPart designPart, com.renvonix.design.server.DesignPartState currentState)
		{
			
            //-- Iterate through Part states from currentState searching 
            //-- for the first State that implies a topology change
            //-- and return it
			
			DesignPartSponsor __ = this;
			
			com.fenvovio.jgl.Sequence stateSeq = designPart.getAllStates();
			int iThisState = designPart.findStateIndex(currentState);
			for (int i = iThisState - 1; i >= 0; i += - 1)
			{
				com.renvonix.design.server.DesignPartState previousState = (com.renvonix.design.server.DesignPartState) stateSeq.at(i);
				if (__.isAppliableStateWithTopology(previousState))
				{
					return previousState;
				}
			}
			return null;
		}

		/// <summary>
		/// For the active configuration, returns "IMPORT_DATA" when an import operation's state ID
		/// equals lastValidState's ID, and "SAB_DATA" otherwise; any other configuration gets
		/// "&lt;id&gt;_SAB_DATA". These names match the ones exportDesign writes.
		/// </summary>
		private System.String getSABStreamName(com.renvonix.design.server.DesignConfiguration configuration, bool isActiveConfig, com.renvonix.design.server.Design design, com.renvonix.design.server.DesignState lastValidState)
		{
			
			System.String sabStreamName;
			
			// if we have an import
			if (isActiveConfig)
			{
				com.fenvovio.jgl.Sequence states = design.getStates();
				com.fenvovio.jgl.ForwardIterator it = states.start();
				while (!it.atEnd())
				{
					IDesignOperation op = ((com.renvonix.design.server.DesignState) it.nextElement()).getOperation();
					if (op is com.renvonix.design.ops.ImportFileOperation && op.getState().getStateID() == lastValidState.getStateID())
					{
						return "IMPORT_DATA";
					}
				}
				sabStreamName = "SAB_DATA";
			}
			else
			{
				sabStreamName = configuration.getId().ToString() + "_SAB_DATA";
			}
			return sabStreamName;
		}

		/// <summary>
		/// Restores configurations, autograph tables and each configuration's topology, then cleans
		/// the workspace's autograph tables. The order matters: configurations must exist before
		/// the loop, and the tables must be loaded before any SAB restore.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  importDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design)
		{
			
			DesignPartSponsor __ = this;
			
			
			importConfigurations("partConfigurations", "activePartConfiguration", entity, design);
			
			int workSpaceID = ((com.renvonix.design.server.DesignPart) design).getWorkspace().getWorkspaceID();
			
			com.renvonix.utils.IStorage workspaceStorage = getConverter().getWorkspaceRootStorage();
			
			System.Runtime.InteropServices.ComTypes.IStream istmSAB = null;
			System.String tmpFile = null;
			
			// If the current state carries no topology change, the nearest earlier state that does
			// is used instead; appliableState can be null when no such state exists.
			com.renvonix.design.server.DesignPartState restoreSABState = (com.renvonix.design.server.DesignPartState) design.getCurrentState();
			com.renvonix.design.server.DesignPartState appliableState = !__.isAppliableStateWithTopology(restoreSABState)?__.getLastAppliedStateWithTopology((com.renvonix.design.server.DesignPart) design, restoreSABState) : restoreSABState;
			
			// A lone configuration without a current state gets the applicable state, so later
			// code can read a current state from it.
			if (design.getConfigurationCount() == 1)
			{
				com.renvonix.design.server.DesignConfiguration only_cfg = (com.renvonix.design.server.DesignConfiguration) design.getActiveConfiguration();
				if (only_cfg.getCurrentState() == null)
					only_cfg.setCurrentState(appliableState);
			}
			
			
			com.renvonix.design.light.LightPartWorkspace lightWorkspace = null;
			
			// When the target session has a light workspace, the workspace ID is read again after
			// the transfer, because the autograph tables are keyed by this ID.
			if (getConverter().getTargetSession() is com.renvonix.design.server.DesignSession && ((com.renvonix.design.server.DesignSession) getConverter().getTargetSession()).getWorkspaceLocal() is com.renvonix.design.light.LightPartWorkspace)
			{
				lightWorkspace = (com.renvonix.design.light.LightPartWorkspace) ((com.renvonix.design.server.DesignSession) getConverter().getTargetSession()).getWorkspaceLocal();
				// Workaround for a hitching activation that wattles the workspace ids in a doc open is dispearing
				((com.renvonix.design.server.DesignPart) design).getWorkspace().transferWorkspaceID(lightWorkspace);
				workSpaceID = ((com.renvonix.design.server.DesignPart) design).getWorkspace().getWorkspaceID();
			}
			
			if (workspaceStorage != null)
			{
				// With a light workspace, the tables are loaded only if HelperXYZ does not already
				// hold them for this ID; without one, they are loaded whenever storage exists. The
				// return value is not checked.
				bool alreadyLoaded = false;
				if (lightWorkspace != null)
				{
					alreadyLoaded = com.renvonix.topology.server.HelperXYZ.getSingleton().autographTablesLoaded(workSpaceID);
				}
				if (!alreadyLoaded)
				{
					importAuotgraphTables(workSpaceID, workspaceStorage);
				}
			}
			
			com.fenvovio.jgl.Sequence configurations = design.getConfigurations();
			com.fenvovio.jgl.ForwardIterator iter = configurations.start();
			while (!iter.atEnd())
			{
				// Reset for every configuration; solidBodyFromActiveConfig stays null unless a
				// body is found, which triggers the fallback at the end of the loop for the active
				// configuration.
				com.renvonix.topology.server.SolidBody solidBodyFromActiveConfig = null;
				bool isSolidBodyFromActiveConfig = false;
				
				com.renvonix.design.server.DesignPartConfiguration configuration = (com.renvonix.design.server.DesignPartConfiguration) iter.nextElement();
				if (configuration == design.getConfigurationContext().getActiveConfiguration())
				{
					isSolidBodyFromActiveConfig = true;
				}

				com.renvonix.topology.server.TopologyContext currentTplgCtx = null;
				if (lightWorkspace != null)
				{
					// Light-workspace path: the topology context is taken from the light workspace
					// for this configuration's ID.
					currentTplgCtx = lightWorkspace.getTopologyContextForConfiguration(configuration.getId(), false);
					// If there is feature information in the file then use it to build the cached TransientTopology instead
					if (((com.renvonix.design.server.DesignPart)design).getSurfaces().size() > 0)
					{
						// We get here when there is already a surface in design - we then clear the topology states
						// and rebuild the light part from scratch.
						// This is basically the same state we'd be in if we loaded a full edit part.
						// This is necessary to properly deal with "moved critical topology" events where it is neccesary
						// to remap the topology via a surface record.  If it weren't for this possible event, the else
						// clause might work as well.
						if (lightWorkspace.getActiveTopologyState() != null)
						{
							// Rolls the context back to the state before the active topology
							// state, removes that state, and resets the autograph tables; control
							// then falls through to the SAB restore below.
							currentTplgCtx.rollToState(lightWorkspace.getActiveTopologyState().getPrevious());
							lightWorkspace.getActiveTopologyState().remove();
						}
						resetAuotgraphTables(workSpaceID, workspaceStorage);
				}
					else
					{
						// Without surfaces, the first body already in the light context is reused.
						// When one is found, the context is installed, the state is reapplied,
						// colors are updated, and the SAB restore and fallback are skipped for
						// this configuration.
						com.renvonix.topology.server.TopologyContainer all = currentTplgCtx.getAll();
						if (all.countContents() > 0)
						{
							solidBodyFromActiveConfig = (com.renvonix.topology.server.SolidBody) all.get(0);
						}
						if (solidBodyFromActiveConfig != null)
						{
							if (isSolidBodyFromActiveConfig)
							{
								((com.renvonix.design.server.DesignPart) design).getWorkspace().setTopologyContext(currentTplgCtx);
								if (appliableState != null)
								{
									appliableState.setSolidBody(null, solidBodyFromActiveConfig);
									appliableState.reApply(lightWorkspace.getActiveTopologyState());
								}
							}
							else
							{
								((com.renvonix.design.server.DesignPart) design).getWorkspace().setTopologyContextForConfiguration(configuration.getId(), currentTplgCtx);
							}
							((com.renvonix.design.server.DesignPart) design).updateFeatureColorTable(configuration.getId());
							continue;
						}
					}
				}
				
				//-- Restore SAB for regular workspace surfaces
				try
				{
					// Regular path: the context is taken from the part's own workspace and filled
					// from this configuration's SAB stream, if that stream exists.
					if (workspaceStorage != null)
					{
						com.renvonix.design.server.DesignWorkspace restoreWorkSpace = ((com.renvonix.design.server.DesignPart) design).getWorkspace();
						currentTplgCtx = restoreWorkSpace.getTopologyContextForConfiguration(configuration.getId(), false);
						((com.renvonix.design.server.DesignPart) design).updateFeatureColorTable(configuration.getId());
						
						System.String SABStreamName = __.getSABStreamName(configuration, isSolidBodyFromActiveConfig, design, appliableState);
						
						try
						{
							// A missing or unopenable stream is swallowed here; istmSAB stays null
							// and this configuration is not restored from SAB.
							workspaceStorage.OpenStream(SABStreamName, System.IntPtr.Zero,(System.UInt32)(com.renvonix.utils.STGM.STGM_READ | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0U, ref istmSAB);
							System.Console.Out.WriteLine(" Obtained stream : " + SABStreamName);
						}
						catch (System.Exception)
						{
							if (istmSAB != null)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(istmSAB);
								istmSAB = null;
							}
						}
						
						if (istmSAB != null)
						{
							tmpFile = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
							com.renvonix.utils.FileHelper.copyIStreamToFile(istmSAB, tmpFile);
							System.Runtime.InteropServices.Marshal.ReleaseComObject(istmSAB);
							istmSAB = null;
							
							com.fenvovio.jgl.Sequence dummyIDSeq = new com.fenvovio.jgl.Array();
							// The active configuration restores at appliableState's ID, or at -1
							// when there is none. Another configuration uses its own current
							// state, and without one it is marked with
							// setIsInSyncWithActiveConfig(2) and skipped.
							int restoreStateID = appliableState != null ? appliableState.getStateID() : INVALID_RESTORATION_STATE_ID;
							if (!isSolidBodyFromActiveConfig)
							{
								//-- Use configuration current state to find restore state
								com.renvonix.design.server.DesignPartState restoreState = (com.renvonix.design.server.DesignPartState) configuration.getCurrentState();
								if (restoreState != null)
								{
									restoreStateID = restoreState.getStateID();
								}
								else
								{
									restoreStateID = INVALID_RESTORATION_STATE_ID;
									configuration.setIsInSyncWithActiveConfig(2);
									System.Console.Out.WriteLine(" !!!!!!!!!!!! DesignPartSponsor.importDesign() ...");
									System.Console.Out.WriteLine("                 Found SAB stream without valid current state ");
									System.Console.Out.WriteLine("                 Skiping SAB stream for configuration: " + configuration.getName());
								}
							}
							
							com.fenvovio.jgl.Sequence generatedStateIDs = null;
							if (restoreStateID != INVALID_RESTORATION_STATE_ID)
							{
								// restoreFromFile receives a one-element sequence holding the
								// restore state ID; the first element of the sequence it returns
								// is the topology state that reApply uses below.
								dummyIDSeq.add(new java.lang.Integer(restoreStateID));
								generatedStateIDs = currentTplgCtx.restoreFromFile(tmpFile, false, false, dummyIDSeq, false, true, design, configuration.getId(), false);
								System.Console.Out.WriteLine(" Read stream namded : " + SABStreamName);
								
								if (isSolidBodyFromActiveConfig)
								{
									// The first body in the restored context becomes the active
									// body attached to appliableState. If the context is empty,
									// solidBodyFromActiveConfig stays null and the entity fallback
									// below also runs.
									com.renvonix.topology.server.TopologyContainer activeConfigTplgCtr = currentTplgCtx.getAll();
									if (activeConfigTplgCtr.countContents() > 0)
									{
										solidBodyFromActiveConfig = (com.renvonix.topology.server.SolidBody) activeConfigTplgCtr.get(0);
										appliableState.setSolidBody(null, solidBodyFromActiveConfig);
									}
									appliableState.reApply((com.renvonix.topology.server.TopologyState) generatedStateIDs.elements().nextElement());
								}
								else
								{
									// A non-active configuration only has its change recorder
									// synchronized to the restored state ID.
									configuration.getDesignChangeRecorder().synchronizeOnImport(restoreStateID);
								}
							}
						} //-- END if (istmSAB != null)
					} //-- END if (workspaceStorage != null)
				}
				catch (System.Exception x)
				{
					// As with the autograph tables, a failure is logged only once a temp file has
					// been named.
					if (tmpFile != null)
					{
						System.Console.Out.WriteLine("FAILURE RESTORING SAB - " + x.Message);
						com.renvonix.utils.ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING SAB - " + x.Message));
					}
				}
				finally
				{
					if (tmpFile != null)
					{
						java.io.File file = new java.io.File(tmpFile);
						if (file.exists())
						{
							file.delete();
						}
					}
					
					if (istmSAB != null)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(istmSAB);
						istmSAB = null;
					}
				}
				
				// Fallback for the active configuration when neither the light workspace nor a SAB
				// stream supplied a body: the body and topology table that exportDesign embeds
				// when it has no storage are rebuilt from the entity.
				if (isSolidBodyFromActiveConfig && solidBodyFromActiveConfig == null)
				{
					//-- Use the body and table that was saved off with the release of the stream
					com.renvonix.rose.RoseObject solidBodyRObject = entity.getObject("solidBody");
					com.renvonix.rose.RoseObject topologyTableRObject = entity.getObject("topologyTable");
					
					com.renvonix.design.server.DesignWorkspace restoreWorkSpace = ((com.renvonix.design.server.DesignPart) design).getWorkspace();
					currentTplgCtx = restoreWorkSpace.getTopologyContextForConfiguration(configuration.getId(), false);
					
					if (solidBodyRObject != null)
					{
						solidBodyFromActiveConfig = com.renvonix.rose.RoseAcisBodyTranslator.stepBrepToBody(solidBodyRObject, currentTplgCtx);
					}
					com.renvonix.topology.server.TopologyTable topologyTable = (com.renvonix.topology.server.TopologyTable) getImportObject(topologyTableRObject);
					// Stays true unless the topology table applies its persistent attributes to
					// the rebuilt body; the value is passed to t.close below.
					System.Boolean shouldUseOldTopology = true;
					if (solidBodyFromActiveConfig != null && topologyTable != null)
					{
						if (topologyTable.applyPersistantAttributes(solidBodyFromActiveConfig))
						{
							shouldUseOldTopology = false;
							((com.renvonix.design.server.DesignPart) design).setSolidBody(solidBodyFromActiveConfig);
							((com.renvonix.design.server.DesignPart) design).updateFeatureColorTable(configuration.getId());
						}
					}
					
					// Opens a transaction at the applicable state's ID and version, attaches the
					// body, and has each surface fetch its body for this configuration between
					// setAutographOption(1) and setAutographOption(2). It then reapplies the state
					// with the topology state returned by closing the transaction.
					if (((com.renvonix.design.server.DesignPart) design).getSolidBodyLocal() != null && appliableState != null)
					{
						//-- Make sure that the re-applied topology state ID propagates to designstate entities
						
						com.renvonix.topology.server.TopologyTransaction t = currentTplgCtx.openTransaction(appliableState.getStateID(), appliableState.getVersion());
						appliableState.setSolidBody(t, solidBodyFromActiveConfig);
						
						java.lang.Integer configID = configuration.getId();
						com.fenvovio.jgl.ForwardIterator it = ((com.renvonix.design.server.DesignPart) design).getSurfaces().start();
						while (!it.atEnd())
						{
							com.renvonix.design.server.DesignSurface surface = (com.renvonix.design.server.DesignSurface) it.nextElement();
							//-- Tell the surface to use the new topolgy provider
							
							surface.setAutographOption(1);
							surface.getSurfaceBody(configID);
							surface.setAutographOption(2);
						}
						
						appliableState.reApply(t.close(shouldUseOldTopology));
					}
					else
					{
						//-- Get the surfaces into an appropriate state
						
						com.fenvovio.jgl.ForwardIterator surfacesIter = design.getAllStates().start();
						while (!surfacesIter.atEnd())
						{
							com.renvonix.design.server.DesignState state = (com.renvonix.design.server.DesignState) surfacesIter.nextElement();
							IDesignOperation op = state.getOperation();
							if (op is com.renvonix.design.ops.InsertSurfaceOperation)
							{
								com.renvonix.design.ops.InsertSurfaceOperation surfaceOp = (com.renvonix.design.ops.InsertSurfaceOperation) op;
								
								com.renvonix.design.server.DesignSurface surface = (com.renvonix.design.server.DesignSurface) surfaceOp.getSurface();
								surface.setRestoreAutographTables(true);
								break;
							}
						}
						design.forceRegeneration();
						design.regenerate(null);
					}
				} //-- END if (isSolidBodyFromActiveConfig && solidBodyFromActiveConfig == null)
			} //-- END For each Configuration Part
			
			// After all configurations are done, the workspace's autograph tables are cleaned,
			// then the stored flag is set on the part.
			com.renvonix.topology.server.HelperXYZ.getSingleton().cleanAutographTables(workSpaceID);
			bool preservePreV91FlangesParam = entity.getBoolean("PreservePreV91Flanges");
			((com.renvonix.design.server.DesignPart) design).setPreservePreV91Flanges(preservePreV91FlangesParam);
		}

		/// <summary>
		/// Writes mesh and light-part data for one configuration into "MESH_DATA" for the active
		/// configuration, or "&lt;id&gt;_MESH_DATA" for any other. It does nothing for a handle of
		/// zero or less. Exceptions are printed and swallowed, so callers continue even if the
		/// stream is incomplete.
		/// </summary>
		public static void  saveLightPartDataForConfiguration(com.renvonix.topology.ISolidBody solidBody, com.renvonix.topology.server.TopologyContext topologyContext, com.renvonix.design.server.DesignPart part, com.renvonix.design.server.DesignPartConfiguration configuration, com.renvonix.utils.IStorage rootStorage, int meshProviderHandle)
		{
			
			if (meshProviderHandle <= 0)
			{
				return ;
			}
			
			System.String streamName = null;
			System.Boolean isActiveConfig = false;
			
			if (configuration.isActive())
			{
				streamName = "MESH_DATA";
				isActiveConfig = true;
			}
			else
			{
				streamName = configuration.getId().ToString() + "_MESH_DATA";
			}
			
			
			com.renvonix.design.server.DesignWorkspace workspace = part.getWorkspace();
			
			System.Runtime.InteropServices.ComTypes.IStream totalStream = null;
			
			
			try
			{
				// The topology context must be an ACISPartAdapter; otherwise the cast throws
				// before the stream is created and the catch below prints the error.
				int acisMeshFactoryHandle = ((com.renvonix.acis.ACISPartAdapter) topologyContext).getRenvonixMeshFactoryHandle();
				rootStorage.CreateStream(streamName, (System.UInt32)(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_READWRITE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0U, 0U, ref totalStream);
				
				int stateID;
				// The active configuration's current state is used unless it is null, invalid, a
				// sketch or reference geometry; in those cases the part state matching the
				// topology context's current state ID is used instead.
				if (isActiveConfig)
				{
					var ps = (com.renvonix.design.server.DesignPartState) configuration.getCurrentState();
					if (ps == null || !com.renvonix.design.rose.DesignSponsor.isStateValid(ps) || ps.definesSketch()||ps.definesRefGeometry())
					{
						//-- Then try to use the current state from the topo ctx
						ps = (com.renvonix.design.server.DesignPartState) part.findStateForID(topologyContext.getCurrentState().getID());
					}
					stateID = ps.getStateID();
				}
				else
				{
					// Same value exportDesign checks to be non-negative before calling this for a
					// non-active configuration.
					stateID = configuration.getValidTopologyStateForCurrentState();
				}
				
				com.fenvovio.jgl.Sequence faces = solidBody.getFaces();
				com.fenvovio.jgl.Sequence edges = solidBody.getEdges();
				int[] topoData = new int[1];
				int[] planarCount = new int[1];
				int[] curveCount = new int[1];
				// Fills three one-element out arrays: the first sizes the face-handle array, the
				// second the edge-handle array, and the third is passed to the serializer as its
				// curve count.
				solidBody.getTopologyData(topoData, planarCount, curveCount);
				int[] faceHandles = new int[topoData[0]];
				int[] edgeHandles = new int[planarCount[0]];
				
				// Face handles are stored in the order of the body's face sequence, and edge
				// handles below follow the edge sequence's order.
				int count = 0;
				com.fenvovio.jgl.ForwardIterator iter = faces.start();
				while (!iter.atEnd())
				{
					com.renvonix.topology.IFace face = (com.renvonix.topology.IFace) iter.nextElement();
					faceHandles[count] = face.getHandle();
					count++;
				}
				
				count = 0;
				com.fenvovio.jgl.ForwardIterator iter2 = edges.start();
				while (!iter2.atEnd())
				{
					com.renvonix.topology.IEdge edge = (com.renvonix.topology.IEdge) iter2.nextElement();
					edgeHandles[count] = edge.getHandle();
					count++;
				}
				
				com.renvonix.design.light.LightPartHelper.Serializer helper = new com.renvonix.design.light.LightPartHelper.Serializer(meshProviderHandle, acisMeshFactoryHandle, faceHandles, edgeHandles, curveCount[0], totalStream);
				
				
				// endSave runs in a finally block so the serializer is closed even if a setter
				// throws; the exception then reaches the outer catch.
				try
				{
					helper.beginSave();
					helper.setStateID(stateID);
					helper.setColor(configuration.getColor(part).intValue());
					helper.setReflectivity(configuration.getReflectivity(part).intValue());
					helper.setExtents(part.getExtents(configuration.getId()));
					helper.setEdgeColor(configuration.getEdgeColor(part).intValue());
					
					
					// A density property that is missing or not a java.lang.Double is written as
					// 1.
					object density = workspace.getProperty("Density");
					if (density is java.lang.Double)
					{
						helper.setDensity(((java.lang.Double) density).doubleValue());
					}
					else
					{
						helper.setDensity(1);
					}
					
					helper.setName(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(workspace.getProperty("name")));
					helper.setUnits(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(workspace.getProperty("Default Units")));
					helper.setConfigurationId(configuration.getId());
				}
				finally
				{
					helper.endSave();
				}
				
				// Released only after endSave has finished writing through the serializer; it is
				// nulled so the finally block does not release it again.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(totalStream);
				totalStream = null;
			}
			catch (System.Exception x)
			{
				System.Console.Out.WriteLine("saveLightPartData   " + x);
			}
			finally
			{
				if (totalStream != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(totalStream);
					totalStream = null;
				}
			}
		}
	}
}
