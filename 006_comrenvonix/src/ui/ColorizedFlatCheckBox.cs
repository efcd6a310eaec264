/*
 * Implements an owner-drawn check box that paints itself from five bitmaps in a localized image
 * list. The state lives in checkState: clicks toggle it between 0 and 1, invalidate it to repaint,
 * and raise the checkedChanged handlers. Each paint first runs drawCheckBox, which places the
 * 13x13 box within the client area according to the checkAlign bits. drawCheckBox calls drawBorder
 * to layer background, frame and check mark. It then returns the shrunken rectangle in which the
 * text and focus rectangle are drawn. Focus toggles bold text.
 */
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.executive.locale;

namespace com.renvonix.ui {
	public class ColorizedFlatCheckBox: FlatBase {
		/// <summary>
		/// Designer metadata that registers the check box properties and the checked-changed event,
		/// describing the properties against FlatCheckBox.
		/// </summary>
		new public class ClassInfo: FlatBase.ClassInfo {
			public static readonly PropertyInfo checkState =
				new PropertyInfo(java.lang.Class.FromType(typeof(FlatCheckBox)), "checkState", java.lang.Class.FromType(typeof(int)));

			public static readonly PropertyInfo checkAlign =
				new PropertyInfo(java.lang.Class.FromType(typeof(FlatCheckBox)), "checkAlign", java.lang.Class.FromType(typeof(ContentAlignment)));

			public static readonly PropertyInfo @checked =
				new PropertyInfo(java.lang.Class.FromType(typeof(FlatCheckBox)), "checked", java.lang.Class.FromType(typeof(bool)));

			public static readonly PropertyInfo threeState =
				new PropertyInfo(java.lang.Class.FromType(typeof(FlatCheckBox)), "threeState", java.lang.Class.FromType(typeof(bool)));

			public static readonly PropertyInfo autoCheck =
				new PropertyInfo(java.lang.Class.FromType(typeof(FlatCheckBox)), "autoCheck", java.lang.Class.FromType(typeof(bool)));

			public static EventInfo checkedChanged;

			public override void getEvents(IEvents events) {
				base.getEvents(events);
				// Adds the static checkedChanged EventInfo to the inherited event list.
				events.add(checkedChanged);
			}

			public override void getProperties(IProperties props) {
				base.getProperties(props);
				props.add(checkAlign);
				props.add(@checked);
				props.add(threeState);
				props.add(checkState);
				props.add(autoCheck);
			}
		}

		/// <summary>
		/// Native left-button-up message, intercepted in defWndProc.
		/// </summary>
		private const int WM_LBUTTONUP = 514;
		/// <summary>
		/// Button style that makes Windows leave painting to the owner.
		/// </summary>
		private const int BS_OWNERDRAW = 11;

		//alignment bits of checkAlign
		private const int ALIGN_CENTER = 2;
		/// <summary>
		/// checkAlign is tested bit by bit against these masks in drawCheckBox.
		/// </summary>
		private const int ALIGN_RIGHT = 4;
		private const int ALIGN_TOP = 32;
		private const int ALIGN_BOTTOM = 64;

		/// <summary>
		/// Its x and y are overwritten on every paint by drawCheckBox, and drawBorder uses them as
		/// the draw position; only the 13x13 size persists.
		/// </summary>
		protected Rectangle checkBox = new Rectangle(0,0,13,13);	//size of the checkBox itself.

		/// <summary>
		/// Changed only through setCheckState, which validates the value and repaints.
		/// </summary>
		private int checkState = CheckState.UNCHECKED;
		//state (CheckState.CHECKED/UNCHECKED/INDITERMINATE)
		private int checkAlign = ContentAlignment.MIDDLE_LEFT;		//alignment
		private bool autoCheck = true;								//recognition of clicks?
		private bool threeState = false;							//three States: true, false or null?
		/// <summary>
		/// Multicast delegate built by addOnCheckedChanged and removeOnCheckedChanged; null when no
		/// handler is attached.
		/// </summary>
		private EventHandler checkedChanged = null;					//handler for CheckedChanged

		/// <summary>
		/// Static, so every instance shares the same colour, pens and brush.
		/// </summary>
		public static readonly Color TEXT_COLOR = Color.BLACK;
		public static readonly Pen CONTROL_PEN = new Pen(Color.BLACK);
		public static readonly Pen CHECK_PEN = new Pen(Color.BLACK);
		public static readonly Pen CHECK_INDETERMINATE_PEN = new Pen(Color.BLACK);
		public static readonly Brush INDETERMINATE_BACKGROUND_BRUSH = new Brush(Color.TRANSPARENT);
		private readonly int INDITERMINATE = 6;
		//identifier for inderterminate checkState

