/*
 * Shows a tagged field instance's value as a scene mesh, placed through the instance's block
 * instance. The constructor fixes the corrective transform, creates the highlight frame and calls
 * initialize immediately. initialize rasterizes the value the same way as TaggedFieldAdapter,
 * either into a decal bitmap or into a metafile image mesh with a wire rectangle in the highlight
 * frame, depending on the subclass's useDecal. updateSource rebuilds the mesh when it is missing,
 * then sets this frame's transform from the instance's position, rotation, block instance
 * transform and the corrective transform.
 */
using System;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.geometry;

namespace com.renvonix.engineering.ui
{
	public abstract partial class TaggedFieldInstanceAdapter : FrameAdapter
	{
		private TransformUV correctiveTransform;
		private TaggedFieldInstance instance;
		/// <summary>
		/// Both fields are set only on the metafile path. highLightExtents is the padded box used
		/// for the image mesh and the wire rectangle.
		/// </summary>
		private ExtentUV textBounds;
		private ExtentUV highLightExtents;
		private FrameAdapter highlightFrame;
		private MeshAdapter mesh;

		public TaggedFieldInstanceAdapter(GeometryCanvas canvas, TaggedFieldInstance instance, FrameAdapter frame)
			: this(canvas, instance, frame, TransformUV.IDENTITY_TRANSFORM)
		{
		}

		public TaggedFieldInstanceAdapter(GeometryCanvas canvas, TaggedFieldInstance instance, FrameAdapter frame, TransformUV correctiveTransform)
			: base(canvas, instance.getBlockInstance(), frame)
		{
			textBounds = ExtentUV.EMPTY_UV;
			highLightExtents = ExtentUV.EMPTY_UV;
			// A null corrective transform becomes identity here, whereas setCorrectiveTransform
			// stores its argument unchanged.
			this.correctiveTransform = correctiveTransform != null ? correctiveTransform : TransformUV.IDENTITY_TRANSFORM;
			this.instance = instance;
			highlightFrame = canvas.newFrameAdapter();
			//// DefaultMesh id is used cor mouse cursor broadcast in sceneviewer
			setDefaultMeshID(33554432);
			// The full rebuild runs during construction, so the subclass's useDecal is called
			// before the subclass constructor body has run.
			initialize();
		}

		public virtual FrameAdapter getHighlightFrame()
		{
			return highlightFrame;
		}

		public abstract bool useDecal();

		/// <summary>
		/// Takes effect at the next updateSource.
		/// </summary>
		public virtual void setCorrectiveTransform(TransformUV correctiveTransform)
		{
			this.correctiveTransform = correctiveTransform;
		}

