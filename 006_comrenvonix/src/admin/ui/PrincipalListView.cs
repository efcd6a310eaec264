/*
 * List view of principals whose icons, texts and hover tooltips track live user status. It
 * observes UserStatusContext from handle creation until dispose. Each update while online
 * refreshes every item and drops users whose status has bit 4096 set. Hover tracking runs through
 * setRolledoverItem and setTooltipsActive, with a TipTimerThread that posts onTimerTriggered back
 * to the UI thread. Clicks and a matching window message go to the single handler given to
 * addOnSelectionChanged.
 */
using System;
using com.renvonix.admin.client;
using com.renvonix.app;
using com.renvonix.client;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;

namespace com.renvonix.admin.ui
{
	public class PrincipalListView : FlatListView, IUserCommandConsumer, IExtendedObserver
	{
		/// <summary>
		/// Background thread that sleeps in steps of interval until the deadline passes, then asks
		/// the owner to run onTimerTriggered on its UI thread.
		/// </summary>
		private class TipTimerThread : java.lang.Thread
		{
			private int interval;
			private long startTime;
			private PrincipalListView owner;

            public TipTimerThread(PrincipalListView owner, int interval)
            {
                this.owner = owner;
                this.interval = interval;
            }
			
			public override void run()
			{
				try
				{
					this.startTime = new com.ms.wfc.app.Time().toLong();
					this.loop();
				}
				catch (java.lang.InterruptedException)
				{
					this.stop();
				}
			}
			
			public virtual void setInterval(int milliseconds)
			{
				this.interval = milliseconds;
			}
			
			/// <summary>
			/// With an interval of 0 or less it returns at once and never posts the callback.
			/// Otherwise it sleeps, then recurses while startTime + interval * 10000 is still at or
			/// after the current Time value. Once that point has passed, it posts onTimerTriggered
			/// through invokeAsync and stops.
			/// </summary>
			private void loop()
			{
				if (this.interval > 0)
				{
					java.lang.Thread.sleep((long)this.interval);
					long now = new com.ms.wfc.app.Time().toLong();
					if (this.startTime + this.interval * 10000 >= now)
					{
						this.loop();
					}
					else
					{
						// The callback is found by its name string, so renaming onTimerTriggered
						// breaks this call.
						this.owner.invokeAsync(new com.ms.wfc.app.MethodInvoker(this.owner, "onTimerTriggered"));
					    this.stop();
					}
				}
			}
		}

		private com.ms.wfc.core.EventHandler selectionChangedHandler;
		private bool hasHeader;
		private RenvonixToolTip tooltip;
		private TipTimerThread tipTimer;
		private bool tooltipsActive;
		private PrincipalListItem rolledoverItem;
        public PrincipalListView()
		{
			this.tooltip = new RenvonixToolTip();
			this.setMultiSelect(true);
			this.setSorting(SortOrder.ASCENDING);
			this.setHideSelection(false);
            ColumnHeader columnHeader = new ColumnHeader();
			columnHeader.setWidth(100);
			ColumnHeader[] array = new ColumnHeader[1];
			array[0] = columnHeader;
			this.setColumns(array);
            this.setTooltipsActive(false);
			this.tooltip.setAutomaticDelay(0);
			this.tooltip.setAutoPopDelay(0);
			this.tooltip.setInitialDelay(0);
			this.resizeListWidth();
		}
		/// <summary>
		/// Each selected item must be a PrincipalListItem, or the cast throws; an empty selection
		/// gives an empty array.
		/// </summary>
		public virtual object[] getSelectedObjects()
		{
        	ListItem[] selectedItems = getSelectedItems();
			object[] targets = new object[selectedItems.Length];
			for (int i = 0; i < selectedItems.Length; i++)
			{
				PrincipalListItem principalListItem = (PrincipalListItem) selectedItems[i];
				targets[i] = principalListItem.getTarget();
			}
			return targets;
		}
		public virtual void setProducer(IUserCommandProducer commandProducer)
		{
			this.setContextMenu(commandProducer.getContextMenu());
		}

        public virtual ListItem addItem(PrincipalListItem listItem)
        {
            listItem.parent = this;
            return base.addItem(listItem);
        }
		
