namespace com.renvonix.engineering.app
{
	
	/// <summary>
	/// Draws one figure with optional colour, line pattern and pen width overrides, and optional
	/// billboard images. Each override is a bit in overrideMask.
	/// </summary>
	public class DisplaySymbol : System.Object
	{
		private const int FIGURE_COLOR = - 1;
		private const int OVERRIDE_NONE = 0;
		private const int OVERRIDE_COLOR = 1;
		private const int OVERRIDE_LINEPATTERN = 2;
		/// <summary>
		/// Override values are single bits, so they combine in one mask. The value 8 is used for
		/// pen width and 4 is unused.
		/// </summary>
		private const int OVERRIDE_PENWIDTH = 8;
		private int color = FIGURE_COLOR;
		private int penStyle = OVERRIDE_NONE;
		private int penWidth = 1;
		private com.renvonix.geometry.FigureUV figureUV = null;
		private com.fenvovio.jgl.Sequence images;
		private com.renvonix.geometry.LinePattern linePattern = null;
		private int overrideMask = OVERRIDE_NONE;
		
		public DisplaySymbol(com.renvonix.geometry.FigureUV newFigureUV)
		{
			figureUV = newFigureUV;
		}

		public virtual void  updateFrame(com.renvonix.ui.directX.FrameAdapter frame)
		{
			// Clears all visuals and children on every update, so repeated calls rebuild the frame
			// instead of stacking copies.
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
			com.renvonix.ui.directX.MeshAdapter mesh1 = frame.newWireMesh((com.renvonix.utils.IMeshProducer) getFigure(), true);
			addImageFrames(frame);
		}

		public virtual void  addImageFrames(com.renvonix.ui.directX.FrameAdapter frame)
		{
			if (images == null)
			{
				return ;
			}
			// Each image element is a Pair of an Integer image id and a Pair of a PointXYZ
			// position and an Integer colour. Any other shape fails the casts. The colour
			// FIGURE_COLOR (-1) keeps the inherited colour.
			for (com.fenvovio.jgl.ForwardIterator i = images.start(); !i.atEnd(); )
			{
				com.fenvovio.jgl.Pair imagePair = (com.fenvovio.jgl.Pair) ((java.util.Enumeration)i).nextElement();
				int id = ((java.lang.Integer) imagePair.first).intValue();
				com.fenvovio.jgl.Pair positionColorPair = (com.fenvovio.jgl.Pair) imagePair.second;
				com.renvonix.geometry.PointXYZ position = (com.renvonix.geometry.PointXYZ) positionColorPair.first;
				int color = ((java.lang.Integer) positionColorPair.second).intValue();
				com.renvonix.ui.directX.FrameAdapter figureFrame = frame.newChild();
				frame.updateVisualPlacement(figureFrame);
				figureFrame.setTransform(com.renvonix.geometry.TransformXYZ.newTranslation(position));
				if (color != FIGURE_COLOR)
				{
					figureFrame.setColor(color);
				}
				figureFrame.setZBufferOverride(true);
				figureFrame.newPreloadedBillboardMesh(id, 3, 3);
			}
		}

		/// <summary>
		/// Only the mask is cleared. The stored values stay but can no longer be read, because the
		/// getters assert that their override is on.
		/// </summary>
		public virtual void  clearOverrides()
		{
			overrideMask = OVERRIDE_NONE;
		}

		public virtual int getColor()
		{
			com.renvonix.utils.ErrorHandling.assert(isColorOverrideOn());
			int result = color;
			return result;
		}

		public virtual com.renvonix.geometry.FigureUV getFigure()
		{
			com.renvonix.geometry.FigureUV result = figureUV;
			return result;
		}

		public virtual com.renvonix.geometry.ILinePattern getLinePattern()
		{
			com.renvonix.utils.ErrorHandling.assert(isLinePatternOverrideOn());
			com.renvonix.geometry.ILinePattern result = linePattern;
			return result;
		}

		public virtual int getPenWidth()
		{
			com.renvonix.utils.ErrorHandling.assert(isPenWidthOverrideOn());
			int result = penWidth;
			return result;
		}

		public virtual bool isColorOverrideOn()
		{
			bool result = isOverrideSet(OVERRIDE_COLOR);
			return result;
		}

		public virtual bool isLinePatternOverrideOn()
		{
			bool result = isOverrideSet(OVERRIDE_LINEPATTERN);
			return result;
		}

		public virtual bool isPenWidthOverrideOn()
		{
			bool result = isOverrideSet(OVERRIDE_PENWIDTH);
			return result;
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

		/// <summary>
		/// A null pattern is ignored and leaves any earlier pattern override in place.
		/// </summary>
		public virtual void  setLinePattern(com.renvonix.geometry.LinePattern newLinePattern)
		{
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
			bool result = ((overrideMask & overrideBit) == overrideBit?true:false);
			return result;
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
			com.ms.vjsharp.lang.ObjectImpl.clone((object) this);
			object result = base.MemberwiseClone();
			return result;
		}
		
		public override System.String ToString()
		{
			System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString((object) this);
			return result;
		}
	}
}
