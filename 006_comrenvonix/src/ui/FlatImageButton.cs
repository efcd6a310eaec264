/*
 * An owner-drawn button that shows one image from an image list for each visual state: normal,
 * hover, pressed, disabled and an optional default-button image. Mouse, keyboard and focus
 * handlers update the mouseDown, mouseOver, checkState and isDefaultButton flags, then invalidate
 * the button. onPaint reads those flags to pick a paint routine, and that routine sets imageIndex
 * and calls drawImage. A click toggles the check state and raises the checked-changed event. When
 * a resource ID is set, the nested adapter parses a localized string into tooltip and hint text,
 * and mouse enter or leave raises rollover events and turns the tooltip on or off.
 */
using System;

using com.ms.com;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.executive.locale;


namespace com.renvonix.ui
{
    /// <summary>
    /// Creates the native window as an owner-drawn BUTTON and paints it from the image list. It
    /// also handles WM_MOUSEHOVER, WM_MOUSELEAVE and WM_ERASEBKGND itself.
    /// </summary>
    [JavaInterfaces("1;com/ms/wfc/ui/IButtonControl;")]
public class FlatImageButton : LocalizableControl, IButtonControl 
{
	
	/// <summary>
	/// Shared by every instance and created in the static constructor; draw3DBorder uses them for
	/// the light and dark edges.
	/// </summary>
	private static Pen lightPen;
	private static Pen darkPen;
	
	/// <summary>
	/// Slot indexes into the image list, in the order the constructors add images. DEFAULT is drawn
	/// only when the list holds more than four images.
	/// </summary>
	private const int NORMAL=0;
	private const int HOVER=1;
	private const int PRESSED=2;
	private const int DISABLED=3;
	private const int DEFAULT=4;
	
	
	private static Color FOCUS_COLOR = new Color(0x64, 0x64, 0xff);
	private static Brush focusBrush;

	private String controlID;
	private Container container;
	private RenvonixToolTip tooltip;
	private TipTimerThread tipTimer;
	private bool tooltipsActive;
	/// <summary>
	/// Starts UNCHECKED. onClick alternates it, and draw3DBorder and the paint routines read it.
	/// </summary>
	private int checkState;
	private com.ms.wfc.core.EventHandler checkedChanged;
	private bool isDefaultButton;
	private ImageList imageList;
	private int imageIndex;
	private Color maskColor;
	/// <summary>
	/// True while the left mouse button or the space key holds the button down. The release only
	/// produces a click while this is still true.
	/// </summary>
	private bool mouseDown;
	private bool mouseOver;
	/// <summary>
	/// When true the control is 4 pixels wider and taller than its largest image, which leaves a
	/// 2-pixel band on each side for draw3DBorder.
	/// </summary>
	private bool raisedEffect;
	/// <summary>
	/// When false, a checked state does not switch the normal or hover image to the pressed slot.
	/// The 3D border still uses checkState.
	/// </summary>
	private bool isCheckButton;
	private String toolTipString;
	private bool isEnabled;
	private String resourceID;
	/// <summary>
	/// Created by setResourceID. While it is null, no tooltip text is shown.
	/// </summary>
	private ImageButtonAdapter adapter;
	private ImageButtonAdapterEventHandler buttonRollover;
	private ImageButtonAdapterEventHandler buttonRollOff;
	/// <summary>
	/// Invoked before the image in onPaint and on background erase in defWndProc, so a parent can
	/// paint behind the image.
	/// </summary>
	private PaintEventHandler backgroundPainterHandler;
	
    /// <summary>
    /// The list first passes through adjustImageList. The control is then sized to its largest
    /// image, plus 4 in each direction when 3D.
    /// </summary>
    public FlatImageButton(ImageList imageList, bool is3DButton) : base()
    {
        
        container = new Container();
        tooltip = new RenvonixToolTip(container);
        checkState = CheckState.UNCHECKED;
        isEnabled = true;
        
        // The expanded list is stored before adjustSize runs, so the size is measured on the list
        // the control will draw from.
        this.imageList = adjustImageList(imageList);
        this.raisedEffect = is3DButton;
        
        Point p = this.adjustSize();
        if (raisedEffect) setSize(new Point(p.x + 4, p.y + 4));
        else setSize(p);
        
        this.initializeTooltips();
        
    } //end constructor


