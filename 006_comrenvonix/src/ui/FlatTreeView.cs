/*
 * A TreeView that carries a control ID through a LocalizableControlAggregate and hides tree lines.
 * It also opens its context menu from the keyboard. onKeyDown asks isPopupMenuKey whether the key
 * is Shift+F10 or the Apps key. If a context menu and a selected node both exist, it scrolls that
 * node into view and shows the menu at the point getPopupMenuLocation derives from the node's
 * bounds.
 */
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	[JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
	public class FlatTreeView : TreeView, ILocalizableControl
	{
		/// <summary>
		/// Fixed to true, so every instance turns tree lines off in its constructor.
		/// </summary>
		public static readonly bool XPORLATER = true;

		private const int MENU_SPACING = 2;

		private readonly LocalizableControlAggregate aggregate;

		public FlatTreeView(): base()
		{
			aggregate = new LocalizableControlAggregate(this);
			if (XPORLATER)
			{
				this.setShowLines(false);
			}
		}

		public virtual int getAttributes()
		{
			return 2;
		}

		public virtual string getControlID()
		{
			return aggregate.getControlID();
		}

		public virtual void setBackgroundPainter(PaintEventHandler handler)
		{
		}

		public virtual void setControlID(string controlID)
		{
			aggregate.setControlID(controlID);
		}

		[JavaFlags(4)]
		public virtual Point getPopupMenuLocation()
		{
			TreeNode selectedNode = this.getSelectedNode();
			if (selectedNode == null)
			{
				return null;
			}
			Rectangle bounds = selectedNode.getBounds();
			int xPos = bounds.x + bounds.width + 2;
			int yPos = bounds.y + 2;
			int xLoc = (xPos <= (this.getLocation().x + this.getWidth()))?xPos:this.getLocation().x + this.getWidth();
			int yLoc = (yPos <= (this.getLocation().y + this.getHeight()))?yPos:this.getLocation().y + this.getHeight();
			
			return new Point(xLoc, yLoc);
		}

		[JavaFlags(4)]
		public virtual bool isPopupMenuKey(KeyEvent @event)
		{
			return (@event.getKeyCode() == Keys.F10 && @event.getShift()) || @event.getKeyCode() == Keys.APPS;
		}

		[JavaFlags(4)]
		public override void onKeyDown(KeyEvent @event)
		{
			// Keys already handled elsewhere are skipped, but base.onKeyDown still runs for every
			// key.
			if (!@event.handled)
			{
				if (isPopupMenuKey(@event))
				{
					if (this.getContextMenu() != null && this.getSelectedNode() != null)
					{
						// The node is scrolled into view first, so its bounds describe a visible
						// spot when the menu position is computed.
						this.getSelectedNode().ensureVisible();
						this.getContextMenu().show(this, getPopupMenuLocation());
						@event.handled = true;
					}
				}
			}
			base.onKeyDown(@event);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		[JavaFlags(41)]
		public class ClassInfo : TreeView.ClassInfo
		{
			public override void getProperties(IProperties properties)
			{
				base.getProperties(properties);
				properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
			}

			public ClassInfo(): base()
			{
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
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
