using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.renvonix.executive.locale;

namespace com.renvonix.ui
{
    /// <summary>
    /// This is a font control that handles both display and changing of fonts.
    /// </summary>
    public class FontDisplayButton : LocalizableUserControl, ILocalizableCompoundControl
    {
        /// <summary>
        /// Holds the font exactly as last passed to setFont, so getFont returns the caller's object
        /// rather than the base control's.
        /// </summary>
        private Font font = Font.DEFAULT_GUI;
        private EventHandler m_FontChanged;
        private Container components;
        private FlatButton fontButton;
        private FlatLabel fontDisplayLabel;
        private RenvonixToolTip toolTip1;

        public FontDisplayButton()
        {
            components = new Container();
            fontButton = new FlatButton();
            fontDisplayLabel = new FlatLabel();
            // The tooltip is registered with components, so disposing the container in dispose
            // also releases it.
            toolTip1 = new RenvonixToolTip(components);
            initForm();
        }

        public override Font getFont()
        {
            return this.font;
        }

        public override void setFont(Font font)
        {
            base.setFont(font);
            this.font = font;
            // A null font is still stored and still raises FontChanged, but the label text and
            // tooltip keep whatever they showed last.
            if (font != null)
            {
                string s = font.getName();
                // Builds text such as "Arial, 10 pt (0.139", 3.528mm)": the point size is rounded
                // to a whole number and the inch and millimetre sizes are shown to three decimals.
                s = s + ", " + java.lang.Math.round(font.getSize(8)) + " pt (" + (Value.formatNumber((double)font.getSize(5), 3) + "\", " + Value.formatNumber((double)font.getSize(6), 3)) + "mm)";
                this.fontDisplayLabel.setFont(font);
                this.fontDisplayLabel.setText(s);
                this.toolTip1.setToolTip(this.fontDisplayLabel, s);
            }
            // Raised on every call, including the one from initForm and when the font did not
            // change, so subscribers must tolerate repeats.
            this.onFontChanged(Event.EMPTY);
        }

        /// <summary>The result the button gives the dialog it sits in when pressed.</summary>
        public virtual void setDialogResult(int dialogResult)
        {
            fontButton.setDialogResult(dialogResult);
        }

        public override void setEnabled(bool enabled)
        {
            base.setEnabled(enabled);
            // Child controls do not follow the enabled state on their own, so the label and the
            // glyph button are switched one by one.
            for (int i = 0; i < getControlCount(); i++)
            {
                getControl(i).setEnabled(enabled);
            }
            invalidate();
        }
        /// <summary>
        /// Method for adding the subscriber.
        /// </summary>
        /// <param name="value">Subscriber.</param>
        public virtual void addOnFontChanged(EventHandler value)
        {
            this.m_FontChanged = (EventHandler)com.ms.lang.Delegate.combine(this.m_FontChanged, value);
        }

        /// <summary>
        /// Method for removing the subscriber.
        /// </summary>
        /// <param name="value">Subscriber.</param>
        public virtual void removeOnFontChanged(EventHandler value)
        {
            this.m_FontChanged = (EventHandler)com.ms.lang.Delegate.remove(this.m_FontChanged, value);
        }

        /// <summary>
        /// Fires the Font changed event to the subscribers.
        /// </summary>
        /// <param name="event">Event.</param>
        public virtual void onFontChanged(Event @event)
        {
            if (this.m_FontChanged != null)
            {
                this.m_FontChanged.invoke(this, @event);
            }
        }

        /// <summary>
        /// Shows the font dialog when the button is clicked.  Note that
        /// we do not clone the font in the dialog in case the user has
        /// disabled cloning
        /// </summary>
        /// <param name="source">Sender of the event.</param>
        /// <param name="event">Event.</param>
        private void onFontButtonClick(object source, Event @event)
        {
            FontDialog fontDialog = new FontDialog();
            // The dialog is seeded with the current font so it opens on the present selection.
            fontDialog.setFont(font);
            //show only scalable font types
            fontDialog.setScalableOnly(true);
            // Cancelling leaves the font unchanged and raises no event.
            if (fontDialog.showDialog() == DialogResult.OK)
            {
                setFont(fontDialog.getFont());
            }
        }