    /// <summary>
    /// Uses normalImage for the hover, disabled and default slots. The list therefore has five
    /// entries, and paintRaised draws the normal image for a default button.
    /// </summary>
    public FlatImageButton(
            Image normalImage, 
            Image pressedImage, 
            bool is3DButton)
     : this(normalImage, 
            normalImage, 
            pressedImage, 
            normalImage, 
            normalImage, 
            is3DButton)
    {
        
    } //end constructor


    /// <summary>
    /// Builds a four-slot list, so there is no DEFAULT slot and paintRaised falls back to NORMAL.
    /// The image size comes from normalImage, so the other images are expected to match it.
    /// </summary>
    public FlatImageButton(
            Image normalImage, 
            Image hoverImage, 
            Image pressedImage, 
            Image disabledImage, 
            bool is3DButton)
    : base()
    {
        
        container = new Container();
        tooltip = new RenvonixToolTip(container);
        checkState = CheckState.UNCHECKED;
        isEnabled = true;
        
        imageList = new ImageList();
        
        imageList.setImageSize(normalImage.getSize());
        imageList.setColorDepth(24);
        imageList.addImage(normalImage);
        imageList.addImage(hoverImage);
        imageList.addImage(pressedImage);
        imageList.addImage(disabledImage);
        
        this.raisedEffect = is3DButton;
        
        Point p = this.adjustSize();
        if (raisedEffect) setSize(p.x + 4, p.y + 4);
        else setSize(p);
        
        this.initializeTooltips();
        
    } //end constructor


    /// <summary>
    /// Same as the four-image constructor, plus a fifth slot that paintRaised draws while this is
    /// the default button.
    /// </summary>
    public FlatImageButton(
            Image normalImage, 
            Image hoverImage, 
            Image pressedImage, 
            Image disabledImage, 
            Image defaultImage, 
            bool is3DButton): base()
    {
        
        container = new Container();
        tooltip = new RenvonixToolTip(container);
        checkState = CheckState.UNCHECKED;
        isEnabled = true;
        
        imageList = new ImageList();
        
        imageList.setImageSize(normalImage.getSize());
        imageList.setColorDepth(24);
        imageList.addImage(normalImage);
        imageList.addImage(hoverImage);
        imageList.addImage(pressedImage);
        imageList.addImage(disabledImage);
        imageList.addImage(defaultImage);

        this.raisedEffect = is3DButton;
        
        Point p = this.adjustSize();
        if (raisedEffect) setSize(p.x + 4, p.y + 4);
        else setSize(p);
        
        this.initializeTooltips();

    } //end constructor

    public override void setBackgroundPainter(PaintEventHandler handler) 
    {
        this.backgroundPainterHandler = handler;
    } //end setBackgroundPainter

    /// <summary>
    /// The change is ignored while the button is disabled. Otherwise invalidate followed by update
    /// repaints at once, so the default image appears or goes away without waiting for the next
    /// paint cycle.
    /// </summary>
    public virtual void notifyDefault(bool isDefaultButton)
    {
        if ((this.isDefaultButton != isDefaultButton) 
                && this.isEnabled)
        {
            this.isDefaultButton = isDefaultButton;
            
            this.invalidate();
            this.update();
        }
    }
    
    /// <summary>
    /// Disposes every image in the list and then the list itself.
    /// </summary>
    public override void onDispose(Event evt)
    {
        
        if (imageList != null) 
        {
            
            for (int i = 0; i < imageList.getImageCount(); i++) 
            {
                imageList.getImage(i).dispose();
                
            } //end for
            
            imageList.dispose();
            
            base.onDispose(evt);
            
        } //end if
        
    } //end onDispose
    
    /// <summary>
    /// Does nothing while disabled. Otherwise it goes through onClick, so the check state toggles
    /// just as it does for a mouse click.
    /// </summary>
    public virtual void performClick() 
    {
        if (this.isEnabled) this.onClick(Event.EMPTY);
    }
    
	public virtual void addOnButtonRollover(
            ImageButtonAdapterEventHandler value) 
	{
		buttonRollover = (ImageButtonAdapterEventHandler)
                com.ms.lang.Delegate.combine(buttonRollover, value);
	}
	
