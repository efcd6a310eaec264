/*
 * A flat-styled list view with control ID handling through a LocalizableControlAggregate,
 * caption-label bolding on focus and StyleSheet background colours. It sends raw Win32 list-view
 * messages to read and set label tips, sub-item images and item image indexes, and to find its
 * header control. With the default context menu option, the two menu commands raise clear-all and
 * remove events to registered handlers and then remove the items themselves. The Delete key raises
 * only the remove event. The background colour is reset after columns change and whenever
 * application settings change.
 */
namespace com.renvonix.ui
{
	public class FlatListView : com.ms.wfc.ui.ListView, ILocalizableControl
	{
		#region Constructors/Destructors

		#region Widget Messages

		/// <summary>
		/// Win32 list-view message numbers, LVITEM masks and extended style bits that are passed to
		/// sendMessage below.
		/// </summary>
		public const int LVM_FIRST = 0x1000;
		public const int LVM_GETHEADER = LVM_FIRST + 31;

		public const int LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1000 + 54;    // optional wParam == mask 
		public const int LVM_GETEXTENDEDLISTVIEWSTYLE = 0x1000 + 55;

		public const int LVM_GETITEM = 0x1000 + 75;
		public const int LVM_SETITEM = 0x1000 + 76;     // parameters same as LV_GETITEM 
		public const int LVM_GETCOLUMN = 0x1000 + 95;
		public const int LVM_SETCOLUMN = 0x1000 + 96;

		public const int LVIF_TEXT = 0x0001;
		public const int LVIF_IMAGE = 0x0002;
		public const int LVIF_PARAM = 0x0004;
		public const int LVIF_STATE = 0x0008;
		public const int LVIF_INDENT = 0x0010;
		public const int LVIF_NORECOMPUTE = 0x0800;
		public const int LVIF_DI_SETITEM = 0x1000;

		// extended styles for listview, used by LVM_GET/SETEXTENDEDLISTVIEWSTYLE 
		public const int LVS_EX_GRIDLINES = 0x00000001;
		public const int LVS_EX_SUBITEMIMAGES = 0x00000002;
		public const int LVS_EX_CHECKBOXES = 0x00000004;
		public const int LVS_EX_TRACKSELECT = 0x00000008;
		public const int LVS_EX_HEADERDRAGDROP = 0x00000010;
		public const int LVS_EX_FULLROWSELECT = 0x00000020; // applies to report mode only 
		public const int LVS_EX_ONECLICKACTIVATE = 0x00000040;
		public const int LVS_EX_TWOCLICKACTIVATE = 0x00000080;
		public const int LVS_EX_FLATSB = 0x00000100;
		public const int LVS_EX_REGIONAL = 0x00000200;
		public const int LVS_EX_INFOTIP = 0x00000400; // listview does InfoTips for you 
		public const int LVS_EX_UNDERLINEHOT = 0x00000800;
		public const int LVS_EX_UNDERLINECOLD = 0x00001000;
		public const int LVS_EX_MULTIWORKAREAS = 0x00002000;
		public const int LVS_EX_LABELTIP = 0x00004000;  // listview unfolds partly hidden labels if it does not have infotip text

		/// <summary>
		/// LVCF values select LVCOLUMN fields; LVCFMT values give column alignment and image
		/// placement.
		/// </summary>
		public const int LVCF_FMT = 0x0001;
		public const int LVCF_WIDTH = 0x0002;
		public const int LVCF_TEXT = 0x0004;
		public const int LVCF_SUBITEM = 0x0008;
		public const int LVCF_IMAGE = 0x0010;
		public const int LVCF_ORDER = 0x0020;

		public const int LVCFMT_LEFT = 0x0000;
		public const int LVCFMT_RIGHT = 0x0001;
		public const int LVCFMT_CENTER = 0x0002;
		public const int LVCFMT_JUSTIFYMASK = 0x0003;
		public const int LVCFMT_IMAGE = 0x0800;		// Column has an image.
		public const int LVCFMT_BITMAP_ON_RIGHT = 0x1000;	// Bitmap is positioned on right side of text.
		public const int LVCFMT_COL_HAS_IMAGES = 0x8000;	// Column can show images for its subitems.
		#endregion Widget Messages

		/// <summary>
		/// Builds the list view without the default context menu.
		/// </summary>
		public FlatListView()
			: this(false)
		{
		}

		public FlatListView(bool usesDefaultContextMenu)
			: base()
		{
			this.aggregate = new LocalizableControlAggregate(this);
      
			// Fixed at construction; onKeyDown also reads it to decide whether Delete raises the
			// remove event.
			this.usesDefaultContextMenu = usesDefaultContextMenu;

      com.ms.wfc.app.Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));

