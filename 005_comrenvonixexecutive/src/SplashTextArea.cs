/*
 * Read-only, multi-line text panel whose borderless Edit fills the panel. setText measures the
 * text at the panel width to decide whether it fits. If it does not fit, the panel sets
 * needBorder, insets the Edit by BORDER_WIDTH, and turns on a vertical scroll bar and tab stop.
 * onPaint then draws a rounded border in a light tint of the active caption color. Color and font
 * setters forward to the Edit, and the layout is redone on every resize.
 */
namespace com.renvonix.executive
{
    using System;
	
	public class SplashTextArea : com.ms.wfc.ui.Panel
	{
        private const int BORDER_WIDTH = 3;

        private readonly com.ms.wfc.ui.Edit edit;
        private readonly com.ms.wfc.ui.Color borderColor;
        private bool needBorder;

        public SplashTextArea()
		{
            edit = new com.ms.wfc.ui.Edit();
			edit.setMultiline(true);
			edit.setBorderStyle(com.ms.wfc.ui.BorderStyle.NONE);
			edit.setTabStop(false);
			edit.setReadOnly(true);
			this.add(edit);
            // Keeps the hue and saturation of the active caption color but sets brightness to
            // 0.92, giving a lighter tone of that color for the border.
            com.ms.wfc.ui.Color captionColor = com.ms.wfc.ui.Color.ACTIVECAPTION;
			float hue = captionColor.getHue();
			float saturation = captionColor.getSaturation();
			float brightness = (float) 0.92;
			borderColor = com.ms.wfc.ui.Color.fromHSB(hue, saturation, brightness);
		}
		
		public override void  dispose()
		{
			base.dispose();
			edit.dispose();
		}
		
		public override void setBackColor(com.ms.wfc.ui.Color color)
		{
            base.setBackColor(color);
            edit.setBackColor(color);
        }
		
		public override void setFont(com.ms.wfc.ui.Font font)
		{
            // Only the Edit receives the font. setText measures with the Edit's font, so the
            // panel's own font plays no part in the fit test.
            edit.setFont(font);
        }
		
		public override void setForeColor(com.ms.wfc.ui.Color color)
		{
            base.setForeColor(color);
            edit.setForeColor(color);
        }
		
		public override void setText(string text)
		{
            if (text == null)
            {
                text = "";
            }
            com.ms.wfc.ui.Graphics g = this.createGraphics();
            com.ms.wfc.ui.Font font = g.getFont();
            try
            {
                g.setFont(edit.getFont());
                com.ms.wfc.ui.Point clientSize = this.getClientSize();
                // Height of the text when wrapped to the client width. For example, 120 pixels of
                // wrapped text in a 100-pixel-high panel takes the border and scroll-bar branch.
                com.ms.wfc.ui.Point size = g.getTextSize(text, clientSize.x, 16);
                if (size.y > clientSize.y)
                {
                    // Set before layout so that layout shrinks the Edit to leave room for the
                    // border.
                    needBorder = true;
                    this.layout();
                    edit.setScrollBars(com.ms.wfc.ui.ScrollBars.VERTICAL);
                    edit.setTabStop(true);
                }
                else
                {
                    edit.setTabStop(false);
                    edit.setScrollBars(com.ms.wfc.ui.ScrollBars.NONE);
                    this.layout();
                    needBorder = false;
                }
                // Inserts a carriage return before every line feed that is not already preceded by
                // one. So "a" LF "b" becomes "a" CR LF "b", while an existing CR LF pair is copied
                // unchanged.
                char[] chars = new System.Char[text.Length];
                text.CopyTo(0, chars, 0, chars.Length);
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                char previous = (char)0;
                for (int n = 0; n < chars.Length; n++)
                {
                    char current = chars[n];
                    if (current == '\n' && previous != '\r')
                    {
                        buffer.Append('\r');
                    }
                    buffer.Append(current);
                    previous = current;
                }
                edit.setText(buffer.ToString());
                this.invalidate();
            }
            finally
            {
                // Restores the graphics font and releases the graphics object even when measuring
                // or setting the text throws.
                g.setFont(font);
                g.dispose();
            }
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onPaint(com.ms.wfc.ui.PaintEvent pe)
		{
			// The border is drawn before the base paint, using a temporary brush and pen in the
			// border color. Afterwards the original brush and pen are put back and the temporaries
			// disposed.
			if (needBorder)
			{
				com.ms.wfc.ui.Brush brush1 = pe.graphics.getBrush();
				com.ms.wfc.ui.Pen pen1 = pe.graphics.getPen();
                com.ms.wfc.ui.Brush brush2 = new com.ms.wfc.ui.Brush(borderColor);
                com.ms.wfc.ui.Pen pen2 = new com.ms.wfc.ui.Pen(borderColor);
				try
				{
                    pe.graphics.setBrush(brush2);
					pe.graphics.setPen(pen2);
                    pe.graphics.drawRoundedRect(this.getClientRect(), 1);
                }
				finally
				{
					pe.graphics.setBrush(brush1);
					pe.graphics.setPen(pen1);
					brush2.dispose();
					pen2.dispose();
				}
			}
			base.onPaint(pe);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onResize(com.ms.wfc.core.Event e)
		{
            base.onResize(e);
            // Guards against a resize that arrives before the constructor has assigned edit.
            if (edit != null)
            {
                this.layout();
                this.invalidate();
            }
        }
		
		private void  layout()
		{
			com.ms.wfc.ui.Rectangle rect = this.getClientRect();
			if (needBorder)
			{
				// Shrinks the rectangle by BORDER_WIDTH on every side. A 100 by 50 client area
				// therefore places the Edit at 3,3 with size 94 by 44.
				rect.inflate(- BORDER_WIDTH, - BORDER_WIDTH);
			}
			edit.setLocation(rect.x, rect.y);
			edit.setSize(rect.width, rect.height);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override System.Object MemberwiseClone()
        {
            return base.MemberwiseClone();
		}
	}
}
