/*
 * Holds how a figure is drawn in a render frame: optional color, line pattern and pen width
 * overrides, plus billboard images placed at points. The overrides are tracked as bits in one
 * mask. Setters switch a bit on, and getters assert that it is on. updateFrame clears the frame,
 * applies whichever overrides are set, adds a wire mesh of the figure, then adds one child frame
 * for each image entry.
 */
namespace com.renvonix.engineering.app
{
	
	public class DisplaySymbol : System.Object
	{
		/// <summary>
		/// Sentinel color; an image entry carrying it keeps the color it inherits instead of
		/// getting its own.
		/// </summary>
		private const int FIGURE_COLOR = - 1;
		/// <summary>
		/// Single-bit flags combined in overrideMask; 4 is not used, so color plus pen width is 1 |
		/// 8 = 9.
		/// </summary>
		private const int OVERRIDE_NONE = 0;
		private const int OVERRIDE_COLOR = 1;
		private const int OVERRIDE_LINEPATTERN = 2;
		private const int OVERRIDE_PENWIDTH = 8;
		private int color = FIGURE_COLOR;
		private int penStyle = OVERRIDE_NONE;
		private int penWidth = 1;
		private com.renvonix.geometry.FigureUV figureUV = null;
		/// <summary>
		/// Each element is a Pair of an Integer image id and a Pair of a PointXYZ position and an
		/// Integer color.
		/// </summary>
		private com.fenvovio.jgl.Sequence images;
		private com.renvonix.geometry.LinePattern linePattern = null;
		private int overrideMask = OVERRIDE_NONE;
		
		public DisplaySymbol(com.renvonix.geometry.FigureUV newFigureUV)
		{
			figureUV = newFigureUV;
		}

		public virtual void  updateFrame(com.renvonix.ui.directX.FrameAdapter frame)
		{
			// Removing visuals and children first lets each call rebuild the frame rather than add
			// to earlier content.
			frame.removeAllVisuals();
			frame.setZBufferOverride(true);
			frame.removeAllChildren();
			if (isColorOverrideOn())
			{
				frame.setColorOverride(true);
				frame.setColor(getColor());
			}
			if (isPenWidthOverrideOn())
			{
				frame.setPenWidth(getPenWidth());
			}
			if (isLinePatternOverrideOn())
			{
				frame.setLinePattern(getLinePattern());
			}
			com.renvonix.ui.directX.MeshAdapter mesh1 = frame.newWireMesh(getFigure(), true);
			addImageFrames(frame);
		}

		public virtual void  addImageFrames(com.renvonix.ui.directX.FrameAdapter frame)
		{
			if (images == null)
			{
				return ;
			}
			// The iterator is advanced by nextElement inside the body, which is why the for header
			// has no step.
			for (com.fenvovio.jgl.ForwardIterator i = images.start(); !i.atEnd(); )
			{
				com.fenvovio.jgl.Pair imagePair = (com.fenvovio.jgl.Pair)i.nextElement();
				int id = ((java.lang.Integer) imagePair.first).intValue();
				com.fenvovio.jgl.Pair positionColorPair = (com.fenvovio.jgl.Pair) imagePair.second;
				com.renvonix.geometry.PointXYZ position = (com.renvonix.geometry.PointXYZ) positionColorPair.first;
				int color = ((java.lang.Integer) positionColorPair.second).intValue();
				com.renvonix.ui.directX.FrameAdapter figureFrame = frame.newChild();
				frame.updateVisualPlacement(figureFrame);
				figureFrame.setTransform(com.renvonix.geometry.TransformXYZ.newTranslation(position));
				// Only a real color is set on the child; FIGURE_COLOR leaves the child's color as
				// it is.
				if (color != FIGURE_COLOR)
				{
					figureFrame.setColor(color);
				}
				figureFrame.setZBufferOverride(true);
				figureFrame.newPreloadedBillboardMesh(id, 3, 3);
			}
		}

		public virtual void  clearOverrides()
		{
			// Only clears the bits; stored values remain, but the getters assert until a setter
			// runs again.
			overrideMask = OVERRIDE_NONE;
		}

		/// <summary>
		/// Callers must check isColorOverrideOn first; the assert fires otherwise. The same rule
		/// holds for the line pattern and pen width getters.
		/// </summary>
		public virtual int getColor()
		{
			com.renvonix.utils.ErrorHandling.assert(isColorOverrideOn());
			return color;
		}

		public virtual com.renvonix.geometry.FigureUV getFigure()
		{
			return figureUV;
		}

		public virtual com.renvonix.geometry.ILinePattern getLinePattern()
		{
			com.renvonix.utils.ErrorHandling.assert(isLinePatternOverrideOn());
			return linePattern;
		}

		public virtual int getPenWidth()
		{
			com.renvonix.utils.ErrorHandling.assert(isPenWidthOverrideOn());
			return penWidth;
		}

		public virtual bool isColorOverrideOn()
		{
			return isOverrideSet(OVERRIDE_COLOR);
		}

		public virtual bool isLinePatternOverrideOn()
		{
			return isOverrideSet(OVERRIDE_LINEPATTERN);
		}

		public virtual bool isPenWidthOverrideOn()
		{
			return isOverrideSet(OVERRIDE_PENWIDTH);
		}

		public virtual void  setColor(int newColor)
		{
			setOverride(OVERRIDE_COLOR, true);
			color = newColor;
		}

		public virtual void  setImages(com.fenvovio.jgl.Sequence newImages)
		{
			images = newImages;
		}

		public virtual void  setLinePattern(com.renvonix.geometry.LinePattern newLinePattern)
		{
			// A null pattern is ignored, leaving the earlier override state and pattern unchanged.
			if (newLinePattern != null)
			{
				setOverride(OVERRIDE_LINEPATTERN, true);
				linePattern = newLinePattern;
			}
		}

		public virtual void  setPenWidth(int penWidth)
		{
			setOverride(OVERRIDE_PENWIDTH, true);
			this.penWidth = penWidth;
		}

		private bool isOverrideSet(int overrideBit)
		{
			// True only if every bit of overrideBit is set, e.g. a mask of 9 gives false for the
			// line pattern bit 2.
			return ((overrideMask & overrideBit) == overrideBit?true:false);
		}

		private void  setOverride(int overrideBit, bool on)
		{
			if (on == true)
			{
				overrideMask |= overrideBit;
			}
			else if ((overrideMask & overrideBit) == overrideBit)
			{
				overrideMask ^= overrideBit;
			}
		}

		public new virtual object  MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
