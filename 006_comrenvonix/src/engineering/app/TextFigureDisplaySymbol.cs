/*
 * Draws a text figure as a display symbol. On each frame update it applies any colour, pen-width
 * or line-pattern overrides, then refreshes the text frame adapter and attaches it as a child
 * before adding image frames.
 */
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui.directX;

namespace com.renvonix.engineering.app
{
	public class TextFigureDisplaySymbol : DisplaySymbol
	{
		private TextFigureFrameAdapter figureFrameAdapter = null;
		
		public TextFigureDisplaySymbol(TextFigureUV textFigureUV, TextFigureFrameAdapter targetFrameAdapter) : base(textFigureUV)
		{
			figureFrameAdapter = targetFrameAdapter;
		}
		
		public override void updateFrame(FrameAdapter frame)
		{
			// flag the frame so that the z-buffer is ignored when dealing with text symbols.
			frame.setZBufferOverride(true);
			
			if (isColorOverrideOn()) {
				frame.setColorOverride(true);
				frame.setColor(getColor());
			}
			if (isPenWidthOverrideOn()) {
				frame.setPenWidth(getPenWidth());
			}
			if (isLinePatternOverrideOn()) {
				frame.setLinePattern(getLinePattern());
			}
			
			// The adapter is refreshed before it is attached to the frame.
			figureFrameAdapter.updateSource();
			frame.addChild(figureFrameAdapter);
			
			addImageFrames(frame);
		}
		
		public virtual TextFigureFrameAdapter getFigureFrameAdapter()
		{
			return figureFrameAdapter;
		}
	}
}
