// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC tab control over a System.Windows.Forms.TabControl; its pages are TabPages added as children.</summary>
	public class TabControl : Control
	{
		private global::com.ms.wfc.core.EventHandler selectedIndexChanged;

		private ImageList imageList;

		public TabControl()
		{
			tabs().SelectedIndexChanged += (s, e) => onSelectedIndexChanged(global::com.ms.wfc.core.Event.EMPTY);
		}

		protected override WF.Control createPeer() => new WF.TabControl();

		private WF.TabControl tabs() => (WF.TabControl)getPeer();

		public virtual int getSelectedIndex() => tabs().SelectedIndex;

		public virtual void setSelectedIndex(int value) => tabs().SelectedIndex = value;

		public virtual TabPage getSelectedTab() => (TabPage)Control.fromPeer(tabs().SelectedTab);

		public virtual void setSelectedTab(TabPage value) => tabs().SelectedTab = value == null ? null : (WF.TabPage)value.getPeer();

		public virtual int getTabCount() => tabs().TabCount;

		public virtual void setImageList(ImageList value)
		{
			imageList = value;
			tabs().ImageList = value == null ? null : value.toSystem();
		}

		public virtual ImageList getImageList() => imageList;

		public virtual void setMultiline(bool value) => tabs().Multiline = value;

		public virtual Point getItemSize() => new Point(tabs().ItemSize.Width, tabs().ItemSize.Height);

		public virtual void setItemSize(Point value) => tabs().ItemSize = new System.Drawing.Size(value.x, value.y);

		/// <summary>
		/// Brings the selection up to date after a tab change in the window. The tab control here
		/// tells of it itself (SelectedIndexChanged, onSelectedIndexChanged), so nothing is left to do.
		/// </summary>
		protected virtual void updateTabSelection(bool uiSelected)
		{
		}

		public virtual void setHotTrack(bool value) => tabs().HotTrack = value;

		public virtual void setShowToolTips(bool value) => tabs().ShowToolTips = value;

		/// <summary>TabAlignment values (TOP 0, BOTTOM 1, LEFT 2, RIGHT 3, as System.Windows.Forms).</summary>
		public virtual void setAlignment(int value) => tabs().Alignment = (WF.TabAlignment)value;

		private DrawItemEventHandler drawItemHandler;

		private bool drawHooked;

		/// <summary>A TabDrawMode value (NORMAL 0, OWNERDRAW_FIXED 1, as System.Windows.Forms); owner-drawn tabs raise onDrawItem.</summary>
		public virtual void setDrawMode(int value)
		{
			if (!drawHooked)
			{
				drawHooked = true;
				tabs().DrawItem += (s, e) => onDrawItem(new DrawItemEvent(e, new Graphics(e.Graphics)));
			}
			tabs().DrawMode = (WF.TabDrawMode)value;
		}

		public virtual void addOnDrawItem(DrawItemEventHandler value) => drawItemHandler = (DrawItemEventHandler)global::com.ms.lang.Delegate.combine(drawItemHandler, value);

		public virtual void onDrawItem(DrawItemEvent e)
		{
			drawItemHandler?.invoke(this, e);
		}

		public virtual void addOnSelectedIndexChanged(global::com.ms.wfc.core.EventHandler h) => selectedIndexChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(selectedIndexChanged, h);

		public virtual void removeOnSelectedIndexChanged(global::com.ms.wfc.core.EventHandler h) => selectedIndexChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(selectedIndexChanged, h);

		public virtual void onSelectedIndexChanged(global::com.ms.wfc.core.Event e) => selectedIndexChanged?.invoke(this, e);

		/// <summary>Disposes the control; its pages taken away as it goes select no tab for its handlers.</summary>
		public override void dispose()
		{
			selectedIndexChanged = null;
			base.dispose();
		}

		public virtual void setTabs(TabPage[] value)
		{
			tabs().TabPages.Clear();
			foreach (TabPage page in value)
			{
				tabs().TabPages.Add((WF.TabPage)page.getPeer());
			}
		}

		public virtual TabPage[] getTabs()
		{
			TabPage[] r = new TabPage[tabs().TabPages.Count];
			for (int i = 0; i < r.Length; i++)
			{
				r[i] = (TabPage)Control.fromPeer(tabs().TabPages[i]);
			}
			return r;
		}

	}
}
