/*
 * Rebuilds a part design's solid geometry after its STEP entity has been read. The topology comes
 * from a light workspace that already holds it, or from per-configuration SAB streams in the
 * workspace's compound storage. For the active configuration it can also come from the STEP
 * boundary representation or a full regeneration. Autograph tables are first loaded from the
 * storage's AUTOGRAPH_DATA stream through a temporary file, then each configuration is restored in
 * turn. Restored bodies are anchored to the current state when it carries topology, otherwise to
 * the nearest earlier state that does. Streams are copied to temp files, which finally blocks
 * delete.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.design.light;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.executive;
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose.v11
{
    public sealed class DesignPartSponsorV11 : DesignSponsorV11
    {
	/// <summary>
	/// Marker meaning no design state is available to restore a body into; while stateIDValid holds
	/// it, the copied SAB stream is not restored.
	/// </summary>
	private static int INVALID_RESTORATION_STATE_ID = -1000000;

	public DesignPartSponsorV11(com.renvonix.rose.STEPConverter converter) : 
		base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPart)), "DesignPart")

	{}



/// <summary>
/// Loads the workspace's autograph tables from storage in restore mode; returns false when reading
/// or restoring throws.
/// </summary>
public static bool importAuotgraphTables(int workSpaceID, com.renvonix.utils.IStorage  rootStorage)
	{
		bool 		restored;

		restored = deserializeAuotgraphTables(workSpaceID, rootStorage, false);
		return restored;
	}



/// <summary>
/// Same stream read as importAuotgraphTables, but the helper resets the tables from the file
/// instead of restoring them; importDesign uses this when a light workspace already has surfaces.
/// </summary>
public static bool resetAuotgraphTables(int workSpaceID, com.renvonix.utils.IStorage  rootStorage)
	{
		bool 			restored;

		restored = deserializeAuotgraphTables(workSpaceID, rootStorage, true);
		return restored;
	}


/// <summary>
/// Copies AUTOGRAPH_DATA to a temporary .dat file, then passes the file name to the helper's reset
/// or restore routine, chosen by resetTable. Returns true only when both steps finish without
/// throwing. The stream is released right after copying; the finally block releases it again if an
/// exception came first, and deletes the temp file if one was created.
/// </summary>
private static bool deserializeAuotgraphTables(int workSpaceID, com.renvonix.utils.IStorage  rootStorage, bool resetTable)
	{
		bool                                restored = false;
		System.Runtime.InteropServices.ComTypes.IStream stream = null;
		string                              tempFileName = null;
		
		try
		{
            // The stream is opened for exclusive read/write; an open failure throws into the catch
            // below, giving false.
            rootStorage.OpenStream("AUTOGRAPH_DATA", IntPtr.Zero, Convert.ToUInt32(com.renvonix.utils.STGM.READ_WRITE_SHARE_EXCLUSIVE), 0, ref stream);


			if (stream != null)
			{
				tempFileName = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".dat");
				com.renvonix.utils.FileHelper.copyIStreamToFile(stream, tempFileName);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
				stream = null;
			}

			if (resetTable == true)
			{
				com.renvonix.topology.server.HelperXYZ.getSingleton().resetAutographTablesFromFile(tempFileName, workSpaceID);				
			}
			else
			{
				com.renvonix.topology.server.HelperXYZ.getSingleton().restoreAutographTablesFromFile(tempFileName, workSpaceID);
			}
			restored = true;

        }
		catch (System.Exception exc)
		{
			restored = false;	
			// Only failures after the temp file name was obtained are logged; an exception while
			// opening the stream returns false with no log.
			if (tempFileName != null)
			{
                System.Console.WriteLine("FAILURE RESTORING AUTOGRAPH TABLES - " + exc.Message);
				com.renvonix.utils.ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING AUTOGRAPH TABLES - " + exc.Message));
			}
		}
		finally
		{
			if (tempFileName != null)
			{
				java.io.File fd = new java.io.File(tempFileName);
				if (fd.exists())
				{
					fd.delete();
				}
			}
			if (stream != null)
			{
                System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
				stream = null;
			}
		}
		return restored;
	}



	/// <summary>
	/// A state can anchor a restored body only if it is valid (non-null, no errors), defines no
	/// sketch or reference geometry, and is not suppressed; the first failing test decides.
	/// </summary>
	private bool isAppliableStateWithTopology(DesignPartState candidateState)
	{
		bool   isAppliable = false;
		
		if (!isStateValid(candidateState))
		{
			isAppliable = false;
		}
		else if (candidateState.definesSketch())
		{
			isAppliable = false;
		}
		else if (candidateState.definesRefGeometry())
		{
			isAppliable = false;
		}
		else if (candidateState.isSuppressed())
		{
			isAppliable = false;
		}
		else
		{
			isAppliable = true;
		}
		return isAppliable;
	}


	/// <summary>
	/// Walks the part's state list backward from the state just before currentState. Returns the
	/// first state that passes isAppliableStateWithTopology, or null if none does. For states
	/// [A,B,C,D] with D current, it tries C, then B, then A.
	/// </summary>
	private DesignPartState getLastAppliedStateWithTopology(DesignPart designPart, DesignPartState currentState)
	{
		Sequence               states               = designPart.getAllStates();
		int                    currentStateIndex    = designPart.findStateIndex(currentState);
		DesignPartState        candidateState;
		
		for (int i = currentStateIndex - 1; i >= 0; i += -1)
		{
			candidateState = (DesignPartState)states.at(i);
			if (this.isAppliableStateWithTopology(candidateState))
			{
				return candidateState;
			}
		}
		return null;
	}


	/// <summary>
	/// Picks the storage stream holding a configuration's SAB body. The active configuration uses
	/// IMPORT_DATA when some state's operation is a file import whose state ID equals
	/// lastValidState's, otherwise SAB_DATA. Any other configuration uses its ID plus a suffix, so
	/// ID 3 gives 3_SAB_DATA.
	/// </summary>
	private string getSABStreamName(DesignConfiguration configuration, bool isActiveConfig, Design design, DesignState lastValidState)
	{
		string          streamName;
		string          returnValue;
		
		if (isActiveConfig)
		{
			Sequence  states = design.getStates();
			ForwardIterator  statesIter    = states.start();
			IDesignOperation opetation;
			while (!statesIter.atEnd())
			{
				opetation = ((DesignState)statesIter.nextElement()).getOperation();
				if (opetation is com.renvonix.design.ops.ImportFileOperation && opetation.getState().getStateID() == lastValidState.getStateID())
				{
					return "IMPORT_DATA";
				}
			}
			returnValue = "SAB_DATA";
		}
		else
		{
			streamName = configuration.getId().ToString() + "_SAB_DATA";
            returnValue = streamName;  
		}

		return returnValue;
	}


/// ---------------------------------------------------------------
///  importDesign
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(4)]
public override void importDesign(RoseObject entity, Design design)
	{
		// Configurations must exist before the single-configuration check reads the active one and
		// before the per-configuration loop below.
		importConfigurations("partConfigurations", "activePartConfiguration", entity, design);

		int                                       currentWorkspaceID    = ((DesignPart)design).getWorkspace().getWorkspaceID();
		com.renvonix.utils.IStorage                 rootStorage           = getConverter().getWorkspaceRootStorage();
        System.Runtime.InteropServices.ComTypes.IStream stream              = null;
		string                                    tempFileName          = null;
		Sequence                                  configurations;
		ForwardIterator	                          configurationsIter;
		com.renvonix.topology.server.SolidBody      activeSolidBody       = null;
		bool                                      isActiveSolidBody;
		DesignPartConfiguration                   tempConfig;
		com.renvonix.topology.server.TopologyContext currentTopologyContext;
		
		DesignPartState                           currentState          = (DesignPartState)design.getCurrentState();
		// Anchor state: the current state if appliable, else the nearest earlier appliable one; it
		// may be null.
		DesignPartState                           lastValidState        = isAppliableStateWithTopology(currentState) ?
			                                                              currentState  : getLastAppliedStateWithTopology((DesignPart)design, currentState);
		
		DesignConfiguration                       firstConfiguration;
		
		
		// With exactly one configuration and no recorded current state, that configuration is
		// given the anchor state.
		if (design.getConfigurationCount() == 1) {
			firstConfiguration = (DesignConfiguration)design.getActiveConfiguration();
			if (firstConfiguration.getCurrentState() == null)
			{
				firstConfiguration.setCurrentState(lastValidState);
			}
		}		
		
		LightPartWorkspace                        importWorkspace = null;
		// If the target session's local workspace is a light part workspace, the design's
		// workspace ID moves to it, and currentWorkspaceID is re-read so autograph calls use the
		// transferred ID.
		if (getConverter().getTargetSession() is DesignSession && 
			((DesignSession)getConverter().getTargetSession()).getWorkspaceLocal() is LightPartWorkspace)
		{
			importWorkspace = (LightPartWorkspace)((DesignSession)getConverter().getTargetSession()).getWorkspaceLocal();
			((DesignPart)design).getWorkspace().transferWorkspaceID(importWorkspace);
			currentWorkspaceID = ((DesignPart)design).getWorkspace().getWorkspaceID();
		}

		if (rootStorage != null)
		{
			// Stays false without a light workspace, so tables are then always imported; with one,
			// they are imported only when the helper's check for this ID returns false.
			bool    tablesNeedLoaded = false;
			if (importWorkspace != null)
			{
				tablesNeedLoaded = com.renvonix.topology.server.HelperXYZ.getSingleton().autographTablesLoaded(currentWorkspaceID);
			}
            if (!tablesNeedLoaded)
			{
                importAuotgraphTables(currentWorkspaceID, rootStorage);					
			}			
		}     

		configurations     = design.getConfigurations();
		configurationsIter = configurations.start();

		// Each configuration is restored on its own; the active one is found by reference
		// comparison with the context's active configuration.
		while (!configurationsIter.atEnd())
		{
			activeSolidBody = null;
			isActiveSolidBody = false;
            tempConfig = (DesignPartConfiguration)configurationsIter.nextElement();
			if (tempConfig == design.getConfigurationContext().getActiveConfiguration())
			{
				isActiveSolidBody = true;
			}
			currentTopologyContext = null;
			if (importWorkspace != null)
			{
				currentTopologyContext = importWorkspace.getTopologyContextForConfiguration(tempConfig.getId(), false);
				// For a part with surfaces, the active topology state (if any) is rolled back and
				// removed, the autograph tables are reset from storage, and control falls through
				// to the SAB restore below.
				if (((DesignPart)design).getSurfaces().size() > 0)
				{
					if (importWorkspace.getActiveTopologyState() != null)
					{
						currentTopologyContext.rollToState(importWorkspace.getActiveTopologyState().getPrevious());
						importWorkspace.getActiveTopologyState().remove();
					}
                    resetAuotgraphTables(currentWorkspaceID, rootStorage);
					
				}
				else
				{
					// Without surfaces, the first body already in the light workspace's context is
					// reused. The active configuration adopts the context and re-applies the
					// anchor state onto it; the others only register the context. The continue
					// then skips the storage restore and the fallback.
					com.renvonix.topology.server.TopologyContainer currentTopologyContainer = currentTopologyContext.getAll();
					int bodyCount = currentTopologyContainer.countContents();
					if (bodyCount > 0) {
						activeSolidBody = (com.renvonix.topology.server.SolidBody)currentTopologyContainer.get(0);
					}
					if (activeSolidBody != null)
					{
						if (isActiveSolidBody)
						{
							((DesignPart)design).getWorkspace().setTopologyContext(currentTopologyContext);
							if (lastValidState != null)
							{
								lastValidState.setSolidBody(null, activeSolidBody);
								lastValidState.reApply(importWorkspace.getActiveTopologyState());
							}
						}
						else
						{
							((DesignPart)design).getWorkspace().setTopologyContextForConfiguration(tempConfig.getId(), currentTopologyContext);							
						}
						continue;
					}
				}
			}
			try
			{
				if (rootStorage != null)
				{
					DesignWorkspace currentWorkSpace = ((DesignPart)design).getWorkspace();
					currentTopologyContext = currentWorkSpace.getTopologyContextForConfiguration(tempConfig.getId(), false);
					string sabStreamName = getSABStreamName(tempConfig, isActiveSolidBody, design, lastValidState);
                    try
                    {
                        // An open failure is swallowed and leaves stream null, so this
                        // configuration skips the SAB restore and, if active, drops to the
                        // fallback below.
                        rootStorage.OpenStream(sabStreamName, IntPtr.Zero, Convert.ToUInt32(STGM.READ_WRITE_SHARE_EXCLUSIVE), 0, ref stream);
                        System.Console.WriteLine(" Obtained stream : " + sabStreamName);
                    }
                    catch (System.Exception exc)
                    {
                        if (stream != null)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
                            stream = null;
                        }
                    }
					if (stream != null)
					{
						tempFileName = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
						com.renvonix.utils.FileHelper.copyIStreamToFile(stream, tempFileName);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
						stream = null;
						Sequence            validStates          = new com.fenvovio.jgl.Array();
						// The active configuration restores into the anchor state's ID. Other
						// configurations use their own current state; if that is missing, they get
						// sync value 2 and are skipped.
						int                 stateIDValid         = lastValidState != null ? lastValidState.getStateID() : INVALID_RESTORATION_STATE_ID;
						DesignPartState     tempState            = null;
						
						if (!isActiveSolidBody)
						{
							tempState = (DesignPartState)tempConfig.getCurrentState();
							if (tempState != null)
							{
								stateIDValid = tempState.getStateID();
							}
							else
							{
								stateIDValid = INVALID_RESTORATION_STATE_ID;
								tempConfig.setIsInSyncWithActiveConfig(2);
								System.Console.WriteLine(" !!!!!!!!!!!! DesignPartSponsor.importDesign() ...");
                                System.Console.WriteLine("                 Found SAB stream without valid current state ");
                                System.Console.WriteLine("                 Skiping SAB stream for configuration: " + tempConfig.getName());
							}
						}
						
						Sequence        resultSequence = null;
						if (stateIDValid != INVALID_RESTORATION_STATE_ID)
						{
							validStates.add(new java.lang.Integer(stateIDValid));
							// Only the single state ID in validStates is restored from the .sab
							// file into this configuration's context; for the active
							// configuration, the first element of the result is the topology state
							// the anchor re-applies to.
							resultSequence = currentTopologyContext.restoreFromFile(tempFileName, false,  false, validStates, false, true, design, tempConfig.getId(), false);
                            System.Console.WriteLine(" Read stream namded : " + sabStreamName);
							if (isActiveSolidBody)
							{
								com.renvonix.topology.server.TopologyContainer currentTopologyContainer = currentTopologyContext.getAll();
								int bodyCount = currentTopologyContainer.countContents();
								if (bodyCount > 0) {
									activeSolidBody = (com.renvonix.topology.server.SolidBody)currentTopologyContainer.get(0);
									lastValidState.setSolidBody(null, activeSolidBody);
								}
								lastValidState.reApply((com.renvonix.topology.server.TopologyState)(resultSequence.elements().nextElement()));								
							}
							else
							{
								// Non-active configurations instead have their change recorder
								// synchronized to the restored state ID.
								tempConfig.getDesignChangeRecorder().synchronizeOnImport(stateIDValid);
							}
							
						}
					}
				}
			}
			catch (System.Exception exc)
			{
				// Restore failures are logged only once a temp file name exists; the finally block
				// deletes the file and releases any stream still held.
				if (tempFileName != null)
				{
					System.Console.WriteLine("FAILURE RESTORING SAB - " + exc.Message);
					com.renvonix.utils.ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING SAB - " + exc.Message));					
				}
			}
			finally
			{
				if (tempFileName != null)
				{
					java.io.File fd = new java.io.File(tempFileName);
					if (fd.exists())
					{
						fd.delete();
					}
				}
				if (stream != null)
				{                    
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
					stream = null;
				}
			}
			// Fallback for the active configuration when neither the light workspace nor storage
			// supplied a body: the body is built from the STEP solidBody entity, and the topology
			// table's persistent attributes are applied to it.
			if (isActiveSolidBody && activeSolidBody == null)
			{
				RoseObject stepEMbody        = entity.getObject("solidBody");
				RoseObject tableObject       = entity.getObject("topologyTable");
				DesignWorkspace currentWorkspace    = ((DesignPart)design).getWorkspace();
				currentTopologyContext = currentWorkspace.getTopologyContextForConfiguration(tempConfig.getId(), false);
				
				if (stepEMbody != null)
				{
					activeSolidBody = com.renvonix.rose.RoseAcisBodyTranslator.stepBrepToBody(stepEMbody, currentTopologyContext);
				}	
				com.renvonix.topology.server.TopologyTable                 topologyTable   = (com.renvonix.topology.server.TopologyTable)this.getImportObject(tableObject);
				bool                                  defaultFaceLabel    = true;
				// When the attributes apply, the body is installed on the design and default face
				// labels are turned off for the transaction closed below.
				if (activeSolidBody != null && topologyTable != null && topologyTable.applyPersistantAttributes(activeSolidBody))
				{
					defaultFaceLabel = false;
					((DesignPart)design).setSolidBody(activeSolidBody);
				}

				if (((DesignPart)design).getSolidBodyLocal() != null && lastValidState != null)
				{
					// With a body and an anchor state, the body is attached in a transaction keyed
					// by the state's ID and version. Each surface body is requested between
					// autograph options 1 and 2. Closing the transaction yields the topology state
					// to re-apply.
					com.renvonix.topology.server.TopologyTransaction topologyTransaction =  currentTopologyContext.openTransaction(lastValidState.getStateID(), lastValidState.getVersion());
					lastValidState.setSolidBody(topologyTransaction, activeSolidBody);
					java.lang.Integer lookUpID = tempConfig.getId();
					ForwardIterator surfacesIter = ((DesignPart)design).getSurfaces().start();
					DesignSurface   currentSurface;
					while (!surfacesIter.atEnd())
					{
						currentSurface = (DesignSurface)surfacesIter.nextElement();
						currentSurface.setAutographOption(1);
						currentSurface.getSurfaceBody(lookUpID);
						currentSurface.setAutographOption(2);
					}
					lastValidState.reApply(topologyTransaction.close(defaultFaceLabel));
				}
				else
				{
					// Otherwise the first inserted surface found is marked to restore autograph
					// tables, and the whole design is regenerated.
					ForwardIterator	statesIter    = design.getAllStates().start();
					DesignState     tempState;
					IDesignOperation tempOp;
					com.renvonix.design.ops.InsertSurfaceOperation insertSurfaceOperation;
					DesignSurface           dSurface;
					while (!statesIter.atEnd())
					{
						tempState = (DesignState)statesIter.nextElement();
						tempOp = tempState.getOperation();
						if (tempOp is com.renvonix.design.ops.InsertSurfaceOperation)
						{
							insertSurfaceOperation = (com.renvonix.design.ops.InsertSurfaceOperation)tempOp;
							dSurface = (DesignSurface)insertSurfaceOperation.getSurface();
							dSurface.setRestoreAutographTables(true);
							break;								
						}
					}
					design.forceRegeneration();
					design.regenerate(null);
				}
			}
		}
		  
		// this needs to be called after all restores are complete
        com.renvonix.topology.server.HelperXYZ.getSingleton().cleanAutographTables(currentWorkspaceID);
        
		bool preserveFlanges = entity.getBoolean(
			"PreservePreV91Flanges");
		((DesignPart)design).setPreservePreV91Flanges(preserveFlanges);
		}
	}
}
