/*
 * Renders a tagged field's text as a scene mesh, taking the text either from a definition or from
 * preview text with its own position, alignment and angle. initialize turns the text into rich
 * text and draws it in one of two ways, chosen by the subclass's useDecal: into a bitmap for a
 * decal mesh, or into a metafile for an image mesh plus a wire rectangle in the separate highlight
 * frame. updateSource builds the mesh on first use, then places this frame and the highlight frame
 * with one transform. getTextExtents computes matching bounds using the same scale, translation
 * and rotation. onFrameRelease tears down the highlight frame, the visuals and the mesh before the
 * base release.
 */
using System;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.geometry;

namespace com.renvonix.engineering.ui
{
	public abstract partial class TaggedFieldAdapter : FrameAdapter
	{
		/// <summary>
		/// Equals 25.4 / 72. Text extents are multiplied by it (about 0.353) before use, and
		/// TaggedFieldInstanceAdapter uses the same factor.
		/// </summary>
		internal const double MM_TO_POINT = 0.35277777777777775;
		private ITaggedFieldDefinition definition;
		/// <summary>
		/// Uniform scale that both getTextExtents and updateSource combine with the translation. It
		/// starts at 1 and changes only through setBlockDefinitionScaleFactor.
		/// </summary>
		private double blockDefinitionScaleFactor;
		private IRemoteNameProducer owner;
		/// <summary>
		/// Separate frame that holds only the wire rectangle around the text. updateSource gives it
		/// the same transform as this frame.
		/// </summary>
		private FrameAdapter highlightFrame;
		/// <summary>
		/// Current visual mesh. When it is null, updateSource runs initialize first.
		/// </summary>
		private MeshAdapter mesh;
		/// <summary>
		/// Preview-only state. Whenever definition is null, these fields are read in place of the
		/// definition's text, position, alignment and rotation.
		/// </summary>
		private String previewText;
		private PointUV position;
		private int alignment;
		private AngleUV angle;
		private TextBundle bundle;

		/// <summary>
		/// The definition may be null, in which case the bundle falls back to the canvas font.
		/// </summary>
		public TaggedFieldAdapter(GeometryCanvas canvas, ITaggedFieldDefinition definition, FrameAdapter frame) 
			:
			base(canvas, definition, frame)
		{
			blockDefinitionScaleFactor = 1;
			this.definition = definition;
			bundle = definition != null ? definition.getTextBundle() : new TextBundle(new FontDescription(canvas.getFont()));
			highlightFrame = canvas.newFrameAdapter();
		}

		public TaggedFieldAdapter(GeometryCanvas canvas, String previewText, PointUV position, int alignment, AngleUV angle, FrameAdapter frame)
			: base(canvas, null, frame)
		{
			blockDefinitionScaleFactor = 1;
			this.previewText = previewText;
			this.angle = angle;
			this.position = position;
			this.alignment = alignment;
			// This constructor never assigns definition, so it is null here and the bundle is
			// built from the canvas font with the given alignment and angle.
			bundle = definition != null ? definition.getTextBundle() : new TextBundle(new FontDescription(canvas.getFont()), alignment, angle);
			highlightFrame = canvas.newFrameAdapter();
		}

		public virtual FrameAdapter getHighlightFrame()
		{
			return highlightFrame;
		}

		public abstract bool useDecal();

		public virtual ExtentUV getTextExtents()
		{
			// Definition text is used when there is a definition, otherwise the preview text is
			// measured. Null or empty text gives EMPTY_UV.
			String renderedText = definition == null ? previewText : definition.getRenderedText();
			if (renderedText == null || renderedText.Length == 0)
			{
				return ExtentUV.EMPTY_UV;
			}
			FontDescription fd = new FontDescription(getCanvas().getFont());
			TextBundle defBundle = definition == null ? new TextBundle(fd, alignment, angle) : definition.getTextBundle();
			// Plain text is wrapped as rich text with the bundle's format and the canvas font, the
			// same wrapping initialize applies. Text that already starts with {\rtf is used as is.
			if (!renderedText.StartsWith("{\\rtf", StringComparison.Ordinal))
				renderedText = RichTextHelper.makeRichText(renderedText, defBundle.getFormat(), fd);
			ExtentUV textExtents = new Text(PointUV.ORIGIN_UV, defBundle, renderedText).getExtents();
			if (textExtents.isEmpty())
			{
				return ExtentUV.EMPTY_UV;
			}
			// For a decal the measured box is replaced by a zero-size box at the origin, so the
			// result is only the transformed position. Otherwise the box is scaled by MM_TO_POINT,
			// so a width of 100 becomes about 35.3.
			textExtents = !useDecal() ? textExtents.scale(MM_TO_POINT) : new ExtentUV(0, 0, 0, 0);
			PointUV positionPoint = definition == null ? position : definition.getPositionPoint();
			AngleUV rotationAngle = definition == null ? angle : definition.getRotationAngle();
			// Same composition as updateSource: the block scale combined with translation to the
			// position, then the rotation. This keeps the returned bounds in line with the frame's
			// placement.
			TransformUV transform = TransformUV.newScale(blockDefinitionScaleFactor).multiply(TransformUV.newTranslation(positionPoint));
			transform = TransformUV.newRotation(rotationAngle).multiply(transform);
			return transform.transform(textExtents);
		}