	public virtual void addOnButtonRollOff(
            ImageButtonAdapterEventHandler value) 
	{
        buttonRollOff = (ImageButtonAdapterEventHandler)
                com.ms.lang.Delegate.combine(buttonRollOff, value);
	}    

	[JavaFlags(0x11)]
    public void addOnCheckedChanged(com.ms.wfc.core.EventHandler handler)
    {
		checkedChanged = (com.ms.wfc.core.EventHandler)
                com.ms.lang.Delegate.combine(checkedChanged, handler);
    } //end addOnCheckedChanged
    
	/// <summary>
	/// Expands a two-image list into the five slots the paint code indexes. The image at index 1
	/// fills slots 0, 1, 3 and 4, and the image at index 0 fills slot 2 (PRESSED). A list with any
	/// other count is returned unchanged.
	/// </summary>
	public virtual ImageList adjustImageList(ImageList value) 
	{
        
        ImageList imgList;
		if (value.getImageCount() == 2) 
        {
			Image normalImage = value.getImage(0);
			Image hoverImage = value.getImage(1);
			imgList = new ImageList();
			// The new list copies the source list's image size and transparent colour.
			imgList.setImageSize(value.getImageSize());
			imgList.setTransparentColor(value.getTransparentColor());
			imgList.addImage(hoverImage);
			imgList.addImage(hoverImage);
			imgList.addImage(normalImage);
			imgList.addImage(hoverImage);
			imgList.addImage(hoverImage);
			return imgList;
		}
		return value;
    } //end adjustImageList
    
	public virtual int getCheckState() 
	{
		return checkState;
	}

    public override bool getEnabled() 
    {
        return this.isEnabled;
    }
	
    public virtual ImageList getImageList() 
    {
        return imageList;
    }

	public virtual void removeOnButtonRollOff(
            ImageButtonAdapterEventHandler value) 
	{
        buttonRollOff = (ImageButtonAdapterEventHandler)
                com.ms.lang.Delegate.remove(buttonRollOff, value);
	}
	
	public virtual void removeOnButtonRollover(
            ImageButtonAdapterEventHandler value) 
	{
		buttonRollover = (ImageButtonAdapterEventHandler)
                com.ms.lang.Delegate.remove(buttonRollover, value);
	}

	[JavaFlags(0x11)]
    public void removeOnCheckedChanged(com.ms.wfc.core.EventHandler handler)
    {
		checkedChanged = (com.ms.wfc.core.EventHandler)
                com.ms.lang.Delegate.remove(checkedChanged, handler);
    }
	
	/// <summary>
	/// Grows or shrinks the control by 4 pixels only when the value actually changes. This keeps
	/// the size in step with raisedEffect; for example, a 32x32 image becomes 36x36 and then back
	/// to 32x32.
	/// </summary>
	public virtual void set3D(bool value)
	{
		if (raisedEffect != value)
        {
			Point dimension = getSize();
			if (value) setSize(dimension.x + 4, dimension.y + 4);
			else setSize(dimension.x - 4, dimension.y - 4);
			this.raisedEffect = value;
			this.invalidate();
		}
    }
    
	public virtual void setCheckButton(bool value) 
	{
		this.isCheckButton = value;
	}
    
	public virtual void setChecked(bool value) 
    {
		if (value) this.setCheckState(CheckState.CHECKED);
		else this.setCheckState(CheckState.UNCHECKED);
	}
    
	/// <summary>
	/// Throws WFCInvalidEnumException if the value is not a valid CheckState. It repaints only on a
	/// real change; this method does not raise the checked-changed event.
	/// </summary>
	public virtual void setCheckState(int value) 
    {
        if (!CheckState.valid(value)) 
                throw new WFCInvalidEnumException(
                        "value", value, java.lang.Class.FromType(typeof(CheckState)));

        if (this.checkState != value) 
        {
            this.checkState = value;
            this.invalidate();
        }
	}
	
	/// <summary>
	/// Ties tab stop to enabled, so a disabled button is skipped by keyboard navigation. It
	/// repaints at once so the disabled image shows.
	/// </summary>
	public override void setEnabled(bool isEnabled) 
    {
        if (isEnabled != this.isEnabled)
        {
            this.isEnabled = isEnabled;
            this.setTabStop(isEnabled);
            this.invalidate();
            this.update();
        } //end if
	}
    
