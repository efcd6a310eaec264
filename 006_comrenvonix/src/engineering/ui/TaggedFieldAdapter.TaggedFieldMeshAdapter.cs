/*
 * Draws a tagged field's text onto the canvas when the canvas is printing, placed at the screen
 * point of the transformed origin. The text is the enclosing adapter's rendered definition text,
 * or its preview text when it has no definition.
 */
using com.renvonix.engineering.app;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.ui;
namespace com.renvonix.engineering.ui
{
	public abstract partial class TaggedFieldAdapter : FrameAdapter
	{
		[InnerAttribute, JavaFlags(34)]
		private class TaggedFieldMeshAdapter : MeshAdapter
		{
			public TaggedFieldMeshAdapter(TaggedFieldAdapter enclosing_Renamed, GeometryCanvas canvas, object source, Bitmap decalBitmap, int anchorX, int anchorY) : base(canvas, source, decalBitmap, anchorX, anchorY)
			{
				this.enclosing_Renamed = enclosing_Renamed;
				// GetType makes a null enclosing adapter throw NullReferenceException here instead
				// of later in remedialRender.
				enclosing_Renamed.GetType();
				setPossiblyRemedial(true);
			}
			
			
			private TaggedFieldAdapter enclosing_Renamed;
			public override void  remedialRender(TransformXYZ visualTransform, int color, ILinePattern pattern, double lineStyleScale, int penWidth, bool forceUpdate, bool recompute, bool updateScreenData, IBusyBodyContextObject busyBodyContextObj)
			{
				GeometryCanvas currentCanvas = getCanvas();
				// Outside printing this method draws nothing.
				if (!currentCanvas.isPrinting())
				{
					return ;
				}
				// The local origin goes through visualTransform into world space, then through
				// worldToScreen, to give the pixel anchor for the text.
				Point p = currentCanvas.worldToScreen(visualTransform.transform(PointXYZ.ORIGIN_XYZ));
				currentCanvas.drawOffscreenText(enclosing_Renamed.definition == null?enclosing_Renamed.previewText:enclosing_Renamed.definition.getRenderedText(), p.x, p.y, enclosing_Renamed.bundle.getFormat(), enclosing_Renamed.getCanvas().getFont(), 16711680);
			}
		}
	}
}