		/// <summary>
		/// Keeps one handler: a later call replaces the earlier one, and null turns notifications
		/// off.
		/// </summary>
		public virtual void addOnSelectionChanged(com.ms.wfc.core.EventHandler selectionChangedHandler)
		{
			this.selectionChangedHandler = selectionChangedHandler;
		}
        /// <summary>
        /// Non-assistant users whose status has bit 4096 set are collected and removed after the
        /// loop, so the enumeration covers the items as they were at the start. Every other item
        /// gets a fresh icon and text, including items whose status lookup threw.
        /// </summary>
        public virtual void refreshIcons()
        {
            com.fenvovio.jgl.Array array = new com.fenvovio.jgl.Array();
            foreach (PrincipalListItem item in getItems())
            {
                object target = item.getTarget();

                try
                {
                    if (target is BoundUser && !(target is RenvonixAssistant))
                    {
                        BoundUser boundUser = (BoundUser)target;
                        UserStatus userStatus = UserStatusContext.getSingleton().getUserStatus(boundUser, false);
                        if ((userStatus.status & 4096) != 0)
                        {
                            array.add(item);
                            continue;
                        }
                    }
                }
                catch (Exception)
                {
                }
                item.refreshIcon();
                item.refreshText();
            }
            {
                for (int i = 0; i < array.size(); i++)
                {
                    ListItem item2 = (ListItem)array.at(i);
                    removeItem(item2);
                }
            }
        }
        public virtual void resetListSelection()
        {
            foreach (PrincipalListItem item in getItems())
            {
                item.setSelected(false);
            }
        }
        /// <summary>
        /// The column width is the larger of two values: the client width (size minus two 3D
        /// borders) and the widest item text plus two small-icon widths. Example: size 200 and
        /// border 2 give 196, while an item text 180 wide with 16-pixel icons needs 212, so the
        /// column becomes 212.
        /// </summary>
        public virtual void resizeListWidth()
        {
            int iconWidth = com.ms.wfc.app.SystemInformation.getSmallIconSize().x * 2;
            Graphics graphics = this.createGraphics();
            int width = this.getSize().x - com.ms.wfc.app.SystemInformation.get3DBorderSize().x * 2;

            foreach (PrincipalListItem item in getItems())
            {
                int itemWidth = graphics.getTextSize(item.getText()).x + iconWidth;
                if (itemWidth > width)
                {
                    width = itemWidth;
                }
            }
            {
                ColumnHeader column = getColumn(0);
                column.setWidth(width);
                graphics.dispose();
            }
        }
        public virtual void setSpecifics(string headerString)
        {
            setSpecifics(headerString, SecurityIconsHelper.getImageList());
        }
        public virtual void setSpecifics(string headerString, ImageList imageList)
        {
            setSpecifics(1, imageList, true, headerString);
        }
        public virtual void setSpecifics(int viewStyle, ImageList imageList, bool hasHeader, string headerString)
        {
            this.hasHeader = hasHeader;
            this.setView(viewStyle);
            this.setSmallImageList(imageList);
            if (hasHeader)
            {
                this.setHeaderStyle(1);
                this.getColumn(0).setText(headerString);
            }
            else
            {
                this.setHeaderStyle(0);
            }
            this.setBackColor(StyleSheet.getSingleton().getListboxBackgroundColor());
        }
        
        public virtual void update(ExtendedObservable observable, object @object)
        {
            if (ClientContext.getSingleton().isOnline())
            {
                this.refreshIcons();
            }
        }

        public virtual bool wantUpdate(ExtendedObservable observable, object @object)
        {
            return true;
        }

        /// <summary>
        /// Unregisters from UserStatusContext before the base dispose, pairing with the
        /// registration in onCreateHandle.
        /// </summary>
        public override void dispose()
        {
            UserStatusContext.getSingleton().deleteObserver(this);
            base.dispose();
        }
        public override void onClick(com.ms.wfc.core.Event e)
        {
            base.onClick(e);
            this.onSelectionChanged();
        }