	public virtual void setImageIndex(int value) 
	{
	}
    
	public virtual void setImageList(ImageList value) 
	{
		this.imageList = adjustImageList(value);
	}
    
	public virtual void setMaskColor(Color color) 
	{
		maskColor = color;
	}
    
	public virtual void setResourceID(String resourceID) 
	{
		// The adapter parses the localized string now, so the tooltip text is fixed until the next
		// call.
		this.resourceID = resourceID;
		this.adapter = new ImageButtonAdapter(this, resourceID);
	}

	[JavaFlags(4)]
    public override void defWndProc(Message message)
    {
        Graphics graphics;
        // The three listed messages never reach base.defWndProc, so the default hover, leave and
        // erase handling is replaced here.
        switch (message.msg)
        {
            case 673 /*WM_MOUSEHOVER*/: 
            case 675 /*WM_MOUSELEAVE*/: 
            case 20 /*WM_ERASEBKGND*/: 
                // While disabled, hover and leave are turned into onMouseEnter and onMouseLeave
                // calls. Those skip the visual change but still raise rollover events and switch
                // the tooltip.
                if (!isEnabled && message.msg == 673) 
                {
                    this.onMouseEnter(new Event());
                    break;
                } //end if
                if (!isEnabled && message.msg == 675) 
                {
                    this.onMouseLeave(new Event());
                    break;
                } //end if
                // On background erase, and on hover or leave while enabled, the background painter
                // draws through a Graphics that is always disposed afterwards.
                if (this.backgroundPainterHandler != null) 
                {
                    graphics = createGraphics();
                    try 
                    {
                        backgroundPainterHandler.invoke(this, 
                                new PaintEvent(graphics, getClientRect()));
                    } //end try
                    finally 
                    {
                        graphics.dispose();
                    } //end finally
                } //end if
                break;
            default: 
                base.defWndProc(message);
                break;
        } //end switch
    } //end defWndProc
    
	[JavaFlags(4)]
    public override CreateParams getCreateParams()
    {
        CreateParams createParams = base.getCreateParams();
        createParams.className = "BUTTON";
        // Adds owner-draw style 11, as the inline comment names it, so the control draws every
        // state itself.
        createParams.style |= 11 /*BS_OWNERDRAW*/;
        return createParams;
    }

	[JavaFlags(4)]
    public virtual void onButtonRollOff(
            ImageButtonAdapterEvent e)
    {
        if (this.buttonRollOff != null) buttonRollOff.invoke(this, e);
    }
    
	[JavaFlags(4)]    
	public virtual void onButtonRollover(
            ImageButtonAdapterEvent e)
    {
		if (this.buttonRollover != null) buttonRollover.invoke(this, e);
	}
	
	[JavaFlags(4)]
    public virtual void onCheckChanged(Event e)
    {
        if (this.checkedChanged != null) 
                checkedChanged.invoke(this, e);
    }
	
	/// <summary>
	/// Does nothing while disabled. The check state is incremented modulo 2, so 0 becomes 1 and 1
	/// becomes 0. The checked-changed event is raised on every click, whether or not this is a
	/// check button.
	/// </summary>
	[JavaFlags(4)]
    public override void onClick(Event e)
    {
        if (isEnabled) 
        {
            int state = this.getCheckState();
            state +=1;
            state %=2;
            this.setCheckState(state);
            onCheckChanged(new Event());
            base.onClick(e);
        } //end if
    } //end onClick
    
	[JavaFlags(4)]
    public override void onGotFocus(Event e)
    {
        base.onGotFocus(e);
        this.invalidate();
        this.update();
    } //end onGotFocus
    
	[JavaFlags(4)]
    public override void onKeyDown(KeyEvent e)
    {
        // Space gives the pressed look, like a mouse press; onKeyUp turns that press into a click.
        if (e.keyData == Keys.SPACE)
        {
            mouseDown = true;
            this.invalidate();
        } //end if
        base.onKeyDown(e);
    } //end onKeyDown

	[JavaFlags(4)]
    public override void onKeyUp(KeyEvent e)
    {
        // Clicks only if the space press began on this button, so a stray key-up does nothing.
        if (e.keyData == Keys.SPACE && 
                mouseDown)
        {
            mouseDown = false;
            this.invalidate();
            this.onClick(Event.EMPTY);
        } //end if
        base.onKeyUp(e);
    } //end onKeyUp
    
