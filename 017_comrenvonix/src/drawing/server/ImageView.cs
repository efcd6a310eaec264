/*
 * Places a raster image on a drawing sheet. The image is either supplied directly or rebuilt from
 * a Base64 string of compressed image bytes, and encodeImage produces that same string form. The
 * extents come from the image's pixel size, converted by a fixed factor, scaled by the view scale
 * and shifted to the projected world origin. initializedExtents is not serialized, so a
 * deserialized view computes its extents again the first time getTightExtents is asked. Version
 * and constituent change hooks are overridden to do nothing.
 */
using System;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;
using Boolean = System.Boolean;
using Point = com.ms.wfc.ui.Point;
using String = System.String;
using StringBuffer = System.Text.StringBuilder;

namespace com.renvonix.drawing.server
{
	[JavaInterfaces("1;com/renvonix/drawing/IImageView;")]
	public class ImageView : SheetInhabitant, IImageView
	{

		[NonSerialized(), JavaFlags(130)]
		private bool initializedExtents;

		private SerializableImage image;

		public ImageView(DrawingSheet sheet, PointUV viewOrigin,
			double scaleNumerator, double scaleDenominator,
			RepositoryVersionReference version, SerializableImage image) : base(sheet, viewOrigin, new PlaneHolderXYZ(PlaneXYZ.PLANE_XY), version, scaleNumerator, scaleDenominator)
		{
			this.image = image;
			setName(image.getName());
			setupExtents();
		}

		public ImageView(DrawingSheet sheet, PointUV viewOrigin,
			double scaleNumerator, double scaleDenominator,
			RepositoryVersionReference version, String imageName,
			int imageType, String encodedString) : base(sheet, viewOrigin, new PlaneHolderXYZ(PlaneXYZ.PLANE_XY), version, scaleNumerator, scaleDenominator)
		{
			// constructor to create ImageView with encoded imageData string
			setName(imageName);
			// setName must run first, because decodeImage reads getName() to name the new image;
			// decodeImage also assigns the image field itself.
			image = decodeImage(encodedString, imageType);
			setupExtents();
		}

		public override void applyOffset(PointUV rawOffset)
		{
			base.applyOffset(rawOffset);
			// applyTransform does not applyOffset to annotationHolders - explicitly call below
			TransformUV xform = TransformUV.newTranslation(rawOffset);
			// Each annotation is moved by the same rawOffset translation that was passed to the
			// base class.
			for (int i = 0; i<getAnnotationHolders().size(); i++)
			{
				IAnnotationHolder annHolder = (IAnnotationHolder)getAnnotationHolders().at(i);
				annHolder.getAnnotation().applyTransform(xform);
			}
		}

		public virtual String encodeImage()
		{
			ApplicationContext.logVerbose("ImageView.encodeImage name = " + image.getName() + " type = " + image.getType());
			// Compresses the image, then Base64-encodes the bytes; decodeImage reverses these
			// steps in the opposite order.
			sbyte[] compressedImageBytes = image.toCompressedByteArray();
			String encodedImageData = Base64.encode(compressedImageBytes);
			ApplicationContext.logVerbose("Encoding image " + getName() + " bytes compressed: " + compressedImageBytes.Length + " bytes encoded: " + encodedImageData.Length + " characters");
			return encodedImageData;
		}

		public virtual com.ms.wfc.ui.Image getImage()
		{
			return image.getImage();
		}

		public virtual SerializableImage getSerializableImage()
		{
			return image;
		}

		public override double getDesignUnitAdjustedScale()
		{
			// The plain view scale is used with no unit adjustment, so setupExtents scales pixel
			// sizes by getScale() alone.
			return getScale();
		}

		public override ExtentUV getTightExtents()
		{
			// A hidden view reports empty extents without computing them.
			if (!getVisible())
			{
				return ExtentUV.EMPTY_UV;
			}
			if (!initializedExtents)
			{
				setupExtents();
			}
			return base.getTightExtents();
		}

		public virtual int getImageType()
		{
			return image.getType();
		}

		public override void terminate()
		{
			base.terminate();
			// The null check makes a second terminate harmless. Afterwards image is null, so
			// methods that read it must not run on this view.
			if (image != null)
			{
				image.dispose();
				image = null;
			}
		}

		/// <summary>
		/// Version updates leave an image view unchanged.
		/// </summary>
		public override void updateAllVersions()
		{
		}

		public override void updateVersion(RepositoryVersionReference version)
		{
		}

		[JavaFlags(4)]
		public override void onConstituentChanged(RepositoryVersionReference parentVersion, RepositoryVersionReference childVersion, bool isDefaultUpdate)
		{
		}

		[JavaFlags(4)]
		public override void setupExtents()
		{
			initializedExtents = true;
			// The width and height come from the current image, so setupExtents needs a non-null
			// image.
			Point bounds = image.getImage().getSize();
			double translateToMetric = 0.26458333333333334;
			// The y extent is negated so the image runs downward from the origin. A 200 x 100
			// pixel image gives 0..52.92 along u and 0..-26.46 along v before scaling and offset.
			ExtentUV extUV = new ExtentUV(0, 0, bounds.x*translateToMetric, (-1)*bounds.y*translateToMetric);
			extUV = extUV.scale(getDesignUnitAdjustedScale());
			extUV = extUV.offset(getProjectedWorldOrigin());
			setTightExtents(extUV);
		}

		[JavaFlags(4)]
		public virtual SerializableImage decodeImage(String encodedString, int imageType)
		{
			sbyte[] decodedCompressedImage = Base64.decode(encodedString);
			ApplicationContext.logVerbose("Decoding image name: " + getName() + " type: " + imageType + " encoded: " + encodedString.Length + " bytes decoded: " + decodedCompressedImage.Length);
			image = new SerializableImage(getName(), imageType, decodedCompressedImage);
			return image;
		}
	}
}
