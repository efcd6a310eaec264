/*
 * Draws a tagged field instance's current value as text, but only when the canvas is printing. The
 * text is placed at the screen point of the transformed origin and formatted by the instance's
 * text bundle. Both constructors store the enclosing adapter and mark the mesh as possibly
 * remedial. They differ only in how they place the mesh: the first passes an ExtentUV box to the
 * base, and the second passes an anchor pixel.
 */
using com.renvonix.engineering.app;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.ui;
namespace com.renvonix.engineering.ui
{
	public abstract partial class TaggedFieldInstanceAdapter : FrameAdapter
	{
		[InnerAttribute, JavaFlags(33)]
		public class TaggedFieldInstanceMeshAdapter : MeshAdapter
		{
			public TaggedFieldInstanceMeshAdapter(TaggedFieldInstanceAdapter enclosing_Renamed, GeometryCanvas canvas, object source, Bitmap decalBitmap, ExtentUV extents) : base(canvas, source, decalBitmap, extents)
			{
				this.enclosing_Renamed = enclosing_Renamed;
				// GetType makes a null enclosing adapter throw NullReferenceException in the
				// constructor rather than during rendering.
				enclosing_Renamed.GetType();
				setPossiblyRemedial(true);
			}
			
			public TaggedFieldInstanceMeshAdapter(TaggedFieldInstanceAdapter enclosing_Renamed, GeometryCanvas canvas, object source, Bitmap decalBitmap, int anchorX, int anchorY) : base(canvas, source, decalBitmap, anchorX, anchorY)
			{
				this.enclosing_Renamed = enclosing_Renamed;
				enclosing_Renamed.GetType();
				setPossiblyRemedial(true);
			}
			
			private TaggedFieldInstanceAdapter enclosing_Renamed;
			public override void  remedialRender(TransformXYZ visualTransform, int color, ILinePattern pattern, double lineStyleScale, int penWidth, bool forceUpdate, bool recompute, bool updateScreenData, IBusyBodyContextObject busyBodyContextObj)
			{
				GeometryCanvas currentCanvas = getCanvas();
				// On a screen that is not printing, nothing is drawn.
				if (!currentCanvas.isPrinting())
				{
					return ;
				}
				Point p = currentCanvas.worldToScreen(visualTransform.transform(PointXYZ.ORIGIN_XYZ));
				// The value, the format and the font are read from the enclosing adapter each time
				// this method runs. Later changes to the instance therefore appear on the next
				// print.
				currentCanvas.drawOffscreenText(enclosing_Renamed.instance.getValue(), p.x, p.y, enclosing_Renamed.instance.getTextBundle().getFormat(), enclosing_Renamed.getCanvas().getFont(), 16711680);
			}
		}
	}
}
