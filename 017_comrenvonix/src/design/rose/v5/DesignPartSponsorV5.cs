/*
 * Restores a part design's color settings and solid body from a saved record. Color and
 * reflectivity are always mapped onto the active configuration. Unless shouldRegen asks for
 * regeneration, the body is reloaded from the workspace root storage, via a temporary .sab file
 * and a topology restore for lastState. If that yields no body, the record's STEP brep and
 * topology table are used, or the design is regenerated. Export writes nothing.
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
namespace com.renvonix.design.rose.v5
{
	public sealed partial class DesignPartSponsorV5 : DesignSponsorV4
	{
		public DesignPartSponsorV5(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPart)), "DesignPart")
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
			// The raw stored color goes through processColor, and the converted value feeds both
			// the face color and the edge color below.
			int convertedColorInt = (processColor(colorInt));
			int reflectivity = entity.getInteger("reflectivity");
			java.lang.Integer edgeColor = IEngineeringWorkspace.DEFAULT_EDGE_COLOR; // set to default edge color for this part
			// The default edge color is combined with the converted part color through
			// setColorIntOpacity, so the stored edge value depends on the part color.
			edgeColor = new java.lang.Integer(ColorScheme.setColorIntOpacity(edgeColor.intValue(), convertedColorInt));
            ((DesignConfiguration)design.getActiveConfiguration()).setColorProperties(design, new java.lang.Integer(convertedColorInt), edgeColor, new java.lang.Integer(reflectivity), new java.lang.Boolean(false), new java.lang.Boolean(false));
            bool regen = shouldRegen();
            if (!regen)
            {
				SolidBody body = null;
				IStorage root = null;
				System.Runtime.InteropServices.ComTypes.IStream stream = null;
				string tempFileName = null;

				DesignPartState persistedState = (DesignPartState)design.getCurrentState();

				// if the current state is invalid or defines and sketch, force obtaining a non-sketch state
				DesignPartState lastState = (((persistedState == null || !isStateValid(persistedState))) || (persistedState).definesSketch()) ? (DesignPartState)getLastValidState(design) : persistedState;

				TopologyContext topologyContext = ((DesignPart)design).getWorkspace().getTopologyContext();
				try
				{
					// Without root storage no stream is opened, body stays null and the record
					// fallback below supplies the body.
					root = getConverter().getWorkspaceRootStorage();
					if (root != null)
					{
						try
						{
							// check to see if the current state had the import performed on it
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
						// temporary .sab file; from here on a failure is logged and the file is
						// removed in finally.
						tempFileName = com.renvonix.os.OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
						FileHelper.copyIStreamToFile(stream, tempFileName);

						Marshal.ReleaseComObject(stream);
						stream = null;

						Sequence localStates = new com.fenvovio.jgl.Array();
						localStates.@add(new java.lang.Integer(lastState.getStateID()));

						Sequence result = topologyContext.restoreFromFile(tempFileName, false, false, localStates, true);
						TopologyContainer topology = topologyContext.getAll();
						int bodyCount = topology.countContents();
						if (bodyCount > 0)
						{
							// Only the first body in the restored container is taken, even if it
							// holds several.
							body = (SolidBody) topology.get(0);
							lastState.setSolidBody(null, body); // don't open a transaction
						}

						// reApply runs with the first restored topology state even when the
						// container held no body.
						lastState.reApply((TopologyState) result.elements().nextElement());
                        }
					}

				}
				catch (Exception e)
				{
					// probably just an old renvonix design, so it's not an error, just safe guard it
					if (tempFileName != null)
					{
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

					if (stream != null)
					{
						Marshal.ReleaseComObject(stream);
						stream = null;
					}
				}

				// handle the normal case here
				if (body == null)
				{
					// Fallback path: the body is rebuilt from the record's STEP brep and attached
					// only when the topology table's persistent attributes apply to it; otherwise
					// forceRegen stays true.
					RoseObject bodyBrep = entity.getObject("solidBody");
					RoseObject topologyTableEntity = entity.getObject("topologyTable");

					if (bodyBrep != null)
					{
						body = RoseAcisBodyTranslator.stepBrepToBody(bodyBrep, design.getWorkspace().getTopologyContext());
					}
					TopologyTable topologyTable = (TopologyTable) getImportObject(topologyTableEntity);

					bool forceRegen = true;

					if (body != null && topologyTable != null && topologyTable.applyPersistantAttributes(body))
					{
						forceRegen = false;

						((DesignPart)design).setSolidBody(body);
					}

					// If the state already has a body, make a transaction and close it to force a solid to exist, otherwise regen
					if (((DesignPart)design).getSolidBodyLocal() != null && lastState != null)
					{
						// A transaction on lastState's id and version carries the body into that
						// state, and close receives forceRegen.
						TopologyTransaction lastStateTransaction = topologyContext.openTransaction((lastState).getStateID(), (lastState).getVersion());
						lastState.setSolidBody(lastStateTransaction, body);
						lastState.reApply(lastStateTransaction.close(forceRegen));
					}
					else
					{
						// With no local body or no last valid state, the design is marked for
						// regeneration and rebuilt.
						design.forceRegeneration();
						design.regenerate(null);

					}
				}
			}

			// Runs whether or not regeneration was requested: any part parameters mark the
			// workspace sponsor dirty.
			if (((DesignPart)design).getParameters().size() > 0)
			{
				((DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace")).makeDirty();
			}
		}
	}
}
