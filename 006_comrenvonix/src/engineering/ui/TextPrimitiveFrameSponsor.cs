/*
 * Builds a TextPrimitiveFrameAdapter for each ITextPrimitive source and gives it the sponsor's pen
 * width.
 */
using com.renvonix.engineering.app;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
namespace com.renvonix.engineering.ui
{
	public class TextPrimitiveFrameSponsor : ComponentFrameSponsor
	{
		public TextPrimitiveFrameSponsor(GeometryCanvas canvas, GeometryListener listener, int penWidth) : base(canvas, listener, java.lang.Class.FromType(typeof(ITextPrimitive)), penWidth)
		{
		}
		
		public override object newInstance(object source)
		{
			FrameAdapter frame = new TextPrimitiveFrameAdapter(canvas, (ITextPrimitive) source);
			// The frame is registered only with a BlockListener. Any other listener type is left
			// alone.
			if (listener is BlockListener)
			{
				((BlockListener) listener).registerFrame(frame);
			}
			frame.setPenWidth(penWidth);
			return frame;
		}
	}
}
