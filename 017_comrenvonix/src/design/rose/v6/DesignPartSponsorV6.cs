/*
 * Imports a design part's display settings and solid body. importDesign first applies color, edge
 * color, reflectivity and the K-factor parameter type, and stops there when a regeneration is
 * requested. Otherwise it looks for a body in three places, in order. The first is the light part
 * workspace's topology context for configuration 0. The second is a SAB stream in the workspace
 * root storage, restored through a temporary file. The third is the STEP boundary representation
 * in the entity. A found body is attached to the chosen state and reapplied; if no body and state
 * can be paired, the design is regenerated.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using com.renvonix.rose;
using com.renvonix.topology.server;
using com.renvonix.engineering;
using com.renvonix.design.server;
using com.renvonix.design.light;
using com.renvonix.design.ops;
using com.renvonix.os;
using java.lang;
using java.io;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.parametrics.server;
using java.util;
using com.renvonix.design.rose.v7;

namespace com.renvonix.design.rose.v6
{
	public sealed class DesignPartSponsorV6 : DesignSponsorV7_2
	{
		public DesignPartSponsorV6(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPart)), "DesignPart")
		{
			
		}

        /// <summary>
        /// Name of the parameter whose type modifyKFactorParameterType changes.
        /// </summary>
        private string AD_KFACTOR_STRING = "AD_KFactor";

        [JavaFlags(4)]
        public override void exportDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design source)
        {
        }
        [JavaFlags(4)]
        public override void importDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design)
        {
            DesignPartSponsorV6 self;
            self = this;
            // The current import workspace from the DesignWorkspace sponsor supplies the profile
            // used for the K-factor check.
            DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)self.getConversionSponsor("DesignWorkspace");
            DesignWorkspace workspace = sponsor.getCurrentImportWorkspace();

            int importedColor = entity.getInteger("color");
            int color = self.processColor(importedColor);
            int reflectivity = entity.getInteger("reflectivity");

            ((DesignPart)design).setPreservePreV91Flanges(true);

            Integer edgeColor = IEngineeringWorkspace.DEFAULT_EDGE_COLOR;
            // The default edge color is passed through ColorScheme.setColorIntOpacity together
            // with the processed part color.
            edgeColor = new Integer(ColorScheme.setColorIntOpacity(edgeColor.intValue(), color));

            DesignConfiguration configuration = (DesignConfiguration)design.getActiveConfiguration();
            configuration.setColorProperties(design, new Integer(color), edgeColor, new Integer(reflectivity), new java.lang.Boolean(false), new java.lang.Boolean(false));

            Profile profile = workspace.getProperties();
            self.modifyKFactorParameterType(profile, design);

            if (shouldRegen() == true)
            {
                //no point in doing all that other stuff
                return;
            }

            //BEGIN old topology
            SolidBody solidBody = null;
            IStorage rootStorage = null;
            System.Runtime.InteropServices.ComTypes.IStream stream = null;
            string sabfilename = null;

            DesignPartState currentState = (DesignPartState)design.getCurrentState();
            // The current state is used unless it is null, invalid, or defines a sketch or
            // reference geometry; in those cases the last valid state is used.
            DesignPartState stateForFace = ((currentState == null)
                || (!DesignSponsorV7_2.isStateValid(currentState))
                || (currentState.definesSketch()
                || currentState.definesRefGeometry())) ?
                (DesignPartState)DesignSponsorV7_2.getLastValidState(design)
                :
                currentState;

            // The context that holds the restored body and is later used for the restore and the
            // transaction.
            TopologyContext backupContext = null;
            if (getConverter().getTargetSession() is DesignSession)
            {

                LightPartWorkspace lpWorkspace = ((DesignSession)getConverter().getTargetSession()).getWorkspaceLocal() as LightPartWorkspace;
                if (lpWorkspace != null)
                {

                    // Only configuration 0 is checked. When its context exists, it is installed on
                    // the design's workspace, and its first body is taken if there is a state to
                    // attach it to.
                    bool contextExists = lpWorkspace.hasTopologyContextForConfiguration(new Integer(0));
                    if (contextExists == true)
                    {

                        backupContext = lpWorkspace.getTopologyContextForConfiguration(new Integer(0), false);
                        ((DesignPart)design).getWorkspace().setTopologyContext(backupContext);
                        TopologyContainer bodies = backupContext.getAll();
                        int bodyCount = bodies.countContents();
                        if (bodyCount > 0 && stateForFace != null)
                        {

                            solidBody = (SolidBody)bodies.get(0);
                            stateForFace.setSolidBody(null, solidBody);

                            // Reapplies the state against the light workspace's active topology
                            // state.
                            stateForFace.reApply(lpWorkspace.getActiveTopologyState());

                        }
                    }
                }
            }

            // Second source, tried only when the light workspace gave no body.
            if (solidBody == null)
            {

                backupContext = ((DesignPart)design).getWorkspace().getTopologyContext();

                try
                {

                    rootStorage = getConverter().getWorkspaceRootStorage();

                    if (rootStorage != null)
                    {
                        // backup a little for situation where import is last op and it's source is sab so it's already been replaced
                        try
                        {
                            // Opens IMPORT_DATA only when an ImportFileOperation belongs to the
                            // chosen state. Any error in this search leaves the stream null, so
                            // SAB_DATA is tried next.
                            Sequence states = design.getStates();

                            ForwardIterator stateIter = states.start();

                            while (!stateIter.atEnd())
                            {

                                IDesignOperation dOp = ((DesignState)stateIter.nextElement()).getOperation();
                                if ((dOp is ImportFileOperation)
                                    && (dOp.getState().getStateID() == stateForFace.getStateID()))
                                {

                                    rootStorage.OpenStream("IMPORT_DATA", IntPtr.Zero, Convert.ToUInt32(STGM.STGM_SHARE_EXCLUSIVE), 0, ref stream);
                                    break;
                                }
                            }
                        }
                        catch (System.Exception invalid)
                        {
                            // don't care - move on
                        }

                        if (stream == null)
                        {
                            rootStorage.OpenStream("SAB_DATA", IntPtr.Zero, Convert.ToUInt32(STGM.STGM_SHARE_EXCLUSIVE), 0, ref stream);
                        }
                        if (stream != null)
                        {

                            // The stream is copied to a temporary .sab file with the prefix DP and
                            // released at once, so the finally block does not release it again.
                            sabfilename = OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");


                            FileHelper.copyIStreamToFile(stream, sabfilename);
                            Marshal.ReleaseComObject(stream);
                            stream = null;

                            Sequence statesToRestore = new com.fenvovio.jgl.Array();
                            // Only the chosen state's id is asked for in the restore.
                            statesToRestore.add(new Integer(stateForFace.getStateID()));

                            Sequence recentStates = backupContext.restoreFromFile(sabfilename, false, false, statesToRestore, true);
                            TopologyContainer bodies = backupContext.getAll();
                            int bodyCount = bodies.countContents();
                            if (bodyCount > 0)
                            {

                                solidBody = (SolidBody)bodies.get(0);
                                stateForFace.setSolidBody(null, solidBody);

                            }

                            // now that the body has been restored with current state ids we need to reapply the 
                            // current state against the most recent states that backupContext.restoreFromFile(...) returned
                            stateForFace.reApply((TopologyState)recentStates.elements().nextElement());

                        }

                    }
                }
                catch (System.Exception ex)
                {

                    // The failure is logged only when a temporary file name was already assigned.
                    // Earlier failures pass silently and fall through to the third source.
                    if (sabfilename != null)
                    {
                        java.lang.System.@out.println("FAILURE RESTORING SAB - " + ex.Message);
                        com.renvonix.utils.ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING SAB - " + ex.Message));

                    }
                }
                finally
                {
                    // The temporary file is deleted, and any stream still held is released,
                    // whether or not the restore succeeded.
                    if (sabfilename != null)
                    {
                        java.io.File file = new java.io.File(sabfilename);
                        if (file.exists())
                        {
                            file.delete();
                        }
                    }
                    if (stream != null)
                    {
                        Marshal.ReleaseComObject(stream);
                        stream = null;
                    }
                }
            }

            if (solidBody == null)
            {

                // Third source: the entity's STEP boundary representation is converted into a body
                // in the design workspace's topology context, and the topology table is imported.
                RoseObject sab = entity.getObject("solidBody");
                RoseObject topologyTable = entity.getObject("topologyTable");

                if (sab != null)
                {

                    solidBody = RoseAcisBodyTranslator.stepBrepToBody(sab, design.getWorkspace().getTopologyContext());
                }
                TopologyTable table = (TopologyTable)self.getImportObject(topologyTable);
                // changed stays true unless the table applies its persistent attributes to the
                // body; in that case the body is also set on the design.
                bool changed = true;
                if ((solidBody != null) && (table != null))
                {
                    if (table.applyPersistantAttributes(solidBody))
                    {
                        changed = false;
                        ((DesignPart)design).setSolidBody(solidBody);
                    }
                }

                // Requires the design to already hold a local body, such as the one set just
                // above, and a state to attach it to.
                if ((((DesignPart)design).getSolidBodyLocal() != null) && (stateForFace != null))
                {

                    // The transaction is keyed by the state's id and version, and closing it with
                    // the changed flag gives the topology state to reapply.
                    TopologyTransaction tx = backupContext.openTransaction(stateForFace.getStateID(), stateForFace.getVersion());
                    stateForFace.setSolidBody(tx, solidBody);
                    stateForFace.reApply(tx.close(changed));

                }
                else
                {
                    // With no body or no state, the part is rebuilt by forced regeneration
                    // instead.
                    design.forceRegeneration();
                    design.regenerate(null);
                }
            }
            //END old topology
        }

        /// <summary>
        /// Reads subType from the profile and treats a missing or non-Integer value as 1. Only
        /// subtype 4 changes the AD_KFactor parameter to type 3 and re-evaluates it. A null profile
        /// or a missing parameter changes nothing.
        /// </summary>
        private void modifyKFactorParameterType(Profile workspaceProfile, Design design)
        {
            if (workspaceProfile != null)
            {
                object value = workspaceProfile.getValue("subType");
                Integer subType = (!(value is Integer)) ? new Integer(1) : (Integer)value;

                if (subType.intValue() == 4)
                {
                    Parameter kFactorParameter = design.getParameterTable().findParameter(this.AD_KFACTOR_STRING);
                    if (kFactorParameter != null)
                    {
                        kFactorParameter.setType(3);
                        kFactorParameter.evaluate();
                    }
                }
            }
        }

    }
}
