/*
 * Stores imported-file operations in one of two ways. When the workspace has COM structured
 * storage, export saves the body to a temporary file and copies it into an IMPORT_DATA stream.
 * When the operation's state is the current topology state, it first saves light part data and
 * saves the first topology object as a simplified body. If there is no storage or the stream path
 * throws, the body is instead round-tripped through a SAT file and written as a STEP B-rep
 * attribute. Import rebuilds an ImportSTEPFileOperation and attaches a body only from that B-rep
 * attribute.
 */
using System;
using System.Runtime.InteropServices.ComTypes;

using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Summary description for ImportFileOperationSponsor.
	/// </summary>
	public class ImportFileOperationSponsor : TopologyOperationSponsor 
	{
		public ImportFileOperationSponsor(com.renvonix.rose.STEPConverter converter) 
			: base(converter, java.lang.Class.FromType(typeof(ImportFileOperation)), "ImportFileOperation")
		{
		}

		public override void exportObject(RoseObject entity, Object source)
		{
			// The finally block compares fileSaved with this true value, so the temporary file is
			// deleted only after it was copied into the stream.
			bool littleCompressedFile = true;
			base.exportObject(entity, source);

			ImportFileOperation op = (ImportFileOperation)source;
			
			// Becomes true only when the storage path finishes without an exception; while it is
			// false, the B-rep fallback below runs.
			bool savedCompressedFile = false;
			IStorage rootStorage = this.getConverter().getWorkspaceRootStorage();
			if (rootStorage != null)
			{
				java.io.File tempFileOut = null;
				
				bool fileSaved = false;
				IStream fileOutStream = null;
				try
				{
					bool tmSetEndedBeforeSave = true;
					DesignState designState = (DesignState)op.getState();
					Design design = designState.getDesign();
					TopologyContext topologyContext = design.getWorkspace().getTopologyContext();
					// When the operation's state is the topology context's current state, light
					// part data is saved first and the simplified-body branch is taken.
					if (op.getState().getStateID() == topologyContext.getCurrentState().getID()) 
					{
						tmSetEndedBeforeSave = false;
						int meshProviderHandle = ((DesignWorkspaceConverter)getConverter()).getMeshProviderHandle();
						DesignPartSponsor.saveLightPartDataForConfiguration(
							((DesignPart)design).getSolidBody(),
							design.getWorkspace().getTopologyContext(),
							(DesignPart)design,
							(DesignPartConfiguration)design.getActiveConfiguration(),
							rootStorage,
							meshProviderHandle);
					}
					SolidBody simplifiedBody = null;
					// STGM.CREATE replaces any existing IMPORT_DATA stream in the root storage.
					rootStorage.CreateStream("IMPORT_DATA", 
						System.Convert.ToUInt32(STGM.CREATE | STGM.READWRITE | STGM.SHARE_EXCLUSIVE), 
						0, 
						0, 
						ref fileOutStream);
					if (!tmSetEndedBeforeSave)
					{
						TopologyContainer allContainer = op.getWorkspace().getTopologyContext().getAll();
						// The first object in the context's all-container is taken as the
						// simplified body; anything else asserts and falls back to the operation's
						// own body.
						ITopologyObject o = allContainer.get(0);
						if (o is SolidBody)
						{
							simplifiedBody = (SolidBody)o;
						}
						else
						{
							// o should be a SolidBody, assert
							ErrorHandling.assert(false);
							simplifiedBody = op.getSolidBody(); 
						}

						// save the file with the simplified SAB
						tempFileOut = op.saveBodyToFile(simplifiedBody, true);					
					}
					else if (op.isTemporarySABFileValid() == true)
					{
						tempFileOut = op.saveBodyToFile(op.getSolidBody(), true);
					}
					else
					{
						simplifiedBody = op.getSolidBody();
						tempFileOut = op.saveBodyToFile(simplifiedBody, true);
					}

					// If saveBodyToFile returns null, the stream stays empty and fileSaved stays
					// false, yet savedCompressedFile is still set, so no B-rep is written.
					if (tempFileOut != null)
					{
						FileHelper.copyFileToIStream(tempFileOut.getAbsolutePath(), fileOutStream);
						fileSaved = true;
					}

					// The stream is released here and nulled so that the finally block does not
					// release it a second time.
					System.Runtime.InteropServices.Marshal.ReleaseComObject(fileOutStream);
					fileOutStream = null;

					savedCompressedFile = true;
				}
				catch (System.Exception e)
				{
					// Errors on this path are only printed, which leaves savedCompressedFile false
					// and sends export to the B-rep fallback.
					Console.WriteLine(e.StackTrace);
				}
				finally
				{
					if (fileSaved == littleCompressedFile)
					{
						if (tempFileOut.exists())
						{
							tempFileOut.delete();							
						}
					}
					if (fileOutStream != null)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(fileOutStream);
						fileOutStream = null;
					}
				}
			}
			if (!savedCompressedFile)
			{
				// Fallback: the body is saved uncompressed and reloaded into a new container, and
				// the copy is exported using the workspace's mapped length and angle units.
				SolidBody bodyCopy = null;

				java.io.File tempFile = null;
				try
				{
					tempFile = op.saveBodyToFile(op.getSolidBody(), false);
					if (tempFile != null)
					{
						TopologyContainer container = op.getWorkspace().getTopologyContext().newContainer();
						container.restoreFromSATFile(tempFile.getAbsolutePath(), false, false, null);
						bodyCopy = (SolidBody)container.get(0);
					}
				}
				catch (System.Exception e)
				{
					// Unlike the stream path, a failure here is rethrown as a RoseException.
					throw new com.renvonix.rose.RoseException("Could not find imported body: " + e.Message, false); //$NON-NLS-1$
				}
				finally 
				{
					// The temporary file is removed whether or not restoring from it succeeded.
					if ((tempFile != null) && (tempFile.exists()))
					{
						tempFile.delete();
					}
				}

				// If saveBodyToFile returned null, bodyCopy is still null when it is passed to the
				// translator.
				entity.putObject(RoseAcisBodyTranslator.bodyToStepBrep(entity, bodyCopy, APConverter.getMappedLengthUnit(op.getWorkspace()), APConverter.getMappedAngleUnit(op.getWorkspace())), "importedBody");
			}
		}

		public override TopologyOperation newImportTopologyOperation(RoseObject entity) 
		{
			DesignWorkspaceSponsor dwSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace"); //$NON-NLS-1$
			DesignWorkspace importWorkspace = dwSponsor.getCurrentImportWorkspace(); 

			// Use ImportSTEPFileOperation because it isn't scale sensitive
			com.renvonix.design.ops.ImportSTEPFileOperation op = new ImportSTEPFileOperation(importWorkspace); 

			// The compressed file may have failed to save.  If so, return an empty ImportFileOperation
			bool savedCompressedFile = false;
			IStorage rootStorage = this.getConverter().getWorkspaceRootStorage();
			// When storage exists and no boundary geometry was written, the body is assumed to come
			// from the stream, and the operation is returned without a body here.
			if (rootStorage != null && entity.getObject("importedBody") == null)
			{
				savedCompressedFile = true;
			}
				
			if (!savedCompressedFile)
			{
				// The B-rep is translated inside a permanent state transaction, which is closed
				// only when one was opened.
				TopologyTransaction tt = op.getWorkspace().getTopologyContext().openPermanentStateTransaction(new ProductVersion());
				SolidBody body = RoseAcisBodyTranslator.stepBrepToBody(entity.getObject("importedBody"), importWorkspace.getTopologyContext());

				if (tt != null)
				{
					tt.close();
				}

				op.setSolidBody(body, false);
			}

			return op;
		}
	}
}
