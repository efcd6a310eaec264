/*
 * Restores a part's colour properties and then its solid geometry, as the part-specific step that
 * the shared DesignSponsorV8_2 import calls after it has rebuilt states and the active
 * configuration. When regeneration is requested it stops after the colours, and the base class
 * regenerates the part. Otherwise it tries geometry sources in turn: a topology context already
 * held by a light part workspace in the target session, then an SAB stream read from the workspace
 * root storage, then a solid body and topology table stored in the entity, and finally full
 * regeneration. Each recovered body is set on the last valid state, which is then re-applied.
 */
namespace com.renvonix.design.rose.v8_2;

using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.light;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.os;
using com.renvonix.rose;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using TransformXYZ = com.renvonix.geometry.TransformXYZ;
using VectorXYZ = com.renvonix.geometry.VectorXYZ;
using FileHelper = com.renvonix.utils.FileHelper;
using Hashtable = java.util.Hashtable;
using File = java.io.File;
using Sequence = com.fenvovio.jgl.Sequence;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
using Array = com.fenvovio.jgl.Array;

public sealed class DesignPartSponsorV8_2 : DesignSponsorV8_2
{
	public DesignPartSponsorV8_2(STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(DesignPart)), "DesignPart")
	{
	}
	
	public override void  exportDesign(RoseObject entity, Design source)
	{
	}
	
	public override void  importDesign(RoseObject entity, Design design)
	{
		// Because this is true, the comparison below returns early exactly when shouldRegen() is
		// true; DesignSponsorV8_2.importObject then runs forceRegeneration and regenerate for the
		// part.
		bool DISCARD_OLD_EVALUATOR = true;
		
		((DesignPart) design).setPreservePreV91Flanges(true);

		DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
		DesignWorkspace workspace = wsSponsor.getCurrentImportWorkspace();

		int oldColor = entity.getInteger("color");
		int color = processColor(oldColor);
		
		int reflectivity = entity.getInteger("reflectivity");
		
		int oldEdgeColor = entity.getInteger("edgeColor");
		if (oldEdgeColor != 0)
			oldEdgeColor = processColor(oldEdgeColor);
		// 0 means no edge colour is stored, and it also covers processColor returning 0. The
		// default edge colour is used instead, given the opacity of the body colour.
		if (oldEdgeColor == 0)
		{
			oldEdgeColor = com.renvonix.engineering.IEngineeringWorkspace.DEFAULT_EDGE_COLOR.intValue();
			oldEdgeColor = ColorScheme.setColorIntOpacity(oldEdgeColor, color);
		}
		
		DesignConfiguration config = (DesignConfiguration) design.getActiveConfiguration();
		config.setColorProperties(design, new java.lang.Integer(color), new java.lang.Integer(oldEdgeColor), new java.lang.Integer(reflectivity), new java.lang.Boolean(false), new java.lang.Boolean(false));

		
		if (shouldRegen() == DISCARD_OLD_EVALUATOR)
			return;

		SolidBody body = null;
		IStorage storage = null;
		System.Runtime.InteropServices.ComTypes.IStream istream= null;
		string sabFilename = null;

		//The following pair of lines ensures that the current state has an operation which defines an SAB.
		DesignPartState currentState = (DesignPartState) design.getCurrentState();
		// The current state is used if it has no errors and defines neither a sketch nor reference
		// geometry. Otherwise getLastValidState scans backwards for one. The result can be null.
		DesignPartState lastValidState = currentState != null && isStateValid(currentState) && !currentState.definesSketch() && !currentState.definesRefGeometry() ? currentState : (DesignPartState) getLastValidState(design);

		TopologyContext topologyContext = null;
		// First source: a light part workspace in the target session that already holds topology
		// for configuration 0.
		if (getConverter().getTargetSession() is DesignSession && ((DesignSession) getConverter().getTargetSession()).getWorkspaceLocal() is LightPartWorkspace)
		{
			LightPartWorkspace lightWorkspace = (LightPartWorkspace) ((DesignSession) getConverter().getTargetSession()).getWorkspaceLocal();
			if (lightWorkspace.hasTopologyContextForConfiguration(new java.lang.Integer(0)))
			{
				TopologyContext tc = lightWorkspace.getTopologyContextForConfiguration(new java.lang.Integer(0), false);
				TopologyContainer all = tc.getAll();
				int nCount = all.countContents();
				if (nCount > 0)
				{
					ITopologyObject node = all.get(0);
					// Only the first topology object is checked. If it is not a SolidBody, body
					// stays null and the code goes on to the storage path.
					body = node is SolidBody ? (SolidBody) node : null;
				}

				if (body != null)
				{
					((DesignPart) design).getWorkspace().setTopologyContext(tc);
					// With a body but no valid state to carry it, the part is fully regenerated
					// instead.
					if (lastValidState == null)
					{
						design.forceRegeneration();
						design.regenerate(null);
						return;
					}
					lastValidState.setSolidBody(null, body);
					// Failures while re-applying are ignored, and the method returns either way,
					// so the later sources are never tried once a body is found here.
					try
					{
						lastValidState.reApply(lightWorkspace.getActiveTopologyState());
					}
					catch (Exception x)
					{
						// Bail
					}
					return;
				}
			}
		}
	
		
		topologyContext = ((DesignPart) design).getWorkspace().getTopologyContext();
		
		try
		{
			storage = getConverter().getWorkspaceRootStorage();
			if (storage != null)
			{
                try
				{
					Sequence designStates = design.getStates();
					ForwardIterator iterator = designStates.start();
					while (!iterator.atEnd())
					{
						IDesignOperation op = ((DesignState) iterator.nextElement()).getOperation();
						// The IMPORT_DATA stream is preferred when the last valid state is
						// produced by an ImportFileOperation. Any exception during this scan is
						// swallowed, and SAB_DATA is tried next.
						if (op is com.renvonix.design.ops.ImportFileOperation && op.getState().getStateID() == lastValidState.getStateID())
						{
							storage.OpenStream("IMPORT_DATA", System.IntPtr.Zero, System.Convert.ToUInt32(STGM.STGM_READ | STGM.STGM_SHARE_EXCLUSIVE), 0, ref istream);
							break;
						}
					}
				}
                catch (System.Exception x) { }
				// Fallback to the general SAB stream when no import stream was opened.
				if (istream == null)
					storage.OpenStream("SAB_DATA", System.IntPtr.Zero, System.Convert.ToUInt32(STGM.STGM_READ | STGM.STGM_SHARE_EXCLUSIVE), 0, ref istream);
				if (istream != null)
				{
					// The stream is copied to a temporary .sab file because restoreFromFile takes
					// a file name.
					sabFilename = OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
					FileHelper.copyIStreamToFile(istream, sabFilename);
					// The stream is released at once; the finally block releases it only if an
					// exception left it set.
					System.Runtime.InteropServices.Marshal.ReleaseComObject(istream);
					istream = null;

					bool bFlag = false;
					Sequence statesToApply = new Array();
					// Only the last valid state's ID is restored from the file.
					statesToApply.add(new java.lang.Integer(lastValidState.getStateID()));

					Sequence containers = topologyContext.restoreFromFile(sabFilename, false, false, statesToApply, true, true, design, new java.lang.Integer(0), true);
					TopologyContainer all = topologyContext.getAll();
					int nCount = all.countContents();
					if (nCount > 0)
					{
						ITopologyObject node = all.get(0);
						body = node is SolidBody ? (SolidBody) node : null;
						lastValidState.setSolidBody(null, body);
					}
					// The first returned container is treated as the topology state to re-apply.
					lastValidState.reApply((TopologyState) containers.elements().nextElement());
				}
			}
		}
		catch (System.Exception ex)
		{
			// Failures are logged only once a temporary file exists; errors that happen before
			// that, such as opening the streams, pass silently and leave body null.
			if (sabFilename != null)
			{
				java.lang.System.@out.println("FAILURE RESTORING SAB - " + ex.Message);
				ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING SAB - " + ex.Message));
			}
		}
		finally
		{
			// The temporary SAB file is deleted on every path, whether the restore succeeded or
			// failed.
			if (sabFilename != null)
			{
				File sabFile = new File(sabFilename);
				if (sabFile.exists())
					sabFile.delete();
			}
			if (istream != null)
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(istream);
				istream = null;
			}
		}


		// If the state's SAB failed, then let's try the solid body.  regenerate won't regen this part,
		// so we regen it manually.
		if (body == null)
		{
			// First try 8.0.12 Solid body / Light Table
			RoseObject solidEntity = entity.getObject("solidBody");
			RoseObject tableEntity = entity.getObject("topologyTable");
			
			if (solidEntity != null)
			{
				body = RoseAcisBodyTranslator.stepBrepToBody(solidEntity, design.getWorkspace().getTopologyContext());
			}
			
			TopologyTable table = (TopologyTable) this.getImportObject(tableEntity);
			bool bCreateNewAttributes = true;
			// The body is set on the design only if the table can apply its persistent attributes
			// to it. In that case bCreateNewAttributes becomes false, so closing the transaction
			// does not create new ones.
			if (body != null && table != null && table.applyPersistantAttributes(body))
			{
				bCreateNewAttributes = false;
				((DesignPart) design).setSolidBody(body);
			}
			
			// This checks the design's own solid body, which is set above only when the table
			// applied its attributes.
			if (((DesignPart) design).getSolidBodyLocal() != null && lastValidState != null)
			{
				// Wrap this state:
				TopologyTransaction topologyTransaction = topologyContext.openTransaction(lastValidState.getStateID(), lastValidState.getVersion());
				
				// Add the solid body
				lastValidState.setSolidBody(topologyTransaction, body);

				// Regen this state
				lastValidState.reApply(topologyTransaction.close(bCreateNewAttributes));
			}
			else
			{
				// If we didn't find a state or body then let's just regen the resulting design.
				// This is the case when Renvonix 8.0.12 and earlier step/iges files are used.
				design.forceRegeneration();
				design.regenerate(null);
			}
		}
	}
}
