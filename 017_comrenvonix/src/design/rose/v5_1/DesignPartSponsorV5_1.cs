/*
 * Restores a part design's colors and, when no regeneration is pending, its solid body. After
 * color and reflectivity are set, importDesign returns early if shouldRegen is true. Otherwise it
 * reads the IMPORT_DATA stream when lastState came from a file import, else SAB_DATA, writes it to
 * a temporary .sab file and restores topology for lastState. If no body results, it uses the
 * record's STEP brep and topology table, or regenerates.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.topology.server;
using com.renvonix.os;
using com.renvonix.design.rose.v4;
using com.renvonix.engineering;
using com.fenvovio.jgl;
using System.Runtime.InteropServices;
namespace com.renvonix.design.rose.v5_1
{
	public sealed partial class DesignPartSponsorV5_1 : DesignSponsorV4
	{
		public DesignPartSponsorV5_1(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPart)), "DesignPart")
		{
		}
		
		public override void exportDesign(RoseObject entity, Design source)
		{
			return ;
		}
		
		public override void importDesign(RoseObject entity, Design design)
		{
			// backward compatability:
			int colorInt = entity.getInteger("color");
			// The converted color, not the stored one, sets both the face color and the edge
			// opacity below.
			int convertedColorInt = (processColor(colorInt));
			int reflectivity = entity.getInteger("reflectivity");
			java.lang.Integer edgeColor = IEngineeringWorkspace.DEFAULT_EDGE_COLOR; // set to default edge color for this part
			edgeColor = new java.lang.Integer(ColorScheme.setColorIntOpacity(edgeColor.intValue(), convertedColorInt));
            ((DesignConfiguration)design.getActiveConfiguration()).setColorProperties(design, new java.lang.Integer(convertedColorInt), edgeColor, new java.lang.Integer(reflectivity), new java.lang.Boolean(false), new java.lang.Boolean(false));
            bool regen = shouldRegen();
            if (regen == true)
			{
				return ; // regen is done anyway - so just bail, we don't need to rebuild the body
			}
			
			SolidBody body = null;
			IStorage root = null;
			System.Runtime.InteropServices.ComTypes.IStream stream = null;
			string tempFileName = null;

			DesignPartState persistedState = (DesignPartState) design.getCurrentState();

			// if the current state is invalid or defines and sketch, force obtaining a non-sketch state
			DesignPartState lastState = (((persistedState == null || !isStateValid(persistedState))) || (persistedState).definesSketch()) ? (DesignPartState) getLastValidState(design) : persistedState;

			TopologyContext topologyContext = null;
			DesignWorkspace designWorkspace = ((DesignPart)design).getWorkspace();
			// The workspace's topology context is used both by the file restore and by the
			// fallback transaction.
			topologyContext = designWorkspace.getTopologyContext();
			try
			{
				root = getConverter().getWorkspaceRootStorage();
				// With no root storage the stream restore is skipped and the record fallback below
				// handles the body.
				if (root != null)
				{
					// check to see if the current state had the import performed on it
					try
					{
						// Any exception while scanning states is swallowed; it only means SAB_DATA
						// is tried next.
						Sequence states = design.getStates();
						ForwardIterator e = states.start();
						while (!e.atEnd())
						{
							DesignState ds = (DesignState) e.nextElement();
							IDesignOperation op = ds.getOperation();
							if (op is ImportFileOperation && op.getState().getStateID() == lastState.getStateID())
							{
								root.OpenStream("IMPORT_DATA", System.IntPtr.Zero, System.Convert.ToUInt32(STGM.SHARE_EXCLUSIVE), 0, ref stream);
								break;
							}
						}
					}
					catch (Exception)
					{
					}
					if (stream == null)
					{
						root.OpenStream("SAB_DATA", System.IntPtr.Zero, System.Convert.ToUInt32(STGM.SHARE_EXCLUSIVE), 0, ref stream);
					}

					if (stream != null)
					{
						// restoreFromFile reads from a path, so the stream is copied to a
						// temporary file; after this point a failure is logged and the file is
						// removed in finally.
						tempFileName = OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
						FileHelper.copyIStreamToFile(stream, tempFileName);

						// cleanup
						Marshal.ReleaseComObject(stream);
						stream = null;

						Sequence localStates = new com.fenvovio.jgl.Array();
						localStates.@add(new java.lang.Integer(lastState.getStateID()));

						Sequence result = topologyContext.restoreFromFile(tempFileName, false, false, localStates, true);
						TopologyContainer topology = topologyContext.getAll();
						int bodyCount = topology.countContents();
						// Only the first body in the restored container is taken, even if it holds
						// several.
						if (bodyCount > 0)
						{
							body = (SolidBody) topology.get(0);
							lastState.setSolidBody(null, body); // don't open a transaction
						}


						// reApply uses the first restored topology state even when no body was
						// found.
						lastState.reApply((TopologyState) result.elements().nextElement());
					}
				}

			}
			catch (Exception e)
			{
				// probably just an old renvonix design, so it's not an error, just safe guard it
				if (tempFileName != null)
				{
					// Only failures after the temporary name was assigned reach the log; earlier
					// ones pass silently.
					java.lang.System.@out.println("FAILURE RESTORING SAB - " + e.Message);
					ApplicationContext.logException(new java.lang.Exception("FAILURE RESTORING SAB - " + e.Message));
				}

			}
			finally
			{
				if (tempFileName != null)
				{
					java.io.File file = new java.io.File(tempFileName);
					if (file.exists())
					{
						file.delete();
					}
				}

				// The stream is still held here only when something threw between opening and
				// releasing it.
				if (stream != null)
				{
					Marshal.ReleaseComObject(stream);
					stream = null;
				}
			}
			
			// handle the normal case here
			if (body == null)
			{
				RoseObject roseBody = entity.getObject("solidBody");
				RoseObject roseTopologyTable = entity.getObject("topologyTable");

				if (roseBody != null)
				{
					body = RoseAcisBodyTranslator.stepBrepToBody(roseBody, design.getWorkspace().getTopologyContext());
				}


				// The body is attached to the part only when a topology table exists and its
				// persistent attributes apply to that body; otherwise forceRegen stays true.
				TopologyTable topologyTable = (TopologyTable) getImportObject(roseTopologyTable);

				bool forceRegen = true;

				if (body != null && topologyTable != null && topologyTable.applyPersistantAttributes(body))
				{
					forceRegen = false;
					((DesignPart)design).setSolidBody(body);

				}

				// If the state already has a body, make a transaction and close it to force a solid to exist, otherwise regen
				if (((DesignPart)design).getSolidBodyLocal() != null && lastState != null)
				{
					// The transaction on lastState's id and version carries the body into that
					// state, and close receives forceRegen.
					TopologyTransaction lastStateTransaction = topologyContext.openTransaction((lastState).getStateID(), (lastState).getVersion());
					lastState.setSolidBody(lastStateTransaction, body);
					lastState.reApply(lastStateTransaction.close(forceRegen));
				}
				else
				{
					// Without a local body or a last valid state the design is marked for
					// regeneration and rebuilt.
					design.forceRegeneration();
					design.regenerate(null);
				}
			}
		}
	}
}