      this.setBackColor(StyleSheet.getSingleton().getListboxBackgroundColor());
			// Partly hidden labels are then unfolded by the native list view itself.
			this.setLabelTips(true);

      if (usesDefaultContextMenu)
			{
				// The two menu commands are bound by method name to onClearItems and
				// onRemoveSelection, and their captions come from localized string keys.
				this.setContextMenu
				(
					new com.ms.wfc.ui.ContextMenu
					(
						new com.ms.wfc.ui.MenuItem[]
						{
							new com.ms.wfc.ui.MenuItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IconListBox_1411"), new com.ms.wfc.core.EventHandler(this, "onClearItems")),
							new com.ms.wfc.ui.MenuItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IconListBox_1412"), new com.ms.wfc.core.EventHandler(this, "onRemoveSelection"))
						}
					)
				);
			}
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

		/// <summary>
		/// The background colour is re-applied after a column is added, as setColumns also does.
		/// </summary>
		public override com.ms.wfc.ui.ColumnHeader addColumn(string columnName, int width, int textAlign)
		{
        com.ms.wfc.ui.ColumnHeader i = base.addColumn(columnName, width, textAlign);
        this.setBackColor(StyleSheet.getSingleton().getListboxBackgroundColor());
        return i;
		}

		public virtual void addOnClearAllItems(com.ms.wfc.core.EventHandler handler)
		{
			// Handlers are chained with Delegate.combine, so several can be registered and removed
			// one at a time.
			this.clearAllItems = (com.ms.wfc.core.EventHandler)com.ms.lang.Delegate.combine(this.clearAllItems, handler);
		}

		public virtual void addOnRemoveItems(com.ms.wfc.core.EventHandler handler)
		{
			this.removeItems = (com.ms.wfc.core.EventHandler)com.ms.lang.Delegate.combine(this.removeItems, handler);
		}

		public override void dispose()
		{
			com.ms.wfc.app.Application.removeOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
			base.dispose();
		}

		/// <summary>
		/// The header wrapper is created on the first call and cached, and later calls return it
		/// without checking again. The call throws if the native handle does not exist yet or if
		/// the list view reports no header.
		/// </summary>
		public virtual HeaderControl getHeaderControl()
		{
			if (this.headerControl == null)
			{
				if (!this.getHandleCreated())
				{
					throw new java.lang.RuntimeException("The ListView handle has not yet been created.");
				}

				int headerHandle = this.sendMessage(LVM_GETHEADER, 0, 0);

				if (headerHandle == 0)
				{
					throw new java.lang.RuntimeException("This ListView does not have a header control.");
				}

				this.headerControl = new HeaderControl(headerHandle);
			}

			return headerControl;
		}

		public virtual void setCaptionLabel(FlatLabel captionLabel)
		{
			this.captionLabel = captionLabel;
		}

    public override void setColumns(com.ms.wfc.ui.ColumnHeader[] columns)
    {
      base.setColumns(columns);
      this.setBackColor(StyleSheet.getSingleton().getListboxBackgroundColor());
    }

		/// <summary>
		/// Only LVIF_IMAGE is in the mask, so just the image index of that item and sub-item
		/// changes; true means the control accepted it. Sub-item images appear only with
		/// setSubItemsHaveImages(true).
		/// </summary>
		public virtual bool setImageIndex(int item, int subItem, int imageIndex)
		{
			com.ms.win32.LVITEM itemInfo = new com.ms.win32.LVITEM();

			itemInfo.mask = LVIF_IMAGE;
			itemInfo.iItem = item;
			itemInfo.iSubItem = subItem;
			itemInfo.iImage = imageIndex;

			int result = sendMessage(LVM_SETITEM, 0, itemInfo);

			return (result == 0) ? false : true;
		}

		public virtual int getImageIndex(int item, int subItem)
		{
			com.ms.win32.LVITEM itemInfo = new com.ms.win32.LVITEM();

			itemInfo.mask = LVIF_IMAGE;
			itemInfo.iItem = item;
			itemInfo.iSubItem = subItem;

			// The control fills iImage in the passed structure; a failed call, for example on an
			// index out of range, makes the method return -1.
			int result = sendMessage(LVM_GETITEM, 0, itemInfo);

			if (result == 0)
			{
				return -1;
			}

			return itemInfo.iImage;
		}