	[JavaFlags(4)]
    public override void onLostFocus(Event e)
    {
        base.onLostFocus(e);
        this.invalidate();
        this.update();
    } //end onLostFocus
    
	[JavaFlags(4)]
    public override void onMouseDown(MouseEvent e)
    {
        if (e.button == MouseButton.LEFT) 
        {
            mouseDown = true;
            this.invalidate();
            this.update();
        }
        base.onMouseDown(e);
    } //end onMouseDown
    
	[JavaFlags(4)]
    public override void onMouseEnter(Event e)
    {
        if (isEnabled) 
        {
            base.onMouseEnter(e);
            mouseOver = true;
            this.invalidate();
            this.update();
        } //end if
        if (this.resourceID != null) 
                onButtonRollover(new ImageButtonAdapterEvent(this, adapter));

        this.setTooltipsActive(true);
    } //end onMouseEnter
    
	[JavaFlags(4)]
    public override void onMouseLeave(Event e)
    {
        if (isEnabled) 
        {
            base.onMouseLeave(e);
            mouseOver = false;
            this.invalidate();
            this.update();
        } //end if
        if (this.resourceID != null) 
                onButtonRollOff(new ImageButtonAdapterEvent(this, adapter));

        this.setTooltipsActive(false);
    } //end onMouseLeave
    
	/// <summary>
	/// Runs only when the parent is a top-level control. Moving outside the client area cancels the
	/// pressed look, so a later mouse-up out there produces no click. Moving back in with the left
	/// button held sets it again.
	/// </summary>
	[JavaFlags(4)]
    public override void onMouseMove(MouseEvent e)
    {
        Rectangle clientArea = getClientRect();
        if (this.getParent() != null && getParent().getTopLevel())
        {
            if (!clientArea.contains(e.x, e.y) && isEnabled)
            {
                if (mouseDown) 
                {
                    mouseDown = false;
                    this.invalidate();
                    this.update();
                } //end if
            } //end if
            else if (!mouseDown && 
                         (Control.getMouseButtons() & MouseButton.LEFT) != 0 
                                && isEnabled)
            {
                mouseDown = true;
                this.invalidate();
                this.update();
            } //end else if
        } //end if
    } //end onMouseMove
    
	[JavaFlags(4)]
    public override void onMouseUp(MouseEvent e)
    {
        // The click runs before update, so the repaint already shows the state that onClick
        // toggled.
        if (mouseDown && e.button == MouseButton.LEFT)
        {
            mouseDown = false;
            this.invalidate();
            this.onClick(Event.EMPTY);
            this.update();
        } //end if
        base.onMouseUp(e);
    } //end onMouseUp
    
	[JavaFlags(4)]
    public override void onPaint(PaintEvent e)
    {
        // Order matters: the background painter goes first so the image is drawn on top of it. The
        // flags are checked as disabled, then pressed, then hovered, then idle.
        if (backgroundPainterHandler != null) 
                backgroundPainterHandler.invoke(this, e);
        if (!this.getEnabled()) 
        {
            this.paintFlat(e.graphics);
        } //end if
        else if (this.mouseDown)
        {
            this.paintSuperFlatDown(e.graphics);
        } //end else if
        else if (mouseOver) 
        {
            this.paintSuperFlatUp(e.graphics);
        } //end else if
        else 
        {
            this.paintFlat(e.graphics);
        } //end else
    } //end onPaint
    
	/// <summary>
	/// Returns the size of the image with the largest area. Ties go to the later image because of
	/// &lt;=. For example, for sizes 16x16 and 20x12, the areas are 256 and 240, so the result is
	/// 16x16.
	/// </summary>
	private Point adjustSize() 
	{
		Point next = null;
        next = imageList.getImage(0).getSize();
		for (int j = 1; j < imageList.getImageCount(); j++) 
        {
            bool x = (next.x*next.y) <= 
                    (imageList.getImage(j).getSize().x * 
                            imageList.getImage(j).getSize().y);
            if (x) next = imageList.getImage(j).getSize();
		} //end for
		return next;
    } //end adjustSize
    
