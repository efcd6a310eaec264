using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
    public class HandlePanel : Panel, INonLocalizable
    {
        public HandlePanel(Control contents) {
            contentPanel = new Panel();
            // Must run before the content panel is placed, because the placement reads
            // handleHeight.
            setTextHeight(contents.getText());
            // The content panel sits 3 pixels in from every edge, just under the caption strip of
            // handleHeight pixels.
            contentPanel.setLocation(3, handleHeight + 3);
            var size = getSize();
            contentPanel.setSize(size.x - 6, size.y - handleHeight - 6);
            contentPanel.setTabStop(false);
            setContents(contents);
            setNewControls(new Control[] { contentPanel });
            setTabStop(false);
            setDock(ControlDock.FILL);
            setBackColor(BACKGROUND_COLOR);
            
            addOnPaint(new PaintEventHandler(this, "onPaintHandle"));
            // Ties the panel to an application-wide event; dispose removes the handler so the
            // panel is not kept reachable.
            Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
        }

        public override int GetHashCode()
        {
            // Follows the contents so that the hash agrees with Equals, which compares contents.
            return contents == null
                ? base.GetHashCode()
                : (contents is string ? contents.GetHashCode() : contents.GetHashCode());
        }

        /// <summary>
        /// Releases resources being used by this object.
        /// </summary>
        public override void dispose()
        {
            Application.removeOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
            base.dispose();
        }

        public override bool Equals(object candidate)
        {
            // A HandlePanel equals another with equal contents, and also equals the bare contents
            // object itself.
            return candidate is HandlePanel
                ? object.Equals(((HandlePanel)candidate).contents, contents)
                : (candidate == null || !candidate.Equals(contents)
                    ? false
                    : true);
        }

        /// <summary>
        /// Gets the contained <c>Control</c> which has been added as the
        /// content component.
        /// </summary>
        /// <returns>the contained <c>Control</c>, null if not yet set.</returns>
        public virtual Control getContent()
        {
            return contents;
        }

        /// <inheritdoc /> 
        public override void onResize(Event @event)
        {
            base.onResize(@event);
            var size = getSize();
            if (contentPanel != null)
            {
                // The bottom margin here is 3 and not the 6 used in the constructor, so the
                // content panel grows by 3 pixels at the first resize.
                contentPanel.setSize(size.x - 6, size.y - handleHeight - 3);
            }
        }

        /// <summary>
        /// Sets the content Control of this handle panel to be the one provided.
        /// Note that a Control can belong to one and only one container. This means
        /// that a Control cannot be added simultaneously to a HandlePanel and another
        /// container, such as a Form. As such, setContents actually removes the
        /// 'contents' Control from the parent container and adds it to this handle
        /// panel. Care should be taken to monitor and control this behavior.
        /// </summary>
        /// <param name="contents">The Control to be contained by the handle panel.</param>
        public virtual void setContents(Control contents)
        {
            this.contents = contents;
            if (contents == null)
            {
                contentPanel.setControls(new Control[0]);
            }
            else
            {
                // Adding the control to contentPanel takes it out of any previous parent and fills
                // the panel with it.
                contents.setDock(ControlDock.FILL);
                contentPanel.setControls(new Control[] { contents });
            }
        }

        #region Event Handlers

        public virtual void refreshStyleSheetSettings(object source, Event @event)
        {
            // These values are static, so a settings change updates the shared caption style for
            // every HandlePanel.
            ACTIVE_CAPTION_PEN      = StyleSheet.getSingleton().getStandardPen(10);
            ACTIVE_CAPTION_BRUSH    = StyleSheet.getSingleton().getStandardBrush(3);
            BACKGROUND_COLOR        = StyleSheet.getSingleton().getToolbarColor();
            CAPTION_FONT            = StyleSheet.getSingleton().getCaptionFont();
            CAPTION_TEXT_COLOR      = StyleSheet.getSingleton().getExplorerBorderColor();
            setBackColor(BACKGROUND_COLOR);
        }

        #endregion

        #region helper functions

        private void setTextHeight(string title)
        {
            setText(title);
            var graphics = createGraphics();
            // Measures a sample string in the caption font; the height plus 5 pixels of padding
            // gives the height of the caption strip.
            graphics.setFont(CAPTION_FONT);
            var value = graphics.getTextSize(DUMMY_STRING);
            // For example, text 13 pixels high gives a 18 pixel strip.
            handleHeight = value.y + 5;
            graphics.dispose();
        }

        #endregion

        #region static members

        private static Brush ACTIVE_CAPTION_BRUSH = StyleSheet.getSingleton().getStandardBrush(3);
        private static Pen ACTIVE_CAPTION_PEN = StyleSheet.getSingleton().getStandardPen(10);
        private static Color BACKGROUND_COLOR = StyleSheet.getSingleton().getToolbarColor();
        private static Font CAPTION_FONT = StyleSheet.getSingleton().getCaptionFont();
        private static Color CAPTION_TEXT_COLOR = StyleSheet.getSingleton().getExplorerBorderColor();
        private static string DUMMY_STRING = "Dummy";

        private Control contents;
        private Panel contentPanel;
        private int handleHeight;

        #endregion

        #region Event Handlers

        private void onPaintHandle(object sender, PaintEvent @event)
        {
            var graphics = @event.graphics;
            var pen = graphics.getPen();
            var brush = graphics.getBrush();
            var clientRect = getClientRect();
            clientRect.x = clientRect.x + 3;
            clientRect.y = clientRect.y + 2;
            clientRect.height = handleHeight;
            graphics.setBrush(ACTIVE_CAPTION_BRUSH);
            graphics.setPen(ACTIVE_CAPTION_PEN);
            graphics.setBackColor(BACKGROUND_COLOR);
            // The separator is drawn 3 pixels above the bottom of the caption strip.
            graphics.drawLine(
                clientRect.x,                   clientRect.y + clientRect.height - 3,
                clientRect.x + clientRect.width - 3, clientRect.y + clientRect.height - 3);
            
            graphics.setTextColor(CAPTION_TEXT_COLOR);
            graphics.setFont(CAPTION_FONT);
            // With no contents the caption is empty; the caption text comes from the hosted control
            // and not from this panel.
            graphics.drawString(contents == null ? "" : contents.getText(), clientRect.x, clientRect.y);

            // The original pen and brush are put back because the Graphics object belongs to the
            // paint event.
            graphics.setBrush(brush);
            graphics.setPen(pen);
        }

        #endregion
    }
}