		public virtual bool getLabelTips()
		{
			// Reads the whole extended style mask and tests only the label tip bit.
			int retVal = sendMessage(LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
			return ((retVal & LVS_EX_LABELTIP) == 0) ? false : true;
		}

		public virtual bool getSubItemsHaveImages()
		{
			int retVal = sendMessage(LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
			return ((retVal & LVS_EX_SUBITEMIMAGES) == 0) ? false : true;
		}

		public virtual void removeOnClearAllItems(com.ms.wfc.core.EventHandler handler)
		{
			this.clearAllItems = (com.ms.wfc.core.EventHandler)com.ms.lang.Delegate.remove(this.clearAllItems, handler);
		}

		public virtual void removeOnRemoveItems(com.ms.wfc.core.EventHandler handler)
		{
			this.removeItems = (com.ms.wfc.core.EventHandler)com.ms.lang.Delegate.remove(this.removeItems, handler);
		}

		public virtual void setLabelTips(bool labelTips)
		{
			// Passing the flag as the mask changes only that bit and leaves other extended styles
			// as they are; for example, false sends mask LVS_EX_LABELTIP with value 0.
			sendMessage(LVM_SETEXTENDEDLISTVIEWSTYLE, LVS_EX_LABELTIP, labelTips ? LVS_EX_LABELTIP : 0);
		}

		public virtual void setSubItemsHaveImages(bool subItemImages)
		{
			sendMessage(LVM_SETEXTENDEDLISTVIEWSTYLE, LVS_EX_SUBITEMIMAGES, subItemImages ? LVS_EX_SUBITEMIMAGES : 0);
		}

		#endregion Methods

		#region Event Handlers
		
    /// <summary>
    /// Event delegate fired when all items are cleared.
    /// </summary>
    public virtual void onClearAllItems(com.ms.wfc.core.Event e)
		{
			if (this.clearAllItems != null)
			{
				this.clearAllItems.invoke(this, e);
			}
		}

    /// <summary>
    /// Bolds the caption FlatLabel
    /// </summary>
    public override void onGotFocus(com.ms.wfc.core.Event e)
		{
			base.onGotFocus(e);

			if (captionLabel != null)
			{
				captionLabel.setBold(true);
			}
		}

		public override void onKeyDown(com.ms.wfc.ui.KeyEvent e)
		{
			// With the default menu, Delete raises the remove event instead of the base key
			// handling; unlike the menu command, it does not remove the selected items itself.
			if (usesDefaultContextMenu && e.getKeyCode() == com.ms.win32.User32.VK_DELETE)
			{
				onRemoveItems(e);
			}
			else
			{
				base.onKeyDown(e);
			}
		}

		/// <summary>
		/// Unbolds the caption <code>FlatLabel</code>
		/// </summary>
		public override void onLostFocus(com.ms.wfc.core.Event e)
		{
			base.onLostFocus(e);

			if (captionLabel != null)
			{
				captionLabel.setBold(false);
			}
		}

		/// <summary>
		/// Event delegate fired when items are removed
		/// </summary>
		public virtual void onRemoveItems(com.ms.wfc.core.Event e)
		{
			if (this.removeItems != null)
			{
				this.removeItems.invoke(this, e);
			}
		}

		public virtual void refreshStyleSheetSettings(System.Object source, com.ms.wfc.core.Event e)
		{
      // Runs on each application setting change and sets the window colour, not the list box
      // colour that the constructor and column changes use.
      this.setBackColor(StyleSheet.getSingleton().getWindowColor());
		}

		/// <summary>
		/// Handles the context menu event to clear all items
		/// </summary>
		private void onClearItems(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Handlers are told before removal, so the items are still in the list while the
			// handlers run.
			onClearAllItems(com.ms.wfc.core.Event.EMPTY);
      removeAllItems();
		}

		/// <summary>
		/// Handles the context menu event to remove the selection
		/// </summary>
		private void onRemoveSelection(System.Object sender, com.ms.wfc.core.Event e)
		{
			// The remove event fires while the selection is still intact; the selected items are
			// removed one by one afterwards.
			onRemoveItems(com.ms.wfc.core.Event.EMPTY);
			com.ms.wfc.ui.ListItem[] selected = getSelectedItems();
      for (int i = 0; i < selected.Length; i++)
      {
        removeItem(selected[i]);
      }
    }

		#endregion Event Handlers

		#region Instance Variables

		private readonly LocalizableControlAggregate aggregate = null;

		private readonly bool usesDefaultContextMenu = false;

		private com.ms.wfc.core.EventHandler removeItems = null;

		private com.ms.wfc.core.EventHandler clearAllItems = null;

		/// <summary>
		/// Cached by getHeaderControl after its first successful call.
		/// </summary>
		private HeaderControl headerControl = null;

		private FlatLabel captionLabel = null;

		#endregion Instance Variables
    
    #region ClassInfo
    /// <summary>
    /// Publishes the control ID property alongside the base list view properties.
    /// </summary>
    public new class ClassInfo : com.ms.wfc.ui.ListView.ClassInfo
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