    /**
     * This draws a 3d border on the button
     */
    private void draw3DBorder(Graphics graphics, Rectangle rect, int state)
    {
        // Keeps the caller's pen so it can be put back at the end.
        Pen graphicsPen = graphics.getPen();
        
        //--draw the top of the button
        graphics.setPen(
                state == HOVER || checkState == CheckState.CHECKED 
                        ? lightPen : darkPen);
        // Two lines per edge fill the 2-pixel band that the constructors and set3D leave around
        // the image.
        graphics.drawLine(rect.x, rect.y, rect.x + rect.width - 1, rect.y);
        graphics.drawLine(rect.x, rect.y + 1, rect.x + rect.width - 1, rect.y + 1);
        graphics.drawLine(rect.x, rect.y, rect.x, rect.y + rect.height - 1);
        graphics.drawLine(rect.x + 1, rect.y, rect.x + 1, rect.y + rect.height - 1);

        //--draw the bottom of the button
        graphics.setPen(
                state == HOVER && checkState != CheckState.CHECKED 
                        ? darkPen : lightPen);
        graphics.drawLine(rect.x + rect.width - 1, 
                rect.y, rect.x + rect.width - 1, rect.y + rect.height - 1);
        graphics.drawLine(rect.x + rect.width - 2, 
                rect.y, rect.x + rect.width - 2, rect.y + rect.height - 2);
        graphics.drawLine(rect.x, 
                rect.y + rect.height - 1, rect.x + rect.width - 1, rect.y + rect.height - 1);
        graphics.drawLine(rect.x, 
                rect.y + rect.height - 2, rect.x + rect.width - 1, rect.y + rect.height - 2);
        
        graphics.setPen(graphicsPen);
        
    } //end draw3DBorder
    
    [JavaFlags(0x12)]
    private void drawFocus(Graphics graphics, Rectangle rectangle)
    {
        // Draws only when focused and enabled. Excluding the rectangle inset by 1 from the clip
        // means the hatch fill leaves just a 1-pixel frame. The saved clip is then put back.
        if (getFocused() && isEnabled) 
        {
            Region region = graphics.getClip();
            Rectangle inner = new Rectangle(rectangle);
            inner.inflate(-1, -1);
            graphics.excludeFromClip(inner);
            graphics.setTextColor(FOCUS_COLOR);
            graphics.fill(rectangle, focusBrush);
            graphics.setClip(region);
        }
    } //end drawFocus

    
    /// <summary>
    /// The state argument is the same value as the image index chosen by the paint routines.
    /// </summary>
    private void drawImage(int index, Graphics graphics, int state)
    {
        Point size = imageList.getImageSize();
        // The focus frame follows the image-list size at the client origin, not the centred image.
        Rectangle rect = new Rectangle(0, 0, size.x, size.y);
        this.drawFocus(graphics, rect);
        Rectangle clientArea = getClientRect();
        Image image = imageList.getImage(index);
        Point p = image.getSize();
        // Copies the image into a transparent bitmap, using maskColor when one is set, so that
        // colour is not drawn.
        Bitmap bitmap = new Bitmap(p.x, p.y);
        Graphics graphics2 = bitmap.getGraphics();
        bitmap.setTransparent(true);
        if (maskColor != null) 
            bitmap.setTransparentColor(maskColor);
        graphics2.drawImage(image, 0, 0);
        // With the 3D effect, the border is drawn for pressed, hover or checked, and the flat look
        // is kept otherwise.
        if (this.raisedEffect) 
        {
            if (state == PRESSED || state == HOVER || 
                    checkState == CheckState.CHECKED) 
            this.draw3DBorder(graphics, clientArea, state);
        } //end if
        // Centres the image. For example, a 36x36 client with a 32x32 image draws at (2, 2),
        // inside the border.
        graphics.drawImage(bitmap, 
                ((clientArea.width - p.x) / 2), 
                ((clientArea.height - p.y) / 2));
        graphics2.dispose();
        bitmap.dispose();
    }
    
    private void initializeTooltips() 
    {
        // Tooltips start inactive; onMouseEnter turns them on.
        this.setTooltipsActive(false);
        tooltip.setAutomaticDelay(0);
        tooltip.setAutoPopDelay(0);
        tooltip.setInitialDelay(0);
    }
    
