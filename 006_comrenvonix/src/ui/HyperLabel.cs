/*
 * A clickable, link-style label: underlined standard font and a text color, switching to a browse
 * color while the mouse is over it. A click runs the base handling and then the single stored
 * click handler. SetUrl installs a handler that opens the URL through UrlOpener, setLocalHtmlTopic
 * one that shows a file's absolute path in the help browser, and SetCommandHandler any handler.
 * Each setter overwrites the same field, so the last one wins. An optional caption label turns
 * bold while this control has focus.
 */
using com.renvonix.app;
using com.renvonix.executive;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui
{
	public class HyperLabel : FlatBase
	{
		[JavaFlags(41)]
		public class ClassInfo : FlatBase.ClassInfo
		{
			public ClassInfo()
			{
			}
		}

		private static readonly Color BACK_COLOR = StyleSheet.getSingleton().getDialogBackgroundColor();

		/// <summary>
		/// Both fonts are built once from the style sheet's standard font and differ only in the
		/// underline flag.
		/// </summary>
		private static readonly Font UNDERLINED_FONT = new Font(StyleSheet.getSingleton().getStandardFont(), FontWeight.REGULAR, false, true, false);

		private static readonly Font NON_UNDERLINED_FONT = new Font(StyleSheet.getSingleton().getStandardFont(), FontWeight.REGULAR, false, false, false);

		/// <summary>
		/// Used in place of textColor while mouseOver is true; the setters ignore null, so neither
		/// color becomes null.
		/// </summary>
		private Color browseTextColor;

		private Color textColor;

		/// <summary>
		/// When true, setText resizes the width to the text, but only once the window handle
		/// exists.
		/// </summary>
		private bool autoSize;

		private string url;

		private string helpTopic;

		private string localHtmlTopic;

		private EventHandler clickHandler;

		private FlatLabel captionLabel;

		public HyperLabel()
		{
			browseTextColor = new Color(255, 128, 64);
			textColor = new Color(0, 0, 255);
			setFont(UNDERLINED_FONT);
			setForeColor(textColor);
		}

		public virtual void setAutoSize(bool value)
		{
			autoSize = value;
		}

		public virtual void setBrowseTextColor(Color browseTextColor)
		{
			if (browseTextColor != null)
			{
				this.browseTextColor = browseTextColor;
			}
		}

		public virtual void setCaptionLabel(FlatLabel captionLabel)
		{
			this.captionLabel = captionLabel;
		}

		public virtual void SetCommandHandler(EventHandler eventHandler)
		{
			clickHandler = eventHandler;
		}

		public virtual void setLocalHtmlTopic(java.io.File helpFile)
		{
			localHtmlTopic = helpFile.getAbsolutePath();
			// The handler is bound by method name to this object.
			clickHandler = new EventHandler(this, "handleLocalHtmlTopic");
		}

		public override void setText(string text)
		{
			// Width is measured with the current font before the base stores the text, and the
			// height is kept; e.g. text measuring 80 px makes the control 80 px wide.
			if (autoSize && getHandleCreated())
			{
				Graphics graphics = createGraphics();
				graphics.setFont(getFont());
				Point textSize = graphics.getTextSize(text);
				setSize(textSize.x, getHeight());
				graphics.dispose();
			}
			base.setText(text);
		}

		public virtual void setTextColor(Color textColor)
		{
			if (textColor != null)
			{
				this.textColor = textColor;
			}
		}

		public virtual void SetUrl(string url)
		{
			this.url = url;
			// A null URL clears the stored URL but leaves any earlier click handler in place.
			if (url != null)
			{
				clickHandler = new EventHandler(this, "handleUrlClick");
			}
		}

		[JavaFlags(4)]
		public override void onGotFocus(Event @event)
		{
			base.onGotFocus(@event);
			if (captionLabel != null)
			{
				captionLabel.setBold(true);
			}
		}

		[JavaFlags(4)]
		public override void onLostFocus(Event @event)
		{
			base.onLostFocus(@event);
			if (captionLabel != null)
			{
				captionLabel.setBold(false);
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

		/// <summary>
		/// Does nothing when there is no CommandCenter singleton; otherwise hands helpTopic to the
		/// help browser.
		/// </summary>
		[JavaFlags(4)]
		public virtual void handleHelpTopic(object sender, Event e)
		{
			if (CommandCenter.getSingleton() != null)
			{
				CommandCenter.getSingleton().activateHelpBrowser(null, helpTopic, true);
			}
		}

		[JavaFlags(4)]
		public virtual void handleLocalHtmlTopic(object sender, Event e)
		{
			if (CommandCenter.getSingleton() != null)
			{
				CommandCenter.getSingleton().activateHelpBrowser(null, localHtmlTopic, true);
			}
		}

		[JavaFlags(4)]
		public virtual void handleUrlClick(object sender, Event e)
		{
			UrlOpener.open(url);
		}

		/// <summary>
		/// Every paint state of the flat base draws the same way.
		/// </summary>
		[JavaFlags(4)]
		public override void paintRaised(Graphics graphics)
		{
			paint(graphics);
		}

		[JavaFlags(4)]
		public override void paintFlat(Graphics graphics)
		{
			paint(graphics);
		}

		[JavaFlags(4)]
		public override void paintSuperFlatUp(Graphics graphics)
		{
			paint(graphics);
		}

		[JavaFlags(4)]
		public override void paintSuperFlatDown(Graphics graphics)
		{
			paint(graphics);
		}

		[JavaFlags(4)]
		public override void paintDown(Graphics graphics)
		{
			paint(graphics);
		}

		private void paint(Graphics graphics)
		{
			// The font is chosen again on each paint: underlined when enabled, plain when
			// disabled.
			setFont(getEnabled() ? UNDERLINED_FONT : NON_UNDERLINED_FONT);
			graphics.setBackColor(BACK_COLOR);
			graphics.setTextColor(mouseOver ? browseTextColor : textColor);
			drawFace(graphics, getClientRect());
			Point point = graphics.getTextSize(getText());
			// The focus rectangle covers the text plus two average character widths at full client
			// height; e.g. 60 px of text and a 6 px average width give 72 px.
			point.x += getFont().getFontMetrics().averageWidth * 2;
			Rectangle focusRect = new Rectangle(0, 0, point.x, getClientSize().y);
			drawFocus(graphics, focusRect);
		}
	}
}