		//image list for the used bitmaps
		private static readonly ImageList images = LImageList.getLocalizedImageList("CHECKBOXES");
		//holds the bitmaps from imagelist
		private static readonly Bitmap CHECKBOX_BORDER = (Bitmap) images.getImage(0);
		/// <summary>
		/// Loaded once per process when the class is initialized, by fixed indexes 0 to 4 in the
		/// "CHECKBOXES" list, so that list must hold at least five images.
		/// </summary>
		private static readonly Bitmap ENABLED_CHECK_SYMBOL = (Bitmap) images.getImage(1);
		private static readonly Bitmap DISABLED_CHECK_SYMBOL = (Bitmap) images.getImage(2);
		private static readonly Bitmap ENABLED_CHECK_BACKGROUND = (Bitmap) images.getImage(3);
		private static readonly Bitmap DISABLED_CHECK_BACKGROUND = (Bitmap) images.getImage(4);

		/// <summary>
		/// When true, drawBorder uses the disabled background bitmap; it does not depend on
		/// getEnabled.
		/// </summary>
		private bool disabledBackground = false;
		//if we want to paint the background of a disabled control


//*******************************************************************************
//*									constructor
//*******************************************************************************

		/** 
		 * Creates a new ColorizedFlatCheckBox control.
		 */
		public ColorizedFlatCheckBox(): base() {
			// The default size of 120x23 is set with layout suspended; resumeLayout(false) does
			// not force an immediate layout pass.
			setTextAlign(ContentAlignment.MIDDLE_LEFT);
			suspendLayout();
			try {
				setSize(120, 23);
			} finally {
				resumeLayout(false);
			}
		}

		/// <summary>
		/// Left-button-up is swallowed before the default window procedure; every other message
		/// passes through.
		/// </summary>
		public override void defWndProc(Message message) {
			switch (message.msg) {
				case WM_LBUTTONUP:
					return;
			}
			base.defWndProc (message);
		}

		/** 
		 * Indicates whether the control is in a checked state. 
		 */
		public virtual bool getChecked() {
			// Any state other than UNCHECKED, including indeterminate, counts as checked.
			return getCheckState() == CheckState.UNCHECKED? false: true;
		}

		public virtual void setChecked(bool value) {
			// Passes 1 or 0 on to setCheckState, which validates the value and repaints.
			if (value)
				setCheckState(1);
			else
				setCheckState(0);
		}

		/** 
		 * Indicates if the background of a disabled checkbox should be painted or not. 
		 */
		public virtual void setDisabledBackground(bool target) {
			disabledBackground = target;
		}

		/** 
		 * Indicates whether the control should change appearance when the user 
		 * checks it. 
		 */
		public virtual bool getAutoCheck() {
			return autoCheck;
		}

		public virtual void setAutoCheck(bool value) {
			autoCheck = value;
		}

		/** 
		 * Indicates whether the check box should allow checking of the 
		 * \linkND{CheckState.INDETERMINATE}. 
		 */
		public virtual bool getThreeState() {
			return threeState;
		}

		public virtual void setThreeState(bool value) {
			// Only a real change has effect. Toggling either way turns an indeterminate state into
			// checked and repaints.
			if (value != threeState) {
				threeState = value;
				if (getCheckState() == CheckState.INDETERMINATE)
					setCheckState(CheckState.CHECKED);
				invalidate();
			}
		}

		/** 
		 * Gets or sets the check state. 
		 */
		public virtual int getCheckState() {
			return checkState;
		}

		/// <summary>
		/// An invalid state throws before anything changes; repainting happens only when the value
		/// actually differs.
		/// </summary>
		public virtual void setCheckState(int value) {

			/**
			 * Appropriate State of the checkBox.
			 */
			if (!CheckState.valid(value))
				throw new WFCInvalidEnumException("value", value, java.lang.Class.FromType(typeof(CheckState)));

			if (checkState != value) {
				checkState = value;
				invalidate();
			}
		}

		/** 
		 * Gets or sets the location of the control's check box on the control. 
		 */
		public virtual int getCheckAlign() {
			return checkAlign;
		}

