/*
 * An edit box that keeps its control ID in a LocalizableControlAggregate, reports vertical
 * resizing only when multiline, and re-decodes its text through CharacterEncoder with the current
 * locale's ANSI code page. While it has focus, its optional caption label is bold and all its text
 * is selected. setProcessInputKey(true) makes the key codes 9, 27 and 13 count as input keys and
 * swallows them in onKeyPress.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
    [JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
    public class FlatEdit : Edit, ILocalizableControl
    {
        [JavaFlags(41)]
        public class ClassInfo : Edit.ClassInfo
        {
            public override void getProperties(IProperties properties)
            {
                base.getProperties(properties);

                properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
            }
        }
        private readonly LocalizableControlAggregate aggregate;
        private FlatLabel captionLabel = null;
        /// <summary>
        /// Off by default; when true, the three codes in isProcessInputKey are claimed by this
        /// control through isInputKey and marked handled in onKeyPress.
        /// </summary>
        private bool processInputKey = false;
        public FlatEdit()
            : base()
        {
            this.processInputKey = false;
            this.aggregate = new LocalizableControlAggregate(this);
        }
        public virtual int getAttributes()
        {
            // A single-line edit reports no attributes (0); a multiline one reports only
            // ATTRIBUTE_CAN_RESIZE_VERTICAL.
            int attributes = (getMultiline() ? ILocalizableControl.ATTRIBUTE_CAN_RESIZE_VERTICAL : 0);

            return attributes;
        }
        public virtual String getControlID()
        {
            String controlID = aggregate.getControlID();

            return controlID;
        }
        public virtual void setBackgroundPainter(PaintEventHandler handler) { }
        public virtual void setControlID(String controlID)
        {
            aggregate.setControlID(controlID);
        } //End Method setControlID
        /**
	     * Overridden method because the Edit getText() returns
	     * a string, that is decoded by default using Cp1252 to
         * convert it from WFC unicode. 
	     * @see com.ms.wfc.ui.Control#getText()
	     */
        public override String getText()
        {
            String temp = base.getText();

            // lcid holds the default ANSI code page of the current locale, not a locale ID, and
            // that code page is what getUnicodeString receives.
            int lcid = com.ms.wfc.app.Application.getCurrentLocale().getDefaultAnsiCodePage();
            String tempStr = com.renvonix.utils.CharacterEncoder.getUnicodeString(temp, lcid);

            return tempStr;
        }
        public virtual void setCaptionLabel(FlatLabel captionLabel) { this.captionLabel = captionLabel; }
        public virtual void setProcessInputKey(bool processInputKey) { this.processInputKey = processInputKey; }
        [JavaFlags(4)]
        public override void onGotFocus(Event @event)
        {
            base.onGotFocus(@event);
            // Runs after the base handler so the whole text is selected each time the box gains
            // focus.
            selectAll();

            if (captionLabel != null)
            {
                (captionLabel).setBold(true);
            }
        }
        [JavaFlags(4)]
        public override void onLostFocus(Event @event) 
        {
            base.onLostFocus(@event);
            if (this.captionLabel != null)
            {
                (captionLabel).setBold(false);
            }
        }
        [JavaFlags(4)]
        public override void onKeyPress(KeyPressEvent @event)
        {
            base.onKeyPress(@event);
            // The base sees the key first; the event is then marked handled, but only for the
            // three codes and only while processInputKey is set.
            if (this.processInputKey && isProcessInputKey(@event.keyChar))
            {
                @event.handled = true;
            }
        }
        [JavaFlags(4)]
        public override bool isInputKey(int keyData) 
        {
            if (this.processInputKey && isProcessInputKey(keyData))
            {
                return true;
            }
            return base.isInputKey(keyData);
        }
        /// <summary>
        /// Matches exact values only, so any keyData carrying extra bits falls to false.
        /// </summary>
        private bool isProcessInputKey(int keyData) 
        {
            switch (keyData) 
            {
                case 9:
                case 27:
                case 13:
                return true;
            default:
                return false;
           }
        }
    }
}