		public virtual IRemoteNameProducer getOwner()
		{
			return owner;
		}

		public override void onFrameRelease(bool deferComCalls)
		{
			// The highlight frame is emptied and removed first, then this frame's visuals and mesh
			// are released, with deferComCalls passed to every call.
			highlightFrame.releaseAllMeshes(deferComCalls);
			highlightFrame.remove(deferComCalls);
			removeAllVisuals(deferComCalls);
			if (mesh != null)
			{
				mesh.release(deferComCalls);
			}
			mesh = null;
			base.onFrameRelease(deferComCalls);
		}

		/// <summary>
		/// Affects only later calls to getTextExtents and updateSource. The current placement is
		/// not changed here.
		/// </summary>
		public virtual void setBlockDefinitionScaleFactor(double scaleFactor)
		{
			blockDefinitionScaleFactor = scaleFactor;
		}

		public virtual void setOwner(IRemoteNameProducer owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Rebuilds from scratch. The previous mesh, the visuals and the highlight wire meshes are
		/// dropped before any early return, so empty text, a zero display ratio or a zero-size
		/// bitmap leave nothing visible.
		/// </summary>
		public virtual void initialize()
		{
			if (mesh != null)
			{
				mesh.release();
			}
			removeAllVisuals();
			highlightFrame.releaseAllMeshes();
			String renderedText = definition == null ? previewText : definition.getRenderedText();
			if (renderedText == null || renderedText.Length == 0)
			{
				return;
			}
			double scaleFactor = getBlockDefinitionScaleFactor();
			com.ms.wfc.ui.Font font = getCanvas().getFont();
			FontDescription fd = new FontDescription(font);
			TextBundle defBundle = definition == null ? new TextBundle(fd, alignment, angle) : definition.getTextBundle();
			com.ms.wfc.ui.Graphics graphics = null;
			com.ms.wfc.ui.Image bitmap = null;
			ExtentUV extents = ExtentUV.EMPTY_UV;
			ExtentUV textBoundsInPointUnits = ExtentUV.EMPTY_UV;
			com.ms.wfc.ui.Point low = null;
			int lowX = 0;
			int lowY = 0;
			double scaleSmoothen = 1;
			PointUV pixelRatio = getCanvas().getLogicalToPhysicalDisplayScaleFactor();
			// The larger of the two logical-to-physical ratios becomes the corrective factor for
			// RtfToMetafile. A value of zero stops the build.
			scaleSmoothen = Math.Max(pixelRatio.u, pixelRatio.v);
			if (scaleSmoothen == 0)
			{
				return;
			}
			if (!renderedText.StartsWith("{\\rtf", StringComparison.Ordinal))
				renderedText = RichTextHelper.makeRichText(renderedText, defBundle.getFormat(), fd);

			if (useDecal())
			{
				// Decal bitmap size: the extents are divided by PIXEL_TO_POINT_RATIO and expanded
				// by (4, 4), then divided by the display ratio with +.5 rounding. For example, a
				// width of 101 at ratio 1.25 gives 80.8 + .5, which becomes 81 pixels.
				ExtentUV boundsPixOne = new Text(PointUV.ORIGIN_UV, defBundle, renderedText).getExtents().scale(1.0 / AnnotationRasterizer.PIXEL_TO_POINT_RATIO).expand(4, 4);
				low = new com.ms.wfc.ui.Point(com.ms.vjsharp.util.Utilities.doubleToInt(boundsPixOne.getWidth() / pixelRatio.u + .5), com.ms.vjsharp.util.Utilities.doubleToInt(boundsPixOne.getHeight() / pixelRatio.v + .5));
				// A bitmap with zero width or height is never created; the method returns with
				// nothing drawn.
				if (low.x == 0 || low.y == 0)
				{
					return;
				}
				bitmap = new com.ms.wfc.ui.Bitmap(low.x, low.y);

				graphics = ((com.ms.wfc.ui.Bitmap) bitmap).getGraphics();
				// Text is drawn white on black, and white is also passed as the color to
				// rtfToGraphics below for this path.
				graphics.setBackColor(com.ms.wfc.ui.Color.BLACK);
				graphics.setTextColor(com.ms.wfc.ui.Color.WHITE);
			}
			else
			{
				textBoundsInPointUnits = new Text(PointUV.ORIGIN_UV, defBundle, renderedText).getExtents();
				if (textBoundsInPointUnits.isEmpty())
				{
					return;
				}
				textBoundsInPointUnits = textBoundsInPointUnits.scale(MM_TO_POINT);
				// Drawing origin in hundredths, rounded: a lower u of 1.234 gives 123.9, which
				// becomes 123. The v value comes from the upper edge, and both are taken before
				// the padding below is added.
				lowX = com.ms.vjsharp.util.Utilities.doubleToInt(textBoundsInPointUnits.lower.u * 100 + .5);
				lowY = com.ms.vjsharp.util.Utilities.doubleToInt(textBoundsInPointUnits.upper.v * 100 + .5);
				
				// Pads the box by twice getMMPerOnePixel. The image mesh and the highlight
				// rectangle both use this padded box.
				textBoundsInPointUnits = textBoundsInPointUnits.expand(2 * getCanvas().getMMPerOnePixel());

				extents = textBoundsInPointUnits;
				// The metafile rectangle is the padded box scaled by 115, with its top at the
				// negated upper v. For example, a box from (0, -1) to (2, 3) gives left 0, top
				// -345, width 230 and height 460.
				ExtentUV scaledExtents = textBoundsInPointUnits.scale(115);
				com.ms.wfc.ui.Rectangle bounds;
				bounds = new com.ms.wfc.ui.Rectangle(com.ms.vjsharp.util.Utilities.doubleToInt(scaledExtents.lower.u), com.ms.vjsharp.util.Utilities.doubleToInt(-scaledExtents.upper.v), com.ms.vjsharp.util.Utilities.doubleToInt(scaledExtents.getWidth()), com.ms.vjsharp.util.Utilities.doubleToInt(scaledExtents.getHeight()));
				bitmap = new com.ms.wfc.ui.Metafile(bounds);
				graphics = ((com.ms.wfc.ui.Metafile) bitmap).getGraphics();
				setRequireRemedial(true);
			}
			if (graphics != null)
			{
				//Do not change below
				graphics.setCoordinateSystem(2);
				graphics.setOpaque(false);
				RtfToMetafile convertor = new RtfToMetafile();
				RtfToMetafile.setCorrectiveFactor(scaleSmoothen);

				// The metafile path passes null for the color, while the decal path forces white.
				convertor.rtfToGraphics(renderedText, graphics, 1.0f, new com.ms.wfc.ui.Point(lowX, lowY), !useDecal() ? null : com.ms.wfc.ui.Color.WHITE);
					 
				if (useDecal())
				{
					// The decal mesh gets the bitmap and half its height rounded (25 gives 13).
					// The mesh is constructed before the graphics and bitmap are disposed.
					mesh = new TaggedFieldMeshAdapter(this, getCanvas(), definition, (com.ms.wfc.ui.Bitmap) bitmap, 0, com.ms.vjsharp.util.Utilities.doubleToInt(low.y / 2.0 + .5));
					graphics.dispose();
					bitmap.dispose();
				}
				else
				{
					// The metafile is not disposed but handed to the image mesh, and the same
					// padded bounds become a wire rectangle in the highlight frame.
					mesh = new ImageMeshAdapter(this.getCanvas(), definition, bitmap, textBoundsInPointUnits, true, 1f, true);
					highlightFrame.newWireMesh(new RectangleUV(textBoundsInPointUnits));
				}
				addVisualMesh(mesh);
			}
		}

				
		/// <summary>
		/// Builds the mesh lazily, then applies one 3D transform to both this frame and the
		/// highlight frame, so the rectangle stays over the text.
		/// </summary>
		public override void updateSource()
		{
			if (mesh == null)
			{
				initialize();
			}
			PointUV modelPoint = definition == null ? position : definition.getPositionPoint();
			AngleUV zAngle = definition == null ? angle : definition.getRotationAngle();
			TransformXYZ transform = TransformXYZ.newScale(blockDefinitionScaleFactor).multiply(TransformXYZ.newTranslation(modelPoint.asXYZ()));
			transform = TransformXYZ.newRotationAboutZ(zAngle).multiply(transform);
			setTransform(transform);
			highlightFrame.setTransform(transform);
		}

		public virtual double getBlockDefinitionScaleFactor()
		{
			return blockDefinitionScaleFactor;
		}
	}
}
