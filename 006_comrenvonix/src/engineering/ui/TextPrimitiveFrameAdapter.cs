/*
 * Frame adapter for a text primitive that hands its text drawing to a TextFigureFrameAdapter child
 * created in the constructor. The child is not kept in a field; getTextFigureFrameAdapter finds it
 * by scanning the children, and removal, updates and default mesh IDs are forwarded to it.
 */
using com.renvonix.ui.directX;
using com.renvonix.utils;

namespace com.renvonix.engineering.ui
{
	public class TextPrimitiveFrameAdapter : ComponentFrameAdapter
	{
		public TextPrimitiveFrameAdapter(GeometryCanvas canvas, ITextPrimitive textPrimitive)
			: base(canvas, textPrimitive)
		{
			com.renvonix.geometry.TextFigureUV textFigure = textPrimitive.getTextFigure();
			TextFigureFrameAdapter textFigureFrameAdapter = new TextFigureFrameAdapter(this.getCanvas(), textFigure, this);
		}

		public override void onFrameRemove(bool deferComCalls)
		{
			TextPrimitiveFrameAdapter thisFlyWeight = this;
			thisFlyWeight.getTextFigureFrameAdapter().onFrameRemove(deferComCalls);
			base.onFrameRemove(deferComCalls);
		}

		public override void updateSource()
		{
			TextPrimitiveFrameAdapter thisFlyWeight = this;
			// Constraint symbols are updated before the text figure.
			updateConstraintSymbols();
			thisFlyWeight.getTextFigureFrameAdapter().updateSource();
		}

		private TextFigureFrameAdapter getTextFigureFrameAdapter()
		{
			// Returns the first TextFigureFrameAdapter child, or null if there is none. The
			// forwarding methods call into the result without a null check, so the child must
			// exist.
			int numChildren = countChildren();
			{
				int childIndex = 0;
				for (; childIndex < numChildren; childIndex++)
				{
					FrameAdapter child = getChild(childIndex);
					if (child is TextFigureFrameAdapter)
					{
						return (TextFigureFrameAdapter) child;
					}
				}
			}
			return null;
		}

		private ITextPrimitive getSourceTextPrimitive()
		{
			return (ITextPrimitive) getSource();
		}

		public override void setDefaultMeshID(int defaultMeshID)
		{
			TextPrimitiveFrameAdapter thisFlyWeight = this;
			base.setDefaultMeshID(defaultMeshID);
			thisFlyWeight.getTextFigureFrameAdapter().setDefaultMeshID(defaultMeshID);
		}
	}
}
