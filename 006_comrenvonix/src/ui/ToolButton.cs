/*
 * Draws one toolbar button inside the toolbar's paint event, and holds its pushed, enabled, icon,
 * text, position, size and style state. The setters that change its appearance invalidate the
 * owning toolbar, once one is set, so the change shows on the next paint. The pens and brushes are
 * static and shared by every button. They are loaded from the StyleSheet singleton by the first
 * constructor call and reloaded whenever the application reports a settings change. Buddy lookups
 * go through the ToolbarCommandAdapter passed to the constructor.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;

namespace com.renvonix.ui
{


public class ToolButton
{
	// Class members
	private static Brush SELECTED_BK_BRUSH, SELECTED_BRUSH, HIGHLIGHT_BRUSH;
	/// <summary>
	/// Shared by every instance; they stay null until the first constructor loads them, and any
	/// instance's refreshStyleSheetSettings replaces them for all buttons at once.
	/// </summary>
	private static Pen DARK_PEN, LIGHT_PEN;
	private static Brush NORMAL_BRUSH;

	/// <summary>
	/// Default for the size field, and also the fixed size of the off-screen bitmap used to draw
	/// disabled icons, whatever setSize later sets.
	/// </summary>
	const int BUTTON_WIDTH  = 22;
	const int BUTTON_HEIGHT = 22;

	// Instance members
	private int textAlign = 1;
	private int defaultFormat = 16384;
	/// <summary>
	/// setPushed switches this between 512 and defaultFormat, and drawIcon compares it with 512 to
	/// choose the icon offset.
	/// </summary>
	private int buttonState = 16384;
    private int style = 1;
	private Point size = new Point(BUTTON_WIDTH, BUTTON_HEIGHT);
	private Point location = new Point(); // item's position in the toolbar
	private String text = "";
	private Icon icon;
	private bool pushed = false;
	/// <summary>
	/// Starts false, so a new button shows no hover frame and draws its icon through the disabled
	/// path until setEnabled(true) is called.
	/// </summary>
	private bool enabled = false;
	private com.ms.wfc.core.EventHandler clickEventHandler;
	private ToolbarCommandAdapter adapter;
	
	/// <summary>
	/// Null until setToolbar is called; until then, the setters only store their value and skip the
	/// repaint.
	/// </summary>
	private Toolbar toolbar;


	/**
	 * Constructor
	 * 
	 * @param ToolbarCommandAdapter adapter - the adapter this button belongs to
	 */
	public ToolButton(ToolbarCommandAdapter adapter) : base() {
		this.adapter = adapter;
		// The brushes are still null only before the first construction, so later buttons reuse
		// what is already loaded.
		if (SELECTED_BK_BRUSH == null) {
			refreshStyleSheetSettings(null, null);
		}
		// Each instance registers its own handler; dispose removes a handler built from the same
		// target and method name.
		Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
	}
	
	public virtual void dispose() {
		Application.removeOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
	}
	
	public virtual ToolbarCommandAdapter getAdapter() {
		return adapter;
	}

	/**
	 * Returns <em>true</em> if the button is pushed othewise returns
	 * <em>false</em>
	 * @return bool
	 */
	public virtual bool getPushed() {
		return pushed;
	}

	/* package */ public virtual void setPushed(bool pushed) {
		// Comparing first means a repeated setPushed with the same value changes nothing and
		// causes no repaint.
		if (this.pushed != pushed) {
			this.pushed = pushed;
			buttonState = pushed ? 512 : defaultFormat;
			if (toolbar != null) {
			    toolbar.invalidate();
		    }
		}
	}

	/**
	 * Returns <em>true</em> if the the button is enabled. Otherwise
	 * returns <em>false</em>
	 * @return bool
	 */
    public virtual bool getEnabled()    {
        return enabled;
    }

    /* package */ public virtual void setEnabled(bool enabled) {
  	  this.enabled = enabled;
  	  if (toolbar != null) {
  	  	toolbar.invalidate();
  	  }
  }

    /* package */ public virtual int getBottom() {
		// Goes through getHeight, so a subclass that overrides the size is used here as well.
		return location.y + getHeight();
	}

	public virtual int getWidth() {
		return getSize().x;
	}

	public virtual int getHeight() {
		return getSize().y;
	}

	public virtual Icon getIcon() {
		return icon;
	}

    /* package */ public virtual void setIcon(Icon icon) {
		this.icon = icon;
		if (toolbar != null) {
		 	toolbar.invalidate();
		}
	}

	public virtual Point getLocation() {
		return location;
	}

	/// <summary>
	/// Built from the overridable getWidth and getHeight, so a subclass's computed size also
	/// decides where paint draws the frame.
	/// </summary>
	public virtual Rectangle getRect() {
		return new Rectangle(location.x, location.y, getWidth(), getHeight());
	}

	/* package */ public virtual void setLocation(Point location) {
		this.location = location;
		if (toolbar != null) {
		 	toolbar.invalidate();
		}
	}

	public virtual int getRight() {
		return location.x + getWidth();
	}

	public virtual Point getSize() {
		return size;
	}

	/**
	 * Sets the size (in pixels) of the button
	 * @param Point - size point
	 */
	/* package */ public virtual void setSize(Point size) {
		this.size = size;
		if (toolbar != null) {
		 	toolbar.invalidate();
		}
	}

	public virtual int getStyle() {
		return style;
	}

	/* package */ public virtual void setStyle(int style) {
		this.style = style;
		if (toolbar != null) {
		 	toolbar.invalidate();
		}
	}

	public virtual String getText() {
		return text;
	}

	/* package */ public virtual void setText(String text) {
		this.text = text;
		if (toolbar != null) {
		 	toolbar.invalidate();
		}
	}

	/**
	 * Returns the toolbar that contains this button
	 * @return Toolbar
	 */
	/* package */ public virtual Toolbar getToolbar() {
		return toolbar;
	}

	/**
	 * Sets the toolbar that contains this button
	 * @param Toolbar - the <code>Toolbar<code> containing this button
	 */
	/* package */ public virtual void setToolbar(Toolbar toolbar) {
		// Unlike the other setters, this one does not invalidate anything.
		this.toolbar = toolbar;
	}

	public virtual int getTextAlign() {
		return textAlign;
	}

    /* package */ public virtual void setTextAlign(int textAlign) {
			this.textAlign = textAlign;
			if (toolbar != null) {
			 	toolbar.invalidate();
			}
    }

	/// <summary>
	/// Has the event-handler signature so it can serve as the settings-change callback; both
	/// arguments are ignored.
	/// </summary>
	public /* protected */ virtual void refreshStyleSheetSettings(Object source, Event @event) {
		SELECTED_BK_BRUSH 	= StyleSheet.getSingleton().getStandardBrush(48);
		SELECTED_BRUSH       = StyleSheet.getSingleton().getStandardBrush(47);
		HIGHLIGHT_BRUSH      = StyleSheet.getSingleton().getStandardBrush(46);
		DARK_PEN             = StyleSheet.getSingleton().getStandardPen(15);
		LIGHT_PEN            = StyleSheet.getSingleton().getStandardPen(17);
		NORMAL_BRUSH         = StyleSheet.getSingleton().getStandardBrush(45);
	}


	/**
	 * Returns the buddy button if there is one defined for this ToolButton.
	 * If no such button exists, we return null...
	 *
	 * @return ToolButton
	 */
	/* package */ public virtual ToolButton getBuddyButton() {
		ToolbarCommandAdapter buddyAdapter;
		ToolButton			  buddyToolButton;
		
		// A missing adapter or a missing buddy adapter at either step gives null instead of
		// failing.
		buddyAdapter    = (getAdapter() == null) ? null : getAdapter().getBuddyAdapter();
		buddyToolButton = (buddyAdapter == null) ? null : buddyAdapter.getButton();

		return buddyToolButton;
	}
	
	/* package */ public virtual void setBuddyAdapter(ToolbarCommandAdapter buddyAdapter) {
		// Writes through to the adapter, so getBuddyButton sees the new buddy; this needs a
		// non-null adapter.
		adapter.setBuddyAdapter(buddyAdapter);
	}

	/* package */ public virtual void paint(PaintEvent @event, bool highlight) {
		Graphics graphics = @event.graphics;
		// The graphics object belongs to the toolbar's paint, so the current pen and brush are
		// saved here and put back at the end.
		Pen      oldPen   = graphics.getPen();
		Brush    oldBrush = graphics.getBrush();
		
		graphics.setPen(Pen.NULL);
		
		Rectangle rect = getRect();

		// Pushed takes precedence over highlight: dark top and left edges with light bottom and
		// right give a sunken look. The hover branch swaps the pens for a raised look and only
		// runs for enabled buttons.
		if (pushed) {
			graphics.setBrush(SELECTED_BK_BRUSH);
  			graphics.fill(rect);
			graphics.setBrush(Brush.NULL);
			graphics.setPen(DARK_PEN);
			graphics.drawLine(rect.x, rect.y, rect.x + rect.width - 1, rect.y);
			// For a 22x22 button at (10,0), the top edge runs along y=0 from x=10 to 31, the
			// bottom along y=21 and the right along x=31.
			graphics.drawLine(rect.x, rect.y, rect.x, rect.y + rect.height);
			graphics.setPen(LIGHT_PEN);
			graphics.drawLine(rect.x, rect.y + rect.height - 1, rect.x + rect.width - 1, rect.y + rect.height - 1);
			graphics.drawLine(rect.x + rect.width - 1, rect.y, rect.x + rect.width - 1, rect.y + rect.height - 1);
		} else if ((highlight == true) && (enabled == true)) {
			graphics.setBrush(NORMAL_BRUSH);
  			graphics.fill(rect);
			graphics.setBrush(Brush.NULL);
			graphics.setPen(LIGHT_PEN);
			graphics.drawLine(rect.x, rect.y, rect.x + rect.width - 1, rect.y);
			graphics.drawLine(rect.x, rect.y, rect.x, rect.y + rect.height);
			graphics.setPen(DARK_PEN);
			graphics.drawLine(rect.x, rect.y + rect.height - 1, rect.x + rect.width - 1, rect.y + rect.height - 1);
			graphics.drawLine(rect.x + rect.width - 1, rect.y, rect.x + rect.width - 1, rect.y + rect.height - 1);
		}

		graphics.setPen(Pen.NULL);

		// Draw the text and/or icon
		if (getTextAlign() == 1) {
			drawIcon(graphics);
			graphics.drawString(getText(), location.x + getWidth() + 2, location.y + 6);
		} else {
	        graphics.drawString(getText(), location.x, location.y + getHeight() - 16);
			drawIcon(graphics);
		}

		// Restore previous paint settings
		graphics.setPen(oldPen);
		graphics.setBrush(oldBrush);
	}

	private void drawIcon(Graphics graphics) {
	 	if (icon != null) {
			if (getEnabled() == true) {
				// A pushed button draws its icon at (3,3) instead of (2,2), so the image moves one
				// pixel down and right when pressed.
				graphics.drawImage(icon, (buttonState == 512) ? 
										new Point(location.x + 3, location.y + 3) : 
										new Point(location.x + 2, location.y + 2));
			} else {
				// A disabled icon is copied into a transparent bitmap and drawn twice with the
				// brush raster op: first in the highlight brush at (3,3), then in the selected
				// brush at (2,2) over it.
				Bitmap bmOff = new Bitmap(BUTTON_WIDTH, BUTTON_HEIGHT);
				Graphics g = bmOff.getGraphics();
				g.drawImage(icon, 0, 0);
				bmOff.setTransparent(true);
				
				Brush oldBrush = graphics.getBrush();
				graphics.setBrush(HIGHLIGHT_BRUSH);
				graphics.drawImage(bmOff, new Point(location.x+3, location.y+3), RasterOp.BRUSH);

				graphics.setBrush(SELECTED_BRUSH);
				graphics.drawImage(bmOff, new Point(location.x+2, location.y+2), RasterOp.BRUSH);
				// The bitmap's graphics are released before the bitmap itself, and then the
				// caller's brush is put back.
				g.dispose();
				bmOff.dispose();
				graphics.setBrush(oldBrush);
			}
		}
	}

}
}
