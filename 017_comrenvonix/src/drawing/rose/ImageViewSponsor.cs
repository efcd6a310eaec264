/*
 * Converts an ImageView to and from an "ImageView" Rose entity. When the converter has a workspace
 * root storage, the image bytes are written to or read from a separately named stream in that
 * storage, and only the stream name goes in "encodedString". Without storage, the image itself is
 * encoded into that attribute. Visibility is inverted on export and inverted again on import, so
 * the two steps must stay paired.
 */
using System;
using com.renvonix.drawing.server;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.wfc.io;
using java.lang;

namespace com.renvonix.drawing.rose
{
	public class ImageViewSponsor:SheetInhabitantSponsor
	{
		/// <summary>
		/// Shared by all instances and only ever incremented, so each export in the process gets a
		/// new stream name.
		/// </summary>
		private static int nextID = 0;
		
		public ImageViewSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(ImageView)), "ImageView")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void  exportObject(RoseObject entity, System.Object source)
		{
			
			// XOR with true negates visibility for storage, and import applies the same XOR to
			// restore it.
			bool invisible = true;
			base.exportObject(entity, source);
			ImageView imageViewObj = (ImageView) source;
			
			IStorage iStorage = getConverter().getWorkspaceRootStorage();
			if (iStorage != null)
			{
				System.Runtime.InteropServices.ComTypes.IStream iStream = null;
				try
				{
					iStream = null;
					// For example, with nextID at 3 the name is "IMAGE3_DATA" and nextID becomes
					// 4.
					String streamName = new StringBuffer().append("IMAGE").append(nextID++).append("_DATA").ToString();
					// STGM_CREATE replaces any existing stream of the same name, and the stream is
					// opened for exclusive read-write access.
					iStorage.CreateStream(streamName, (uint) (STGM.STGM_CREATE | STGM.STGM_SHARE_EXCLUSIVE | STGM.STGM_READWRITE), 0, 0, ref iStream);
					// The image is serialised to signed bytes and converted to unsigned ones for
					// the COM Write call, which is given the full array length.
					sbyte[] bytes = imageViewObj.getSerializableImage().toByteArray();
					iStream.Write(utils.FileHelper.byteToUbyte(bytes), bytes.Length, System.IntPtr.Zero);
					
					// Only the stream name is stored in the entity; import opens the stream by
					// this name.
					entity.putString(streamName, "encodedString");
					if (iStream != null)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(iStream);
						iStream = null;
					}
				}
				catch (System.Exception e)
				{
					// A failure is logged and reported but not rethrown, so export carries on with
					// the image type, version and visibility attributes.
					System.Exception ex = e;
					System.Console.Out.WriteLine("FAILURE SAVING IMAGE - " + ex.Message);                                                                     
					ApplicationContext.getSingleton().getProblemReporter().report(ex);
				}
				finally
				{
					// Releases the COM stream only if the try block left before releasing it
					// itself.
					if (iStream != null)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(iStream);
						iStream = null;
					}
				}
			}
			else
			{
				// With no storage, the whole image is encoded into the string attribute.
				entity.putString(imageViewObj.encodeImage(), "encodedString");
			}
			entity.putInteger(imageViewObj.getImageType(), "imageType");
			
			RepositoryVersionReference version = imageViewObj.getSourceVersion();
			entity.putObject(getExportObject(imageViewObj.getSourceVersion()), "repoVersionReference");
			
			entity.putBoolean(imageViewObj.getVisible() ^ invisible, "isVisible");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			
			
			bool visiblility = true; // swap true/false from db to server to get through the rose engine
			com.renvonix.repository.RepositoryVersionReference versionReference = getRepositoryVersionReference(entity);
			com.renvonix.geometry.PointUV origin = getImportedViewOrigin(entity);
			double numerator = getImportedScaleNumerator(entity);
			double denominator = getImportedScaleDenominator(entity);
			com.renvonix.drawing.server.DrawingSheet workspacesheet = ((DrawingSheetSponsor) getConversionSponsor("DrawingSheet")).getDrawingSheet();
			String name = getImportedName(entity);
			String encodedString = entity.getString("encodedString");
			int imagetype = entity.getInteger("imageType");
			ImageView imageView = null;
			
			IStorage iStorage = getConverter().getWorkspaceRootStorage();
			if (iStorage != null)
			{
				String imageStreamName = null;
				System.Runtime.InteropServices.ComTypes.IStream iStream = null;
				try
				{
					// With storage present, encodedString holds the stream name written at export,
					// and the stream is opened read-only and exclusive.
					iStorage.OpenStream(encodedString, System.IntPtr.Zero, (uint) (STGM.STGM_SHARE_EXCLUSIVE | STGM.STGM_READ), 0, ref iStream);
					com.ms.wfc.io.MemoryStream memStream = new com.ms.wfc.io.MemoryStream();
					utils.FileHelper.copyIStreamToMemoryStream(iStream, memStream);
					// Rewinds after the copy so that SerializableImage reads from the first byte.
					memStream.setPosition(0);
					utils.SerializableImage serImage = new utils.SerializableImage(name, imagetype, memStream);
					imageView = new com.renvonix.drawing.server.ImageView(workspacesheet, origin, numerator, denominator, versionReference, serImage);
				}
				catch (System.Exception e)
				{
					// An open or read failure is logged and reported rather than rethrown.
					System.Exception ex = e;
					System.Console.Out.WriteLine("FAILURE OPENING IMAGE " + imageStreamName + " - " + ex.Message);
					ApplicationContext.getSingleton().getProblemReporter().report(ex);
				}
				finally
				{
					if (iStream != null)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(iStream);
						iStream = null;
					}
				}
			}
			else
			{
				// Without storage, the name, the type and the inline encoded string go to the
				// other ImageView constructor.
				imageView = new com.renvonix.drawing.server.ImageView(workspacesheet, origin, numerator, denominator, versionReference, name, imagetype, encodedString);
			}
			imageView.setVisible(entity.getBoolean("isVisible") ^ visiblility); // different true/false logic so these values get through the rose engine

			return imageView;
		}
	}
}