		/// <summary>
		/// Drops the previous meshes and sets mesh to null first, so an early return leaves mesh
		/// null and the next updateSource tries again.
		/// </summary>
		public virtual void initialize()
		{
			highlightFrame.releaseAllMeshes();
			removeAllVisuals();
			if (mesh != null)
			{
				mesh.release();
			}
			mesh = null;
			// The value must be non-null, since StartsWith is called on it.
			String renderedText = instance.getValue();
			com.ms.wfc.ui.Font font = getCanvas().getFont();

			com.ms.wfc.ui.Graphics graphics = null;
			com.ms.wfc.ui.Image bitmap = null;
			com.ms.wfc.ui.Point low = null;
			int lowX = 0;
			int lowY = 0;
			double scaleSmoothen = 1;
			PointUV pixelRatio = getCanvas().getLogicalToPhysicalDisplayScaleFactor();
			scaleSmoothen = Math.Max(pixelRatio.u, pixelRatio.v);
			if (scaleSmoothen == 0)
			{
				return;
			}
			if (!renderedText.StartsWith("{\\rtf", StringComparison.Ordinal))
				renderedText = RichTextHelper.makeRichText(renderedText, instance.getTextBundle().getFormat(), new FontDescription(font));
			if (useDecal())
			{
				// Decal size is the measured extents divided by the display ratio, with no padding
				// and no +.5 before conversion. For example, 101 at ratio 1.25 gives 80.8, which
				// becomes 80.
				ExtentUV boundsPixOne = new Text(PointUV.ORIGIN_UV, instance.getTextBundle(), renderedText).getExtents().scale(1.0 / scaleSmoothen);
				low = new com.ms.wfc.ui.Point(com.ms.vjsharp.util.Utilities.doubleToInt(boundsPixOne.getWidth()), com.ms.vjsharp.util.Utilities.doubleToInt(boundsPixOne.getHeight()));
				if (low.x == 0 || low.y == 0)
				{
					return;
				}
				bitmap = new com.ms.wfc.ui.Bitmap(low.x, low.y);
				graphics = ((com.ms.wfc.ui.Bitmap) bitmap).getGraphics();
				graphics.setBackColor(com.ms.wfc.ui.Color.BLACK);
				graphics.setTextColor(com.ms.wfc.ui.Color.WHITE);
			}
			else
			{
				textBounds = new Text(PointUV.ORIGIN_UV, instance.getTextBundle(), renderedText).getExtents();
				if (textBounds.isEmpty())
				{
					return;
				}
				textBounds = textBounds.scale(TaggedFieldAdapter.MM_TO_POINT);
				// Same rounding of the drawing origin to hundredths as in TaggedFieldAdapter,
				// taken before padding by twice getMMPerOnePixel.
				lowX = com.ms.vjsharp.util.Utilities.doubleToInt(textBounds.lower.u * 100 + .5);
				lowY = com.ms.vjsharp.util.Utilities.doubleToInt(textBounds.upper.v * 100 + .5);
				textBounds = textBounds.expand(getCanvas().getMMPerOnePixel() * 2);
				highLightExtents = textBounds;
				ExtentUV scaledExtents = textBounds.scale(115);
				com.ms.wfc.ui.Rectangle rect = new com.ms.wfc.ui.Rectangle(com.ms.vjsharp.util.Utilities.doubleToInt(scaledExtents.lower.u), com.ms.vjsharp.util.Utilities.doubleToInt(-scaledExtents.upper.v), com.ms.vjsharp.util.Utilities.doubleToInt(scaledExtents.getWidth()), com.ms.vjsharp.util.Utilities.doubleToInt(scaledExtents.getHeight()));
				bitmap = new com.ms.wfc.ui.Metafile(rect);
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
				convertor.rtfToGraphics(renderedText, graphics, 1.0f, new com.ms.wfc.ui.Point(lowX, lowY), !useDecal() ? null : com.ms.wfc.ui.Color.WHITE);
				if (useDecal())
				{
					// Integer division halves the height (25 gives 12). The graphics and bitmap
					// are disposed after the mesh is built.
					mesh = new TaggedFieldInstanceMeshAdapter(this, getCanvas(), instance.getBlockInstance(), (com.ms.wfc.ui.Bitmap) bitmap, 0, low.y / 2);
					graphics.dispose();
					bitmap.dispose();
				}
				else
				{
					// On the metafile path the image mesh and the highlight wire rectangle share
					// the padded bounds.
					mesh = new ImageMeshAdapter(this.getCanvas(), instance.getBlockInstance(), bitmap, highLightExtents, true, 1f, true);
					highlightFrame.newWireMesh(new RectangleUV(highLightExtents));
				}
				addVisualMesh(mesh);
			}
			return;
		}

		/// <summary>
		/// Visuals and mesh are released first, then the highlight frame's meshes and the frame
		/// itself, then the base release runs.
		/// </summary>
		public override void onFrameRelease(bool deferComCalls)
		{
			removeAllVisuals(deferComCalls);
			if (mesh != null)
			{
				mesh.release(deferComCalls);
			}
			mesh = null;
			highlightFrame.releaseAllMeshes(deferComCalls);
			highlightFrame.remove(deferComCalls);
			base.onFrameRelease(deferComCalls);
		}

		public override void updateSource()
		{
			if (mesh == null)
			{
				initialize();
			}
			// Concatenates four transforms in order: translation to the position, a rotation about
			// that position when the instance has a definition (identity otherwise), the block
			// instance transform, then the corrective transform. The result is applied as 3D.
			TransformUV transform = TransformUV.newConcatenation(new TransformUV[] { TransformUV.newTranslation(instance.getPositionPoint()), instance.getTaggedFieldDefinition() != null ? TransformUV.newRotationAboutPoint(instance.getTaggedFieldDefinition().getRotationAngle(), instance.getPositionPoint()) : TransformUV.IDENTITY_TRANSFORM, instance.getBlockInstance().getInstanceTransform(), correctiveTransform });
			setTransform(transform.asXYZ());
		}
	}
}
