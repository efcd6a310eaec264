/*
 * Draws its text as a link-style label with fore and back colours taken from SplashForm. The text
 * is underlined while the control is enabled and turns blue while the mouse is over it. setUrl
 * installs the handler that onClick invokes, which opens the URL through UrlOpener. The mouse
 * enter and leave handlers flip mouseOver and force an immediate repaint, and onPaint renders into
 * an off-screen bitmap before copying it to the screen in one step.
 */
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive
{
	public class HyperLink : Control
	{
		private static readonly Color BROWSE_TEXT_COLOR = Color.get_Blue();
		private static readonly Color TEXT_COLOR = Color.get_Black();
		private static readonly Font UNDERLINED_FONT = new Font("Microsoft Sans Serif", 8.25f, FontStyle.get_Underline() | FontStyle.get_Regular());
		private static readonly Font NON_UNDERLINED_FONT = new Font("Microsoft Sans Serif", 8.25f, FontStyle.get_Regular());

		private string url;
		private EventHandler clickHandler;
		private bool mouseOver = false;
		/// <summary>
		/// 0 makes onPaint use the text format derived from textAlign; any other value goes to
		/// drawString unchanged.
		/// </summary>
		private int textFormat = 0;
		/// <summary>
		/// Stored ContentAlignment value; setTextAlign accepts only values that
		/// ContentAlignment.valid approves.
		/// </summary>
		private int textAlign = 17;

		public HyperLink()
		{
			setForeColor(SplashForm.getSingleton().getForeColor());
			setBackColor(SplashForm.getSingleton().getBackColor());
			setFont(UNDERLINED_FONT);			
		}

		public virtual int getTextAlign()
		{
			return textAlign;
		}

		public virtual int getTextFormat()
		{
			return textFormat;		
		}

		public override void setText(string text)
		{
			// Text can only be measured once the window handle exists. The width is then set to
			// the measured text width with the height unchanged; before that, the size is left as
			// it is.
			if (getHandleCreated())
			{
				Graphics graphics = createGraphics();

				graphics.setFont(getFont());
				Point textSize = graphics.getTextSize(text);

				setSize(textSize.x, getHeight());
				graphics.dispose();
			}
			base.setText(text);
		}

		public virtual void setTextAlign(int value)
		{
			if (!ContentAlignment.valid(value))
			{
				throw new WFCInvalidEnumException("value", value, java.lang.Class.FromType(typeof(ContentAlignment)));
			}

			this.textAlign = value;
			this.invalidate();
			return;			
		}

		public virtual void setTextFormat(int value)
		{
			this.textFormat = value;
			this.invalidate();
			return;	
		}

		public virtual void setUrl(string url)
		{
			this.url = url;
			// Only a non-null url installs the handler, and this method never clears it.
			if (url != null)
			{
				clickHandler = new EventHandler(this, "handleUrlClick");
			}
		}

		[JavaFlags(4)]
		public override void onClick(Event @event)
		{
			base.onClick(@event);
			if (clickHandler != null)
			{
				clickHandler.invoke(this, @event);
			}
		}

		[JavaFlags(4)]
		public override void onMouseEnter(Event @event)
		{
			base.onMouseEnter(@event);
			mouseOver = true;
			invalidate();
			update();
		}

		[JavaFlags(4)]
		public override void onMouseLeave(Event @event)
		{
			base.onMouseLeave(@event);
			mouseOver = false;
			invalidate();
			update();
		}

		[JavaFlags(4)]
		public override void onPaint(PaintEvent @event)
		{
			Point size = getClientSize();
			// Everything is drawn into this bitmap first, then copied to the screen with a single
			// drawImage.
			Bitmap bitmap = new Bitmap(size.x, size.y);
			Graphics graphics = bitmap.getGraphics();

			//save all elements of the graphics object because it is modified below for
			//drawing the text.
			Brush currentBrush = graphics.getBrush();
			Pen currentPen = graphics.getPen();
			Font currentFont = graphics.getFont();
				
			graphics.setBrush(@event.graphics.getBrush());
			graphics.setPen(@event.graphics.getPen());
			graphics.setBackColor(@event.graphics.getBackColor());
			graphics.setTextColor(@event.graphics.getTextColor());
			graphics.setFont(@event.graphics.getFont());
			graphics.clearRect(getClientRect());
					
			// Through this event, the base class paints into the bitmap's graphics rather than
			// onto the screen.
			PaintEvent pe = new PaintEvent(graphics, @event.clipRect);
				
			// The font follows the enabled state on every paint, so disabling the control drops
			// the underline.
			setFont(getEnabled() ? UNDERLINED_FONT : NON_UNDERLINED_FONT);
			graphics.setBackColor(SplashForm.getSingleton().getBackColor());
			graphics.setTextColor(mouseOver ? BROWSE_TEXT_COLOR : TEXT_COLOR);
			// A textFormat of 0 falls back to the format that ContentAlignment derives from
			// textAlign.
			graphics.drawString(getText(), getClientRect(), 
				(textFormat == 0) ?
					ContentAlignment.toTextFormat(textAlign) :
					textFormat);			
			
			base.onPaint(pe);
			
			//restore the graphics object to its prior state
			graphics.setPen(currentPen);
			graphics.setBrush(currentBrush);
			graphics.setFont(currentFont);
			
			graphics.dispose();
			@event.graphics.drawImage(bitmap, 0, 0);
			bitmap.dispose();
		}

		private void handleUrlClick(object sender, Event @event)
		{
			UrlOpener.open(url);
		}

		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
