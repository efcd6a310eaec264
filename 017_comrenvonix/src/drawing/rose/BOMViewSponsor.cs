/*
 * Converts bill-of-materials views to and from stored entities. Export always writes the row
 * range, visibility and source version. The rest depends on repositoryIOOperation: either the
 * table and its owner's properties, or the border figure plus a metafile image copied into a named
 * stream of the workspace root storage. Import returns null without a source version. Otherwise it
 * reads the view fields, reloads any stored image stream, and builds a BOMView.
 */
using System;
using BomTable = com.renvonix.BOM.server.BOMTable;
using BOMView = com.renvonix.drawing.server.BOMView;
using com.renvonix.repository;
using DrawingSheet = com.renvonix.drawing.server.DrawingSheet;
using com.renvonix.geometry;
using com.renvonix.rose;
using SheetInhabitant = com.renvonix.drawing.server.SheetInhabitant;
using com.renvonix.utils;
using ApplicationContext = com.renvonix.utils.ApplicationContext;
using FileHelper = com.renvonix.utils.FileHelper;
using System.Runtime.InteropServices;

namespace com.renvonix.drawing.rose
{
	/// <summary> Converts BOM views, including their stored table images.</summary>
	public sealed class BOMViewSponsor:SheetInhabitantSponsor
	{
		
		/// <summary>
		/// This is a static counter shared by all instances. Each stored image takes the next
		/// number, so stream names do not repeat within one run.
		/// </summary>
		private static int nextID = 0;

