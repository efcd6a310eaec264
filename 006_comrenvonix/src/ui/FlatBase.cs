/*
 * Provides the shared behaviour for owner-drawn buttons, whose subclasses supply five face-drawing
 * routines. Mouse, keyboard, focus and property events update the shared mouseOver and mouseDown
 * flags and request a repaint. onPaint then draws into an offscreen bitmap. It first clears that
 * bitmap, or fills it with the parent's pixels when the window has the transparent extended style.
 * Next, paintControl uses flatStyle and the two flags to pick one abstract face routine, and the
 * finished bitmap is copied to the screen in one step. Helper methods draw 3D borders, the image
 * and text, the focus ring and the default-button frame.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.app;
using com.ms.win32;
using System.Runtime.InteropServices;

namespace com.renvonix.ui
{
	/// <summary>
	/// Subclasses implement paintRaised, paintFlat, paintSuperFlatUp, paintSuperFlatDown and
	/// paintDown. The helpers here are public, so those implementations can compose a face from
	/// them.
	/// </summary>
	public abstract class FlatBase : LocalizableControl
	{
		// brightness constants
		public const float LIGHT = 1.2f;
		/// <summary>
		/// These multipliers are passed to adjustBright: values above 1 lighten a colour, values
		/// below 1 darken it.
		/// </summary>
		public const float LIGHTLIGHT = 1.7f;
		public const float DARK = 0.7f;
		public const float DARKDARK = 0.3f;
		
		// color contants
		private static Color TEXT_DISABLED_COLOR = Color.GRAYTEXT;

		private static Color FOCUS_COLOR = Color.HIGHLIGHT;

		private static Pen FOCUS_PEN = new Pen(Color.HIGHLIGHT, PenStyle.DOT, 1);

		private static Brush SELECTED_BRUSH = new Brush(Color.CONTROLLIGHT);
		// highlight brush mask
		private static Brush HIGHLIGHT_BRUSH = new Brush(Color.WHITE);
		/// <summary>
		/// This brush fills the ring drawn by drawFocus.
		/// </summary>
		private static Brush focusBrush = new Brush(Color.CONTROLLIGHT);
		public static Bitmap focusBrushBitmap;

		// fonts
		private static readonly Font NORMAL_FONT = new Font("tahoma", 8f, FontSize.POINTS, FontWeight.NORMAL, false, false, false, CharacterSet.DEFAULT, 0);
		private static readonly Font BOLD_FONT = new Font("tahoma", 8f, FontSize.POINTS, FontWeight.BOLD, false, false, false, CharacterSet.DEFAULT, 0);

		// button styles
		public readonly int NORMAL = 1;
		public readonly int HOVER = 2;
		public readonly int PRESSED = 3;
		public readonly int DISABLED = 4;
		public readonly int DEFAULT = 5;
		/// <summary>
		/// paintControl reads this to choose the painting routine; it starts as NORMAL, which is 1.
		/// </summary>
		public int flatStyle;
		public bool mouseOver;
		/// <summary>
		/// Set by a left mouse press or by the space key, and cleared on release or when the
		/// pointer is dragged outside. The face is drawn pressed while it is true.
		/// </summary>
		public bool mouseDown;
		
		private int imageAlign; 
		private int textAlign;
		/// <summary>
		/// -1 means no image; drawFace only draws an image when the index is above -1.
		/// </summary>
		private int imageIndex;
		private ImageList imageList;
		private bool showFocusRect;
		/// <summary>
		/// 0 means the format is derived from textAlign; any other value is passed to drawString as
		/// is.
		/// </summary>
		private int textFormat;
		/// <summary>
		/// This caches the result of TransparencyExStyleOn; null until the first check.
		/// </summary>
		private java.lang.Boolean transparencyExStyleOn;
		public static bool isManifestInstalled;

		// contructor
		public FlatBase() : base()
		{

			// constructor logic goes here
			flatStyle = NORMAL;
			imageAlign = ContentAlignment.MIDDLECENTER;
			textAlign = ContentAlignment.MIDDLECENTER;
			imageIndex = -1;
			showFocusRect = true;
			textFormat = 0;
			// The control is marked opaque because onPaint covers the whole client area itself.
			this.setStyle( ControlStyle.OPAQUE,true);

			this.suspendLayout();
			try
			{
				// Sets the default size of 75 by 23 while layout is suspended; resumeLayout(false)
				// does not perform the pending layout.
				this.setSize(75, 23);
			}
			finally
			{
				this.resumeLayout(false);
			}
		}

		public override void  dispose()
		{
			// Exceptions from the base dispose are swallowed so that the image list is still
			// disposed.
			try
			{
				base.dispose();
			}
			catch (Exception)
			{
			}
			// The list passed to setImageList is disposed with this control, so a list shared with
			// other controls is disposed as well.
			if (imageList != null)
			{
				imageList.dispose();
			}
		}

		public override void  setEnabled(bool isEnabled)
		{
			base.setEnabled(isEnabled);
			// Invalidating and then calling update repaints at once, so the disabled look appears
			// without waiting for the message queue.
			invalidate();
			update();
		}

		public virtual int  getImageIndex()
		{
			return imageIndex;
		}

		public virtual void  setImageIndex(int value)
		{
			imageIndex = value;
			invalidate();
		}

		public virtual ImageList  getImageList()
		{
			return imageList;
		}

		public virtual void  setImageList(ImageList value)
		{
			imageList = value;
			invalidate();
		}

		public virtual int  getImageAlign()
		{
			return imageAlign;
		}

		public virtual void  setImageAlign(int value)
		{
			// Rejects values that ContentAlignment does not accept, before any state changes.
			if (!ContentAlignment.valid(value))
			{
				throw new WFCInvalidEnumException("value", value, java.lang.Class.FromType(typeof(ContentAlignment)));
			}
			imageAlign = value;
			invalidate();
		}

		public virtual void  setTextFormat(int value)
		{
			textFormat = value;
			invalidate();
		}

		public virtual int  getTextAlign()
		{
			return textAlign;
		}

		public virtual void  setTextAlign(int value)
		{
			if (!ContentAlignment.valid(value))
			{
				throw new WFCInvalidEnumException("value", value, java.lang.Class.FromType(typeof(ContentAlignment)));
			}
			textAlign = value;
			invalidate();
		}

		public virtual int  getStyle()
		{
			return flatStyle;
		}

		public virtual void  setStyle(int value)
		{
			if (!FlatStyle.valid(value))
			{
				throw new WFCInvalidEnumException("value", value, java.lang.Class.FromType(typeof(FlatStyle)));
			}
			flatStyle = value;
			invalidate();
		}

		public virtual bool  getShowFocusRect()
		{
			return showFocusRect;
		}

		public virtual void  setShowFocusRect(bool showFocusRect)
		{
			this.showFocusRect = showFocusRect;
			invalidate();
		}

		/// <summary>
		/// Switches between the two shared Tahoma 8 point fonts.
		/// </summary>
		public virtual void  setBold(bool bold)
		{
			if (bold)
			{
				setFont(BOLD_FONT);
			}
			else
			{
				setFont(NORMAL_FONT);
			}
		}

		public override void  onGotFocus(Event @event)
		{
			base.onGotFocus(@event);
			invalidate();
			update();
		}

		public override void  onLostFocus(Event @event)
		{
			base.onLostFocus(@event);
			invalidate();
			update();
		}

		/// <summary>
		/// Repaints at once, because onPaint sizes its offscreen bitmap to the client area.
		/// </summary>
		public override void  onResize(Event @event)
		{
			invalidate();
			update();
		}

		public override void  onMouseEnter(Event p)
		{
			base.onMouseEnter(p);
			mouseOver = true;
			invalidate();
			update();
		}

		public override void  onMouseLeave(Event p)
		{
			base.onMouseLeave(p);
			mouseOver = false;
			invalidate();
			update();
		}

		/// <summary>
		/// Lets a pressed button release visually when the pointer is dragged outside, and press
		/// again when it is dragged back with the left button still down. This runs only when the
		/// parent is a top-level window.
		/// </summary>
		public override void  onMouseMove(MouseEvent @event)
		{
			
			Rectangle clientRect = getClientRect();
			if (getParent() != null && getParent().getTopLevel())
			{
				// The pointer is outside the client area, so a pressed state is cleared.
				if (!clientRect.contains(@event.x, @event.y))
				{
					if (mouseDown)
					{
						mouseDown = false;
						invalidate();
						update();
					}
				}
				else if (!mouseDown && (Control.getMouseButtons() & MouseButton.LEFT) != 0)
				{
					mouseDown = true;
					invalidate();
					update();
				}
			}
		}

		public override void  onMouseDown(MouseEvent p)
		{
			if (p.button == MouseButton.LEFT)
			{
				mouseDown = true;
				invalidate();
				update();
			}
			// The pressed state is set and painted before the base handler runs.
			base.onMouseDown(p);
		}

		public override void  onMouseUp(MouseEvent p)
		{
			if (mouseDown && p.button == MouseButton.LEFT)
			{
				mouseDown = false;
				invalidate();
				update();
			}
			base.onMouseUp(p);
		}
		
		/// <summary>
		/// Scales the HSB brightness and clamps it at 1. For example, 0.6 times LIGHTLIGHT (1.7)
		/// gives 1.02, which becomes 1.0, while 0.6 times DARK (0.7) gives 0.42.
		/// </summary>
		public Color adjustBright(Color color, float scale)
		{
			float bright = color.getBrightness();
			bright = java.lang.Math.min(bright * scale, 1f);
			return Color.fromHSB(color.getHue(), color.getSaturation(), bright);
		}
		
		/// <summary>
		/// Draws two one-pixel rings and then fills the interior inset by 2 pixels with the back
		/// colour. When raised, the outer top and left edges are very light and the outer bottom
		/// and right edges very dark. When sunken, both outer sides are darkened and the inner ring
		/// keeps the back colour.
		/// </summary>
		public void draw3DBorder(Graphics graphics, Rectangle rectangle, bool raised)
		{

			Color newColors0 = default(Color), newColors4 = default(Color), newColors1 = default(Color), newColors2 = default(Color);
			
			
			if (raised)
			{
				newColors0 = adjustBright(getBackColor(), LIGHTLIGHT);
				newColors4 = getBackColor();
				newColors1 = adjustBright(getBackColor(), DARKDARK);
				newColors2 = adjustBright(getBackColor(), DARK);
			}
			else
			{
				newColors2 = getBackColor();
				newColors1 = adjustBright(getBackColor(), DARK);
				newColors0 = adjustBright(getBackColor(), DARK);
				newColors4 = getBackColor();
			}
			
			// The caller's pen and brush are restored, and every pen and brush created here is
			// disposed at the end.
			Pen oldPen = graphics.getPen();
			Pen newPen = new Pen(newColors0);
			graphics.setPen(newPen);
			graphics.drawLine(rectangle.x, rectangle.y + rectangle.height - 1, rectangle.x, rectangle.y);
			graphics.drawLine(rectangle.x, rectangle.y, rectangle.x + rectangle.width, rectangle.y);

			Pen newPen4 = new Pen(newColors4);
			graphics.setPen(newPen4);
			graphics.drawLine(rectangle.x + 1, rectangle.y + rectangle.height - 2, rectangle.x + 1, rectangle.y + 1);
			graphics.drawLine(rectangle.x + 1, rectangle.y + 1, rectangle.x + rectangle.width - 1, rectangle.y + 1);
			
			Pen newPen1 = new Pen(newColors1);
			graphics.setPen(newPen1);
			graphics.drawLine(rectangle.x + 1, rectangle.y + rectangle.height - 1, rectangle.x + rectangle.width - 1, rectangle.y + rectangle.height - 1);
			graphics.drawLine(rectangle.x + rectangle.width - 1, rectangle.y + rectangle.height - 1, rectangle.x + rectangle.width - 1, rectangle.y);
			
			Pen newPen2 = new Pen(newColors2);
			graphics.setPen(newPen2);
			graphics.drawLine(rectangle.x + 2, rectangle.y + rectangle.height - 2, rectangle.x + rectangle.width - 2, rectangle.y + rectangle.height - 2);
			graphics.drawLine(rectangle.x + rectangle.width - 2, rectangle.y + rectangle.height - 2, rectangle.x + rectangle.width - 2, rectangle.y + 1);

			graphics.setPen(oldPen);

			Brush oldBrush = graphics.getBrush();
			Brush newBrush = new Brush(getBackColor());
			graphics.fill(rectangle.x + 2, rectangle.y + 2, rectangle.width - 4, rectangle.height - 4, newBrush);
			graphics.setBrush(oldBrush);
			newBrush.dispose();
			newPen.dispose();
			newPen4.dispose();
			newPen1.dispose();
			newPen2.dispose();
		}
		
		public void drawFace(Graphics graphics, Rectangle rectangle)
		{
			
			// The image is drawn before the text, so the text appears on top of it.
			if (imageList != null && imageIndex > - 1)
			{
				Image image = imageList.getImage(imageIndex);
				if (image != null)
				{
					drawImage(graphics, image, rectangle, imageAlign);
				}
			}
			
			bool oldOpaque = graphics.getOpaque();
			// Turning off opaque mode keeps drawString from filling the text background over the
			// face.
			graphics.setOpaque(false);
			Font oldFont = graphics.getFont();
			if (getEnabled())
			{
				graphics.setFont(getFont());
				graphics.drawString(getText(), rectangle, (textFormat != 0)? textFormat: ContentAlignment.toTextFormat(textAlign));
			}
			else
			{
				Rectangle rectShadow = new Rectangle(rectangle);
				rectShadow.offset(1, 1);
				// When disabled, the text is drawn in the system gray text colour with the font
				// already on the graphics.
				graphics.setTextColor(TEXT_DISABLED_COLOR);
				graphics.drawString(getText(), rectangle, (textFormat != 0)? textFormat: ContentAlignment.toTextFormat(textAlign));
			}
			graphics.setOpaque(oldOpaque);
			graphics.setFont(oldFont);
		}

		/// <summary>
		/// Returns a rectangle the size of the text, measured with the graphics' current font and
		/// placed inside rectangle according to textAlign. Horizontally the default is left. For
		/// example, a width of 75 with text 35 wide and HCENTER gives x plus 20. Vertically the
		/// default is centred.
		/// </summary>
		public Rectangle getTextRect(Graphics graphics, Rectangle rectangle)
		{
			
			Point textSize = graphics.getTextSize(getText());
			Rectangle newRectangle = new Rectangle(rectangle.x, rectangle.y, textSize.x, textSize.y);
			
			if ((textAlign & ContentAlignment.RIGHT) != 0)
			{
				newRectangle.x = rectangle.x + rectangle.width - newRectangle.width;
			}
			else if ((textAlign & ContentAlignment.HCENTER) != 0)
			{
				newRectangle.x = rectangle.x + (rectangle.width - newRectangle.width) / 2;
			}
			
			if ((textAlign & ContentAlignment.BOTTOM) != 0)
			{
				newRectangle.y = rectangle.y + rectangle.height - newRectangle.height;
			}
			else if ((textAlign & ContentAlignment.TOP) != 0)
			{
				newRectangle.y = rectangle.y;
			}
			else
			{
				newRectangle.y = rectangle.y + (rectangle.height - newRectangle.height) / 2;
			}
			
			return newRectangle;
		}
		
		public void drawFocus(Graphics graphics, Rectangle rectangle)
		{
			if (getFocused())
			{
				Region oldRegion = graphics.getClip();
				// Excluding the rectangle shrunk by 1 from the clip limits the fill to a one-pixel
				// ring along the edge. The original clip is restored afterwards.
				Rectangle focusRectangle = new Rectangle(rectangle);
				focusRectangle.inflate(-1, -1);
				graphics.excludeFromClip(focusRectangle);
				graphics.setTextColor(FOCUS_COLOR);
				graphics.fill(rectangle, focusBrush);
				graphics.setClip(oldRegion);
			}
		}

		/// <summary>
		/// Places the image by align in the same way getTextRect places text. When the control is
		/// disabled, a transparent copy of the image is drawn twice with the brush raster
		/// operation: once with SELECTED_BRUSH offset by one pixel, and once with HIGHLIGHT_BRUSH
		/// in place.
		/// </summary>
		public void drawImage(Graphics graphics, Image image, Rectangle rectangle, int align)
		{
			
			Brush oldBrush = graphics.getBrush();
			Point imageSize = image.getSize();
			int imageX = rectangle.x;
			int imageY = rectangle.y;
			
			if ((align & ContentAlignment.RIGHT) != 0)
			{
				imageX = rectangle.x + rectangle.width - imageSize.x;
			}
			else if ((align & ContentAlignment.HCENTER) != 0)
			{
				imageX = rectangle.x + (rectangle.width - imageSize.x) / 2;
			}
			
			if ((align & ContentAlignment.BOTTOM) != 0)
			{
				imageY = rectangle.y + rectangle.height - imageSize.y;
			}
			else if ((align & ContentAlignment.TOP) != 0)
			{
				imageY = rectangle.y;
			}
			else
			{
				imageY = rectangle.y + (rectangle.height - imageSize.y) / 2;
			}
			if (getEnabled())
			{
				graphics.drawImage(image, imageX, imageY);
			}
			else
			{
				// The copy is needed so that transparency can be set without changing the image
				// owned by the list.
				Bitmap bitmap = new Bitmap(image.getSize().x, image.getSize().y);
				Graphics bitmapGraphics = bitmap.getGraphics();
				bitmapGraphics.drawImage(image, 0, 0);
				bitmapGraphics.dispose();
				bitmap.setTransparent(true);
				if (image is Bitmap)
				{
					bitmap.setTransparentColor(((Bitmap) image).getTransparentColor());
				}
				graphics.setBrush(FlatBase.SELECTED_BRUSH);
				graphics.drawImage(bitmap, imageX + 1, imageY + 1, RasterOp.BRUSH);
				graphics.setBrush(FlatBase.HIGHLIGHT_BRUSH);
				graphics.drawImage(bitmap, imageX, imageY, RasterOp.BRUSH);
				bitmap.dispose();
			}
			
			graphics.setBrush(oldBrush);
		}
		
		/// <summary>
		/// Draws a dotted outline with the null brush, so the interior is not filled. It returns
		/// the rectangle shrunk by one pixel on each side for further drawing.
		/// </summary>
		public Rectangle drawDefaultBorder(Graphics graphics, Rectangle rectangle)
		{
			
			Pen oldPen = graphics.getPen();
			Brush oldBrush = graphics.getBrush();
			
			graphics.setBrush(Brush.NULL);
			graphics.setPen(FOCUS_PEN);
			graphics.drawRect(rectangle);
			graphics.setPen(oldPen);
			graphics.setBrush(oldBrush);
			
			rectangle.inflate(-1, -1);
			return rectangle;
		}

		public override bool processMnemonic(char c)
		{
			// When the character matches the mnemonic in the text and the control can be selected,
			// a click is raised and true is returned so that the key is consumed.
			if (Control.isMnemonic(c, getText()) && canSelect())
			{
				onClick(Event.EMPTY);
				return true;
			}
			return false;
		}

		public override void  propertyChanged(int property)
		{
			base.propertyChanged(property);
			switch (property)
			{
				// Each of these properties changes how the face looks, so the control repaints at
				// once.
				case PropertyConstants.TEXT: 
				case PropertyConstants.FONT: 
				case PropertyConstants.BACK_COLOR: 
					invalidate();
					update();
					break;
			}
		}

		/// <summary>
		/// Uses double buffering: everything is drawn into a bitmap the size of the client area,
		/// and the bitmap is then drawn onto the real graphics in a single call.
		/// </summary>
		public override void  onPaint(PaintEvent @event)
		{
			FlatBase theControl = this;
			Point clientSize = getClientSize();
			Bitmap bitmap = new Bitmap(clientSize.x, clientSize.y);
			Graphics graphics = bitmap.getGraphics();
			
			Brush oldBrush = graphics.getBrush();
			Pen oldPen = graphics.getPen();
			Font oldFont = graphics.getFont();
			
			// Copies the pen, brush, colours and font of the real graphics so that painting on the
			// bitmap starts in the same state.
			graphics.setBrush(@event.graphics.getBrush());
			graphics.setPen(@event.graphics.getPen());
			graphics.setBackColor(@event.graphics.getBackColor());
			graphics.setTextColor(@event.graphics.getTextColor());
			graphics.setFont(@event.graphics.getFont());
			if (!TransparencyExStyleOn())
				graphics.clearRect(getClientRect());
			else
			{
				// Converts this control's origin (0,0) into parent client coordinates. It then
				// copies the parent's pixels under the control into the bitmap, so the face is
				// drawn over what lies behind it.
				int handleToSource = getParent().getHandle();
				int DC = com.ms.wfc.win32.Windows.GetDC(getParent().getHandle());				
				POINT pointBeforeInverted = new POINT();
				pointBeforeInverted.x = 0;
				pointBeforeInverted.y = 0;
				User32.ClientToScreen(this.getHandle(), pointBeforeInverted);
				User32.ScreenToClient(this.getParent().getHandle(), pointBeforeInverted);
				com.ms.wfc.win32.Windows.BitBlt(graphics.getHandle(), 0, 0, bitmap.getSize().x, bitmap.getSize().y, DC, pointBeforeInverted.x, pointBeforeInverted.y, com.ms.wfc.win32.Windows.SRCCOPY);
				com.ms.wfc.win32.Windows.ReleaseDC(getParent().getHandle(), DC);
			}

			// Paint handlers run through base.onPaint with the new event, so they draw onto the
			// bitmap after the face has been drawn.
			PaintEvent newEvent = new PaintEvent(graphics, @event.clipRect);
			theControl.paintControl(newEvent);
			base.onPaint(newEvent);
			
			graphics.setPen(oldPen);
			graphics.setBrush(oldBrush);
			graphics.setFont(oldFont);
			graphics.dispose();
			
			@event.graphics.drawImage(bitmap, 0, 0);
			bitmap.dispose();
		}

		public override void  onKeyDown(KeyEvent @event)
		{
			if (@event.keyData == Keys.SPACE)
			{
				// The space key shares the mouseDown flag with the mouse and only invalidates, so
				// the repaint waits for the next paint message.
				mouseDown = true;
				invalidate();
			}
			base.onKeyDown(@event);
		}

		public override void  onKeyUp(KeyEvent @event)
		{
			if (@event.keyData == Keys.SPACE)
			{
				// A click fires only when the space press was seen by this control.
				if (mouseDown)
				{
					mouseDown = false;
					invalidate();
					this.onClick(Event.EMPTY);
				}
			}
			base.onKeyUp(@event);
		}

		/// <summary>
		/// Reads WS_EX_TRANSPARENT from the window's extended style on the first call and caches
		/// it. Later changes to the style are not seen.
		/// </summary>
		public virtual bool TransparencyExStyleOn()
		{
			if (transparencyExStyleOn == null)
				transparencyExStyleOn = new java.lang.Boolean((com.ms.wfc.win32.Windows.GetWindowLong(getHandle(), com.ms.wfc.win32.Windows.GWL_EXSTYLE) & com.ms.wfc.win32.Windows.WS_EX_TRANSPARENT) == com.ms.wfc.win32.Windows.WS_EX_TRANSPARENT);
			return transparencyExStyleOn.booleanValue();
		}

		private void  paintControl(PaintEvent @event)
		{

			FlatBase theControl = this;
			// 3 selects the standard look, 2 the flat look and 1 the super-flat look. Any other
			// value draws no face, although paint handlers still run in onPaint.
			switch (flatStyle)
			{
				case 3: 
					theControl.paintStandard(@event);
					break;
				
				case 2: 
					theControl.paintFlat(@event);
					break;
				
				case 1: 
					theControl.paintSuperFlat(@event);
					break;
				}
		}

		/// <summary>
		/// Pressed draws the down face, hover draws the raised face, and otherwise the flat face is
		/// drawn.
		/// </summary>
		private void paintFlat(PaintEvent @event)
		{
			if (mouseDown)
			{
				paintDown(@event.graphics);
			}
			else if (mouseOver)
			{
				paintRaised(@event.graphics);
			}
			else
			{
				paintFlat(@event.graphics);
			}
		}

		private void paintSuperFlat(PaintEvent @event)
		{
			// A disabled control always shows the flat face, whatever the mouse state.
			if (!getEnabled())
			{
				paintFlat(@event.graphics);
			}
			else if (mouseDown)
			{
				paintSuperFlatDown(@event.graphics);
			}
			else if (mouseOver)
			{
				paintSuperFlatUp(@event.graphics);
			}
			else
			{
				paintFlat(@event.graphics);
			}
		}

		/// <summary>
		/// The standard look is raised unless pressed, whether or not the pointer is over the
		/// control.
		/// </summary>
		private void paintStandard(PaintEvent @event)
		{
			if (mouseDown)
			{
				paintDown(@event.graphics);
			}
			else
			{
				paintRaised(@event.graphics);
			}
		}

		/// <summary>
		/// Each face routine receives the graphics of the offscreen bitmap built in onPaint.
		/// </summary>
		public abstract void paintRaised(Graphics graphics);

		public abstract void paintFlat(Graphics graphics);

		public abstract void paintSuperFlatUp(Graphics graphics);

		public abstract void paintSuperFlatDown(Graphics graphics);

		public abstract void paintDown(Graphics graphics);

		[DllImport("psapi", SetLastError = true, CharSet = CharSet.Unicode)]
		private static extern  int GetModuleBaseName(int hProcess, int hModule, int lpBaseName, int size);

		/// <summary>
		/// Adds this class's own properties to those the base class registers for the designer.
		/// </summary>
		public class ClassInfo : LocalizableControl.ClassInfo
		{
			public static readonly PropertyInfo ImageIndex = new PropertyInfo(java.lang.Class.FromType(typeof(FlatBase)), "imageIndex", java.lang.Class.FromType(typeof(int)));
			public static readonly PropertyInfo imageList;
			public static readonly PropertyInfo ImageAlign = new PropertyInfo(java.lang.Class.FromType(typeof(FlatBase)), "imageAlign", java.lang.Class.FromType(typeof(int)));
			public static readonly PropertyInfo TextAlign = new PropertyInfo(java.lang.Class.FromType(typeof(FlatBase)), "textAlign", java.lang.Class.FromType(typeof(int)));
			public static readonly PropertyInfo Style = new PropertyInfo(java.lang.Class.FromType(typeof(FlatBase)), "style", java.lang.Class.FromType(typeof(int)));
			public static readonly PropertyInfo ShowFocusRect = new PropertyInfo(java.lang.Class.FromType(typeof(FlatBase)), "showFocusRect", java.lang.Class.FromType(typeof(bool)));

			public override void getProperties(IProperties props)
			{
				base.getProperties(props);
				props.add(Style);
				props.add(TextAlign);
				props.add(ImageAlign);
				props.add(ImageIndex);
				props.add(imageList);
				props.add(ShowFocusRect);
			}

			public override void getEvents(IEvents events)
			{
				base.getEvents(events);
			}
		}
	} // end FlatBase
} // end namespace
