/*
 * Abstract overlay that hit-tests and renders one text string on a GeometryCanvas. The constructor
 * registers the adapter with the canvas, and remove unregisters it before calling the base
 * removal. Subclasses supply font, format and position, while the canvas measures the text extent
 * once and the adapter caches it until setTextSize replaces it. isHit scales that extent by
 * getZoomScale and tests the point against a box placed according to the format's alignment bits.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using Microsoft.VisualBasic;

namespace com.renvonix.ui.directX
{
	public abstract class TextOverlayAdapter : OverlayAdapter
	{
		private Point textSize;
		public TextOverlayAdapter(GeometryCanvas canvas, global::System.Object source):base(canvas, source)
		{
			canvas.addTextOverlayAdapter(this);
		}

        public abstract com.ms.wfc.ui.Font getFont();
        public abstract int getFormat();
        public abstract Point getPosition();
        
		public virtual Point getTextSize()
		{
			// The size is measured on first use only; a later change of font or text is not picked
			// up unless setTextSize resets it, for example to null to force a new measurement.
			if (textSize == null)
			{
				textSize = getCanvas().getTextSize(getFont(), getText());
			}
			 return textSize;
		}
		public virtual double getZoomScale()
		{
			 return 1;
		}
		public override bool isHit(int x, int y, int priority)
		{
			Point position = getPosition();
            int format = getFormat();
			Point textSize = getTextSize();
			double textScale = getZoomScale();
			textSize = new Point(Utilities.doubleToInt(textSize.x * textScale),
                Utilities.doubleToInt(textSize.y * textScale));
			bool isx = true;
			// The low four bits choose horizontal placement: RIGHT puts the box left of
			// position.x, CENTER puts it around position.x, and any other value puts it to the
			// right.
			int xFormat = format & 15;
            switch (xFormat)
            {
			    case com.renvonix.utils.TextBundle.RIGHT:
                    {
					    isx = x <= position.x && x >= position.x - textSize.x;
                        break;
                    }
			
			    case com.renvonix.utils.TextBundle.CENTER:
                    {
					    isx = global::System.Math.Abs(x - position.x) <= textSize.x / 2;
                        break;
                    }
			
			    default:
                    {
					    isx = x >= position.x && x <= position.x + textSize.x;
                        break;
                    }
			
			
			}
			bool isy = true;
			// Value 16 places the box above position.y and 64 below it; any other value centres
			// it. Example: default alignment, position (100,50) and size 40x10 hit for x in
			// 100..140 and y in 45..55.
			int yFormat = format & 240;
            switch (yFormat)
            {
			    case 16:
                    {
					    // Every branch ANDs in isx, so a hit needs both axes to match; priority
					    // plays no part in the result.
					    isy = isx && (y <= position.y && y >= position.y - textSize.y);
                        break;
                    }
			
			    case 64:
                    {
					    isy = isx && (y >= position.y && y <= position.y + textSize.y);
                        break;
                    }
			
			    default:
                    {
					    isy = isx && (global::System.Math.Abs(y - position.y) <= textSize.y / 2);
                        break;
                    }
			
			
			}
			return isy;
		}
		public override void remove()
		{
			if (getCanvas() != null)
			{
				getCanvas().removeTextOverlayAdapter(this);
			}
			base.remove();
		}
		public override void render()
		{
			Point position = getPosition();
			// Drawing uses the unscaled position and format directly; getZoomScale affects only
			// hit testing.
			getCanvas().drawOffscreenText(getText(), position.x, position.y, getFormat(), getFont(), getColor());
		}
		[JavaFlags(4)]
		public virtual void setTextSize(Point textSize)
		{
			this.textSize = textSize;
		}
	}
}