    /// <summary>
    /// Runs on the UI thread through invokeAsync from TipTimerThread. It turns the tooltip on and
    /// releases the timer.
    /// </summary>
    private void onTimerTriggered()
    {
        this.setTooltipsActive(true);
        tipTimer.stop();
        tipTimer = null;
        
    } //end onTimerTriggered
    
    private void paintFlat(Graphics graphics)
    {
        // A disabled button always draws the DISABLED slot. This comes before the default-button
        // check, so a disabled default button still looks disabled.
        if (!getEnabled())
        {
            imageIndex = DISABLED;
            this.drawImage(imageIndex, graphics, imageIndex);
        } //end if
        else if (isDefaultButton) 
        {
            this.paintRaised(graphics);
            return;
        } //end else if
        else 
        {
            // The pressed image stands for "checked" only on a check button that is currently
            // checked.
            imageIndex = (checkState != CheckState.CHECKED || 
                !isCheckButton) ? NORMAL : PRESSED;
			this.drawImage(imageIndex, graphics, imageIndex);
        } //end else
    } //end paintFlat
    
    private void paintRaised(Graphics graphics) 
    {
        // A checked check button keeps its pressed image even while it is the default button.
        if (checkState == CheckState.CHECKED && isCheckButton)
            imageIndex = PRESSED;
        else 
            imageIndex = (imageList.getImageCount() > DEFAULT) 
                    ? DEFAULT : NORMAL;
        this.drawImage(imageIndex, graphics, imageIndex);
    } //end paintRaised
    
    /// <summary>
    /// Used while the mouse or space key holds the button down, whatever the check state.
    /// </summary>
    private void paintSuperFlatDown(Graphics graphics)
    {
        imageIndex = PRESSED;
        this.drawImage(imageIndex, graphics, imageIndex);
    } //end paintSuperFlatDown
    
    private void paintSuperFlatUp(Graphics graphics)
    {
        imageIndex = (checkState != CheckState.CHECKED || 
            !isCheckButton) ? HOVER : PRESSED;
        this.drawImage(imageIndex, graphics, imageIndex);
    } //end paintSuperFlatUp
    
    /// <summary>
    /// Changes the tooltip only on a real change. The text comes from the adapter; if there is no
    /// adapter or no text, all tooltips are removed.
    /// </summary>
    private void setTooltipsActive(bool tooltipsActive) 
    {
        if (this.tooltipsActive != tooltipsActive) 
        {
            this.tooltipsActive = tooltipsActive;
            String tooltipText = (tooltipsActive && adapter != null) 
                    ? adapter.getTooltipText() : null;
            if ((tooltip != null) && (tooltipText != null)) 
                tooltip.setToolTip(this, tooltipText);
            else tooltip.removeAll();
        } //end if
    } //end setTooltipsActive
    
    /**
     * Static initializer
     */
    static FlatImageButton()
    {
    	
        // The pens and the hatch brush are created once and shared by every instance.
        lightPen = new Pen(Color.WHITE);
        darkPen = new Pen(Color.CONTROLDARKDARK);
        focusBrush = new com.ms.wfc.ui.HatchBrush(HatchStyle.PERCENT10, 
            		new com.ms.wfc.ui.Color(255, 255, 255), 
						new com.ms.wfc.ui.Color(0, 0, 0));
    	
    } //end static initializer


	/**
	 * Holds the resource ID and the localized tooltip and hint texts 
	 * 		of a FlatImageButton.
	 */
	[ JavaFlags(0x21) ]
    [ InnerAttribute( ) ] 
    public class ImageButtonAdapter 
    {

        
		/// <summary>
		/// The key passed to LString.getLocalizedString.
		/// </summary>
		private String resourceID;
        
        private Control control;
        
		private String tipText;
        
		private String hintText;
        
		private FlatImageButton owner;
        
        
        
		[ JavaFlags(0) ]
        public ImageButtonAdapter(FlatImageButton b, String resourceID) : 
            base()
        {
            
            owner = b;
            
			this.resourceID = resourceID;
			parseResourceString(resourceID);
            
        } //end constructor
        
		/**
		 * @returns java.lang.String
		 */
		public virtual String getTooltipHintText()
		{
			return hintText;
		}
        
