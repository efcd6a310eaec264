using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	/// <summary>
	/// Tab control that refuses selection of disabled pages, lets listeners veto a tab change, and
	/// draws its own tabs when no manifest is installed.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
	public class FlatTabControl : TabControl, ILocalizableControl
	{
		public const int WM_NOTIFY_REFLECT = 8270;

		private const int WM_NOTIFY = 78;

		private const int WM_ERASEBKGND = 20;

		private const int WM_NCHITTEST = 132;

		private const int WM_MOUSEMOVE = 512;

		private const int TCN_SELCHANGE = -551;

		private const int TCN_SELCHANGING = -552;

		private const int TCM_HITTEST = 4877;

		private const int TCHT_ONITEM = 6;

		/// <summary>
		/// add some vertical space to the tabs so the text won't look cramped
		/// </summary>
		private const double TEXT_PADDING = 1.75;

		private readonly LocalizableControlAggregate aggregate;

		private CancelEventHandler tabChangingHandler;

		private CancelEventHandler tabChangedHandler;

		/// <summary>
		/// Index selected before the current change began, so a vetoed change can be restored; -1
		/// until the first change.
		/// </summary>
		private int previousTab;

		private PaintEventHandler backgroundPainterHandler;

		public FlatTabControl(): base()
		{
			previousTab = -1;
			aggregate = new LocalizableControlAggregate(this);
			
			this.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			// Without a manifest the stock tabs cannot show disabled pages, so items are owner
			// drawn through onDrawItem.
			if (!FlatBase.isManifestInstalled)
			{
				this.setDrawMode(TabDrawMode.OWNERDRAW_FIXED);
			}
			
			this.setHotTrack(true);
			// Only the height is forced; the current width is kept.
			this.setItemSize(new Point(getItemSize().x, getTabHeight()));
		}

		public FlatTabControl(int mode): this()
		{
			this.setAlignment(mode);
		}

		/// <summary>
		/// Gets the component's attributes.
		/// <p>
		/// This method is called by the Designer and by other internal clients
		/// of the component.
		/// <p>
		/// @return  int -- Any combination of (LOCAL | BROWSABLE | MODIFIABLE).
		/// </summary>
		public virtual int getAttributes()
		{
			return 7;
		}

		/// <summary>
		/// Answers the control ID used by FLC to colocate controls with help information,
		/// as well as to process incoming message resources.
		/// </summary>
		public virtual string getControlID()
		{
			return aggregate.getControlID();
		}

		public virtual void setBackgroundPainter(PaintEventHandler handler)
		{
			backgroundPainterHandler = handler;
		}

		/// <summary>
		/// Colocate Button with Help, by setting a name that can be used to find the control in
		/// the control hierarchy.
		/// </summary>
		public virtual void setControlID(string controlID)
		{
			aggregate.setControlID(controlID);
		}

		/// <summary>
		/// Depending on the platform, or the specific skin mode, tabs are different. But the height of the
		/// tab can be auto-calculated for most skins and resolution.  This will take the current font system
		/// and return the TabHeight consistent with FLC.
		/// </summary>
		public static int getTabHeight()
		{
			// Font height scaled by TEXT_PADDING, so a 13 pixel font gives 22 pixel tabs.
			return com.ms.vjsharp.util.Utilities.doubleToInt(Font.DEFAULT_GUI.getFontMetrics().height * TEXT_PADDING);
		}

		public virtual void addOnTabChanged(CancelEventHandler handler)
		{
			tabChangedHandler = (CancelEventHandler) CancelEventHandler.combine(tabChangedHandler, handler);
		}

		public virtual void addOnTabChanging(CancelEventHandler handler)
		{
			tabChangingHandler = (CancelEventHandler) CancelEventHandler.combine(tabChangingHandler, handler);
		}

		public virtual void removeOnTabChanged(CancelEventHandler handler)
		{
			tabChangedHandler = (CancelEventHandler) CancelEventHandler.remove(tabChangedHandler, handler);
		}

		public virtual void removeOnTabChanging(CancelEventHandler handler)
		{
			tabChangingHandler = (CancelEventHandler) CancelEventHandler.remove(tabChangingHandler, handler);
		}

		[JavaFlags(4)]
		public override void onDrawItem(DrawItemEvent @event)
		{
			// Disabled text is drawn as an embossed pair: a white copy shifted one pixel right and
			// down, then the gray text over it.
			@event.graphics.clearRect(@event.rect);
			TabPage tabPage = getTabs()[@event.index];
			
			// disabled tab item text color fix (copied from StandardListView)
			@event.graphics.setTextColor(Color.CONTROLTEXT);
			bool enabled = tabPage.getEnabled();
			if (!tabPage.getEnabled())
			{
				@event.graphics.setTextColor(Color.WHITE);
				Rectangle offsetForDisabled = new Rectangle(@event.rect);
				offsetForDisabled.offset(1, 1);
				@event.graphics.drawString(tabPage.getText(), offsetForDisabled, TextFormat.VERTICALCENTER | TextFormat.HORIZONTALCENTER | TextFormat.SINGLELINE);
				@event.graphics.setTextColor(Color.GRAYTEXT);
			}
			
			@event.graphics.drawString(tabPage.getText(), @event.rect, TextFormat.VERTICALCENTER | TextFormat.HORIZONTALCENTER | TextFormat.SINGLELINE);
			if (@event.state == DrawItemState.FOCUSED)
			{
				@event.drawFocusRect();
			}
			
			base.onDrawItem(@event);
		}

		[JavaFlags(4)]
		public virtual void onTabChanged(CancelEvent @event)
		{
			if (tabChangedHandler != null)
			{
				tabChangedHandler.invoke(this, @event);
			}
		}

		[JavaFlags(4)]
		public virtual void onTabChanging(CancelEvent @event)
		{
			if (tabChangingHandler != null)
			{
				tabChangingHandler.invoke(this, @event);
			}
		}

		/// <summary>
		/// Sealed so subclasses cannot bypass the disabled-tab and veto handling.
		/// </summary>
		[JavaFlags(20)]
		public sealed override void wndProc(Message message)
		{
			switch (message.msg)
			{
				case WM_NOTIFY:
				// Notifications arrive either directly or reflected from the parent, so both codes
				// take the same path.
				case WM_NOTIFY_REFLECT:
					com.ms.win32.NMHDR nmHeader = (com.ms.win32.NMHDR) com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.NMHDR)), message.lParam);
					switch (nmHeader.code)
					{
						
						case TCN_SELCHANGING:
							// need to check for undesired tab selection
							int tabIndexAtMouseLocation = getTabIndexAtMouseLocation();
							if (tabIndexAtMouseLocation != -1 && !getTabs()[tabIndexAtMouseLocation].getEnabled())
							{
								// A nonzero result tells the native control to keep the current
								// tab.
								message.result = 1;
								return;
							}

							CancelEvent cancelEvent = new CancelEvent();
							onTabChanging(cancelEvent);
							if (cancelEvent.cancel)
							{
								message.result = 1;
							}
							else
							{
								message.result = 0;
							}
							// Recorded before the change happens, so TCN_SELCHANGE can fall back
							// to this index.
							previousTab = this.getSelectedIndex();
							return;

						case TCN_SELCHANGE:
							CancelEvent e2 = new CancelEvent();
							onTabChanged(e2);
							if (e2.cancel)
							{
								message.result = 1;
								// The change has already taken place; the veto is undone by
								// sending the earlier index back to the control.
								this.sendMessage(4876, previousTab, 0);
							}
							else
							{
								message.result = 0;
							}
							updateTabSelection(true);
							break;
					}
					break;
				
				case WM_NCHITTEST:
				case WM_MOUSEMOVE:
					// disabled tab fix: mouse messages over a disabled tab are swallowed
					int tabIndexAtMouse = getTabIndexAtMouseLocation();
					// Hit tests and moves over a disabled tab are answered here and never reach
					// the base, so that tab gets no hot tracking.
					if (tabIndexAtMouse != -1 && !getTabs()[tabIndexAtMouse].getEnabled())
					{
						message.result = 1;
						return;
					}
					break;
			}

			base.wndProc(message);
			switch (message.msg)
			{
				// The base erases first, then the custom painter draws over it with a graphics
				// object that is always disposed.
				case WM_ERASEBKGND:
					if (backgroundPainterHandler != null)
					{
						Graphics g = createGraphics();
						try
						{
							backgroundPainterHandler.invoke(this, new PaintEvent(g, this.getClientRect()));
						}
						finally
						{
							g.dispose();
						}
					}
					break;
			}
		}

		
		// helper to get the index of the tab where the mouse currently is
		private int getTabIndexAtMouseLocation()
		{
			Point point = this.pointToClient(Control.getMousePosition());
			// The hit-test structure has to live in native memory for the message; it is freed
			// even when the send throws.
			int hGlobal = com.ms.dll.DllLib.allocHGlobal(com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(com.ms.win32.TCHITTESTINFO))));
			int tabIndex = -1;
			try
			{
				com.ms.dll.DllLib.write4(hGlobal, com.ms.dll.DllLib.offsetOf(java.lang.Class.FromType(typeof(com.ms.win32.TCHITTESTINFO)), "pt_x"), point.x);
				com.ms.dll.DllLib.write4(hGlobal, com.ms.dll.DllLib.offsetOf(java.lang.Class.FromType(typeof(com.ms.win32.TCHITTESTINFO)), "pt_y"), point.y);
				com.ms.dll.DllLib.write4(hGlobal, com.ms.dll.DllLib.offsetOf(java.lang.Class.FromType(typeof(com.ms.win32.TCHITTESTINFO)), "flags"), TCHT_ONITEM);
				tabIndex = this.sendMessage(TCM_HITTEST, 0, hGlobal);
			}
			finally
			{
				com.ms.dll.DllLib.freeHGlobal(hGlobal);
			}

			return tabIndex;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		[JavaFlags(41)]
		public class ClassInfo : TabControl.ClassInfo
		{
			public override void getProperties(IProperties properties)
			{
				base.getProperties(properties);
				properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
			}

			public ClassInfo(): base()
			{
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