		public BOMViewSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(BOMView)), "BOMView")
		{
		}
		
		public override sealed void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			BOMView bV = (BOMView) source;
			
			entity.putInteger(bV.getFirstRow(), "firstRow");
			entity.putInteger(bV.getLastRow(), "lastRow");
			entity.putBoolean(bV.getVisible(), "isVisible");
			entity.putObject(getExportObject(bV.getSourceVersion()), "repoVersionReference");
			
			if (!repositoryIOOperation())
			{
				entity.putObject(getExportObject(bV.getBOMTable()), "bomTable");
				// This assumes the view's table is a BomTable with an owner; a different table
				// type throws here.
				entity.putObject(getExportObject(((BomTable)bV.getBOMTable()).getOwner().getProperties()), "properties");
			}
			else
			{
				entity.putObject(getExportObject(bV.getBorderFigure()), "borderFigure");
				
				// The image is stored only when both a root storage and an image exist; otherwise
				// no bomViewImageID is written.
				com.ms.wfc.ui.Image image = bV.getBomImage();
				IStorage storage = getConverter().getWorkspaceRootStorage();
				if (storage != null && image != null)
				{
					System.Runtime.InteropServices.ComTypes.IStream pStream = null;
					try
					{
						// For example, the first image exported gets "BOM_IMAGE_0" and the next
						// gets "BOM_IMAGE_1".
						String streamName = "BOM_IMAGE_" + nextID++;
						storage.CreateStream(streamName, Convert.ToUInt32(STGM.STGM_CREATE | STGM.STGM_SHARE_EXCLUSIVE | STGM.STGM_READWRITE), 0, 0, ref pStream);
              
						com.ms.wfc.io.MemoryStream memStream = new com.ms.wfc.io.MemoryStream();
						com.ms.wfc.ui.Metafile image2 = (com.ms.wfc.ui.Metafile) ((com.ms.wfc.ui.Metafile) image).MemberwiseClone();
						image2.save(memStream);
		  
						byte[] buffer = FileHelper.byteToUbyte(memStream.toByteArray());
						memStream.close();
		  
						pStream.Write(buffer, buffer.Length, IntPtr.Zero);
		  
						// The stream name is recorded only after the bytes are written, so import
						// looks up the same name.
						entity.putString(streamName, "bomViewImageID");

						Marshal.ReleaseComObject(pStream);
						pStream = null;
						image2.dispose();
					}
					catch (System.Exception exc)
					{
						ApplicationContext.log("FAILURE SAVING IMAGE - " + exc.Message);
						ApplicationContext.getSingleton().getProblemReporter().report(exc);
					}
					finally
					{
						// If an exception left the stream open, it is released here; on success it
						// was already released and set to null.
						if (pStream != null)
						{
							Marshal.ReleaseComObject(pStream);
							pStream = null;
						}
					}
				}
			}
		}
		
		public override System.Object importObject(RoseObject entity)
		{
			RepositoryVersionReference sourceVersion = getRepositoryVersionReference(entity);
			
			// Without a source version no view is built, and the caller receives null.
			if (sourceVersion == null)
				return null;
			else
			{
				// Item type 6 is set on the reference before it is passed to the BOMView
				// constructor.
				sourceVersion.setItemType(6);
				
				PointUV origin = getImportedViewOrigin(entity);
				int firstRow = entity.getInteger("firstRow");
				int lastRow = entity.getInteger("lastRow");
				
				double numerator = getImportedScaleNumerator(entity);
				double denominator = getImportedScaleDenominator(entity);
				
				bool visible = entity.getBoolean("isVisible");
				String name = getImportedName(entity);
				
				FigureUV figure = (FigureUV) getImportObject(entity.getObject("borderFigure"));
				
				// Restore saved bom view image
				com.ms.wfc.ui.Image image = null;
				IStorage storage = getConverter().getWorkspaceRootStorage();
				if (storage != null)
				{
					String streamName = entity.getString("bomViewImageID");
					// Entities with no recorded stream name skip image loading, and the view is
					// built with a null image.
					if (streamName != null)
					{
						System.Runtime.InteropServices.ComTypes.IStream pStream = null;
						
						IntPtr pnBytesRead = IntPtr.Zero;
						try
						{
							storage.OpenStream(streamName, IntPtr.Zero, Convert.ToUInt32(STGM.STGM_READ | STGM.STGM_SHARE_EXCLUSIVE), 0, ref pStream);
							com.ms.wfc.io.MemoryStream memStream = new com.ms.wfc.io.MemoryStream();
							
							byte[] buffer = new byte[1024];
							int uSize = System.Runtime.InteropServices.Marshal.SizeOf(System.Type.GetType("System.UInt64"));
							// This unmanaged buffer receives the byte count from each Read and is
							// freed in the finally block.
							pnBytesRead = System.Runtime.InteropServices.Marshal.AllocHGlobal(uSize);
							int bytesRead = 1024;
							// The loop reads 1024-byte blocks until a Read reports zero bytes. For
							// example, a 2500-byte stream gives reads of 1024, 1024, 452 and then
							// 0.
							while (bytesRead > 0)
							{
								pStream.Read(buffer, 1024, pnBytesRead);
								bytesRead = (int)System.Runtime.InteropServices.Marshal.ReadInt64(pnBytesRead);
							
								// Only the bytes returned by this read are appended, including the
								// last partial block.
								memStream.write(FileHelper.ubyteToByte(buffer), 0, bytesRead);
							}
							// The memory stream is rewound so loadImage reads from the first byte.
							memStream.setPosition(0L);
							image = com.ms.wfc.ui.Image.loadImage(memStream);
							memStream.close();

						}
						catch (System.Exception) {}
						finally
						{
							if (pStream != null)
							{
								Marshal.ReleaseComObject(pStream);
								pStream = null;
							}
							if (!pnBytesRead.Equals(IntPtr.Zero) && IntPtr.Size > 0)
							{
								System.Runtime.InteropServices.Marshal.FreeHGlobal(pnBytesRead);
								pnBytesRead = IntPtr.Zero;
							}
						}
					}
				}
				
				// The first constructor argument is passed as null; the row range, scale, figure
				// and image come from the entity.
				BOMView view = new BOMView(null, origin, numerator, denominator, sourceVersion, firstRow, lastRow, figure, image);
				
				view.setName(name);
				view.setVisible(visible);
				
				return view;
			}
		}
	}
}