		public virtual void setCheckAlign(int value) {

			// Unlike setCheckState, a valid alignment always triggers a repaint, even if
			// unchanged.
			if (!ContentAlignment.valid(value))
				throw new WFCInvalidEnumException("value", value, java.lang.Class.FromType(typeof(ContentAlignment)));

			checkAlign = value;
			invalidate();
		}

		//**********************************************************************
		//                               Events
		//**********************************************************************

		public override void onGotFocus(Event @event) {
			base.onGotFocus(@event);
			// Text is bold while the control has focus and normal after focus is lost.
			setBold(true);
		}
		
		public override void onLostFocus(Event @event) {
			base.onLostFocus(@event);
			setBold(false);
		}

		/// <summary>
		/// The state is advanced by one modulo 2, so 0 becomes 1 and 1 becomes 0. The change event
		/// fires before the base click handlers run, so they see the new state.
		/// </summary>
		public override void onClick(Event @event) {
			int state = getCheckState();
			state++;
			state = state % 2;
			//no indeterminate state -> always 0 oder 1

			setCheckState(state);
			// Raised on every click, with a new empty event instead of the click event.
			onCheckChanged(new Event());
			base.onClick(@event);
		}

		//**********************************************************************
		//                              Methods
		//**********************************************************************
		
		/** 
		 * Overridden. Creates an owner-drawn button.
		 */
		public override CreateParams getCreateParams() {
			// Forces the native BUTTON class with owner-draw so the paint methods below produce
			// all visuals.
			CreateParams createParams = base.getCreateParams();

			createParams.className = "BUTTON";
			createParams.style |= BS_OWNERDRAW;

			return createParams;
		}

		public override bool processMnemonic(char c) {
			// A matching mnemonic on a selectable control reports success even when focus fails;
			// the click runs only when focus succeeds.
			if (isMnemonic(c, getText()) && canSelect()) {
				if (focus())
					onClick(Event.EMPTY);
				return true;
			}
			return false;
		}

		/** 
		 * Draws the checkBox inside rectangle.
		 */
		protected virtual Rectangle drawCheckBox(Graphics graphics, Rectangle rectangle, bool isFlat) {
			// First handle the placement.
			//
			if ((checkAlign & ALIGN_RIGHT) != 0)
				checkBox.x = rectangle.x + rectangle.width - checkBox.width;
			else if ((checkAlign & ALIGN_CENTER) != 0)
				checkBox.x = rectangle.x + (rectangle.width - checkBox.width) / 2;
			else
				checkBox.x = rectangle.x;

			// Vertical placement sets checkBox.y, which drawBorder uses together with checkBox.x.
			if ((checkAlign & ALIGN_BOTTOM) != 0)
				checkBox.y = rectangle.y + rectangle.height - checkBox.height;
			else if ((checkAlign & ALIGN_TOP) != 0)
				checkBox.y = rectangle.y;
			else
				checkBox.y = rectangle.y + (rectangle.height - checkBox.height) / 2;

			// Draw the checkBox
			//
			drawBorder(graphics, checkBox);

			// Now shrink back to the text rectangle and return it
			//
			if ((checkAlign & ALIGN_RIGHT) != 0)
				rectangle.width = rectangle.width - (checkBox.width + 2);
			else if ((checkAlign & ALIGN_CENTER) == 0) {
				// Left alignment: the text area starts after the box plus a 2-pixel gap. For
				// example, x 0 and width 120 become x 15 and width 105.
				rectangle.x = rectangle.x + (checkBox.width + 2);
				rectangle.width = rectangle.width - (checkBox.width + 2);
			}
			else if ((checkAlign & ALIGN_BOTTOM) != 0)
				rectangle.y = rectangle.y - checkBox.height;
			else if ((checkAlign & ALIGN_TOP) != 0) {
				// Top-centred box: the text area starts below the box and loses its height.
				rectangle.y = rectangle.y + checkBox.height;
				rectangle.height = rectangle.height - checkBox.height;
			}
			// seems to be hardcoded by windows, nothing better to say :)
			rectangle.inflate(-2, -2);

			// After inflate(-2,-2) the left-aligned example of 15,0,105,23 becomes 17,2,101,19.
			return rectangle;
		}