		/**
		 * @return java.lang.String
		 */
		public virtual String getTooltipText()
		{
			return tipText;
		}
		/**
		 * @return java.lang.String
		 */
		[ JavaFlags(4) ]
        public virtual String getResourceID()
		{
			return resourceID;
		}
        
		/**
		 * @param resourceID java.lang.String
		 */
		private void parseResourceString(String resourceID)
		{
			// Splits the localized string on '~'. With fewer than two '~', both texts fall back to
			// the resource ID. The tooltip is the part after the second '~', up to a third '~' if
			// there is one. For example, "a~b~Open~Opens a file" gives tip "Open" and hint "Opens
			// a file", while "a~b~Open" gives tip "Open" and an empty hint. A null lookup leaves
			// both texts null.
			String s = LString.getLocalizedString(resourceID);
			if (s != null)
			{
				int size = s.IndexOf('~');
				if (size == -1)
				{
					tipText = resourceID;
					hintText = resourceID;
					return;				
				}
				String s1 = s.Substring(size + 1);
				size = s1.IndexOf('~');
				if (size == -1)
				{
					tipText = resourceID;
					hintText = resourceID;
					return;				
				}
				s1 = s1.Substring(size + 1);
				size = s1.IndexOf('~');
				if (size == -1)
				{
					tipText = s1;
					hintText = "";
					return;
				}
				tipText = s1.Substring(0, size);
				hintText = s1.Substring(size + 1);
			}
		}
        
    } //end ImageButtonAdapter

	/**
	 * This class contains the attributes necessary for bubbling
	 *		an event up from the FlatImageButton.
	 */
	[ JavaFlags(0x21) ]
    [ InnerAttribute( ) ] 
    public class ImageButtonAdapterEvent : Event
    {

        
		/// <summary>
		/// Public so rollover handlers can read the tooltip and hint texts of the button that
		/// raised the event.
		/// </summary>
		public ImageButtonAdapter adapter;
        
		private FlatImageButton owner;
        
        
        
        public ImageButtonAdapterEvent(FlatImageButton b, ImageButtonAdapter adapter) : 
            base()
        {
            
            owner = b;
            
			this.adapter = adapter;
            
        } //end constructor
        
    } //end ImageButtonAdapterEvent

	/**
	 * Waits for an interval and then activates the tooltips 
	 * 		of the owning FlatImageButton.
	 */
	[ JavaFlags(0x22) ]
    [ InnerAttribute( ) ] 
    private class TipTimerThread : java.lang.Thread
    {

        
        private int interval;

        private long startTime;
        
		private FlatImageButton owner;
        
        
        
        [ JavaFlags(0) ]
        public TipTimerThread(FlatImageButton b, int interval) : 
            base()
        {
            
            owner = b;
            
            this.interval = interval;
            
        } //end constructor
        
        /// <summary>
        /// Records the start time, then waits in loop. An interruption stops the thread.
        /// </summary>
        public override void run()
        {
            
            try 
            {
                this.startTime = new Time().toLong();
                loop();
            } //end try
            catch (java.lang.InterruptedException) 
            {
                this.stop();
            } //end catch
            
        } //end run
        
        [ JavaFlags(0) ]
        public virtual void setInterval(int milliseconds)
        {
            interval = milliseconds;
        } //end setInterval
        
        /// <summary>
        /// A non-positive interval returns at once and never triggers. Otherwise it sleeps, and if
        /// the elapsed Time value has not passed interval * 10000 since the start, it sleeps again.
        /// Once it has, it posts onTimerTriggered to the button.
        /// </summary>
        private void loop() 
        {
            
            if (interval <= 0) return;
            
            java.lang.Thread.sleep(interval);
            
            long endTime = new Time().toLong();
            
            if ((startTime + (interval * 10000)) >= endTime) 
                this.loop();
            
            else 
            {
                
                // invokeAsync moves the tooltip change from this thread onto the control's thread.
                owner.invokeAsync(new MethodInvoker(
                        owner, "onTimerTriggered"));
                
                this.stop();
                
			} //end else
            
        } //end loop
        
    } //end TipTimerThread

        

        [JavaFlags(41)]
        public class ClassInfo : LocalizableControl.ClassInfo
        {
            public ClassInfo()
                : base()
            {

            }
            
        }
        
        
    } //end FlatImageButton

}//end namespace com.renvonix.ui
