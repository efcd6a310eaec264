using com.ms.vjsharp.cor;

using com.renvonix.geometry;

namespace com.renvonix.design.app.sketchXYZ
{
	/// <summary>Display symbol class.
	/// </summary>
	public class DisplaySymbolXYZ
	{
		/// <summary>
		/// Minus one means no colour of its own; the figure's colour is used unless the colour
		/// override bit is set.
		/// </summary>
		private const int FIGURE_COLOR = - 1;
		/// <summary>
		/// Override bits are combined in overrideMask; colour is 1, line pattern 2 and pen width 8,
		/// so colour plus width gives a mask of 9.
		/// </summary>
		private const int OVERRIDE_NONE = 0;
		private const int OVERRIDE_COLOR = 1;
		private const int OVERRIDE_LINEPATTERN = 2;
		private const int OVERRIDE_PENWIDTH = 8;

		/// <summary>
		/// Figure display symbol whose colour, pattern and width can be overridden per instance
		/// without changing the figure.
		/// </summary>
		private int color;
		private int penStyle;
		private int penWidth;
		private FigureXYZ figureXYZ;
		private com.fenvovio.jgl.Sequence images;
		private LinePattern linePattern;
		private int overrideMask;

		public DisplaySymbolXYZ(FigureXYZ newFigureXYZ)
		{
			color = FIGURE_COLOR;
			penStyle = OVERRIDE_NONE;
			penWidth = 1;
			// Overwritten just below with the given figure; null stays only if null is passed.
			figureXYZ = null;
			linePattern = null;
			overrideMask = OVERRIDE_NONE;
			figureXYZ = newFigureXYZ;
		}

		public virtual void updateFrame(com.renvonix.ui.directX.FrameAdapter frame)
		{
			// 
			// Removes all visuals from the frame
			// 
			frame.removeAllVisuals();
			
			// 
			// Set z-buffering override to true for the lines, points,
			// and tricky hidden lines, so they show up on top, then
			// remove all children
			// 
			frame.setZBufferOverride(true);
			// The frame is rebuilt from scratch on each call, so old visuals and child frames must
			// go before new ones are added.
			frame.removeAllChildren();
			
			//
			// Check for overrides to default line and point style
			//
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

			/*************************************************************/
			/*  						RENDER EDGES						 */
			/*************************************************************/

			com.renvonix.ui.directX.MeshAdapter mesh = frame.newWireMesh(getFigure(), true);

			//
			//  Render special characters
			//
			if (images != null)
			{
				// Each element must be a Pair of an Integer image ID and a PointXYZ origin; any
				// other element type fails the casts.
				for (com.fenvovio.jgl.ForwardIterator i = images.start(); ! i.atEnd(); )
				{
					// Get the image ID and origin
					com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) i.nextElement();
					int imageID = ((java.lang.Integer) p.first).intValue();
					PointXYZ origin = (PointXYZ) p.second;
				
					// Create a child node and translate it to the origin
					com.renvonix.ui.directX.FrameAdapter child = frame.newChild();
				
					// 
					// These visuals have their own transform, so the graphics
					// manager is told to update their placements relative to
					// the child before the child's transform is set.
					//
					frame.updateVisualPlacement(child);
					child.setTransform(com.renvonix.geometry.TransformXYZ.newTranslation(origin));
					
					// Create billboarded mesh of the sprite
					child.setZBufferOverride(true);
					// Each image is a billboard on its own translated child frame, drawn over the
					// z-buffer like the edges.
					child.newPreloadedBillboardMesh(imageID, 3, 3);

				}
			}
		}

		/// <summary>This method clears any attributes set to one
		///  specific to this instance of a display symbol.
		/// </summary>
		public virtual void clearOverrides()
		{
			// Only the mask is cleared; stored colour, width and pattern stay and come back into
			// use when a setter sets its bit again.
			overrideMask = OVERRIDE_NONE;
		}

		/// <summary>Gets the color, if the color override is on.
		/// </summary>
		public virtual int getColor()
		{
			// Callers must check isColorOverrideOn first; the same rule holds for the pattern and
			// width getters.
			com.renvonix.utils.ErrorHandling.assert(isColorOverrideOn());
			return color;
		}

		/// <summary>Returns the figure for this symbol.
		/// </summary>
		public virtual FigureXYZ getFigure()
		{
			return figureXYZ;
		}

		/// <summary>Gets the linepattern local to this instance.
		/// </summary>
		public virtual ILinePattern getLinePattern()
		{
			com.renvonix.utils.ErrorHandling.assert(isLinePatternOverrideOn());
			return linePattern;
		}

		/// <summary>Gets the pen width for this display symbol.
		/// </summary>
		public virtual int getPenWidth()
		{
			com.renvonix.utils.ErrorHandling.assert(isPenWidthOverrideOn());
			return penWidth;
		}

		/// <summary>Is True if color override switch is on.
		/// </summary>
		public virtual bool isColorOverrideOn()
		{
			DisplaySymbolXYZ tempThis = this;
			return tempThis.isOverrideSet(OVERRIDE_COLOR);
		}

		/// <summary>Is true if LinePattern override is on.
		/// </summary>
		public virtual bool isLinePatternOverrideOn()
		{
			DisplaySymbolXYZ tempThis = this;
			return tempThis.isOverrideSet(OVERRIDE_LINEPATTERN);
		}

		/// <summary>Is True if pen width overrid is on.
		/// </summary>
		public virtual bool isPenWidthOverrideOn()
		{
			DisplaySymbolXYZ tempThis = this;
			return tempThis.isOverrideSet(OVERRIDE_PENWIDTH);
		}

		/// <summary>This method sets the color attribute for this DisplaySymbol, regardless
		///  of the actual color attribute of the figure.
		/// </summary>
		public virtual void setColor(int newColor)
		{
			DisplaySymbolXYZ tempThis = this;
			tempThis.setOverride(OVERRIDE_COLOR, true);
			color = newColor;
		}

		public virtual void setImages(com.fenvovio.jgl.Sequence newImages)
		{
			images = newImages;
		}

		/// <summary>This method sets the linepattern attribute for this DisplaySymbol, regardless
		///  of the actual LinePattern attribute of the figure.
		/// </summary>
		public virtual void setLinePattern(LinePattern newLinePattern)
		{
			DisplaySymbolXYZ tempThis = this;
			// A null pattern is ignored and leaves any earlier pattern override in place.
			if (newLinePattern != null)
			{
				tempThis.setOverride(OVERRIDE_LINEPATTERN, true);
				linePattern = newLinePattern;
			}
		}

		/// <summary>This method sets the penwidth attribute for this DisplaySymbol, regardless
		///  of the actual pen width attribute of the figure.
		/// </summary>
		public virtual void setPenWidth(int penWidth)
		{
			DisplaySymbolXYZ tempThis = this;
			tempThis.setOverride(OVERRIDE_PENWIDTH, true);
			this.penWidth = penWidth;
		}

		private bool isOverrideSet(int overrideBit)
		{
			// True only when every bit in overrideBit is set in the mask.
			return ((overrideMask & overrideBit) == overrideBit?1:0) != 0;
		}

		private void  setOverride(int overrideBit, bool on)
		{
			bool b = true;
			if (on == b)
			{
				overrideMask |= overrideBit;
			}
			else if ((overrideMask & overrideBit) == overrideBit)
			{
				// XOR runs only after the bit is checked as set, so it always clears and never
				// sets it.
				overrideMask ^= overrideBit;
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
