using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.ms.win32;

namespace com.renvonix.ui
{    
    /// <summary>
    /// A simple control that supports scrolling of an object.
    /// </summary>
    public class ScrollViewer : com.ms.wfc.ui.UserControl, INonLocalizable
    {
        private const int SB_HORZ = 0;
        private const int SB_VERT = 1;
        private const int SB_THUMBPOSITION = 4;
        private const int SIF_RANGE = 1;
        private const int SIF_POS = 4;
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;

        private com.ms.wfc.core.Container components;
        private com.ms.wfc.ui.Control contents;

        /// <summary>
        /// Creates a scroll viewer with no contents.  Use setContents to set the 
        /// contents after construction.
        /// </summary>
        public ScrollViewer()
        {
            components = new com.ms.wfc.core.Container();

            initForm();

            setVisible(true);
        }

        /// <summary>
        /// Creates a scroll viewer for the given control.
        /// </summary>
        /// <param name="contents">The control to scroll</param>
        public ScrollViewer(com.ms.wfc.ui.Control contents)
            : this()
        {
            setContents(contents);
            // The field is assigned after setContents, so that call still sees the old contents
            // (null) and adds the control.
            this.contents = contents;
        }

        /// <summary>
        /// Gets the range of the horizontal scroll bar.
        /// </summary>
        /// <returns>The horizontal range</returns>
        public virtual int getHorizontalRange()
        {
            int[] pMinPos = new int[1];
            int[] pMaxPos = new int[1];

            // Range is max minus min as reported by Win32, so a bar set to 0..100 reports 100, not
            // 101.
            User32.GetScrollRange(getHandle(), SB_HORZ, pMinPos, pMaxPos);
            int range = pMaxPos[0] - pMinPos[0];

            return range;
        }

        /// <summary>
        /// Gets the range of the vertical scroll bar.
        /// </summary>
        /// <returns>The vertical range</returns>
        public virtual int getVerticalRange()
        {
            int[] pMinPos = new int[1];
            int[] pMaxPos = new int[1];

            User32.GetScrollRange(getHandle(), SB_VERT, pMinPos, pMaxPos);
            int range = pMaxPos[0] - pMinPos[0];

            return range;
        }

        /// <summary>
        /// Gets the horizontal scroll position.
        /// </summary>
        /// <returns>The horizontal scroll position</returns>
        public virtual int getHorizontalPosition()
        {
            com.ms.win32.SCROLLINFO scrollInfo = new com.ms.win32.SCROLLINFO();
            scrollInfo.fMask = SIF_POS;
            User32.GetScrollInfo(getHandle(), SB_HORZ, scrollInfo);
            int retVal = scrollInfo.nPos;

            return retVal;
        }

        /// <summary>
        /// Gets the vertical scroll position.
        /// </summary>
        /// <returns>The vertical scroll position</returns>
        public virtual int getVerticalPosition()
        {
            com.ms.win32.SCROLLINFO scrollInfo = new com.ms.win32.SCROLLINFO();
            scrollInfo.fMask = SIF_POS;
            User32.GetScrollInfo(getHandle(), SB_VERT, scrollInfo);
            int retVal = scrollInfo.nPos;

            return retVal;
        }

        /// <summary>
        /// Sets the vertical scroll position.
        /// </summary>
        /// <param name="value">The new vertical position</param>
        public virtual void setVerticalPosition(int value)
        {
            // Sends a thumb-position scroll message so the control's own scroll handling moves the
            // contents too. MAKEWPARAM packs the position into the high 16 bits, so values beyond
            // that width do not survive.
            sendMessage(WM_VSCROLL, com.ms.win32.Win32Lib.MAKEWPARAM(SB_THUMBPOSITION, value), 0);
        }

        /// <summary>
        /// Sets the horizontal scroll position.
        /// </summary>
        /// <param name="value">The new horizontal position</param>
        public virtual void setHorizontalPosition(int value)
        {
            // Same as the vertical setter: the position travels in the high word of WPARAM and is
            // limited to 16 bits.
            sendMessage(WM_HSCROLL, com.ms.win32.Win32Lib.MAKEWPARAM(SB_THUMBPOSITION, value), 0);
        }

        /// <summary>
        /// Sets the range of the horizontal scroll bar.
        /// </summary>
        /// <param name="minimum">The minimum value of the range</param>
        /// <param name="maximum">The maximum value of the range</param>
        public virtual void setHorizontalRange(int minimum, int maximum)
        {
            com.ms.win32.SCROLLINFO scrollInfo = new com.ms.win32.SCROLLINFO();
            scrollInfo.fMask = SIF_RANGE;
            scrollInfo.nMin = minimum;
            scrollInfo.nMax = maximum;
            // Only the range is changed (SIF_RANGE); the position is left as is, and the bar is
            // not redrawn here because the redraw flag is false.
            User32.SetScrollInfo(getHandle(), SB_HORZ, scrollInfo, false);
        }

        /// <summary>
        /// Sets the range of the vertical scroll bar.
        /// </summary>
        /// <param name="minimum">The minimum value of the range</param>
        /// <param name="maximum">The maximum value of the range</param>
        public virtual void setVerticalRange(int minimum, int maximum)
        {
            com.ms.win32.SCROLLINFO scrollInfo = new com.ms.win32.SCROLLINFO();
            scrollInfo.fMask = SIF_RANGE;
            scrollInfo.nMin = minimum;
            scrollInfo.nMax = maximum;
            User32.SetScrollInfo(getHandle(), SB_VERT, scrollInfo, false);
        }

        /// <summary>
        /// Disposes of the object.
        /// </summary>
        public override void dispose()
        {
            base.dispose();
            components.dispose();
        }

        private void initForm()
        {
            setBackColor(com.ms.wfc.ui.Color.WHITE);
            setDock(com.ms.wfc.ui.DockStyle.FILL);
            setSize(new com.ms.wfc.ui.Point(300, 300));
            setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_3D);
            setAutoScroll(true);

            // Raw control style flags passed by number; keep their values and order together,
            // since the third call clears a flag the first two leave set.
            setStyle(2, true);
            setStyle(128, true);
            setStyle(4, false);
        }

        /// <summary>
        /// Sets the control to scroll.
        /// </summary>
        /// <param name="contents">The control to scroll.</param>
        public virtual void setContents(com.ms.wfc.ui.Control contents)
        {
            // Setting the same control again is a no-op and keeps the existing child list. A null
            // argument throws here, because Equals is called on it.
            if (!contents.Equals(this.contents))
            {
                // Replaces all child controls, so the viewer only ever holds the one scrolled
                // control.
                setNewControls(new com.ms.wfc.ui.Control[] { contents });
                this.contents = contents;
            }
        }
    }
}
