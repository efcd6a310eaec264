/*
 * A push button created as a native BUTTON window with an extra style bit. It shows an icon from
 * an image list by index, can carry a tooltip, and turns a caption label bold while it has focus.
 * setImageIndex stores the index and, unless it is -1, sends that index's icon to the window
 * handle. The tooltip is created on the first setToolTip with zero delays and is switched on and
 * off as the mouse enters and leaves. dispose and removeToolTip release it.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.ms.vjsharp.cor;

namespace com.renvonix.ui
{
	public class ImageButton : FlatButton
	{
		[JavaFlags(41)]
		public class ClassInfo : FlatBase.ClassInfo
		{
			public new static readonly PropertyInfo dialogResult;

			public override void getEvents(IEvents events)
			{
				base.getEvents(events);
			}

			public override void getProperties(IProperties props)
			{
				base.getProperties(props);
				props.add(dialogResult);
			}

			public ClassInfo()
			{
			}
		}

		private ImageList imageList;

		private int index;

		private Icon icon;

		private FlatLabel captionLabel;

		private RenvonixToolTip tooltip;

		public ImageButton()
		{
			// -1 means no image.
			index = -1;
			icon = null;
			// The initial size is set with layout suspended, and layout runs once on resume.
			suspendLayout();
			try
			{
				setSize(75, 23);
			}
			finally
			{
				resumeLayout(true);
			}
		}

		public virtual void removeToolTip()
		{
			if (tooltip != null)
			{
				tooltip.dispose();
				tooltip = null;
			}
		}

		/// <summary>
		/// Later calls reuse the same tooltip and only change its text.
		/// </summary>
		public virtual void setToolTip(string toolText)
		{
			if (tooltip == null)
			{
				tooltip = new RenvonixToolTip();
				tooltip.setAutomaticDelay(0);
				tooltip.setAutoPopDelay(0);
				tooltip.setReshowDelay(0);
				tooltip.setShowAlways(true);
			}
			tooltip.setToolTip(this, toolText);
		}

		public override void dispose()
		{
			// References are dropped before base disposal, and the tooltip is disposed only if it
			// exists.
			imageList = null;
			icon = null;
			if (tooltip != null)
			{
				tooltip.dispose();
			}
			tooltip = null;
			base.dispose();
		}

		public virtual void setCaptionLabel(FlatLabel label)
		{
			captionLabel = label;
		}

		public virtual void setImageAlign(int val)
		{
		}

		public virtual void setTextAlign(int vali)
		{
		}

		public virtual void setImageList(ImageList list)
		{
			imageList = list;
		}

		public virtual void setImageIndex(int val)
		{
			index = val;
			if (index != -1)
			{
				// The icon of the new index is fetched each time. The image list must be set before
				// a non-negative index.
				icon = imageList.getIcon(index);
				User32.SendMessage(getHandle(), 0xF7, 1, icon.getHandle());
			}
		}

		public override void setPressedState(bool pressed)
		{
			// The pressed state is sent straight to the native window as 1 or 0.
			sendMessage(243, pressed ? 1 : 0, 0);
		}

		[JavaFlags(4)]
		public override CreateParams getCreateParams()
		{
			CreateParams createParams = base.getCreateParams();
			createParams.className = "BUTTON";
			createParams.style |= 0x40;
			return createParams;
		}

		[JavaFlags(4)]
		public override void onGotFocus(Event @event)
		{
			base.onGotFocus(@event);
			if (captionLabel != null)
			{
				captionLabel.setFont(StandardPage.BOLD_FONT);
			}
		}

		[JavaFlags(4)]
		public override void onLostFocus(Event @event)
		{
			base.onLostFocus(@event);
			if (captionLabel != null)
			{
				captionLabel.setFont(StandardPage.NORMAL_FONT);
			}
		}

		[JavaFlags(4)]
		public override void onMouseEnter(Event @event)
		{
			base.onMouseEnter(@event);
			if (tooltip != null)
			{
				tooltip.setActivate(true);
			}
		}

		[JavaFlags(4)]
		public override void onMouseLeave(Event @event)
		{
			base.onMouseLeave(@event);
			if (tooltip != null)
			{
				tooltip.setActivate(false);
			}
		}
	}
}
