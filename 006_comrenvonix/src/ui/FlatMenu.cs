/*
 * Provides an abstract owner-drawn menu control that holds a list of command adapters, with null
 * entries acting as separators. It shows itself by attaching to the parent of a given control at a
 * screen position. The constructor keeps only required commands and tidies the separators, and
 * show raises onPopup, which notifies the adapters and then the popup listeners before the menu
 * becomes visible. The index stored by setSelectedIndex drives showFlyout, which opens a nested
 * FlyoutMenu for the selected adapter's sub adapters and keeps it in subMenu until that menu
 * reports closing. An execute from the flyout closes this menu and is passed on to this menu's own
 * execute listeners, while hit tests and mouse moves follow the subMenu chain downward.
 */
using SWFC = com.ms.wfc.ui;
using SWFCCore = com.ms.wfc.core;
using com.ms.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.ui
{
    [JavaInterfaces("1;com/renvonix/ui/INonLocalizable;")]
    abstract public class FlatMenu : SWFC.UserControl, INonLocalizable
    {
        /// <summary>
        /// These are read once from the style sheet singleton when the class is initialized and are
        /// shared by every instance.
        /// </summary>
        public static SWFC.Color BACKGROUND_COLOR = StyleSheet.getSingleton().getMenuColor();
        public static SWFC.Color TEXT_COLOR = StyleSheet.getSingleton().getMenuTextColor();
        public static SWFC.Color INACTIVE_COLOR = StyleSheet.getSingleton().getMenuDisabledTextColor();
        public static SWFC.Color HIGHLIGHT_COLOR = StyleSheet.getSingleton().getMenuHighlightColor();
        public static SWFC.Font MENU_FONT = StyleSheet.getSingleton().getMenuFont();
        /// <summary>
        /// Created once in the constructor and attached to every flyout that showFlyout opens.
        /// </summary>
        private SWFCCore.EventHandler flyoutClosedHandler;
        private SWFCCore.EventHandler flyoutExecuteHandler;
        /// <summary>
        /// Holds the filtered adapter list, in which a null entry stands for a separator.
        /// </summary>
        private MenuCommandAdapter[] adapters;
        private SWFCCore.EventHandler executeEventHandler;
        private SWFCCore.EventHandler popupEventHandler;
        private SWFCCore.EventHandler selectedIndexChangedEventHandler;
        /// <summary>
        /// The flyout that is currently open, or null; onSubMenuClosed clears it when that flyout
        /// closes.
        /// </summary>
        private FlatMenu subMenu = null;
        /// <summary>
        /// A value of -1 means no item is selected.
        /// </summary>
        private int selectedIndex = -1;

        public FlatMenu(MenuCommandAdapter[] adapters)
        {
            // The handlers name the private methods as strings, so renaming onSubMenuClosed or
            // onSubMenuExecute breaks this binding.
            flyoutClosedHandler = new SWFCCore.EventHandler(this, "onSubMenuClosed");
            flyoutExecuteHandler = new SWFCCore.EventHandler(this, "onSubMenuExecute");
            // getRequiredAdapters is virtual and runs here, so an override in a subclass executes
            // before that subclass's own constructor body.
            this.adapters = getRequiredAdapters(adapters);

            // The menu starts hidden and parentless; only show attaches it and makes it visible.
            setVisible(false);
            setBackColor(BACKGROUND_COLOR);
            setFont(MENU_FONT);
            setForeColor(TEXT_COLOR);

            setBorderStyle(SWFC.BorderStyle.NONE);
            setStyle(SWFC.ControlStyle.USERPAINT, true);
        }

        /// <summary>
        /// Appends the adapter exactly as given, without the filtering that getRequiredAdapters
        /// applies, so a null entry or a non-required adapter added here is kept. The field is
        /// replaced by a new array that holds the old entries followed by the new one.
        /// </summary>
        public virtual void addAdapter(MenuCommandAdapter adapter)
        {
            Array arrsAdapters = new Array(adapters);
            arrsAdapters.add(adapter);
            int count = arrsAdapters.size();
            if (count < 0)
                throw new java.lang.NegativeArraySizeException();
            adapters = new MenuCommandAdapter[count];
            arrsAdapters.copyTo(adapters);
        }

        public virtual void addOnExecute(SWFCCore.EventHandler handler)
        {
            executeEventHandler = (SWFCCore.EventHandler)Delegate.combine(executeEventHandler, handler);
        }

        public virtual void addOnPopup(SWFCCore.EventHandler handler)
        {
            popupEventHandler = (SWFCCore.EventHandler)Delegate.combine(popupEventHandler, handler);
        }

        public virtual void addOnSelectedIndexChanged(SWFCCore.EventHandler handler)
        {
            selectedIndexChangedEventHandler = (SWFCCore.EventHandler)Delegate.combine(selectedIndexChangedEventHandler, handler);
        }

        /// <summary>
        /// Tests this menu's client area first and then recurses into the open flyout chain. A
        /// point that lies inside a second-level flyout therefore returns true from the top menu.
        /// </summary>
        public virtual bool containsScreenPoint(SWFC.Point screenPoint)
        {
            if (getClientRect().contains(pointToClient(screenPoint)))
            {
                return true;
            }
            else if (subMenu != null)
            {
                return subMenu.containsScreenPoint(screenPoint);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the event down the same path as a mouse release, so the effect is whatever
        /// onMouseUp does.
        /// </summary>
        public virtual void execute(SWFC.MouseEvent @event)
        {
            onMouseUp(@event);
        }

        public virtual MenuCommandAdapter[] getAdapters()
        {
            return adapters;
        }

        public virtual void removeOnExecute(SWFCCore.EventHandler handler)
        {
            executeEventHandler = (SWFCCore.EventHandler)Delegate.remove(executeEventHandler, handler);
        }

        public virtual void removeOnPopup(SWFCCore.EventHandler handler)
        {
            popupEventHandler = (SWFCCore.EventHandler)Delegate.remove(popupEventHandler, handler);
        }

        public virtual void removeOnSelectedIndexChanged(SWFCCore.EventHandler handler)
        {
            selectedIndexChangedEventHandler = (SWFCCore.EventHandler)Delegate.remove(selectedIndexChangedEventHandler, handler);
        }

        /// <summary>
        /// The menu becomes a child of the control's parent, not of the control itself, so the
        /// screen point is converted to the parent's client coordinates. The control must have a
        /// parent, or the call on parent fails.
        /// </summary>
        public virtual void show(SWFC.Control control, SWFC.Point screenLocation)
        {
            SWFC.Control parent = control.getParent();
            this.setLocation(parent.pointToClient(screenLocation));
            parent.suspendLayout();
            this.setParent(parent);

            // onPopup runs before setVisible so that adapters and listeners can update items
            // before they appear; suspending layout around the reparenting keeps the parent from
            // laying out in between.
            this.bringToFront();
            onPopup(new SWFCCore.Event());
            this.setVisible(true);

            parent.resumeLayout();
        }

        private SWFCCore.EventHandler closedEventHandler;

        public virtual void addOnClosed(SWFCCore.EventHandler handler)
        {
            closedEventHandler = (SWFCCore.EventHandler)Delegate.combine(closedEventHandler, handler);
        }

        public virtual void removeOnClosed(SWFCCore.EventHandler handler)
        {
            closedEventHandler = (SWFCCore.EventHandler)Delegate.remove(closedEventHandler, handler);
        }

        /// <summary>
        /// Takes the menu off the parent that show put it on and raises onClosed.
        /// </summary>
        public virtual void close()
        {
            this.setVisible(false);
            this.setParent(null);
            onClosed(new SWFCCore.Event());
        }

        public override void onClosed(SWFCCore.Event @event)
        {
            // Listeners are invoked before the base handler runs.
            if (closedEventHandler != null)
            {
                closedEventHandler.invoke(this, @event);
            }
            base.onClosed(@event);
        }

        [JavaFlags(4)]
        public virtual int countAdapters()
        {
            return adapters.Length;
        }

        /// <summary>
        /// Returns null both for a separator and for an out-of-range index, so callers cannot tell
        /// these two cases apart.
        /// </summary>
        [JavaFlags(4)]
        public virtual MenuCommandAdapter getAdapter(int index)
        {
            MenuCommandAdapter adapter;
            if (index >= 0 && index < adapters.Length)
            {
                adapter = adapters[index];
            }
            else
            {
                adapter = null;
            }
            return adapter;
        }

        /// <summary>
        /// Keeps each adapter whose command is null or required, and writes a separator only
        /// between two kept adapters. For example, [null, A, null, null, B not required, null, C]
        /// gives [A, null, C]: the leading null is ignored, the pending separator survives the
        /// dropped B, and it is written just before C. Empty input gives an empty array.
        /// </summary>
        [JavaFlags(4)]
        public virtual MenuCommandAdapter[] getRequiredAdapters(MenuCommandAdapter[] candidateAdapters)
        {
            Array arrsResult = new Array();
            // Starts as true so that leading nulls never produce a separator.
            bool afterSeparator = true;
            bool pendingSeparator = false;
            for (int i = 0; i < candidateAdapters.Length; i++)
            {
                MenuCommandAdapter adapter = candidateAdapters[i];
                if (adapter == null)
                {
                    if (!afterSeparator)
                        pendingSeparator = true;
                    afterSeparator = true;
                }
                else
                {
                    MenuCommand command = adapter.getCommand();
                    if (command == null || command.isRequired())
                    {
                        // A separator is written only when a kept adapter follows it, so trailing
                        // nulls and nulls before dropped items vanish.
                        if (pendingSeparator)
                        {
                            arrsResult.add(null);
                            pendingSeparator = false;
                        }
                        arrsResult.add(adapter);
                        afterSeparator = false;
                    }
                }
            }
            MenuCommandAdapter[] arradapter;
            int count = arrsResult.size();
            if (count < 0)
                throw new java.lang.NegativeArraySizeException();
            arradapter = new MenuCommandAdapter[count];
            arrsResult.copyTo(arradapter);
            return arradapter;
        }

        [JavaFlags(4)]
        public virtual int getSelectedIndex()
        {
            return selectedIndex;
        }

        [JavaFlags(4)]
        public virtual FlatMenu getSubMenu()
        {
            return subMenu;
        }

        [JavaFlags(4)]
        public virtual void onExecute(SWFCCore.Event @event)
        {
            if (executeEventHandler != null)
            {
                executeEventHandler.invoke(this, @event);
            }
        }

        [JavaFlags(4)]
        public override void onMouseMove(SWFC.MouseEvent @event)
        {
            base.onMouseMove(@event);
            // When the pointer is over the flyout chain, the move is replayed in subMenu's client
            // coordinates, so nested flyouts react to moves this control receives. Because
            // containsScreenPoint covers deeper flyouts too, subMenu may pass the move on again.
            SWFC.Point screenPoint = pointToScreen(new SWFC.Point(@event.x, @event.y));
            if (subMenu != null && subMenu.containsScreenPoint(screenPoint))
            {
                SWFC.Point localPoint = subMenu.pointToClient(screenPoint);
                subMenu.onMouseMove(new SWFC.MouseEvent(@event.button, @event.clicks, localPoint.x, localPoint.y, @event.delta));
            }
        }

        [JavaFlags(4)]
        public virtual void onPopup(SWFCCore.Event @event)
        {
            // Adapters are notified first and listeners after them; null separators are skipped.
            for (int i = 0; i < adapters.Length; i++)
            {
                if (adapters[i] != null)
                {
                    adapters[i].onPopup(this, @event);
                }
            }
            if (popupEventHandler != null)
            {
                popupEventHandler.invoke(this, @event);
            }
        }

        [JavaFlags(4)]
        public virtual void onSelectedIndexChanged(SWFCCore.Event @event)
        {
            if (selectedIndexChangedEventHandler != null)
            {
                selectedIndexChangedEventHandler.invoke(this, @event);
            }
        }

        [JavaFlags(4)]
        public virtual void setSelectedIndex(int selectedIndex)
        {
            // The event fires only on a real change, so setting the same index twice raises it
            // once. The index is not range-checked, and -1 clears the selection.
            if (this.selectedIndex != selectedIndex)
            {
                this.selectedIndex = selectedIndex;
                onSelectedIndexChanged(new SWFCCore.Event());
            }
        }

        [JavaFlags(4)]
        public virtual void drawCheck(SWFC.Graphics graphics, int x, int y, int width, int height)
        {
            // Draws two diagonals, each three one-pixel lines thick: first from top-left to
            // bottom-right, then from bottom-left to top-right. Strokes reach up to one pixel past
            // the width, height and top edge.
            graphics.drawLine(x + 1, y, x + width + 1, y + height + 1);
            graphics.drawLine(x, y, x + width + 1, y + height);
            graphics.drawLine(x, y + 1, x + width, y + height + 1);
            graphics.drawLine(x, y + height - 1, x + width, y - 1);
            graphics.drawLine(x, y + height, x + width + 1, y - 1);
            graphics.drawLine(x + 1, y + height, x + width + 1, y);
        }

        [JavaFlags(4)]
        public virtual void drawFlyoutArrow(SWFC.Graphics graphics, int x, int y)
        {
            SWFC.Point[] points;
            // Outlines a right-pointing arrow within 12 by 12 pixels from (x, y). The shaft spans
            // y+4 to y+8 up to x+8, the head spans y to y+12, and the tip sits at (x+12, y+6); the
            // last point repeats the first to close the shape.
            int count = 8;
            if (count < 0)
                throw new java.lang.NegativeArraySizeException();
            points = new SWFC.Point[count];
            points[0] = new SWFC.Point(x, y + 4);
            points[1] = new SWFC.Point(x + 8, y + 4);
            points[2] = new SWFC.Point(x + 8, y);
            points[3] = new SWFC.Point(x + 12, y + 6);
            points[4] = new SWFC.Point(x + 8, y + 12);
            points[5] = new SWFC.Point(x + 8, y + 8);
            points[6] = new SWFC.Point(x, y + 8);
            points[7] = new SWFC.Point(x, y + 4);
            graphics.drawPolygon(points);
        }

        [JavaFlags(4)]
        public virtual bool showFlyout(SWFC.Point screenLocation)
        {
            // Returns true only for a valid, non-separator selection whose adapter has sub
            // adapters. With selectedIndex at -1 it returns false and leaves any open flyout
            // alone.
            int index = getSelectedIndex();
            bool result = false;
            if (index != -1 && index < countAdapters() && getAdapter(index) != null)
            {
                MenuCommandAdapter[] subAdapters = getAdapter(index).getSubAdapters();
                result = (subAdapters == null ? false : true);
                if (result)
                {
                    if (subMenu != null)
                    {
                        // Closing the old flyout raises its closed event, which clears subMenu
                        // before the new flyout is assigned, so the new one is not cleared.
                        subMenu.close();
                    }
                    subMenu = new FlyoutMenu(subAdapters);
                    subMenu.addOnExecute(flyoutExecuteHandler);
                    subMenu.addOnClosed(flyoutClosedHandler);
                    // This menu is passed as the control, so the flyout attaches to this menu's
                    // parent as a sibling.
                    subMenu.show(this, screenLocation);
                }
            }
            return result;
        }

        private void onSubMenuClosed(object sender, SWFCCore.Event @event)
        {
            // Runs whenever a flyout registered by showFlyout closes.
            subMenu = null;
        }

        private void onSubMenuExecute(object sender, SWFCCore.Event @event)
        {
            // Each level's execute listener is its parent's onSubMenuExecute, so an execute deep
            // in the chain closes every menu up to the top and reaches the top menu's listeners
            // last.
            close();
            onExecute(@event);
        }

        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);

            return base.MemberwiseClone();
        }

        /// <summary>
        /// Builds one FlyoutMenu at construction and reuses it on every execute. execute ignores
        /// instance and any argument that is not a Context; show also raises onPopup, so each
        /// execute raises it twice.
        /// </summary>
        [JavaFlags(0x29)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class Connector : IRouteConnector
        {
            [JavaFlags(0x0)]
            public FlatMenu popup;

            public Connector(MenuCommandAdapter[] commands)
            {
                popup = new FlyoutMenu(commands);
            }

            public virtual void execute(object instance, object argument)
            {
                if (argument is FlatMenu.Context)
                {
                    FlatMenu.Context context = (FlatMenu.Context)argument;
                    popup.onPopup(new SWFCCore.Event());
                    popup.show(context.control, context.point);
                }
            }

            [JavaFlags(0x408005)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);

                return base.MemberwiseClone();
            }

            [JavaFlags(0x408001)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);

                return result;
            }
        }

        /// <summary>
        /// Pairs the control and screen point that Connector passes to show; the menu attaches to
        /// the control's parent at that point.
        /// </summary>
        [JavaFlags(0x29)]
        public class Context
        {
            public readonly SWFC.Control control;
            public readonly SWFC.Point point;

            public Context(SWFC.Control control, SWFC.Point point)
            {
                this.control = control;
                this.point = point;
            }

            [JavaFlags(0x408005)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);

                return base.MemberwiseClone();
            }

            [JavaFlags(0x408001)]
            public override string ToString()
            {
                string result = ObjectImpl.jloToString(this);

                return result;
            }
        }
    }
}
