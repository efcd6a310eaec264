using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.ui
{
    /// <summary>
    /// FlatComboBox -  a flat combo box.
    /// <p>
    /// </summary>
    [JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
    public class FlatComboBox : ComboBox, ILocalizableControl
    {
        /// <summary>
        /// This class encapsulates the property information about
        /// the FlatComboBox.
        /// </summary>
        [JavaFlags(41)]
        public class ClassInfo : ComboBox.ClassInfo
        {
            /// <summary>
            /// Adds the localization control ID to the properties the base combo box already
            /// exposes, so designers can set it alongside the standard ones.
            /// </summary>
            public override void getProperties(IProperties properties)
            {
                base.getProperties(properties);

                properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
            }
        } //End Inner Class ClassInfo

        private const int WM_CTLCOLORLISTBOX = 0x0134;

        /// <summary>
        /// Holds the control ID on behalf of this control; created in the constructor and never
        /// replaced.
        /// </summary>
        private readonly LocalizableControlAggregate aggregate;
        private FlatLabel captionLabel = null;
        private bool modifyListWidth = false;

        // Store off external event handlers for text string changed
        private EventHandler textStringChangedEventHandler;

        /// <summary>
        /// Screen DPI at which item heights are taken to be designed; scaleItemHeight divides the
        /// current DPI by this.
        /// </summary>
        private static float DPI_NORMAL_FONT = 96f;

        public FlatComboBox() : base()
        {
            this.aggregate = new LocalizableControlAggregate(this);
        }

        /** @return <code>int</code> The attributes for this component.
         * <p>Overwrites:
         * <p><a href="com.renvonix.ui.ILocalizableControl#getAttributes()">com.renvonix.ui.ILocalizableControl.getAttributes</a> in interface <a href="com.renvonix.ui.ILocalizableControl.html">com.renvonix.ui.ILocalizableControl</a></dl>
         **/
        public virtual int getAttributes()
        {
            // A combo box reports no localization attributes: it is neither multiline nor a
            // container.
            int attributes = 0;

            return attributes;
        } //End Method getAttributes

        /** @return <code>String</code> The controlID for this component.
         * <p>Overwrites:
         * <p><a href="com.renvonix.ui.ILocalizableControl#getControlID()">com.renvonix.ui.ILocalizableControl.getControlID</a> in interface <a href="com.renvonix.ui.ILocalizableControl.html">com.renvonix.ui.ILocalizableControl</a></dl>
         **/
        public virtual String getControlID()
        {
            String controlID = aggregate.getControlID();

            return controlID;
        } //End Method getControlID

        /** @param handler <code>PaintEventHandler</code> The handler to be invoked when painting the component.
         * <p>Overwrites:
         * <p><a href="com.renvonix.ui.ILocalizableControl#setBackgroundPainter(IPaintEventHandler)">com.renvonix.ui.ILocalizableControl.setBackgroundPainter</a> in interface <a href="com.renvonix.ui.ILocalizableControl.html">com.renvonix.ui.ILocalizableControl</a></dl>
         **/
        public virtual void setBackgroundPainter(PaintEventHandler handler)
        {
        } //End Method setBackgroundPainter

        /** @param controlID the controlID of the component
         * <p>Overwrites:
         * <p><a href="com.renvonix.ui.ILocalizableControl#setControlID(String)">com.renvonix.ui.ILocalizableControl.setControlID</a> in interface <a href="com.renvonix.ui.ILocalizableControl.html">com.renvonix.ui.ILocalizableControl</a></dl>
         **/
        public virtual void setControlID(String controlID)
        {
            aggregate.setControlID(controlID);
        } //End Method setControlID

        /// <summary>
        /// The entry shows name and carries value. It is selected only when value is non-null and
        /// equals selectionValue, so a null value never selects.
        /// </summary>
        public virtual void addHelperEntry(String name, Object value, Object selectionValue)
        {
           int itemIndex = this.addItem(new com.renvonix.utils.ComboBoxHelper(name, value));

           if (value != null && value.Equals(selectionValue)) 
           {
               setSelectedIndex(itemIndex);
           }

        }

        /// <summary>
        /// Boxes both ints so equality is by value, not by reference.
        /// </summary>
        public virtual void addHelperEntry(String name, int value, int selectionValue) 
        {
            addHelperEntry(name, new java.lang.Integer(value), new java.lang.Integer(selectionValue));
        }

        public virtual void addOnTextStringChanged(EventHandler eventHandler) 
        {
            // Handlers are combined into one delegate and run from onTextStringChanged, which is
            // only called when focus is lost.
            textStringChangedEventHandler = (EventHandler)com.ms.lang.Delegate.combine(textStringChangedEventHandler, eventHandler);
        }

        public virtual Object getSelectedHelperObject() 
        {
            // Returns null when nothing is selected or the selected item is not a ComboBoxHelper.
            return (!(this.getSelectedItem() is com.renvonix.utils.ComboBoxHelper)) ? null : ((com.renvonix.utils.ComboBoxHelper)this.getSelectedItem()).getValue();
        }

        /**
		 * Overridden method because the ComboBox getText() returns
		 * a string, that is decoded by default using Cp1252 to
         * convert it from WFC unicode. 
		 * @see com.ms.wfc.ui.Control#getText()
		 */
        public override String getText()
        {
            String temp = base.getText();

            // Despite its name, lcid holds an ANSI code page, not a locale ID.
            int lcid = com.ms.wfc.app.Application.getCurrentLocale().getDefaultAnsiCodePage();
            String tempStr = com.renvonix.utils.CharacterEncoder.getUnicodeString(temp, lcid);

            return tempStr;
        }

        public virtual void removeOnTextStringChanged(EventHandler eventHandler) 
        {
            textStringChangedEventHandler = (EventHandler)com.ms.lang.Delegate.remove(textStringChangedEventHandler, eventHandler);
        }

        /// <summary>
        /// Selects the first entry whose value equals the argument and returns its index, or -1 if
        /// there is no match. Every item must be a ComboBoxHelper with a non-null value, or the
        /// cast or Equals call throws.
        /// </summary>
        public virtual int setSelectedHelper(Object value)
        {
            int i;

            for (i = 0; i < this.getItemCount(); i++)
            {
                com.renvonix.utils.ComboBoxHelper comboBoxHelper = (com.renvonix.utils.ComboBoxHelper)this.getItem(i);

                if (comboBoxHelper.getValue().Equals(value))
                {
                    this.setSelectedIndex(i);
                    return i;
                }
            }
            return -1;
        }

        public virtual void setCaptionLabel(FlatLabel captionLabel) 
        {
            this.captionLabel = captionLabel;
        }

        /**
		 * This control does not automatically expand the list box when "longer" items are added.
		 * If this property is set to true, and a new item is added that is longer than any
		 * currently in the list, the list will expand.
		 * Specifically, if true, then every time the whne the dropdown list is shown, the item
		 * with the largest width is found.  If this width is greater than the current list box width,
		 * the list has this new width set.  If it is less, the list width remains the same.
		 * Note that this is a feature implemented at the framework level (here), NOT at the window
		 * subsystem level.
		 */
        public virtual void setVariableListWidth(bool value) 
        {
            this.modifyListWidth = value;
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
            // External handlers see the final text before the base lost-focus handling runs.
            onTextStringChanged(@event);
            base.onLostFocus(@event);
            if (captionLabel != null) 
            {
				captionLabel.setBold(false);
            }
        }

        [JavaFlags(20)]
        public sealed override void wndProc(Message message) 
        {
            int hwnd = - 1;
            RECT rect = new RECT();

            // The list box sends this message just before it paints, which is the point where its
            // width can still change. The list window's handle arrives in lParam.
            if ((message.msg == WM_CTLCOLORLISTBOX) && modifyListWidth) 
            {
                hwnd = message.lParam;
                int maxWidth = this.getMaxWidth();

                com.ms.wfc.win32.Windows.GetWindowRect(hwnd, rect);
                // Only widens, and only when the measured width exceeds the combo box's own width.
                // Height and position stay as they were.
                if (getWidth() < maxWidth) 
                {
                    com.ms.win32.User32.MoveWindow(hwnd, rect.left, rect.top, maxWidth, rect.bottom - rect.top, true);
                }
            }
            base.wndProc(message);
        }

        private void addComboBoxHelperEntry(com.renvonix.utils.ComboBoxHelper entry) 
        {
        }

        /// <summary>
        /// Width of the widest item text in the current font, plus one average character width and
        /// a vertical scroll bar width, so the longest item is not clipped. With no items the
        /// result is -1 plus that padding.
        /// </summary>
        private int getMaxWidth() 
        {
            Object[] items = getItems();
            com.ms.wfc.ui.Graphics graphics = createGraphics();
            int maxWidth = -1;

            int j;
            
            for (j = 0; j < items.Length; j++) 
            {
                int length = graphics.getTextSize(items[j].ToString()).x;

                if (length >= maxWidth) 
                {
                    maxWidth = length;
                }
            }

            // Example: widest item 120 px, average character width 7, scroll bar 17 gives 144.
            maxWidth += graphics.getFont().getFontMetrics().averageWidth + SystemInformation.getVertScrollBarWidth();

            graphics.dispose();

            return maxWidth;
        }

        private String getSelectedString(String @string) 
        {
            // Doubles the first ampersand, so "A&B" becomes "A&&B" and does not show as a
            // mnemonic.
            return hasAmpersandIn(@string) ? insertAmpersandAt(@string.IndexOf('&'), @string) : @string;
        }

        private bool hasAmpersandIn(String @string) 
        {
            return (@string.IndexOf('&') != -1);
        }

        private String insertAmpersandAt(int position, String @string) 
        {
            String newString1 = (@string.Substring(0, position) + "&");
            String newString2 = (newString1 + @string.Substring(position));

            return newString2;
        }

        private void onTextStringChanged(Event @event) 
        {
            if (textStringChangedEventHandler != null) 
            {
                textStringChangedEventHandler.invoke(this, @event);
            }
            // Clears the text highlight left after focus is lost. If the control rejects the
            // selection change, the exception is ignored.
            try 
            {
                setSelectionStart(0);
                setSelectionEnd(0);
            } 
            catch (com.ms.wfc.core.WFCInvalidArgumentException exception) 
            {
            }
        }

        [JavaFlags(4)]
        public virtual void scaleItemHeight()
        {
			Graphics graphics = null;
			try 
			{
				graphics = Graphics.createScreenGraphics();
				Font font = graphics.getFont();
				graphics.setFont(this.getFont());
				// Ratio of the current screen DPI to 96. At 120 DPI it is 1.25, so an item height
				// of 16 becomes 20 after adding 0.5 and truncating.
				float dpiScale = graphics.getLogicalSizeY(1.0F) / DPI_NORMAL_FONT;
				int scaledItemHeight = Utilities.doubleToInt(getItemHeight() * dpiScale + 0.5);
				setItemHeight(scaledItemHeight);
				// Restores the screen graphics font that was swapped for this control's font to
				// measure.
				graphics.setFont(font);
			} 
			finally 
			{
				if (graphics != null) 
				{
					graphics.dispose();
				}
			}
        }
    }
}