        /// <summary>
        /// Releases resources used by the container.
        /// </summary>
        public override void dispose()
        {
            // The base control is released first and the component container after it.
            base.dispose();
            Container container1 = this.components;
            container1.dispose();
        }

        private const string GLYPH = "A";
        /// <summary>
        /// The button caption is drawn in this symbol font, so GLYPH shows as a symbol and not as a
        /// letter.
        /// </summary>
        private static readonly Font GLYPH_FONT = new Font("Wingdings", 9.75f, FontSize.POINTS);

        /// <summary>
        /// This method initializes the visual design.
        /// </summary>
        private void initForm()
        {
            // Runs before the child layout below and raises FontChanged while the control is still
            // being built.
            this.setFont(Font.DEFAULT_GUI);
            this.setSize(new Point(191, 22));
            this.setText(LString.getLocalizedString("RENVONIX_FONTDISPLA"));
            
            // Docking decides the real layout; the fixed location and size only matter until the
            // control first lays out.
            this.fontButton.setDock(ControlDock.RIGHT);
            this.fontButton.setLocation(new Point(168, 0));
            this.fontButton.setSize(new Point(23, 22));
            this.fontButton.setTabIndex(0);
            this.fontButton.setFont(GLYPH_FONT);
            this.fontButton.setText(GLYPH);
            this.fontButton.addOnClick(new EventHandler(this, "onFontButtonClick"));
            
            this.fontDisplayLabel.setDock(ControlDock.FILL);
            this.fontDisplayLabel.setSize(new Point(168, 22));
            this.fontDisplayLabel.setTabIndex(1);
            this.fontDisplayLabel.setTabStop(false);
            this.fontDisplayLabel.setText(LString.getLocalizedString("RENVONIX_FONT_2"));
            this.fontDisplayLabel.setBorderStyle(BorderStyle.FIXED_3D);

            this.toolTip1.setActivate(true);
            
            // The order sets the z-order, and with the fill label listed first the right-docked
            // button keeps its strip.
            setNewControls(new Control[] { fontDisplayLabel, fontButton });
        }

        /// <summary>
        /// This class handles the custom serialization of the class.
        /// </summary>
        public new class ClassInfo : global::com.renvonix.ui.LocalizableUserControl.ClassInfo
        {
            /// <summary>Describes the Font property.</summary>
            public readonly static PropertyInfo font;

            /// <summary>Describes the FontChanged event.</summary>
            public readonly static EventInfo fontChanged = new EventInfo(java.lang.Class.FromType(typeof(FontDisplayButton)), "fontChanged", java.lang.Class.FromType(typeof(EventHandler)));

            /// <summary>
            /// Gets the properties defined by this class.  Extenders
            ///    should call our inherited method to pick up properties
            ///    defined by other classes and add their own properties
            ///    to the list returned by the base class.
            /// </summary>
            /// <param name="props">The current list of properties</param>
            public override void getProperties(IProperties props)
            {
                // The base properties are added first, so this class's entry comes after the
                // inherited ones.
                base.getProperties(props);
                props.add(FontDisplayButton.ClassInfo.font);
            }
            /// <summary>
            /// Gets the events defined by this class.  Extenders
            ///    should call our inherited method to pick up events
            ///    defined by other classes and add their own events
            ///    to the list returned by the base class.
            /// </summary>
            /// <param name="events">The current list of events</param>
            public override void getEvents(IEvents events)
            {
                base.getEvents(events);
                events.add(FontDisplayButton.ClassInfo.fontChanged);
            }
        }
    }
}
