/*
 * Imports design parts from a Rose entity and saves light-part mesh data. Import first restores
 * the configurations, then the autograph tables from the workspace compound storage. For each
 * configuration it then restores the solid-body topology from a SAB stream, or takes an existing
 * body from a light workspace. For the active configuration it falls back to the STEP boundary
 * representation or a full regeneration when no body was obtained. Temporary files copied from COM
 * streams are deleted, and the streams released, in finally blocks.
 * saveLightPartDataForConfiguration writes one mesh stream per configuration through a
 * LightPartHelper serializer.
 */
using System;
using al = com.fenvovio.jgl;
using rose = com.renvonix.rose;
using lang = com.ms.vjsharp.lang;
using System.Runtime.InteropServices;


namespace com.renvonix.design.rose.v9
{
    public sealed class DesignPartSponsorV9 : DesignSponsorV9
    {
        public DesignPartSponsorV9(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPart)), "DesignPart")
        {
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public new void exportDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design source)
        {
        }

        /// <summary>
        /// Opens "AUTOGRAPH_DATA" for exclusive reading, copies it to a temporary ".dat" file and
        /// passes that file to HelperXYZ to restore the tables for the workspace. It returns true
        /// only if no exception occurred. When the stream is absent, the restore is still called,
        /// with a null file name.
        /// </summary>
        public static bool importAuotgraphTables(int workSpaceID, com.renvonix.utils.IStorage rootStorage)
        {
            bool result = false;
            System.Runtime.InteropServices.ComTypes.IStream istream = null;
            string sABMetaData = null;
            try
            {
                rootStorage.OpenStream("AUTOGRAPH_DATA", System.IntPtr.Zero, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE | com.renvonix.utils.STGM.STGM_READ), 0, ref istream);
                if (!(istream == null))
                {
                    sABMetaData = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".dat");

                    com.renvonix.utils.FileHelper.copyIStreamToFile(istream, sABMetaData);
                    // The stream is released as soon as it has been copied, and nulled so that the
                    // finally block does not release it a second time.
                    Marshal.ReleaseComObject(istream);
                    istream = null;
                }
                com.renvonix.topology.server.HelperXYZ.getSingleton().restoreAutographTablesFromFile(sABMetaData, workSpaceID);
                result = true;
            }
            catch (System.Exception ex)
            {
                result = false;
                // Failures are reported only once a temporary file name exists. Earlier failures,
                // such as a missing stream that throws on open, just return false.
                if (!((System.Object)sABMetaData == null))
                {
                    java.lang.System.@out.println("FAILURE RESTORING AUTOGRAPH TABLES - " + ex.Message);
                    com.renvonix.utils.ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING AUTOGRAPH TABLES - " + ex.Message));
                }
            }
            finally
            {
                // The temporary copy is removed whether the restore succeeded or failed.
                if (sABMetaData != null)
                {
                    java.io.File file = new java.io.File(sABMetaData);
                    {
                        if (file.exists())
                        {
                            file.delete();
                        }
                    }
                }
                if (!(istream == null))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(istream);
                    istream = null;
                }
            }
            return result;
        }

        /// <summary>
        /// A state can supply topology only if it is valid, defines neither a sketch nor reference
        /// geometry, and is not suppressed.
        /// </summary>
        private bool isAppliableStateWithTopology(com.renvonix.design.server.DesignPartState candidateState)
        {
            if (!DesignSponsorV9.isStateValid(candidateState))
            {
                return false;
            }
            if (candidateState.definesSketch())
            {
                return false;
            }
            if (candidateState.definesRefGeometry())
            {
                return false;
            }
            if (candidateState.isSuppressed())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Searches backwards from the state just before currentState. For example, with states [A,
        /// B(sketch), C] and current C at index 2, it rejects B and returns A. It returns null when
        /// no earlier state qualifies.
        /// </summary>
        private com.renvonix.design.server.DesignPartState getLastAppliedStateWithTopology(com.renvonix.design.server.DesignPart designPart, com.renvonix.design.server.DesignPartState currentState)
        {
            al.Sequence allStates = designPart.getAllStates();
            int index = designPart.findStateIndex(currentState);
            for (int i = index - 1; i >= 0; i--)
            {
                com.renvonix.design.server.DesignPartState designPartState = (com.renvonix.design.server.DesignPartState)allStates.at(i);
                if (isAppliableStateWithTopology(designPartState))
                {
                    return designPartState;
                }
            }
            return null;
        }

        /// <summary>
        /// Chooses the stream holding a configuration's SAB topology. The active configuration uses
        /// "IMPORT_DATA" when lastValidState belongs to an ImportFileOperation, and "SAB_DATA"
        /// otherwise. Any other configuration uses its id plus "_SAB_DATA", for example
        /// "3_SAB_DATA" for id 3.
        /// </summary>
        private string getSABStreamName(com.renvonix.design.server.DesignConfiguration configuration, bool isActiveConfig, com.renvonix.design.server.Design design, com.renvonix.design.server.DesignState lastValidState)
        {
            string result;
            if (isActiveConfig)
            {
                al.Sequence states = design.getStates();
                al.ForwardIterator forwardIterator = states.start();
                while (!forwardIterator.atEnd())
                {
                    IDesignOperation operation = ((com.renvonix.design.server.DesignState)forwardIterator.nextElement()).getOperation();
                    if (operation is com.renvonix.design.ops.ImportFileOperation && operation.getState().getStateID() == lastValidState.getStateID())
                    {
                        result = "IMPORT_DATA";
                        return result;
                    }
                }
                result = "SAB_DATA";
            }
            else
            {
                string streamName = configuration.getId().ToString() + "_SAB_DATA";
                result = streamName;
            }
            return result;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void importDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design)
        {
            DesignPartSponsorV9 designPartSponsorV = this;

            // Configurations must exist before the per-configuration loop below, which iterates
            // design.getConfigurations().
            base.importConfigurations("partConfigurations", "activePartConfiguration", entity, design);
            int workspaceId = ((com.renvonix.design.server.DesignPart)design).getWorkspace().getWorkspaceID();
            com.renvonix.utils.IStorage rootStorage = base.getConverter().getWorkspaceRootStorage();
            System.Runtime.InteropServices.ComTypes.IStream istream = null;
            string sABMetaData = null;
            com.renvonix.design.server.DesignPartState designPartState = (com.renvonix.design.server.DesignPartState)design.getCurrentState();
            // The state that receives the restored body: the current state if it can carry
            // topology, otherwise the latest earlier one that can. It may be null.
            com.renvonix.design.server.DesignPartState designPartState2 = (!designPartSponsorV.isAppliableStateWithTopology(designPartState)) ? designPartSponsorV.getLastAppliedStateWithTopology((com.renvonix.design.server.DesignPart)design, designPartState) : designPartState;
            com.renvonix.design.light.LightPartWorkspace lightPartWorkspace = null;
            // When the target session's local workspace is a LightPartWorkspace, the workspace ID
            // is transferred to it and read again. Later table and topology calls then use that
            // ID.
            if (base.getConverter().getTargetSession() is com.renvonix.design.server.DesignSession && ((com.renvonix.design.server.DesignSession)base.getConverter().getTargetSession()).getWorkspaceLocal() is com.renvonix.design.light.LightPartWorkspace)
            {
                lightPartWorkspace = (com.renvonix.design.light.LightPartWorkspace)(System.Object)((com.renvonix.design.server.DesignSession)base.getConverter().getTargetSession()).getWorkspaceLocal();
                ((com.renvonix.design.server.DesignPart)design).getWorkspace().transferWorkspaceID(lightPartWorkspace);
                workspaceId = ((com.renvonix.design.server.DesignPart)design).getWorkspace().getWorkspaceID();
            }
            if (rootStorage != null)
            {
                bool tablesLoaded = false;
                // Only a light workspace may already hold loaded autograph tables. For any other
                // workspace they are always restored from storage, and the result of the restore
                // is ignored.
                if (lightPartWorkspace != null)
                {
                    tablesLoaded = com.renvonix.topology.server.HelperXYZ.getSingleton().autographTablesLoaded(workspaceId);
                }
                if (!tablesLoaded)
                {
                    DesignPartSponsorV9.importAuotgraphTables(workspaceId, rootStorage);
                }
            }
            al.Sequence configurations = design.getConfigurations();
            al.ForwardIterator forwardIterator = configurations.start();
            while (!forwardIterator.atEnd())
            {
                com.renvonix.topology.server.SolidBody solidBody = null;
                bool isActiveConfig = false;
                com.renvonix.design.server.DesignPartConfiguration designPartConfiguration = (com.renvonix.design.server.DesignPartConfiguration)forwardIterator.nextElement();
                // The active configuration is recognised by reference equality with the
                // configuration context's active configuration.
                if (designPartConfiguration == design.getConfigurationContext().getActiveConfiguration())
                {
                    isActiveConfig = true;
                }
                com.renvonix.topology.server.TopologyContext topologyContext = null;
                // A light workspace either drops its active topology state, when the part has
                // surfaces, so the body is rebuilt below, or supplies the body directly from its
                // topology context.
                if (lightPartWorkspace != null)
                {
                    topologyContext = lightPartWorkspace.getTopologyContextForConfiguration(designPartConfiguration.getId(), false);
                    if (((com.renvonix.design.server.DesignPart)design).getSurfaces().size() > 0)
                    {
                        if (lightPartWorkspace.getActiveTopologyState() != null)
                        {
                            // The context is rolled back to the state before the active topology
                            // state, and that state is removed, before the SAB restore rebuilds
                            // the topology.
                            topologyContext.rollToState(lightPartWorkspace.getActiveTopologyState().getPrevious());
                            lightPartWorkspace.getActiveTopologyState().remove();
                        }
                    }
                    else
                    {
                        com.renvonix.topology.server.TopologyContainer all = topologyContext.getAll();
                        int entityCount = all.countContents();
                        if (entityCount > 0)
                        {
                            // The first entity in the context is taken as the solid body; the cast
                            // requires it to be a SolidBody.
                            solidBody = (com.renvonix.topology.server.SolidBody)all.get(0);
                        }
                        if (solidBody != null)
                        {
                            if (isActiveConfig)
                            {
                                ((com.renvonix.design.server.DesignPart)design).getWorkspace().setTopologyContext(topologyContext);
                                if (designPartState2 != null)
                                {
                                    designPartState2.setSolidBody(null, solidBody);
                                    designPartState2.reApply(lightPartWorkspace.getActiveTopologyState());
                                }
                            }
                            else
                            {
                                ((com.renvonix.design.server.DesignPart)design).getWorkspace().setTopologyContextForConfiguration(designPartConfiguration.getId(), topologyContext);
                            }
                            // The light body is already attached, so the SAB restore and the STEP
                            // fallback are skipped for this configuration.
                            continue;
                        }
                    }
                }
                // A failure to open the stream is swallowed and leaves istream null. Nothing is
                // then restored, and for the active configuration the fallback below runs.
                try
                {
                    if (rootStorage != null)
                    {
                        com.renvonix.design.server.DesignWorkspace designWorkspace = ((com.renvonix.design.server.DesignPart)design).getWorkspace();
                        topologyContext = designWorkspace.getTopologyContextForConfiguration(designPartConfiguration.getId(), false);
                        string sABStreamName = designPartSponsorV.getSABStreamName(designPartConfiguration, isActiveConfig, design, designPartState2);
                        try
                        {
                            rootStorage.OpenStream(sABStreamName, System.IntPtr.Zero, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE | com.renvonix.utils.STGM.STGM_READ), 0, ref istream);
                            java.lang.System.@out.println(" Obtained stream : " + sABStreamName);
                        }
                        catch (System.Exception)
                        {
                            if (istream != null)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(istream);
                                istream = null;
                            }
                        }
                        if (istream != null)
                        {
                            // The stream is copied to a temporary ".sab" file and released before
                            // the restore reads the file.
                            sABMetaData = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
                            com.renvonix.utils.FileHelper.copyIStreamToFile(istream, sABMetaData);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(istream);
                            istream = null;
                            al.Sequence sequence = new al.Array();
                            // The active configuration restores at designPartState2's ID, and a
                            // null state throws into the catch below. Other configurations restore
                            // at their own current state's ID.
                            int restoreStateId = isActiveConfig ? designPartState2.getStateID() : 0;
                            if (!isActiveConfig)
                            {
                                com.renvonix.design.server.DesignPartState designPartState3 = (com.renvonix.design.server.DesignPartState)designPartConfiguration.getCurrentState();
                                restoreStateId = designPartState3.getStateID();
                            }
                            sequence.add(new java.lang.Integer(restoreStateId));
                            // Returns the restored topology states; the first one is what the
                            // active configuration's state re-applies.
                            al.Sequence sequence2 = topologyContext.restoreFromFile(sABMetaData, false, false, sequence, false, true, design, designPartConfiguration.getId(), false);
                            java.lang.System.@out.println(" Read stream namded : " + sABStreamName);
                            if (isActiveConfig)
                            {
                                com.renvonix.topology.server.TopologyContainer all2 = topologyContext.getAll();
                                int restoredEntityCount = all2.countContents();
                                // If the restored context is empty, solidBody stays null and the
                                // STEP fallback below runs for the active configuration.
                                if (restoredEntityCount > 0)
                                {
                                    solidBody = (com.renvonix.topology.server.SolidBody)all2.get(0);
                                    designPartState2.setSolidBody(null, solidBody);
                                }
                                designPartState2.reApply((com.renvonix.topology.server.TopologyState)sequence2.elements().nextElement());
                            }
                            else
                            {
                                // Non-active configurations only synchronise their change recorder
                                // to the restored state ID; the fallback below is for the active
                                // configuration only.
                                designPartConfiguration.getDesignChangeRecorder().synchronizeOnImport(restoreStateId);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Only failures after a temporary file name was assigned are reported; others
                    // are silently ignored.
                    if (sABMetaData != null)
                    {
                        java.lang.System.@out.println("FAILURE RESTORING SAB - " + ex.Message);
                        com.renvonix.utils.ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING SAB - " + ex.Message));
                    }
                }
                finally
                {
                    if (sABMetaData != null)
                    {
                        java.io.File file = new java.io.File(sABMetaData);
                        if (file.exists())
                        {
                            file.delete();
                        }
                    }
                    if (istream != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(istream);
                        istream = null;
                    }
                }
                // Active configuration without a body: a body is built from the "solidBody" brep
                // in the STEP data, and the persistent attributes from "topologyTable" are applied
                // to it.
                if (isActiveConfig && solidBody == null)
                {
                    com.renvonix.rose.RoseObject @object = entity.getObject("solidBody");
                    com.renvonix.rose.RoseObject roseObject2 = entity.getObject("topologyTable");
                    com.renvonix.design.server.DesignWorkspace designWorkspace2 = ((com.renvonix.design.server.DesignPart)design).getWorkspace();
                    topologyContext = designWorkspace2.getTopologyContextForConfiguration(designPartConfiguration.getId(), false);
                    if (@object != null)
                    {
                        solidBody = com.renvonix.rose.RoseAcisBodyTranslator.stepBrepToBody(@object, topologyContext);
                    }
                    com.renvonix.topology.server.TopologyTable tt2 = (com.renvonix.topology.server.TopologyTable)designPartSponsorV.getImportObject(roseObject2);
                    bool isEntityBased = true;
                    // A body becomes the design's solid body only when the topology table applies
                    // its attributes. In that case isEntityBased becomes false, and that value is
                    // passed to the transaction close.
                    if (solidBody != null && tt2 != null && tt2.applyPersistantAttributes(solidBody))
                    {
                        isEntityBased = false;
                        ((com.renvonix.design.server.DesignPart)design).setSolidBody(solidBody);
                    }
                    // With a body and a target state, a topology transaction is opened at that
                    // state's ID and version, and the body is set on the state. Each surface body
                    // is then fetched for this configuration between the two autograph option
                    // settings. Closing the transaction gives the topology state that is
                    // re-applied.
                    if (((com.renvonix.design.server.DesignPart)design).getSolidBodyLocal() != null && designPartState2 != null)
                    {
                        com.renvonix.topology.server.TopologyTransaction topologyTransaction = topologyContext.openTransaction(designPartState2.getStateID(), designPartState2.getVersion());
                        designPartState2.setSolidBody(topologyTransaction, solidBody);
                        java.lang.Integer configId = designPartConfiguration.getId();
                        al.ForwardIterator forwardIterator2 = ((com.renvonix.design.server.DesignPart)design).getSurfaces().start();
                        while (!forwardIterator2.atEnd())
                        {
                            com.renvonix.design.server.DesignSurface designSurface = (com.renvonix.design.server.DesignSurface)forwardIterator2.nextElement();
                            designSurface.setAutographOption(1);
                            designSurface.getSurfaceBody(configId);
                            designSurface.setAutographOption(2);
                        }
                        designPartState2.reApply(topologyTransaction.close(isEntityBased));
                    }
                    else
                    {
                        // Without a body, the surface of the first InsertSurfaceOperation is
                        // flagged to restore autograph tables, and the design is then fully
                        // regenerated.
                        al.Sequence allStates = design.getAllStates();
                        al.ForwardIterator forwardIterator3 = allStates.start();
                        while (!forwardIterator3.atEnd())
                        {
                            com.renvonix.design.server.DesignState designState = (com.renvonix.design.server.DesignState)forwardIterator3.nextElement();
                            IDesignOperation operation = designState.getOperation();
                            if (operation is com.renvonix.design.ops.InsertSurfaceOperation)
                            {
                                com.renvonix.design.ops.InsertSurfaceOperation insertSurfaceOperation = (com.renvonix.design.ops.InsertSurfaceOperation)operation;
                                com.renvonix.design.server.DesignSurface designSurface2 = (com.renvonix.design.server.DesignSurface)insertSurfaceOperation.getSurface();
                                designSurface2.setRestoreAutographTables(true);
                                break;
                            }
                        }
                        design.forceRegeneration();
                        design.regenerate(null);
                    }
                }
            }
            // The autograph tables are released once, after every configuration has been
            // processed.
            com.renvonix.topology.server.HelperXYZ.getSingleton().cleanAutographTables(workspaceId);

            ((com.renvonix.design.server.DesignPart)design).setPreservePreV91Flanges(true);
        }

        /// <summary>
        /// Writes one configuration's mesh data to storage; it does nothing when meshProviderHandle
        /// is 0 or negative. The active configuration uses "MESH_DATA", others their id plus
        /// "_MESH_DATA". The stream is created with STGM_CREATE, so an existing stream of that name
        /// is replaced. The topology context must be an ACISPartAdapter. Exceptions are printed and
        /// not rethrown.
        /// </summary>
        public static void saveLightPartDataForConfiguration(com.renvonix.topology.ISolidBody solidBody, com.renvonix.topology.server.TopologyContext topologyContext, com.renvonix.design.server.DesignPart part, com.renvonix.design.server.DesignPartConfiguration configuration, com.renvonix.utils.IStorage rootStorage, int meshProviderHandle)
        {
            if (meshProviderHandle <= 0)
            {
                return;
            }
            string streamName = null;
            bool isActiveConfig = false;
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
            System.Runtime.InteropServices.ComTypes.IStream refiStream = null;
            try
            {
                int renvonixMeshFactoryHandle = ((com.renvonix.acis.ACISPartAdapter)topologyContext).getRenvonixMeshFactoryHandle();
                rootStorage.CreateStream(streamName, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE | com.renvonix.utils.STGM.STGM_READWRITE), 0, 0, ref refiStream);
                int stateID;
                if (isActiveConfig)
                {
                    com.renvonix.design.server.DesignPartState designPartState = (com.renvonix.design.server.DesignPartState)configuration.getCurrentState();
                    stateID = designPartState.getStateID();
                    if (designPartState == null || !DesignSponsorV9.isStateValid(designPartState) || designPartState.definesSketch() || designPartState.definesRefGeometry())
                    {
                        // An unsuitable current state is replaced by the design state whose ID
                        // matches the topology context's current state.
                        designPartState = (com.renvonix.design.server.DesignPartState)part.findStateForID(topologyContext.getCurrentState().getID());
                        stateID = designPartState.getStateID();
                    }
                }
                else
                {
                    // Non-active configurations take the state ID that the configuration reports
                    // as having valid topology.
                    stateID = configuration.getValidTopologyStateForCurrentState();
                }
                al.Sequence faces = solidBody.getFaces();
                al.Sequence edges = solidBody.getEdges();
                int[] faceCountHolder = new int[1];
                int[] edgeCountHolder = new int[1];
                int[] vertexCountHolder = new int[1];
                solidBody.getTopologyData(faceCountHolder, edgeCountHolder, vertexCountHolder);
                // Array lengths come from getTopologyData, and the loops below fill them from
                // getFaces and getEdges in iteration order. These sequences must therefore not be
                // longer than the reported counts.
                int faceCount = faceCountHolder[0]; if (faceCount < 0) { throw new java.lang.NegativeArraySizeException(); } int[] faceHandles = new int[faceCount];
                int edgeCount = edgeCountHolder[0]; if (edgeCount < 0) { throw new java.lang.NegativeArraySizeException(); } int[] edgeHandles = new int[edgeCount];
                int handleIndex = 0;
                al.ForwardIterator forwardIterator = faces.start();
                while (!forwardIterator.atEnd())
                {
                    com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)forwardIterator.nextElement();
                    faceHandles[handleIndex] = face.getHandle();
                    handleIndex++;
                }
                handleIndex = 0;
                al.ForwardIterator forwardIterator2 = edges.start();
                while (!forwardIterator2.atEnd())
                {
                    com.renvonix.topology.IEdge edge = (com.renvonix.topology.IEdge)forwardIterator2.nextElement();
                    edgeHandles[handleIndex] = edge.getHandle();
                    handleIndex++;
                }
                com.renvonix.design.light.LightPartHelper.Serializer serializer = new com.renvonix.design.light.LightPartHelper.Serializer(meshProviderHandle, renvonixMeshFactoryHandle, faceHandles, edgeHandles, vertexCountHolder[0], refiStream);
                try
                {
                    serializer.beginSave();
                    serializer.setStateID(stateID);
                    serializer.setColor(configuration.getColor(part).intValue());
                    serializer.setReflectivity(configuration.getReflectivity(part).intValue());
                    serializer.setExtents(part.getExtents(configuration.getId()));
                    serializer.setEdgeColor(configuration.getEdgeColor(part).intValue());
                    object property = workspace.getProperty("Density");
                    // The density falls back to 1.0 whenever the "Density" property is not a
                    // java.lang.Double, including when it is absent.
                    if (property is java.lang.Double)
                    {
                        serializer.setDensity(((java.lang.Double)property).doubleValue());
                    }
                    else
                    {
                        serializer.setDensity(1.0);
                    }
                    // The name and units are read from the workspace properties "name" and
                    // "Default Units".
                    serializer.setName(lang.__n214b0f1c28eed475ce67c68b.genCastToString(workspace.getProperty("name")));
                    serializer.setUnits(lang.__n214b0f1c28eed475ce67c68b.genCastToString(workspace.getProperty("Default Units")));
                    serializer.setConfigurationId(configuration.getId());
                }
                finally
                {
                    // endSave runs even when a setter throws, so the serializer always finishes
                    // before the stream is released.
                    serializer.endSave();
                }
                // The stream is released right after the save, and nulled so that the finally
                // block skips it.
                Marshal.ReleaseComObject(refiStream);
                refiStream = null;
            }
            catch (System.Exception ex)
            {
                java.lang.System.@out.println("saveLightPartData   " + ex);
            }
            finally
            {
                if (refiStream != null)
                {
                    Marshal.ReleaseComObject(refiStream);
                    refiStream = null;
                }
            }
        }
    }
}