		/** 
		 * Draws the border of the checkBox.
		 */
		protected virtual void drawBorder(Graphics graphics, Rectangle checkBox) {
			// Three box-sized scratch bitmaps use red as their transparent colour so the layers
			// can be composited: background, then frame, then check mark.
			Bitmap background = new Bitmap(checkBox.width, checkBox.height);
			Bitmap check = new Bitmap(checkBox.width, checkBox.height);
			Bitmap border = new Bitmap(checkBox.width, checkBox.height);

			Graphics gBackground = background.getGraphics();
			background.setTransparent(true);
			background.setTransparentColor(Color.RED);
			Graphics gCheck = check.getGraphics();
			check.setTransparent(true);
			check.setTransparentColor(Color.RED);
			Graphics gBorder = border.getGraphics();
			border.setTransparent(true);
			border.setTransparentColor(Color.RED);

			// The background bitmap is chosen by disabledBackground, not by the enabled state.
			if (disabledBackground)
				gBorder.drawImage(DISABLED_CHECK_BACKGROUND, 0, 0);
			else
				gBorder.drawImage(ENABLED_CHECK_BACKGROUND, 0, 0);

			gBackground.drawImage(CHECKBOX_BORDER, 0, 0);

			// Drawn at the position computed from checkAlign.
			graphics.drawImage(border, checkBox.x, checkBox.y);
			// The background layer is drawn before the frame so the frame stays on top.
			graphics.drawImage(background, checkBox.x, checkBox.y);

			// Only CHECKED draws a symbol, so an indeterminate state looks unchecked. The enabled
			// state picks the symbol variant.
			if(checkState == CheckState.CHECKED) {
				if (getEnabled())
					gCheck.drawImage(ENABLED_CHECK_SYMBOL, 0, 0);
				else
					gCheck.drawImage(DISABLED_CHECK_SYMBOL, 0, 0);
				graphics.drawImage(check, checkBox.x, checkBox.y);
			}

			// Each Graphics is disposed before the bitmap it draws on.
			gBackground.dispose();
			background.dispose();

			gCheck.dispose();
			check.dispose();

			gBorder.dispose();
			border.dispose();
		}

		/// <summary>
		/// The raised style draws nothing.
		/// </summary>
		public override void paintRaised(Graphics graphics) {
		}

		/// <summary>
		/// The box is drawn first, and its returned rectangle then bounds the text and the focus
		/// rectangle, grown by 1 pixel.
		/// </summary>
		public override void paintFlat(Graphics graphics) {
			Rectangle rect = getClientRect();
			rect = drawCheckBox(graphics, rect, true);
			graphics.setBackColor(getBackColor());
			graphics.setTextColor(TEXT_COLOR);
			drawFace(graphics, rect);
			drawFocus(graphics, Rectangle.inflate(getTextRect(graphics, rect), 1, 1));
		}

		/// <summary>
		/// Same as paintFlat, but the back colour is set before the box is drawn.
		/// </summary>
		public override void paintSuperFlatUp(Graphics graphics) {
			Rectangle rect = getClientRect();
			graphics.setBackColor(getBackColor());
			rect = drawCheckBox(graphics, rect, true);
			graphics.setTextColor(TEXT_COLOR);
			drawFace(graphics, rect);
			drawFocus(graphics, Rectangle.inflate(getTextRect(graphics, rect), 1, 1));
		}

		/// <summary>
		/// Same sequence without setting the back colour.
		/// </summary>
		public override void paintSuperFlatDown(Graphics graphics) {
			Rectangle rect = getClientRect();
			rect = drawCheckBox(graphics, rect, true);
			graphics.setTextColor(TEXT_COLOR);
			drawFace(graphics, rect);
			drawFocus(graphics, Rectangle.inflate(getTextRect(graphics, rect), 1, 1));
		}

		/// <summary>
		/// The down style draws nothing.
		/// </summary>
		public override void paintDown(Graphics graphics) {
		}

		public void addOnCheckedChanged(EventHandler handler) {
			// Combining with a null delegate yields the handler itself, so the first subscription
			// needs no special case.
			checkedChanged = (EventHandler) com.ms.lang.Delegate.combine(checkedChanged, handler);
		}
		
		public void removeOnCheckedChanged(EventHandler handler) {
			checkedChanged = (EventHandler) com.ms.lang.Delegate.remove(checkedChanged, handler);
		}

		protected virtual void onCheckChanged(Event @event) {
			// Handlers receive this control as the sender.
			if (checkedChanged != null)
				checkedChanged.invoke(this, @event);
		}
	}
}//End namespace com.renvonix.ui
