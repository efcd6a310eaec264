/*
 * Base class for one page of the splash form. A subclass builds its controls in onAddControls, and
 * each control passed through addControl is styled with the shared form's back color, fore color
 * and font, recorded in a list, and placed on the form. The page has no window of its own: every
 * layout helper (font metrics, page location and size, text measurement) and the modal exit
 * forward to SplashForm.getSingleton(), so that form must exist before they are called.
 * removeControls takes the recorded controls back off the form, and isModal and closeResult are
 * fixed when the page is constructed.
 */
namespace com.renvonix.executive
{
	using System;
	
	public abstract class SplashPage
	{
        public abstract void onAddControls();

        [com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly bool isModal;

        [com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly int closeResult;
		
		private const string CODE_CR = "<CR>";
		
		/// <summary>
		/// Controls added through addControl, in the order they were added; removeControls walks
		/// this list to take them off the shared form.
		/// </summary>
		private readonly java.util.Vector controls;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public SplashPage(bool isModal, int closeResult)
		{
			controls = new java.util.Vector();
			this.isModal = isModal;
			this.closeResult = closeResult;
		}
		
		/// <summary>
		/// Default answer for a modal exit with the given result. The base always returns true, and
		/// subclasses may override it.
		/// </summary>
		public virtual bool onExitModal(int result)
		{
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public void  removeControls()
		{
			java.util.Enumeration _enum = controls.elements();
			while (_enum.hasMoreElements())
			{
				com.ms.wfc.ui.Control control = (com.ms.wfc.ui.Control) _enum.nextElement();
				SplashForm.getSingleton().remove(control);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void  addControl(com.ms.wfc.ui.Control control)
		{
			// The control is recorded first so removeControls can find it later. Its colors and
			// font are then copied from the shared form so it matches the rest of the page.
			controls.addElement(control);
			control.setBackColor(SplashForm.getSingleton().getBackColor());
			control.setForeColor(SplashForm.getSingleton().getForeColor());
			control.setFont(SplashForm.getSingleton().getFont());
			SplashForm.getSingleton().add(control);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void  addSplashButton(SplashButton button)
		{
			SplashForm.getSingleton().addSplashButton(button);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public string decodeText(string text)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			int start = 0;
			int end = 0;
			while (end != - 1)
			{
				end = text.ToUpper().IndexOf(CODE_CR, start);
				if (end == - 1)
				{
					buffer.Append(text.Substring(start));
				}
				else
				{
					buffer.Append(text.Substring(start, (end) - (start)));
					buffer.Append('\n');
				}
				// When end is -1 this moves start past the text, but the loop stops on that same
				// pass, so the value is never used.
				start = end + CODE_CR.Length;
			}
			return buffer.ToString();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void  exitModal(int result)
		{
			SplashForm.getSingleton().exitModal(result);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.ms.wfc.ui.Font getBoldFont()
		{
			return SplashForm.getSingleton().getBoldFont();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public int getFontHeight()
		{
			return SplashForm.getSingleton().getFont().getFontMetrics().height;
		}

        [com.ms.vjsharp.cor.JavaFlags(20)]
        public int getFontMaxWidth()
        {
            return SplashForm.getSingleton().getFont().getFontMetrics().maxWidth;
        }
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.ms.wfc.ui.Font getNormalFont()
		{
			return SplashForm.getSingleton().getNormalFont();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.ms.wfc.ui.Point getPageLocation()
		{
			return SplashForm.getSingleton().getPageLocation();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.ms.wfc.ui.Point getPageSize()
		{
			return SplashForm.getSingleton().getPageSize();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public int getStandardSpacing()
		{
			// Half the font height in whole pixels, so a height of 13 gives 6.
			return getFontHeight() / 2;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.ms.wfc.ui.Point getTextSize(bool useBoldFont, string @string)
		{
			// Picks the bold or normal form font and sets it on a temporary graphics object before
			// measuring. The previous font is restored and the graphics object disposed even if
			// measuring throws.
			com.ms.wfc.ui.Font font = (useBoldFont) == false? SplashForm.getSingleton().getFont():SplashForm.getSingleton().getBoldFont();
            com.ms.wfc.ui.Graphics graphics = SplashForm.getSingleton().createGraphics();
			com.ms.wfc.ui.Font tmp_font = graphics.getFont();
			graphics.setFont(font);
			com.ms.wfc.ui.Point size;
			try
			{
                size = graphics.getTextSize(@string);
			}
			finally
			{
				graphics.setFont(tmp_font);
				graphics.dispose();
			}
			return size;
        }
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.ms.wfc.ui.Point getTextSize(bool useBoldFont, string @string, int width)
		{
            com.ms.wfc.ui.Font font = (useBoldFont == false) ? SplashForm.getSingleton().getFont() : SplashForm.getSingleton().getBoldFont();
            com.ms.wfc.ui.Graphics graphics = SplashForm.getSingleton().createGraphics();
			com.ms.wfc.ui.Font tmp_font = graphics.getFont();
			graphics.setFont(font);
			com.ms.wfc.ui.Point size;
			try
			{
                // Measures the text wrapped to the given width, passing a fixed format flag value
                // of 16.
                size = graphics.getTextSize(@string, width, 16);
			}
			finally
			{
				graphics.setFont(tmp_font);
				graphics.dispose();
			}
			return size;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