        /// <summary>
        /// Observation starts only once a window handle exists, and the UIThreadBroker is passed
        /// along with the registration.
        /// </summary>
        public override void onCreateHandle(com.ms.wfc.core.Event e)
        {
            base.onCreateHandle(e);
            UIThreadBroker uIThreadBroker = new UIThreadBroker();
            UserStatusContext.getSingleton().addObserver(this, uIThreadBroker, true);
        }
        public override void onMouseLeave(com.ms.wfc.core.Event e)
        {
            this.setRolledoverItem(null);
            this.setTooltipsActive(false);
            base.onMouseLeave(e);
        }
        /// <summary>
        /// Rollover is tracked only while no mouse button is down, so dragging does not change the
        /// tooltip.
        /// </summary>
        public override void onMouseMove(MouseEvent e)
        {
            base.onMouseMove(e);
            if (Control.getMouseButtons() == 0)
            {
                this.setRolledoverItem((PrincipalListItem)this.getItemAt(e.x, e.y));
            }
        }
        /// <summary>
        /// After default processing, a message whose number equals LVS_EX_FLATSB raises the
        /// selection-changed handler.
        /// </summary>
        public override void defWndProc(com.ms.wfc.app.Message message)
        {
            base.defWndProc(message);
            int msg = message.msg;
            if (msg == LVS_EX_FLATSB)
            {
                this.onSelectionChanged();
            }
        }

        /// <summary>
        /// Walks GetParent upward until it returns 0, and gives back the topmost handle.
        /// </summary>
        private static int getRootAncestorHandle(int handle)
        {
            int parent = com.ms.win32.User32.GetParent(handle);
            return parent != 0 ? getRootAncestorHandle(parent) : handle;
        }

        /// <summary>
        /// True only when the handle exists and its top-level window is the foreground window;
        /// tooltips are suppressed otherwise.
        /// </summary>
        private bool isOwningWindowFocused()
        {
            bool result;
            if (!this.getHandleCreated() || getRootAncestorHandle(this.getHandle()) != com.ms.win32.User32.GetForegroundWindow())
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        private void onSelectionChanged()
        {
            if (this.selectionChangedHandler != null)
            {
                this.selectionChangedHandler.invoke(this, new com.ms.wfc.core.Event());
            }
        }

        /// <summary>
        /// Runs on the UI thread via invokeAsync; it turns tooltips on and drops the timer.
        /// </summary>
        private void onTimerTriggered()
        {
            this.setTooltipsActive(true);
            this.tipTimer.stop();
            this.tipTimer = null;
        }

        /// <summary>
        /// Null clears the rollover and hides tooltips. A different item becomes the rollover. If
        /// tooltips were inactive, any running timer is stopped, tooltips are turned on, and a new
        /// timer starts with the tooltip's initial delay. Its text is then set, or cleared when it
        /// has none. The same item again changes nothing.
        /// </summary>
        private void setRolledoverItem(PrincipalListItem item)
        {
            if (item == null)
            {
                this.rolledoverItem = null;
                this.setTooltipsActive(false);
            }
            else if (this.rolledoverItem != item)
            {
                this.rolledoverItem = item;
                if (!this.tooltipsActive)
                {
                    if (this.tipTimer != null)
                    {
                        this.tipTimer.stop();
                    }
                    this.setTooltipsActive(true);
                    this.tipTimer = new TipTimerThread(this, this.tooltip.getInitialDelay());
                    this.tipTimer.start();
                }
                if (this.rolledoverItem != null)
                {
                    string toolTipText = this.rolledoverItem.getToolTipText();
                    if (toolTipText != null)
                    {
                        this.tooltip.setToolTip(this, toolTipText);
                    }
                    else
                    {
                        this.tooltip.removeAll();
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on a real change. Text is shown only when turning on, an item is rolled over,
        /// it has tooltip text and the owning window is in front; every other case clears the
        /// tooltip.
        /// </summary>
        private void setTooltipsActive(bool tooltipsActive)
        {
            if (this.tooltipsActive != tooltipsActive)
            {
                this.tooltipsActive = tooltipsActive;
                string toolTipText = (!tooltipsActive || this.rolledoverItem == null) ? null : this.rolledoverItem.getToolTipText();
                if (this.tooltip != null && toolTipText != null && this.isOwningWindowFocused())
                {
                    this.tooltip.setToolTip(this, toolTipText);
                }
                else
                {
                    this.tooltip.removeAll();
                }
            }
        }
	}
}
