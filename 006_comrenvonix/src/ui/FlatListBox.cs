/*
 * A flat-styled list box that takes its colours from the shared StyleSheet, re-applies them when
 * application settings change, and bolds an optional caption label while it has focus. When its
 * handle is created it rescales the item height for the screen DPI. If it sits inside a
 * StandardPage, it also sets up a tooltip that shows the full text of any item too wide for its
 * row. onMouseMove picks the item under the pointer and records its screen rectangle, and wndProc
 * moves the tooltip onto that rectangle when the tip is shown. Mouse moves on the page, or the
 * pointer leaving the list, hide it again. Control ID handling is passed to a
 * LocalizableControlAggregate.
 */
namespace com.renvonix.ui
{
	public class FlatListBox : com.ms.wfc.ui.ListBox, ILocalizableControl
	{
		#region Constructors/Destructors
		public FlatListBox()
		{
			// The handlers are built once and kept in fields, so onCreateHandle can attach these
			// same instances to the StandardPage.
			parentMouseMoveHandler = new com.ms.wfc.ui.MouseEventHandler(this, "parentMouseMove");
			parentMouseDownHandler = new com.ms.wfc.ui.MouseEventHandler(this, "parentMouseDown");
			aggregate = new LocalizableControlAggregate(this);
      
			// The native border is kept only when the XP flag is set and a manifest is reported as
			// installed; otherwise a fixed single border gives the flat look.
			this.setBorderStyle((FlatListBox.XPORLATER && FlatBase.isManifestInstalled) ? base.getBorderStyle() : com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
      
			this.setBackColor(StyleSheet.getSingleton().getWindowColor());
			this.setForeColor(StyleSheet.getSingleton().getStandardTextColor());

			// The handler is bound by method name, so a system setting change calls
			// refreshStyleSheetSettings; dispose calls the matching remove.
			com.ms.wfc.app.Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
		}

		#endregion Constructors/Destructors

		#region Methods

		public virtual int getAttributes()
		{
			return 0x02;
		}

		public virtual string getControlID()
		{
			return aggregate.getControlID();
		}

		public virtual void setBackgroundPainter(com.ms.wfc.ui.PaintEventHandler handler)
		{
		}

		public virtual void setControlID(string controlID)
		{
			aggregate.setControlID(controlID);
		}

		public override void dispose()
		{
			com.ms.wfc.app.Application.removeOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
 			toolTip = null;
 			base.dispose();
		}

		/// <summary>
		/// Copies all items and the selected items into two ordered sets and returns their set
		/// difference copied into an array. Because a set keeps each value once, duplicate items
		/// appear at most once, and the order comes from the set, not from the list.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getUnselectedItems()
		{
			com.fenvovio.jgl.OrderedSet allItems = new com.fenvovio.jgl.OrderedSet();
			com.fenvovio.jgl.algorithms.Copying.copy(new com.fenvovio.jgl.Array(getItems()), allItems);
			com.fenvovio.jgl.OrderedSet selectedItems = new com.fenvovio.jgl.OrderedSet();
			com.fenvovio.jgl.algorithms.Copying.copy(new com.fenvovio.jgl.Array(getSelectedItems()), selectedItems);
			com.fenvovio.jgl.Sequence unselectedItems = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(allItems.difference(selectedItems), unselectedItems);
			return unselectedItems;
		}

		/// <summary>
		/// Linear scan using item.Equals against each entry, so item must not be null when the list
		/// has entries.
		/// </summary>
		public virtual bool hasItem(object item)
		{
			for (int i = 0; i < getItems().Length; i++)
			{
				if (item.Equals(getItems()[i]))
				{
					return true;
				}
			}

			return false;
		}

		public virtual void setCaptionLabel(FlatLabel captionLabel)
		{
			this.captionLabel = captionLabel;
		}

		/// <summary>
		/// Acts only on a change, so repeated calls with the same value neither rebuild nor drop
		/// the tooltip.
		/// </summary>
		public virtual void enableLabelToolTips(bool value)
		{
			if (isLabelToolTip != value)
			{
				isLabelToolTip = value;
				initalizeTooltip(value);
			}
		}

		/// <summary>
		/// Enabling creates the tooltip once and leaves an existing one alone. Disabling hides it
		/// first if its window exists, then releases it, so the next enable builds a new one.
		/// </summary>
		public virtual void initalizeTooltip(bool value)
		{
            if (value)
            {
                if (toolTip == null)
                {
                    toolTip = new RenvonixToolTip();
                    toolTip.enableLabelToolTip(value);
                    // This also switches on the width check in onMouseMove, which is how
                    // onCreateHandle turns on label tips without calling enableLabelToolTips.
                    isLabelToolTip = value;
                }
            }
            else
            {
                if (toolTip != null && toolTip.getHandleCreated())
                {
                    activateToolTip(false);
                }

                toolTip = null;
            }
        }

		#endregion Methods

		#region Event Handlers

		public override void onCreateHandle(com.ms.wfc.core.Event @event)
		{
			this.adjustItemHeight();
			base.onCreateHandle(@event);
         
			// Tooltips are set up only when getStandardPage finds a StandardPage ancestor; it
			// returns null otherwise, so a list box placed elsewhere gets no label tips.
			com.ms.wfc.ui.Control parent = this.getStandardPage();
			if ((parent != null) && (parent is StandardPage))
			{
				initalizeTooltip(true);
            // Page mouse moves hide the tip once the pointer is outside the item rectangle, and
            // page clicks are forwarded to this list box's onMouseDown.
            if (XPORLATER)
            {
               parent.addOnMouseMove(parentMouseMoveHandler);
               parent.addOnMouseDown(parentMouseDownHandler);
            }
			}
		}

		public virtual void adjustItemHeight()
		{
			com.ms.wfc.ui.Graphics g = this.createGraphics();
 
			// The factor is getLogicalSizeY(1) divided by 96. If that returns 120, the factor is
			// 1.25 and a 13-pixel height becomes (int)(16.25 + 0.5) = 16; the + 0.5 rounds to the
			// nearest pixel.
			float rfY = g.getLogicalSizeY(1.0f) / FlatListBox.DPI_NORMAL_FONT;
			int newItemHeight = (int)(getItemHeight() * rfY + 0.5);
			setItemHeight(newItemHeight);
			g.dispose();

		}

		public override void onGotFocus(com.ms.wfc.core.Event @event)
		{
			base.onGotFocus(@event);

			if (captionLabel != null)
			{
				captionLabel.setBold(true);
			}
		}

    public override void onLostFocus(com.ms.wfc.core.Event Event)
		{
			base.onLostFocus(Event);

			if (captionLabel != null)
			{
				captionLabel.setBold(false);
			}
		}

    public override void onMouseLeave(com.ms.wfc.core.Event e)
		{
    	base.onMouseLeave(e);
      deactivateToolTip(); 
		}

		public override void onMouseMove(com.ms.wfc.ui.MouseEvent e)
		{
			base.onMouseMove(e);

			if (this.isLabelToolTip)
			{
				// A negative index means the pointer is off every item. That case, or staying on
				// the same item, resets lastIndex to -1, so the next move over that item runs the
				// check again.
				int i = indexFromPoint(e.x, e.y);

				if (i >= 0 && i != lastIndex)
				{
					displayRect = rectToScreen(getItemRect(i));

					// The tip is shown only when the item text, measured with this control, is
					// wider than its row. displayRect is recorded in screen coordinates either
					// way, for wndProc and deactivateToolTip.
					if (GraphicsHelper.getTextSize(this, getItem(i).ToString()).x > displayRect.width)
					{
						toolTip.setToolTip(this, getItem(i).ToString());
						toolTip.setPosition(displayRect);
						activateToolTip(true);
					}

					lastIndex = i;
				}
				else
				{
					lastIndex = -1;
				}
			}
		}

		public virtual void refreshStyleSheetSettings(System.Object source, com.ms.wfc.core.Event e)
		{
			this.setBackColor(StyleSheet.getSingleton().getListboxBackgroundColor());
			this.setForeColor(StyleSheet.getSingleton().getStandardTextColor());
		}
    
  	public sealed override void wndProc(com.ms.wfc.app.Message m)
		{
			// The base handling runs first. A tooltip show notification is then answered by moving
			// the tip to the top-left of displayRect, keeping its size and z-order, and returning
			// TRUE so that position holds. Without displayRect it returns FALSE and the default
			// placement applies.
			base.wndProc(m);

			switch (m.msg)
			{
				case com.ms.win32.User32.WM_NOTIFY:
				{
            // lParam points to an NMHDR whose code names the notification.
            com.ms.win32.NMHDR h = (com.ms.win32.NMHDR)com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.NMHDR)), m.lParam);
            switch (h.code)
            {
              case com.ms.win32.Constants.TTN_SHOW:
            	{
            		if (displayRect != null)
                {
                  com.ms.win32.User32.SetWindowPos(toolTip.getHandle(), 0, displayRect.x, displayRect.y, displayRect.width, displayRect.height, com.ms.win32.User32.SWP_NOSIZE | com.ms.win32.User32.SWP_NOZORDER | com.ms.win32.User32.SWP_NOACTIVATE);
                  m.result = com.ms.win32.Constants.TRUE;
                  
                }
                else
                {
                  m.result = com.ms.win32.Constants.FALSE;
                }
              }
            	break;
           	}  
				}
				break;
  		}
    }

		#endregion Event Handlers

		#region Internal Methods

		private void activateToolTip(bool value)
		{
			// The order differs by direction: on show the tip is activated before the message is
			// sent; on hide the message goes first.
			if (value == true)
			{
				if (toolTip != null)
				{
					toolTip.setActivate(true);
					toolTip.sendActivationMesg(true, this);
				}
			}
			else
			{
				if (toolTip != null)
				{
					toolTip.sendActivationMesg(false, this);
					toolTip.setActivate(false);
				}
			}
		}

    private void deactivateToolTip()
    {

      // Nothing is hidden unless a tip was positioned and the tooltip still exists.
      if (displayRect == null || toolTip == null)
        return;

      // Hides only once the pointer, in screen coordinates, has left displayRect. Clearing
      // lastIndex and displayRect lets the next item re-show the tip and makes wndProc answer
      // FALSE.
      if (toolTip.getHandleCreated() && !displayRect.contains(com.ms.wfc.ui.Control.getMousePosition()))
      {
        toolTip.sendActivationMesg(false, this);
        toolTip.setActivate(false);
        this.lastIndex = -1;
        displayRect = null;

      }
    }

    private com.ms.wfc.ui.Control getStandardPage()
    {
      // Walks up the parent chain to the nearest StandardPage and returns null if there is none.
      com.ms.wfc.ui.Control page = this.getParent();

      if (page == null)
        return page;

      while (!(page is StandardPage))
      {
        page = page.getParent();

        if (page == null)
          break;
      }

      return page;
    }

    #endregion

    private void parentMouseDown(object source, com.ms.wfc.ui.MouseEvent e)
    {
      // Clicks anywhere on the page are handled as if they were made on this list box.
      this.onMouseDown(e);
    }

    private void parentMouseMove(object source, com.ms.wfc.ui.MouseEvent e)
    {
      deactivateToolTip();
    }

		#region Data Members

		private readonly LocalizableControlAggregate aggregate = null;

		private FlatLabel captionLabel = null;

		private RenvonixToolTip toolTip = null;

        /// <summary>
        /// Screen rectangle of the last item under the pointer; wndProc places the tip on it and
        /// deactivateToolTip hides the tip once the pointer leaves it.
        /// </summary>
        private com.ms.wfc.ui.Rectangle displayRect = null;

		private bool isLabelToolTip = false;

		/// <summary>
		/// Index of the last item checked in onMouseMove, or -1 to force the next check.
		/// </summary>
		private int lastIndex = -1;

		
    /// <summary>
    /// Set this flag to true to invoke later runtime 
    /// enhancements for XP LookNFeel
    /// </summary>
    private static bool XPORLATER = true;
    
    private com.ms.wfc.ui.MouseEventHandler parentMouseMoveHandler = null;
    private com.ms.wfc.ui.MouseEventHandler parentMouseDownHandler = null;
		
    /// <summary>
    /// Reference DPI that adjustItemHeight scales item heights against.
    /// </summary>
    static float DPI_NORMAL_FONT = 96f;

		#endregion
    
    #region ClassInfo
    /// <summary>
    /// Adds the control ID property to those the base list box class info publishes.
    /// </summary>
    public new class ClassInfo : com.ms.wfc.ui.ListBox.ClassInfo
    {
      public override void getProperties(com.ms.wfc.core.IProperties properties)
      {
        base.getProperties( properties );
        properties.add( LocalizableControlAggregate.PROPERTY_CONTROL_ID );
      }
    }
    #endregion
    
	}
}
